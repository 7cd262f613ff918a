using System.Collections;
using UnityEngine;

namespace Mineria.Managers {
	/// <summary>
	/// Runs coroutines for code that is not a component. The single instance is made on first use
	/// and kept across scene loads.
	/// </summary>
	public class UpdateManager : MonoBehaviour {
		private static UpdateManager s_instance;

		public static void BeginCoroutine(IEnumerator routine) {
			if (null == s_instance) {
				GameObject go = new GameObject ("UpdateManager");
				DontDestroyOnLoad (go);
				s_instance = go.AddComponent<UpdateManager> ();
				}
			s_instance.StartCoroutine (routine);
			}
		}
	}
