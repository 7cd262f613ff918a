// Stand-in of the Unity engine: scene loading. A load completes at the next frame and destroys every
// object not kept with DontDestroyOnLoad.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		static string s_activeScene = "";
		static string s_pendingScene;

		public static Scene GetActiveScene() { return new Scene { name = s_activeScene }; }

		public static void LoadScene(string sceneName) { s_pendingScene = sceneName; }

		internal static void _CompleteLoad()
		{
			if (null == s_pendingScene) {
				return;
			}
			s_activeScene = s_pendingScene;
			s_pendingScene = null;
			foreach (GameObject go in GameObject.s_live.ToArray()) {
				if ((object)go.transform.parent == null && !go._keepOnLoad) {
					EngineLoop._Destroy(go);
				}
			}
		}
	}
}
