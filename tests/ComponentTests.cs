/*
 * Checks the project's components by stepping EngineLoop and comparing transforms, sprites and
 * colours with worked values. EngineLoop, Time.time and the live-object lists are static and
 * shared by every test, so each test measures durations from its own start, and each GameObject
 * test ends with its objects destroyed.
 */
using System.Reflection;
using Mineria.GUI;
using UnityEngine;
using Xunit;

public class ComponentTests
{
	[Fact]
	public void ScaleAnimationFollowsATriangleWaveTimesTheStartScale()
	{
		GameObject go = new GameObject("Pulse");
		go.transform.localScale = new Vector3(1, 2, 1);
		ScaleAnimation pulse = go.AddComponent<ScaleAnimation>();
		pulse.MaxScale = new Vector3(2, 2, 2);
		Frames.PlayToCycle(0.25f);
		// The start scale (1, 2, 1) times 1.5: a quarter of the way through the cycle the wave is
		// halfway up from 1 to the MaxScale factor 2, applied per axis, so y gives 3.
		Frames.Near(new Vector3(1.5f, 3, 1.5f), go.transform.localScale);
		Frames.PlayToCycle(0.875f);
		// At 0.875 of the cycle the wave is falling: 1 + (1 - 0.875) / 0.5 = 1.25 times the start
		// scale.
		Frames.Near(new Vector3(1.25f, 2.5f, 1.25f), go.transform.localScale);
		// DestroyImmediate takes the behaviour out of EngineLoop's shared list now, so steps in
		// later tests no longer update it.
		Object.DestroyImmediate(go);
	}

	[Fact]
	public void SpriteAlphaAnimationFollowsATriangleWaveFromTo()
	{
		GameObject go = new GameObject("Blink");
		SpriteRenderer render = go.AddComponent<SpriteRenderer>();
		SpriteAlphaAnimation blink = go.AddComponent<SpriteAlphaAnimation>();
		blink.From = 0.2f;
		Frames.PlayToCycle(0.25f);
		// 0.6 is halfway from From = 0.2 to 1; at 0.875 the falling wave gives 0.2 + 0.8 × 0.25 =
		// 0.4.
		Assert.Equal(0.6f, render.color.a, 3);
		Frames.PlayToCycle(0.875f);
		Assert.Equal(0.4f, render.color.a, 3);
		Assert.Equal(1f, render.color.r);
		Object.DestroyImmediate(go);
	}

	[Fact]
	public void SmoothRotateTurnsTheShortWayThenStops()
	{
		GameObject go = new GameObject("Dial");
		SmoothRotate rotate = go.AddComponent<SmoothRotate>();
		EngineLoop.Step(0.05f);
		Assert.False(rotate.enabled);

		rotate.Rotation = 350;
		EngineLoop.Step(0.15f);
		// It turns from 0 toward 350 the short way, reaching -5, which reads as 355 in [0, 360).
		Assert.Equal(355f, go.transform.localRotation.eulerAngles.y, 2);
		Frames.Play(0.2f);
		Assert.Equal(350f, go.transform.localRotation.eulerAngles.y, 2);
		Assert.False(rotate.enabled);

		rotate.Rotation = 10;
		// 10 is stored as 370, so the turn from 350 goes +20 through 360 rather than -340 back.
		Assert.Equal(370f, rotate.Rotation);
		Assert.True(rotate.enabled);
		EngineLoop.Step(0.075f);
		Assert.Equal(355f, go.transform.localRotation.eulerAngles.y, 2);
		Frames.Play(0.3f);
		Assert.Equal(10f, go.transform.localRotation.eulerAngles.y, 2);
		Assert.False(rotate.enabled);
		Object.DestroyImmediate(go);
	}

	[Fact]
	public void SelfDestroyWaitsFromTheFirstUpdate()
	{
		GameObject go = new GameObject("Spark");
		go.AddComponent<SelfDestroy>().TimeToDestroy = 0.5f;
		Frames.Play(0.45f);
		Assert.False(go == null);
		Frames.Play(0.15f);
		Assert.True(go == null);
	}

	[Fact]
	public void ShrinkAndDestroyShrinksToNothingThenDestroys()
	{
		GameObject go = new GameObject("Coin");
		go.transform.localScale = new Vector3(2, 2, 2);
		go.AddComponent<ShrinkAndDestroy>();
		EngineLoop.Step(0.05f);
		EngineLoop.Step(0.25f);
		Frames.Near(new Vector3(1, 1, 1), go.transform.localScale);
		EngineLoop.Step(0.3f);
		Assert.True(go == null);
	}

	[Fact]
	public void SetDefaultSpritePutsTheSpriteOnceThenDisables()
	{
		Texture2D texture = new Texture2D(8, 8);
		Sprite before = Sprite.Create(texture, new Rect(0, 0, 8, 8), new Vector2(0, 0), 8);
		Sprite chosen = Sprite.Create(texture, new Rect(0, 0, 4, 4), new Vector2(0, 0), 8);
		GameObject go = new GameObject("Icon");
		SpriteRenderer render = go.AddComponent<SpriteRenderer>();
		render.sprite = before;
		SetDefaultSprite setter = go.AddComponent<SetDefaultSprite>();
		setter.DefaultSprite = chosen;
		GameObject blank = new GameObject("Blank");
		SpriteRenderer blankRender = blank.AddComponent<SpriteRenderer>();
		blankRender.sprite = before;
		SetDefaultSprite none = blank.AddComponent<SetDefaultSprite>();
		EngineLoop.Step(0.05f);
		Assert.Same(chosen, render.sprite);
		Assert.False(setter.enabled);
		// With no DefaultSprite the renderer keeps its sprite, yet the component still disables
		// itself.
		Assert.Same(before, blankRender.sprite);
		Assert.False(none.enabled);
		Object.DestroyImmediate(go);
		Object.DestroyImmediate(blank);
	}

	public class Dialog : DispatchProxy
	{
		protected override object Invoke(MethodInfo targetMethod, object[] args)
		{
			return null;
		}
	}

	[Fact]
	public void SimpleGoBackActionReturnsWhatTheHandlerBuilds()
	{
		IHostingDialog host = DispatchProxy.Create<IHostingDialog, Dialog>();
		IHostedDialog from = DispatchProxy.Create<IHostedDialog, Dialog>();
		IHostedDialog back = DispatchProxy.Create<IHostedDialog, Dialog>();
		// The handler returns back only for this exact host and source pair, compared by
		// reference.
		SimpleGoBackAction action = new SimpleGoBackAction((h, f) => h == host && f == from ? back : null, typeof(UIDialog));
		Assert.Same(back, action.GoBack(host, from));
		Assert.Equal(typeof(UIDialog), action.DialogType);
	}
}
