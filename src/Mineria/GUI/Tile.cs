/*
 * Describes one tile map cell: atlas index, offset, scale, flips, rotation and colour, plus a
 * dirty flag that the map reads to choose which cells to rebuild and then clears. A new tile
 * starts dirty with scale 1 and white colour. Each setter marks the tile dirty only when its value
 * actually changes.
 */
using System;
using UnityEngine;

using Mineria.Data;

namespace Mineria.GUI {
	public class Tile : IAssignable {

		public enum ROTATION {
			ClockWise_0,
			ClockWise_90,
			ClockWise_180,
			ClockWise_270,
			}

		bool _isDirty;

		Vector2 _Offset;
		byte _TileID;
		float _Scale;
		bool _FlipX;
		bool _FlipY;
		Color _Color = Color.white;
		ROTATION _Rotation;

		public Tile () {
			_isDirty = true;
			_Scale = 1;
			}

		#region "Dirty Flag"

		public bool IsDirty { get { return this._isDirty; } }
		public void ClearDirtyFlag() { this._isDirty = false; }

		#endregion

		#region "Properties"

		void _SetProperty<T>(ref T prop, T val) {
			// Every property here is a value type, so the null test is never true and Equals
			// decides. Setting an equal float or colour leaves the flag untouched.
			if ( (null == prop) || (prop.Equals (val) == false) ) {
				prop = val;
				this._isDirty = true;
				}
			}

		public Vector2 Offset {
			get { return _Offset; }
			set { _SetProperty<Vector2> (ref this._Offset, value); }
			}

		public byte TileID {
			get { return _TileID; }
			set { _SetProperty<byte> (ref this._TileID, value); }
			}

		public float Scale {
			get { return _Scale; }
			set { _SetProperty<float> (ref this._Scale, value); }
			}

		public bool FlipX {
			get { return _FlipX; }
			set { _SetProperty<bool> (ref this._FlipX, value); }
			}

		public bool FlipY {
			get { return _FlipY; }
			set { _SetProperty<bool> (ref this._FlipY, value); }
			}

		public ROTATION Rotation {
			get { return _Rotation; }
			set { _SetProperty<ROTATION> (ref this._Rotation, value); }
			}

		public Color Color {
			get { return _Color; }
			set { _SetProperty<Color> (ref this._Color, value); }
			}
		#endregion

		#region "IAssignable"

		/// <summary>
		/// Assign the specified other.
		/// </summary>
		/// <param name="other">Other.</param>
		public void Assign(System.Object other) {
			// Copies through the setters, so the tile becomes dirty only if something differs. A
			// null or non-Tile argument changes nothing.
			Tile target = other as Tile;
			if (null != target) {
				this.Offset = target.Offset;
				this.TileID = target.TileID;
				this.Scale = target.Scale;
				this.FlipX = target.FlipX;
				this.FlipY = target.FlipY;
				this.Rotation = target.Rotation;
				this.Color = target.Color;
				}
			}

		#endregion
		}
	}
