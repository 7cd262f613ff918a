using UnityEngine;

namespace Mineria {
	public static class TransformUtils {
		public static T FindObjectOfType<T>() where T : Object {
			return Object.FindObjectOfType<T> ();
			}

		/// <summary>
		/// Leaves null in the reference, then destroys the object it held.
		/// </summary>
		public static void SwapAndDestroy<T>(ref T target) where T : Object {
			T obj = target;
			target = null;
			if (null != obj) {
				Object.Destroy (obj);
				}
			}

		public static Vector3 RotateAroundPoint(this Vector3 point, Vector3 pivot, Quaternion rotation) {
			return rotation * (point - pivot) + pivot;
			}
		}
	}
