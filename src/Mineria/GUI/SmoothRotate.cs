/*
 * Eases the local rotation over RotatePeriod seconds toward its rotation at Start plus Rotation
 * times RotateRatio. Setting Rotation starts a turn, and the component disables itself when the
 * turn is done.
 */
using UnityEngine;

using Mineria.Data;

namespace Mineria.GUI {
	public class SmoothRotate : MonoBehaviour {
		public Vector3 RotateRatio = Vector3.up;
		public float RotatePeriod = 0.3f;

		private Vector3 _intialRotation;
		private Vector3 _startRotation;
		private float _startTime;
		private float _rotation;

		public float Rotation { 
			get { return this._rotation; }
			set {
				this._rotation = value;
				this._startRotation = this.transform.localRotation.eulerAngles;
				this._startTime = Time.time;
				Vector3 delta = this._intialRotation + this._rotation * this.RotateRatio - this._startRotation;
				// Shifts the target by a full turn so the interpolation takes the short way. For
				// example, with initial 0, ratio up, current y 350 and Rotation set to 10, delta
				// is -340, so _rotation becomes 370 and the turn runs from 350 to 370.
				if (delta.x > 180 || delta.y > 180 || delta.z > 180) {
					_rotation -= 360;
					}
				if (delta.x < -180 || delta.y < -180 || delta.z < -180) {
					_rotation += 360;
					}
				this.enabled = true;
				}
			}

		void Start()
		{
			this._intialRotation = this.transform.localRotation.eulerAngles;
			}

		// Update is called once per frame
		void Update () {
			if (this._startTime + RotatePeriod > Time.time) {
				this.transform.localRotation = Quaternion.Euler(Vector3.Lerp (_startRotation, this._intialRotation + this._rotation *
					RotateRatio, (Time.time - _startTime) / RotatePeriod));
				}
			else {
				this.transform.localRotation = Quaternion.Euler (this._intialRotation + this._rotation * RotateRatio);
				this.enabled = false;
				}
			}
		}
	}
