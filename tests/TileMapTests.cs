/*
 * Checks that TileMap builds a single mesh with one quad per cell, using an atlas material, and
 * that a later UpdateTileMap rewrites changed cells in place. Also checks that Tile.Assign copies
 * a tile's look and sets the dirty flag only on a change.
 */
using Mineria.GUI;
using UnityEngine;
using Xunit;

public class TileMapTests
{
	/// <summary>
	/// One texel of the 64-pixel atlas; the expected uv corners are inset by it.
	/// </summary>
	const float Texel = 1f / 64;

	[Fact]
	public void UpdateTileMapBuildsOneMeshAndRewritesDirtyCells()
	{
		Material atlas = new Material { mainTexture = new Texture2D(64, 64) };
		TileMap map = new TileMap(null, atlas, 2, 2, 2, 2, 1, 1);
		map.Tiles[0, 0] = new Tile();
		map.Tiles[1, 0] = new Tile { Scale = 0.75f, TileID = 3 };
		map.Tiles[0, 1] = new Tile { Rotation = Tile.ROTATION.ClockWise_90, FlipX = true };
		map.UpdateTileMap();
		Mesh mesh = map.TileObject.GetComponent<MeshFilter>().mesh;
		Assert.Same(atlas, map.Renderer.sharedMaterial);
		// Four cells of four vertices give 16. Cell (x, y) uses quad x*2+y, so (0, 1) holds
		// vertices 4 to 7 and (1, 1) holds 12 to 15.
		Assert.Equal(16, mesh.vertices.Length);

		// Cell (1, 0) holds vertices 8 to 11 and triangle slots 12 to 17.
		Frames.Near(new Vector3(0.25f, 0, -0.75f), mesh.vertices[8]);
		Frames.Near(new Vector3(0.75f, 0, -0.75f), mesh.vertices[9]);
		Frames.Near(new Vector3(0.25f, 0, -0.25f), mesh.vertices[10]);
		Frames.Near(new Vector3(0.75f, 0, -0.25f), mesh.vertices[11]);
		Assert.Equal(new int[] { 8, 10, 9, 10, 11, 9 }, mesh.triangles[12..18]);
		Assert.Equal(new Vector2(0.5f + Texel, 0.5f + Texel), mesh.uv[8]);
		Assert.Equal(new Vector2(1 - Texel, 0.5f), mesh.uv[9]);
		Assert.Equal(new Vector2(0.5f, 1 - Texel), mesh.uv[10]);
		Assert.Equal(new Vector2(1 - Texel, 1 - Texel), mesh.uv[11]);
		// Cell (0, 1), turned 90 degrees and flipped in x.
		Assert.Equal(new Vector2(Texel, Texel), mesh.uv[4]);
		Assert.Equal(new Vector2(0, 0.5f - Texel), mesh.uv[5]);
		Assert.Equal(new Vector2(0.5f - Texel, 0), mesh.uv[6]);
		Assert.Equal(new Vector2(0.5f - Texel, 0.5f - Texel), mesh.uv[7]);
		// The null cell (1, 1) stays a zero quad.
		Assert.All(mesh.vertices[12..16], v => Assert.Equal(new Vector3(0, 0, 0), v));

		int[] triangles = mesh.triangles;
		map.Tiles[1, 0].TileID = 0;
		map.Tiles[1, 1] = new Tile();
		// Setting TileID to 0 moves cell (1, 0)'s uv to (Texel, Texel). The new tile in cell (1,
		// 1) fills vertices 12 to 15 and triangle slots 18 to 23.
		map.UpdateTileMap();
		// A tile put in a cell that was empty on the first call is drawn too.
		Frames.Near(new Vector3(1, 0, 1), mesh.vertices[15]);
		Assert.Equal(new int[] { 12, 14, 13, 14, 15, 13 }, mesh.triangles[18..24]);
		Assert.Same(mesh, map.TileObject.GetComponent<MeshFilter>().mesh);
		Assert.Equal(new Vector2(Texel, Texel), mesh.uv[8]);
		// The same mesh and triangle array are kept and written in place rather than replaced.
		Assert.Same(triangles, mesh.triangles);
		Assert.Contains("Vertex 1:0...\n0.25:0:-0.75\n0.75:0:-0.75\n", map.DumpTileMap().Replace("\r", ""));

		GameObject tiles = map.TileObject;
		map.Dispose();
		// One frame after Dispose the tile object reads as destroyed.
		EngineLoop.Step(0.05f);
		Assert.True(tiles == null);
	}

	[Fact]
	public void AssignCopiesATilesLookAndMarksDirtyOnlyOnChange()
	{
		Tile source = new Tile { TileID = 2, FlipY = true, Scale = 0.5f, Color = new Color(1, 0, 0, 1) };
		Tile tile = new Tile();
		// Clearing the flag first shows that Assign itself sets it.
		tile.ClearDirtyFlag();
		tile.Assign(source);
		Assert.True(tile.IsDirty);
		Assert.Equal(2, tile.TileID);
		Assert.True(tile.FlipY);
		Assert.Equal(0.5f, tile.Scale);
		Assert.Equal(new Color(1, 0, 0, 1), tile.Color);

		tile.ClearDirtyFlag();
		tile.Assign(source);
		tile.Assign(null);
		tile.Assign("tile");
		// Assigning equal values again, null, or a value that is not a Tile leaves the flag clear
		// and the copied fields unchanged.
		Assert.False(tile.IsDirty);
		Assert.Equal(2, tile.TileID);
	}
}
