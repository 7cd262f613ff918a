/*
 * Builds and updates one mesh that draws a grid of tiles from a texture atlas split into matRows
 * by matColumns cells. The grid lies in the XZ plane, centred on a child GameObject. Cell (x, y)
 * owns vertices 4i to 4i+3 and triangle entries 6i to 6i+5, where i = x * mapHeight + y. Callers
 * fill Tiles and call UpdateTileMap: the first call allocates the arrays, writes every triangle
 * and creates the mesh. Later calls rewrite only dirty tiles and push vertex, UV and colour arrays
 * to the existing mesh. Dispose destroys the mesh and the GameObject.
 */
using System.Text;
using UnityEngine;

using Mineria.Data;

namespace Mineria.GUI {
	public class TileMap : DisposableObject {
		#region "Private Members"

		/// <summary>
		/// Indexed [x, y]; null cells are allowed. A cell left null from the start keeps all four
		/// vertices at the origin, so its triangles have no area. Setting a cell to null later
		/// leaves its last quad in place.
		/// </summary>
		Tile[,] _mapTiles;
		Material _matTile;

		int _matRows;
		int _matColumns;
		int _mapWidth;
		int _mapHeight;
		float _tileWidth;
		float _tileHeight;

		GameObject _goTile;

		/// <summary>
		/// Set by the first UpdateTileMap. Before that there is no mesh, and DumpTileMap returns an
		/// empty string.
		/// </summary>
		bool _fInitialized;
		Vector3[] _rgVertex;
		Vector2[] _rgUV;
		Color[] _rgColor;
		int[] _rgTriangle;

		#endregion ("Private Members")

		#region "Public Methods"
		public TileMap(Transform parent, Material mat, int matRows, int matColumns, int mapWidth, int mapHeight, float tileWidth, float tileHeight) {
			this._matTile = mat;
			this._matRows = matRows;
			this._matColumns = matColumns;
			this._mapWidth = mapWidth;
			this._mapHeight = mapHeight;
			this._tileWidth = tileWidth;
			this._tileHeight = tileHeight;
			this._mapTiles = new Tile[this._mapWidth, this._mapHeight];
			this._fInitialized = false;

			// The mesh, MeshFilter and MeshRenderer all live on this child of parent.
			this._goTile = new GameObject("BackGroundTile");
			this._goTile.transform.parent = parent;
			}
		#endregion

		#region "Properties"
		public GameObject TileObject {
			get {
				return this._goTile;
				}
			}

		public int Width {
			get { return _mapWidth; }
			}

		public int Height {
			get { return _mapHeight; }
			}

		/// <summary>
		/// Returns the array itself, so tiles assigned through it are seen by the next
		/// UpdateTileMap.
		/// </summary>
		public Tile[,] Tiles {
			get { return _mapTiles; }
			}

		/// <summary>
		/// Gets the renderer, adding one when missing.
		/// </summary>
		/// <value>The renderer.</value>
		public MeshRenderer Renderer {
			get {
				MeshRenderer mr = this._goTile.GetComponent<MeshRenderer>();
				if (null == mr) {
					mr = this._goTile.AddComponent<MeshRenderer> ();
					}
				return mr;
				}
			}

		#endregion ("Properties")

		#region "Implement DisposableObject"
		protected override void _DisposeInternal()
		{
			if (this._fInitialized && null != this._goTile) {
				// The mesh exists only after the first update, and it is destroyed separately from
				// the GameObject below.
				Object.Destroy (this._goTile.GetComponent<MeshFilter> ().mesh);
				}
			TransformUtils.SwapAndDestroy<GameObject> (ref this._goTile);
			this._mapTiles = null;
			this._rgVertex = null;
			this._rgUV = null;
			this._rgTriangle = null;
			this._mapTiles = null;
			}
		#endregion

		public void UpdateTileMap() {
			UpdateTileMap (false);
			}

		/// <summary>
		/// Lists the four corner positions of each cell, in the same x-major order as the vertex
		/// array.
		/// </summary>
		public string DumpTileMap() {
			StringBuilder sb = new StringBuilder ();
			if (null != _rgVertex) {
				for (int x = 0; x < this._mapWidth; x++) {
					for (int y = 0; y < this._mapHeight; y++) {
						sb.AppendLine (string.Format ("Vertex {0}:{1}...", x, y));
						sb.AppendLine (string.Format("{0}:{1}:{2}", _rgVertex [(x * this._mapHeight + y) * 4].x, _rgVertex [(x * this._mapHeight + y) * 4].y, _rgVertex [(x * this._mapHeight + y) * 4].z));
						sb.AppendLine(string.Format("{0}:{1}:{2}", _rgVertex [(x * this._mapHeight + y) * 4 + 1].x, _rgVertex [(x * this._mapHeight + y) * 4 + 1].y, _rgVertex [(x * this._mapHeight + y) * 4 + 1].z));
						sb.AppendLine(string.Format("{0}:{1}:{2}", _rgVertex [(x * this._mapHeight + y) * 4 + 2].x, _rgVertex [(x * this._mapHeight + y) * 4 + 2].y, _rgVertex [(x * this._mapHeight + y) * 4 + 2].z));
						sb.AppendLine(string.Format("{0}:{1}:{2}", _rgVertex [(x * this._mapHeight + y) * 4 + 3].x, _rgVertex [(x * this._mapHeight + y) * 4 + 3].y, _rgVertex [(x * this._mapHeight + y) * 4 + 3].z));
						}
					}
				}
			return sb.ToString ();
			}

		public void UpdateTileMap(bool fRecalculateNormal) {
			int x, y;
			Vector3 offset;
			Vector2 p1, p2, p3, p4;
			int nth, row;

			// The size of one texel in UV units. It pulls some UV corners one texel inside the
			// atlas cell, keeping neighbouring cells off the edges.
			float pixelWidth = 1f / this._matTile.mainTexture.width;
			float pixelHeight = 1f / this._matTile.mainTexture.height;

			// The arrays are allocated once, so the map size cannot change after the first update.
			if (!this._fInitialized) {
				this._rgVertex = new Vector3[this._mapWidth * this._mapHeight * 4];
				this._rgTriangle = new int[this._mapWidth * this._mapHeight * 6];
				this._rgUV = new Vector2[this._mapWidth * this._mapHeight * 4];
				this._rgColor = new Color[this._mapWidth * this._mapHeight * 4];
				}

			// Step 1: Calculate any dirty tiles
			// Tile Layout:
			// 2 -> 3
			// |    |
			// 0 -> 1		

			for (x = 0; x < this._mapWidth; x++) {
				for (y = 0; y < this._mapHeight; y++) {
					// Triangles are written for every cell during the first call, so a tile put in
					// a cell that was empty then is drawn too.
					if (!this._fInitialized) {
						//Set the Triangle
						this._rgTriangle [(x * this._mapHeight + y) * 6] = (x * this._mapHeight + y) * 4;
						this._rgTriangle [(x * this._mapHeight + y) * 6 + 1] = (x * this._mapHeight + y) * 4 + 2;
						this._rgTriangle [(x * this._mapHeight + y) * 6 + 2] = (x * this._mapHeight + y) * 4 + 1;
						this._rgTriangle [(x * this._mapHeight + y) * 6 + 3] = (x * this._mapHeight + y) * 4 + 2;
						this._rgTriangle [(x * this._mapHeight + y) * 6 + 4] = (x * this._mapHeight + y) * 4 + 3;
						this._rgTriangle [(x * this._mapHeight + y) * 6 + 5] = (x * this._mapHeight + y) * 4 + 1;
						}
					// Only dirty tiles are rewritten; an unchanged tile keeps its earlier
					// vertices, colours and UVs.
					if ((null != this._mapTiles[x, y] ) && (this._mapTiles [x, y].IsDirty)) {
						//Set the Vertex and Color
						offset = new Vector3 (this._mapTiles [x, y].Offset.x, 0f, this._mapTiles [x, y].Offset.y);
						// Each corner starts from the cell's grid position relative to the map
						// centre. The tile Offset is added, with Offset.y going to Z, and each
						// corner moves inward by (1 - Scale) of the tile size. Example: width 4,
						// tileWidth 1, x 0 spans X from -2 to -1; with Scale 0.8 both sides move
						// in by 0.2, leaving a width of 0.6.
						this._rgVertex [(x * this._mapHeight + y) * 4] = new Vector3 (this._tileWidth * (x - this._mapWidth / 2f), 0f,  this._tileHeight * (y - this._mapHeight / 2f)) + offset + new Vector3(this._tileWidth, 0, this._tileHeight) * (1f - this._mapTiles[x,y].Scale);
						this._rgVertex [(x * this._mapHeight + y) * 4 + 1] = new Vector3 (this._tileWidth * (x + 1f - this._mapWidth / 2f), 0f, this._tileHeight * (y - this._mapHeight / 2f)) + offset + new Vector3(this._tileWidth * -1f, 0, this._tileHeight) * (1f - this._mapTiles[x,y].Scale);
						this._rgVertex [(x * this._mapHeight + y) * 4 + 2] = new Vector3 (this._tileWidth * (x - this._mapWidth / 2f), 0f, this._tileHeight * (y + 1f - this._mapHeight / 2f)) + offset + new Vector3(this._tileWidth, 0, this._tileHeight * -1f) * (1f - this._mapTiles[x,y].Scale);
						this._rgVertex [(x * this._mapHeight + y) * 4 + 3] = new Vector3 (this._tileWidth * (x + 1f - this._mapWidth / 2f), 0f, this._tileHeight * (y + 1f - this._mapHeight / 2f)) + offset + new Vector3(this._tileWidth, 0, this._tileHeight) * -1f * (1f - this._mapTiles[x,y].Scale);
						this._rgColor[(x * this._mapHeight + y) * 4] = this._mapTiles[x,y].Color;
						this._rgColor[(x * this._mapHeight + y) * 4+1] = this._mapTiles[x,y].Color;
						this._rgColor[(x * this._mapHeight + y) * 4+2] = this._mapTiles[x,y].Color;
						this._rgColor[(x * this._mapHeight + y) * 4+3] = this._mapTiles[x,y].Color;

						//Set the UV Mapping
						nth = 0;
						row = 0;
						// An out-of-range TileID falls back to atlas cell 0. Otherwise row =
						// TileID / columns and column = TileID % columns: with 4 columns, TileID 6
						// is row 1, column 2, spanning U from 0.5 to 0.75.
						if (this._mapTiles [x, y].TileID < this._matRows * this._matColumns) {
							row = this._mapTiles [x, y].TileID / this._matColumns;
							nth = this._mapTiles [x, y].TileID % this._matColumns;
							}

						// By default p1 is the atlas cell's lower-left corner, p3 lower-right, p4
						// upper-left and p2 upper-right. Each rotation reassigns which corner each
						// name holds, and the flip branches below choose the order in which those
						// names go to the four vertices.
						switch (this._mapTiles[x,y].Rotation) {
						case Tile.ROTATION.ClockWise_90:
							p3 = new Vector2( nth / (float)this._matColumns + pixelWidth, row / (float)this._matRows + pixelHeight);
							p2 = new Vector2((nth + 1) / (float)this._matColumns - pixelWidth,row / (float)this._matRows);
							p1 = new Vector2(nth / (float)this._matColumns,(row+1) / (float)this._matRows - pixelHeight);
							p4 = new Vector2((nth+1) / (float)this._matColumns - pixelWidth,(row + 1) / (float)this._matRows - pixelHeight);
							break;
						case Tile.ROTATION.ClockWise_180:
							p2 = new Vector2( nth / (float)this._matColumns + pixelWidth, row / (float)this._matRows + pixelHeight);
							p4 = new Vector2((nth + 1) / (float)this._matColumns - pixelWidth, row / (float)this._matRows);
							p3 = new Vector2(nth / (float)this._matColumns, (row + 1) / (float)this._matRows - pixelHeight);
							p1 = new Vector2((nth + 1) / (float)this._matColumns - pixelWidth, (row + 1) / (float)this._matRows - pixelHeight);
							break;
						case Tile.ROTATION.ClockWise_270:
							p4 = new Vector2( nth / (float)this._matColumns + pixelWidth, row / (float)this._matRows + pixelHeight);
							p1 = new Vector2((nth + 1) / (float)this._matColumns - pixelWidth, row / (float)this._matRows);
							p2 = new Vector2(nth / (float)this._matColumns, (row + 1) / (float)this._matRows - pixelHeight);
							p3 = new Vector2((nth + 1) / (float)this._matColumns - pixelWidth, (row + 1) / (float)this._matRows - pixelHeight);
							break;
						default:
							p1 = new Vector2( nth / (float)this._matColumns + pixelWidth, row / (float)this._matRows + pixelHeight);
							p3 = new Vector2((nth + 1) / (float)this._matColumns - pixelWidth, row / (float)this._matRows);
							p4 = new Vector2(nth / (float)this._matColumns, (row + 1) / (float)this._matRows - pixelHeight);
							p2 = new Vector2((nth + 1) / (float)this._matColumns - pixelWidth, (row + 1) / (float)this._matRows - pixelHeight);
							break;
							}

						// Unflipped, vertices 0 to 3 get p1, p3, p4, p2. FlipX swaps the left and
						// right corners, FlipY swaps top and bottom, and both together swap both.
						if (this._mapTiles[x,y].FlipX) {
							if (this._mapTiles [x, y].FlipY) {
								this._rgUV [(x * this._mapHeight + y) * 4] = p2;
								this._rgUV [(x * this._mapHeight + y) * 4 + 1] = p4;
								this._rgUV [(x * this._mapHeight + y) * 4 + 2] = p3;
								this._rgUV [(x * this._mapHeight + y) * 4 + 3] = p1;
								}
							else {
								this._rgUV [(x * this._mapHeight + y) * 4] = p3;
								this._rgUV [(x * this._mapHeight + y) * 4 + 1] = p1;
								this._rgUV [(x * this._mapHeight + y) * 4 + 2] = p2;
								this._rgUV [(x * this._mapHeight + y) * 4 + 3] = p4;
								}
							}
						else if (this._mapTiles [x, y].FlipY) {
							this._rgUV [(x * this._mapHeight + y) * 4] = p4;
							this._rgUV [(x * this._mapHeight + y) * 4 + 1] = p2;
							this._rgUV [(x * this._mapHeight + y) * 4 + 2] = p1;
							this._rgUV [(x * this._mapHeight + y) * 4 + 3] = p3;							
							}
						else {
							this._rgUV [(x * this._mapHeight + y) * 4] = p1;
							this._rgUV [(x * this._mapHeight + y) * 4 + 1] = p3;
							this._rgUV [(x * this._mapHeight + y) * 4 + 2] = p4;
							this._rgUV [(x * this._mapHeight + y) * 4 + 3] = p2;
							}

						// Cleared here so later updates skip this tile until one of its properties
						// changes.
						this._mapTiles [x, y].ClearDirtyFlag ();
						} 
					}
				}

			// Step 2: Re-adjust mesh
			if (!this._fInitialized) {
				// A MeshFilter is added only if the GameObject lacks one.
				MeshFilter tmb = this._goTile.GetComponent<MeshFilter> ();
				if (null == tmb) {
					tmb = this._goTile.AddComponent<MeshFilter> ();
					}
				tmb.mesh = new Mesh();
				tmb.mesh.vertices = _rgVertex;
				tmb.mesh.uv = _rgUV;
				tmb.mesh.triangles = _rgTriangle;
				tmb.mesh.colors = this._rgColor;
				// Normals are recalculated only when the caller asks.
				if (fRecalculateNormal) {
					tmb.mesh.RecalculateNormals();
					}
				this.Renderer.sharedMaterial = this._matTile;
				this._fInitialized = true;
				}
			else {
				// Triangles are not sent again because they never change after the first update.
				// This branch expects the MeshFilter set up on the first call to still be present.
				MeshFilter tmb = this._goTile.GetComponent<MeshFilter> ();
				tmb.mesh.uv = this._rgUV;
				tmb.mesh.vertices = this._rgVertex;
				tmb.mesh.colors = this._rgColor;
				if (fRecalculateNormal) {
					tmb.mesh.RecalculateNormals();
					}
				}
			}
		}
	}
