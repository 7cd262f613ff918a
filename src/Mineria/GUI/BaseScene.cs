using UnityEngine;

namespace Mineria.GUI {
	/// <summary>
	/// Root component of a scene; it registers itself with SceneManager when it starts.
	/// </summary>
	public class BaseScene : MonoBehaviour {
		void Start () {
			SceneManager.RegisterCurrent (this);
			}

		/// <summary>
		/// Shows the loading prefab over the scene; with null it shows none.
		/// </summary>
		public void ShowLoading (string loadingPrefab) {
			if (null != loadingPrefab) {
				Instantiate (Resources.Load<GameObject> (loadingPrefab), this.transform);
				}
			}
		}
	}
