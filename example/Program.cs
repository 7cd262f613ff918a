/*
 * Drives a scripted session: it sets up a notched landscape screen, finishes the first scene load,
 * builds objects carrying the project's components, and steps 100 frames while the orientation
 * flips halfway. It then prints what each component produced, navigates to Battle and reports what
 * that load destroyed. All timing comes from EngineLoop.Step advancing the shared Time.time, so
 * where each step falls relative to object creation decides what the components see.
 */
using System;
using Mineria.GUI;
using Mineria.Graphic;
using Mineria.Utils;
using UnityEngine;

/// <summary>
/// Plays the host's part: a notched landscape screen, a scene built from the project's components,
/// about two seconds of frames while the device turns, then navigation to the next scene.
/// </summary>
public static class Program
{
	/// <summary>
	/// Seconds per frame, so the 100-frame loop covers 2 s and the orientation flips at 1 s.
	/// </summary>
	const float FrameTime = 0.02f;

	public static void Main()
	{
		Screen.width = 2436;
		Screen.height = 1125;
		// This leaves a 132 px inset on each side (132 + 2172 = 2304, and 2436 - 2304 = 132), so
		// the safe area is narrower than the screen and Device.IsNotched reads true.
		Screen.safeArea = new Rect(132, 0, 2172, 1125);
		Input.deviceOrientation = DeviceOrientation.LandscapeLeft;
		UnityEngine.SceneManagement.SceneManager.LoadScene("Title");
		// The load completes inside this step and destroys every root object not kept across
		// loads, so the scene's objects must be created after it.
		EngineLoop.Step(FrameTime);

		GameObject title = new GameObject("TitleScene");
		title.AddComponent<BaseScene>();
		new GameObject("SafeArea").AddComponent<SafeAreaManager>();
		GameObject menu = new GameObject("MenuButton");
		GameObject shop = new GameObject("ShopButton");

		TileMap background = new TileMap(title.transform, new Material { mainTexture = new Texture2D(64, 64) }, 2, 2, 3, 2, 1, 1);
		for (int x = 0; x < background.Width; x++)
		{
			for (int y = 0; y < background.Height; y++)
			{
				// Tile IDs repeat 0 to 3 along each diagonal; for example x = 1, y = 2 gives 3.
				background.Tiles[x, y] = new Tile { TileID = (byte)((x + y) % 4) };
			}
		}
		background.UpdateTileMap();
		BackgroundTileTool.CurrentInstance.TileMap = background;

		Texture2D walkA = new Texture2D(32, 32) { name = "walkA" };
		Texture2D walkB = new Texture2D(32, 32) { name = "walkB" };
		TextureMeshRenderer flipbookRenderer = new GameObject("FlipbookRenderer").AddComponent<TextureMeshRenderer>();
		SpriteMeshAnimation flipbook = new GameObject("Flipbook").AddComponent<SpriteMeshAnimation>();
		flipbook.Sprites = new Sprite[] {
			Sprite.Create(walkA, new Rect(0, 0, 32, 32), new Vector2(0.5f, 0.5f), 32),
			Sprite.Create(walkB, new Rect(0, 0, 32, 32), new Vector2(0.5f, 0.5f), 32) };
		flipbook.FramePerSecond = 4;
		flipbook.TextureMesh = flipbookRenderer;

		GameObject pulse = new GameObject("Pulse");
		ScaleAnimation scale = pulse.AddComponent<ScaleAnimation>();
		scale.Period = 2;
		scale.MaxScale = new Vector3(1.5f, 1.5f, 1);
		GameObject glow = new GameObject("Glow");
		SpriteRenderer glowRenderer = glow.AddComponent<SpriteRenderer>();
		glow.AddComponent<SpriteAlphaAnimation>().From = 0.25f;
		GameObject dial = new GameObject("Dial");
		SmoothRotate rotate = dial.AddComponent<SmoothRotate>();
		GameObject spark = new GameObject("Spark");
		spark.AddComponent<SelfDestroy>().TimeToDestroy = 1;
		GameObject coin = new GameObject("Coin");
		coin.AddComponent<ShrinkAndDestroy>().TimeToShrink = 0.5f;

		// Runs Start on every behaviour added so far, including BaseScene, whose Start registers
		// it with SceneManager.
		EngineLoop.Step(FrameTime);
		SafeAreaManager.RegisterObject(menu, "hud", SafeAreaManager.SafeAreaEdge.Left);
		SafeAreaManager.RegisterObject(shop, "hud", SafeAreaManager.SafeAreaEdge.Right);
		rotate.Rotation = 90;
		float menuLeft = menu.transform.localPosition.x;
		float shopLeft = shop.transform.localPosition.x;
		MeshRenderer flipbookMeshRenderer = flipbookRenderer.GetComponent<MeshRenderer>();
		string frames = flipbookMeshRenderer.sharedMaterial.mainTexture.name;
		for (int frame = 0; frame < 100; frame++)
		{
			if (frame == 50)
			{
				Input.deviceOrientation = DeviceOrientation.LandscapeRight;
			}
			EngineLoop.Step(FrameTime);
			string shown = flipbookMeshRenderer.sharedMaterial.mainTexture.name;
			// A name is appended only when it differs from the last one logged, so the shown
			// sequence walkA walkA walkB is logged as walkA walkB.
			if (!frames.EndsWith(shown))
			{
				frames += " " + shown;
			}
		}

		Console.WriteLine("MenuButton (left edge): x {0} in LandscapeLeft, {1} in LandscapeRight", menuLeft, menu.transform.localPosition.x);
		Console.WriteLine("ShopButton (right edge): x {0} in LandscapeLeft, {1} in LandscapeRight", shopLeft, shop.transform.localPosition.x);
		Console.WriteLine("Background tile map: {0} x {1} tiles, {2} mesh vertices", background.Width, background.Height, background.TileObject.GetComponent<MeshFilter>().mesh.vertices.Length);
		Console.WriteLine("Flipbook: {0} mesh vertices, frames shown: {1}", flipbookRenderer.GetComponent<MeshFilter>().mesh.vertices.Length, frames);
		// Time.time counts every step since launch: 1 + 1 + 100 steps of 0.02 s give about 2.04 s.
		Console.WriteLine("Pulse: scale {0} at {1:F2} s", pulse.transform.localScale, Time.time);
		Console.WriteLine("Glow: alpha {0:F2} at {1:F2} s", glowRenderer.color.a, Time.time);
		Console.WriteLine("Dial: rotation {0}, turning {1}", dial.transform.localRotation.eulerAngles, rotate.enabled);
		// Object's == treats a destroyed object as null, so this prints True once the spark is
		// gone.
		Console.WriteLine("Spark: destroyed {0}", spark == null);
		Console.WriteLine("Coin: destroyed {0}", coin == null);

		// This unqualified SceneManager is Mineria.GUI's, not the engine's one used for the first
		// load.
		SceneManager.NavigateTo("Battle", "LoadingOverlay");
		while (SceneManager.ActiveSceneName != "Battle")
		{
			EngineLoop.Step(FrameTime);
		}
		GameObject battle = new GameObject("BattleScene");
		BaseScene battleScene = battle.AddComponent<BaseScene>();
		// One more step, so that the new BaseScene's Start runs and registers it as the current
		// scene.
		EngineLoop.Step(FrameTime);
		Console.WriteLine("Scene: active {0}, title destroyed {1}, background destroyed {2}, battle registered {3}, overlay {4}",
			SceneManager.ActiveSceneName, title == null, background.TileObject == null, SceneManager.CurrentScene == battleScene, battle.transform.GetChild(0).name);
	}
}
