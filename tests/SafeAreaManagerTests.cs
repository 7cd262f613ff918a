/*
 * Checks that SafeAreaManager moves registered objects clear of a screen's safe-area inset and
 * follows turns of the device. Each test sets up a 2436×1125 landscape screen with a given safe
 * area and starts the manager. It then registers objects by group and edge, changes
 * Input.deviceOrientation, plays frames and reads local positions.
 */
using System.Collections;
using System.Reflection;
using Mineria.GUI;
using UnityEngine;
using Xunit;

public class SafeAreaManagerTests
{
	static GameObject StartManager(Rect safeArea)
	{
		Screen.width = 2436;
		Screen.height = 1125;
		Screen.safeArea = safeArea;
		Input.deviceOrientation = DeviceOrientation.LandscapeLeft;
		GameObject manager = new GameObject("SafeArea");
		manager.AddComponent<SafeAreaManager>();
		// Plays 0.2 s so the manager runs its first frames before anything is registered.
		Frames.Play(0.2f);
		return manager;
	}

	[Fact]
	public void RegisteredObjectsMoveClearOfTheNotchAsTheDeviceTurns()
	{
		GameObject manager = StartManager(new Rect(132, 0, 2172, 1125));
		GameObject left = new GameObject("Left");
		SafeAreaManager.RegisterObject(left, "hud", SafeAreaManager.SafeAreaEdge.Left, 10);
		// Gone is registered on the left edge with no extra and still reads 64 after it is
		// destroyed, so the 10 passed here adds to that inset to give 74.
		Assert.Equal(74f, left.transform.localPosition.x);

		GameObject panel = new GameObject("Panel");
		GameObject first = new GameObject("First");
		GameObject second = new GameObject("Second");
		first.transform.parent = panel.transform;
		second.transform.parent = panel.transform;
		SafeAreaManager.RegisterChildren(panel, "panel", SafeAreaManager.SafeAreaEdge.Right);
		GameObject gone = new GameObject("Gone");
		SafeAreaManager.RegisterObject(gone, "hud", SafeAreaManager.SafeAreaEdge.Left);
		Object.DestroyImmediate(gone);
		Assert.Equal(0f, first.transform.localPosition.x);

		Input.deviceOrientation = DeviceOrientation.LandscapeRight;
		Frames.Play(0.1f);
		// Nothing has moved 0.1 s after the turn. By 0.6 s the right-edge children sit at -64 and
		// the left object is back at 0.
		Assert.Equal(0f, first.transform.localPosition.x);
		Frames.Play(0.5f);
		Assert.Equal(-64f, first.transform.localPosition.x);
		Assert.Equal(-64f, second.transform.localPosition.x);
		Assert.Equal(0f, left.transform.localPosition.x);
		Assert.Equal(64f, gone.transform.localPosition.x);
		IDictionary registered = (IDictionary)typeof(SafeAreaManager).GetField("_mapObjects", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager.GetComponent<SafeAreaManager>());
		// Four objects were registered but only three entries remain, so the destroyed one has
		// been dropped.
		Assert.Equal(3, registered.Count);

		SafeAreaManager.UnregisterObjects("panel");
		Input.deviceOrientation = DeviceOrientation.LandscapeLeft;
		Frames.Play(0.5f);
		// After UnregisterObjects("panel") only the hud object follows the turn back, and the
		// panel children stay at -64.
		Assert.Equal(74f, left.transform.localPosition.x);
		Assert.Equal(-64f, first.transform.localPosition.x);
		Object.DestroyImmediate(manager);
	}

	[Fact]
	public void WithoutANotchNothingMoves()
	{
		// A safe area covering the whole screen leaves no inset, so the object stays at 0 through
		// both turns.
		GameObject manager = StartManager(new Rect(0, 0, 2436, 1125));
		GameObject left = new GameObject("Left");
		SafeAreaManager.RegisterObject(left, "hud", SafeAreaManager.SafeAreaEdge.Left);
		Input.deviceOrientation = DeviceOrientation.LandscapeRight;
		Frames.Play(0.6f);
		Input.deviceOrientation = DeviceOrientation.LandscapeLeft;
		Frames.Play(0.6f);
		Assert.Equal(0f, left.transform.localPosition.x);
		Object.DestroyImmediate(manager);
	}
}
