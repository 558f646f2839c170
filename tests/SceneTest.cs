/*
 * Base of the tests: each starts from an empty scene in play mode with no saved data. The engine's
 * state is global, so tests run one at a time.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest()
	{
		PlayerLoop.Reset();
		PlayerPrefs.DeleteAll();
	}

	protected static void Frames(int count, float realDeltaTime = 0.02f)
	{
		for (int i = 0; i < count; i++)
		{
			PlayerLoop.Frame(realDeltaTime);
		}
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", got " + actual);
	}
}
