using UnityEngine;

namespace Mineria {
	public static class Device {
		/// <summary>
		/// A notch shows as a safe area narrower than the screen.
		/// </summary>
		public static bool IsNotched {
			get {
				return Screen.safeArea.width < Screen.width;
				}
			}
		}
	}
