/*
 * Moves the SpriteRenderer's alpha from From to To and back once per Period in a triangle wave,
 * timed from game start.
 */
using UnityEngine;

using Mineria.Data;
using Mineria.Data.Animation;
using Mineria.GUI;

namespace Mineria.GUI {
	public class SpriteAlphaAnimation : MonoBehaviour {
		public float From = 1;
		public float To = 1;
		public float Period = 1;

		SpriteRenderer _render;

		void Start () {
			_render = GetComponent<SpriteRenderer>();
			}
		
		/// <summary>
		/// Needs a SpriteRenderer on the same object, since _render is used every frame without a
		/// null check.
		/// </summary>
		void Update () {
			int nthPeriod = (int)(Time.time / Period);
			float cyclePos = Time.time - Period * nthPeriod;
			Color c = _render.color;
			if (cyclePos < Period / 2f) {
				c.a = Mathf.Lerp (this.From, this.To, cyclePos / (Period/ 2f));
				}
			else {
				c.a = Mathf.Lerp (this.From, this.To, 2f - cyclePos / (Period/ 2f));
				}
			_render.color = c;
			}
		}
	}
