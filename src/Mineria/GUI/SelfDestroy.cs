/*
 * Destroys its GameObject once TimeToDestroy seconds have passed since its first Update frame.
 */
using UnityEngine;

using Mineria.Data;
using Mineria.Data.Animation;
using Mineria.GUI;

namespace Mineria.GUI {
	public class SelfDestroy : MonoBehaviour {
		public float TimeToDestroy = 5;
		float _startTime = -1;

		void Update () {
			if (this._startTime < 0) {
				this._startTime = Time.time;
				}
			else if (this._startTime + TimeToDestroy < Time.time) {
				this.enabled = false;
				DestroyImmediate (this.gameObject);
				}
			}
		}
	}
