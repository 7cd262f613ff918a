/*
 * Checks SceneManager.NavigateTo. It puts the named loading prefab under the current scene and
 * tears that scene down, then switches the active scene name. The next scene that starts receives
 * the loading object.
 */
using Mineria.GUI;
using Mineria.Utils;
using UnityEngine;
using Xunit;

public class SceneManagerTests
{
	[Fact]
	public void NavigateToShowsLoadingClearsTheSceneAndLoadsTheNext()
	{
		GameObject sceneObject = new GameObject("Title");
		BaseScene scene = sceneObject.AddComponent<BaseScene>();
		GameObject dialog = new GameObject("Dialog");
		dialog.AddComponent<UIDialog>();
		TileMap map = new TileMap(sceneObject.transform, new Material { mainTexture = new Texture2D(8, 8) }, 1, 1, 1, 1, 1, 1);
		map.Tiles[0, 0] = new Tile();
		map.UpdateTileMap();
		GameObject tiles = map.TileObject;
		BackgroundTileTool.CurrentInstance.TileMap = map;
		// One frame lets the new BaseScene register as current. Its single child is the tile map
		// object built under it.
		EngineLoop.Step(0.05f);
		Assert.Same(scene, SceneManager.CurrentScene);
		Assert.Equal(1, sceneObject.transform.childCount);

		SceneManager.NavigateTo("Next", "Loading");
		Assert.Equal("Loading(Clone)", sceneObject.transform.GetChild(1).gameObject.name);
		// After 0.75 s the dialog, the tile object and the scene component are destroyed and the
		// tool's map is cleared. The name has not switched yet, but it has by 1.5 s.
		Frames.Play(0.75f);
		Assert.True(dialog == null);
		Assert.True(tiles == null);
		Assert.True(scene == null);
		Assert.Null(BackgroundTileTool.CurrentInstance.TileMap);
		Assert.Null(SceneManager.CurrentScene);
		Assert.NotEqual("Next", SceneManager.ActiveSceneName);
		Frames.Play(0.75f);
		Assert.Equal("Next", SceneManager.ActiveSceneName);
		Assert.True(sceneObject == null);

		GameObject nextObject = new GameObject("Next");
		BaseScene next = nextObject.AddComponent<BaseScene>();
		EngineLoop.Step(0.05f);
		Assert.Same(next, SceneManager.CurrentScene);
		Assert.Equal("Loading(Clone)", nextObject.transform.GetChild(0).gameObject.name);
		GameObject laterObject = new GameObject("Later");
		laterObject.AddComponent<BaseScene>();
		// When a further scene starts, it gets no loading object and the previous scene component
		// is destroyed.
		EngineLoop.Step(0.05f);
		Assert.Equal(0, laterObject.transform.childCount);
		Assert.True(next == null);
	}

	[Fact]
	public void NavigateToWithoutACurrentSceneStillLoads()
	{
		// With no current scene and no loading prefab name, the load still completes within 1.5 s.
		SceneManager.RegisterCurrent(null);
		SceneManager.NavigateTo("Other");
		Frames.Play(1.5f);
		Assert.Equal("Other", SceneManager.ActiveSceneName);
	}
}
