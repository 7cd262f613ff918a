using System;
using UnityEngine;
using Xunit;

// The engine stand-in is global state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Frames
{
	public static void Play(float seconds)
	{
		for (float played = 0; played < seconds - 0.001f; played += 0.05f)
		{
			EngineLoop.Step(0.05f);
		}
	}

	// Plays one frame that ends where the given fraction of a 1 s period begins.
	public static void PlayToCycle(float cyclePos)
	{
		EngineLoop.Step((float)Math.Floor(Time.time) + 1 + cyclePos - Time.time);
	}

	public static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}
}
