/*
 * Pulses the object's scale in a triangle wave, timed from game start. Over each Period a per-axis
 * multiplier goes from MinScale to MaxScale and back, applied to the scale captured at Start.
 */
using UnityEngine;

using Mineria.Data;
using Mineria.Data.Animation;
using Mineria.GUI;

namespace Mineria.GUI {
	public class ScaleAnimation : MonoBehaviour {
		public float Period = 1;
		public Vector3 MinScale = Vector3.one;
		public Vector3 MaxScale = Vector3.one;

		Vector3 _baseScale;

		// Use this for initialization
		void Start () {
			_baseScale = this.transform.localScale;
			}
		
		// Update is called once per frame
		void Update () {
			int nthPeriod = (int)(Time.time / Period);
			// Gives the time within the current cycle. For example, Period 2 at time 5.5 gives
			// cyclePos 1.5, so the second branch uses 2 - 1.5 = 0.5, halfway back from Max to Min.
			float cyclePos = Time.time - Period * nthPeriod;
			if (cyclePos < Period / 2f) {
				this.transform.localScale = new Vector3 (
					_baseScale.x * Mathf.Lerp (MinScale.x, MaxScale.x, cyclePos / (Period/ 2f)),
					_baseScale.y * Mathf.Lerp (MinScale.y, MaxScale.y, cyclePos / (Period / 2f)),
					_baseScale.z * Mathf.Lerp (MinScale.z, MaxScale.z, cyclePos / (Period / 2f)));
				}
			else {
				this.transform.localScale = new Vector3 (
					_baseScale.x * Mathf.Lerp (MinScale.x, MaxScale.x, 2f - cyclePos / (Period/ 2f)),
					_baseScale.y * Mathf.Lerp (MinScale.y, MaxScale.y, 2f - cyclePos / (Period / 2f)),
					_baseScale.z * Mathf.Lerp (MinScale.z, MaxScale.z, 2f - cyclePos / (Period / 2f)));
				}
			}
		}
	}
