/*
 * Tracks live dialogs in a static list, from Awake to OnDestroy, so that ClearAllDialogs reaches
 * each one.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mineria.GUI {
	public class UIDialog : MonoBehaviour {
		private static List<UIDialog> s_openDialogs = new List<UIDialog>();

		void Awake () {
			s_openDialogs.Add (this);
			}

		void OnDestroy () {
			s_openDialogs.Remove (this);
			}

		public static void ClearAllDialogs () {
			// Iterates a copy because OnDestroy removes entries from the list.
			foreach (UIDialog dialog in s_openDialogs.ToArray ()) {
				Destroy (dialog.gameObject);
				}
			}
		}
	}
