using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CommonTests
{
	[Fact]
	public void MergeCurveAppendsSecondCurveAfterFirstAndSkipsTakenTimes()
	{
		AnimationCurve a = AnimationCurve.EaseInOut(0, 1, 0.5f, 2);
		AnimationCurve b = AnimationCurve.EaseInOut(0, 5, 0.5f, 6);
		Keyframe[] keys = Common.MergeCurve(1, a, b).keys;
		Assert.Equal(new float[] { 1, 1.5f, 2 }, System.Array.ConvertAll(keys, k => k.time));
		Assert.Equal(new float[] { 1, 2, 6 }, System.Array.ConvertAll(keys, k => k.value));
	}
}
