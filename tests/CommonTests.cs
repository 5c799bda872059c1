/*
 * Tests one curve helper, two weighted pickers, the collider bounds helper and the force bar's
 * mesh. The assembly attribute turns off parallel runs, because the tests share the static scene
 * and Time.
 */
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
		// a's keys land at times 1 and 1.5 with values 1 and 2. b's first key would also land at
		// 1.5, which is taken, so it is dropped. Its second key lands at 2 with value 6.
		Assert.Equal(new float[] { 1, 1.5f, 2 }, System.Array.ConvertAll(keys, k => k.time));
		Assert.Equal(new float[] { 1, 2, 6 }, System.Array.ConvertAll(keys, k => k.value));
	}
}

public class RuleTests
{
	[Fact]
	public void RandomByCountGivesTheKeyDrainsPickedWeightsAndGivesMinusOneWhenNoneLeft()
	{
		Common.RandomByCount rc = new Common.RandomByCount();
		Assert.Equal(-1, rc.DoRandom());
		rc.AddValue(0, 0);
		rc.AddValue(1, 2);
		// A key of weight 0 is never picked. Key 1 has weight 2, so it comes out twice before the
		// picker runs dry.
		Assert.Equal(1, rc.DoRandom());
		Assert.Equal(1, rc.DoRandom());
		Assert.Equal(-1, rc.DoRandom());
		rc = new Common.RandomByCount();
		rc.AddValue(5, 1);
		Assert.Equal(5, rc.DoRandom());
		Assert.Equal(-1, rc.DoRandom());
	}

	[Fact]
	public void RandomStringByWeightNeverPicksZeroNorADeletedId()
	{
		SegmentMgr.RandomStringByWeight pool = new SegmentMgr.RandomStringByWeight();
		pool.AddValue("0");
		// A pool holding only "0" yields no id.
		Assert.Equal(string.Empty, pool.DoRandom());
		pool.AddValue("1");
		pool.AddValue("2");
		pool.DelValue("1");
		Assert.Equal("2", pool.DoRandom());
		pool.AddValue("1");
		Assert.Equal("1", pool.DoRandom());
	}

	[Fact]
	public void AllBoundsBoxesEveryColliderInTheChildrenOnly()
	{
		Play.Level(1);
		GameObject box = new GameObject("box");
		box.transform.position = new Vector3(5, 5, 5);
		box.AddComponent<BoxCollider>();
		GameObject child = new GameObject("child");
		child.transform.parent = box.transform;
		child.transform.position = new Vector3(8, 5, 5);
		child.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		Bounds b = Common.GetAllBounds(box);
		// The box at (5,5,5) with size 1 spans 4.5 to 5.5. The child at (8,5,5) with size 2 spans
		// 7 to 9 in x and 4 to 6 in y and z. Their union gives these corners.
		Assert.Equal(new Vector3(4.5f, 4, 4), b.min);
		Assert.Equal(new Vector3(9, 6, 6), b.max);
		// An object with no collider in its children makes GetAllBounds throw.
		Assert.Throws<System.NullReferenceException>(() => Common.GetAllBounds(new GameObject("empty")));
	}

	[Fact]
	public void ForceBarClampsItsShareAndCropsTheQuad()
	{
		Play.Level(1);
		forcebar bar = Camera.main.GetComponentInChildren<forcebar>();
		System.Func<float, float[]> set = p =>
		{
			bar.SetData(p);
			Mesh m = bar.GetComponent<MeshFilter>().mesh;
			return new[] { m.vertices[1].x, m.vertices[3].x, m.uv[1].x, m.uv[3].x };
		};
		// The share is clamped to 0..1. Vertices 1 and 3 move to share − 0.5 and the uvs to share,
		// so 1.5 acts as 1 and −1 as 0.
		Assert.Equal(new[] { 0.5f, 0.5f, 1f, 1f }, set(1.5f));
		Assert.Equal(new[] { -0.5f, -0.5f, 0f, 0f }, set(-1));
		Assert.Equal(new[] { 0f, 0f, 0.5f, 0.5f }, set(0.5f));
	}
}
