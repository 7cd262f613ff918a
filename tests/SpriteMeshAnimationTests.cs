/*
 * Checks that SpriteMeshAnimation copies each frame's sprite into a TextureMeshRenderer mesh. The
 * sprite's vertices are moved by the flipbook's transform, and its uv and triangles are copied
 * too. The renderer material's texture is set to the sprite's texture, and frames advance at
 * FramePerSecond.
 */
using System;
using System.IO;
using Mineria.Graphic;
using UnityEngine;
using Xunit;

public class SpriteMeshAnimationTests
{
	[Fact]
	public void FramesFollowTheSpritesIntoTheRenderer()
	{
		Texture2D firstTexture = new Texture2D(64, 32);
		Texture2D secondTexture = new Texture2D(64, 32);
		// At 32 pixels per unit each sprite is a one-unit square. The first pivots at its centre
		// and the second at its lower-left corner.
		Sprite first = Sprite.Create(firstTexture, new Rect(0, 0, 32, 32), new Vector2(0.5f, 0.5f), 32);
		Sprite second = Sprite.Create(secondTexture, new Rect(32, 0, 32, 32), new Vector2(0, 0), 32);
		TextureMeshRenderer renderer = new GameObject("Renderer").AddComponent<TextureMeshRenderer>();
		GameObject flipbook = new GameObject("Flipbook");
		flipbook.transform.localScale = new Vector3(2, 2, 1);
		flipbook.transform.localRotation = Quaternion.Euler(0, 0, 90);
		flipbook.transform.localPosition = new Vector3(5, 0, 0);
		SpriteMeshAnimation animation = flipbook.AddComponent<SpriteMeshAnimation>();
		animation.Sprites = new Sprite[] { first, second };
		animation.FramePerSecond = 10;
		animation.TextureMesh = renderer;

		// At 10 frames per second each frame lasts 0.1 s, so this step shows the first sprite. Its
		// corner (-0.5, -0.5) doubles to (-1, -1), turns to (1, -1) and moves to (6, -1).
		EngineLoop.Step(0.01f);
		Mesh mesh = renderer.GetComponent<MeshFilter>().mesh;
		Material material = renderer.GetComponent<MeshRenderer>().sharedMaterial;
		// Scaled by 2, turned a quarter about z, moved by 5 in x.
		Frames.Near(new Vector3(6, -1, 0), mesh.vertices[0]);
		Frames.Near(new Vector3(4, 1, 0), mesh.vertices[3]);
		Assert.Equal(first.uv, mesh.uv);
		Assert.Equal(new int[] { 0, 2, 1, 2, 3, 1 }, mesh.triangles);
		Assert.Same(firstTexture, material.mainTexture);

		EngineLoop.Step(0.1f);
		// The second sprite's corner (1, 0) doubles to (2, 0), turns to (0, 2) and moves to (5,
		// 2). The next 0.1 s wraps back to the first sprite.
		Frames.Near(new Vector3(5, 2, 0), mesh.vertices[1]);
		Assert.Equal(second.uv, mesh.uv);
		Assert.Same(secondTexture, material.mainTexture);
		EngineLoop.Step(0.1f);
		Frames.Near(new Vector3(6, -1, 0), mesh.vertices[0]);
		Assert.Same(firstTexture, material.mainTexture);

		animation.enabled = false;
		EngineLoop.Step(0.1f);
		Assert.Same(firstTexture, material.mainTexture);

		animation.enabled = true;
		// The second sprite now has three vertices against the mesh's four. The message is caught
		// from the console, and the mesh keeps the first sprite's vertices, uv and six indices.
		second.OverrideGeometry(new Vector2[] { new Vector2(0, 0), new Vector2(32, 0), new Vector2(0, 32) }, new ushort[] { 0, 2, 1 });
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			EngineLoop.Step(0.1f);
		}
		finally
		{
			// Restored in finally so a failing step still gives the console back to later tests.
			Console.SetOut(console);
		}
		Frames.Near(new Vector3(6, -1, 0), mesh.vertices[0]);
		Assert.Equal(first.uv, mesh.uv);
		Assert.Equal(6, mesh.triangles.Length);
		Assert.Contains("sprite.vertices: 3, mesh.Vertexs: 4", log.ToString());
		UnityEngine.Object.DestroyImmediate(flipbook);
	}
}
