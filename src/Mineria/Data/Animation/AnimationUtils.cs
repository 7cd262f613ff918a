using UnityEngine;

namespace Mineria.Data.Animation {
	public static class AnimationUtils {
		/// <summary>
		/// Moves the object's local x position by the amount given.
		/// </summary>
		public static void UpdateXPos(this GameObject go, int amount) {
			Vector3 pos = go.transform.localPosition;
			pos.x += amount;
			go.transform.localPosition = pos;
			}
		}
	}
