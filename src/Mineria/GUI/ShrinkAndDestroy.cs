/*
 * Shrinks the object linearly to zero over TimeToShrink seconds, starting from its scale at the
 * first Update, then destroys it.
 */
using UnityEngine;

using Mineria.Data;
using Mineria.Data.Animation;
using Mineria.GUI;

namespace Mineria.GUI {
	public class ShrinkAndDestroy : MonoBehaviour {
		public float TimeToShrink = 0.5f;
		float _startTime = -1;
		Vector3 _startScale;

		void Update () {
			if (this._startTime < 0) {
				this._startTime = Time.time;
				_startScale = this.gameObject.transform.localScale;
				}
			else if (this._startTime + TimeToShrink > Time.time) {
				// For example, TimeToShrink 0.5 with 0.25 s elapsed gives half the starting scale.
				this.gameObject.transform.localScale = Vector3.Lerp (_startScale, Vector3.zero, (Time.time - _startTime) / TimeToShrink);
				}
			else {
				this.enabled = false;
				DestroyImmediate (this.gameObject);
				}
			}
		}
	}
