using UnityEngine;
using Xunit;

public class BezierTests
{
	/// <summary>
	/// Times 0, 3, 4. In x the first segment has the control points 0, 6, 6, 6 (out tangent
	/// 0.00125 * 4800 * 3 / 3 = 6, in tangent 0); y and z have flat tangents.
	/// </summary>
	static MegaBezVector3KeyControl Curve()
	{
		var curve = new MegaBezVector3KeyControl
		{
			Times = new[] { 0f, 3f, 4f },
			Keys = new[]
			{
				new MegaBezVector3Key { val = new Vector3(0, 0, 0), outtan = new Vector3(0.00125f, 0, 0) },
				new MegaBezVector3Key { val = new Vector3(6, 3, -3) },
				new MegaBezVector3Key { val = new Vector3(2, 1, 5) },
			},
		};
		curve.InitKeys();
		return curve;
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(expected == actual, expected + " != " + actual);
	}

	static readonly float[] times = { -1f, 0f, 0.75f, 3f, 3.5f, 4f, 9f };

	[Fact]
	public void CurveGivesTheKeysAtTheirTimesTheCubicBetweenAndClampsOutside()
	{
		var curve = Curve();

		Near(new Vector3(0, 0, 0), curve.GetVector3(0f));
		Near(new Vector3(6, 3, -3), curve.GetVector3(3f));
		Near(new Vector3(2, 1, 5), curve.GetVector3(4f));
		// alpha 1/4: x = 3*(3/4)^2*(1/4)*6 + 3*(3/4)*(1/4)^2*6 + (1/4)^3*6 = 3.46875;
		// y, z = 0 + (3 - 0) * (3*(3/4)*(1/4)^2 + (1/4)^3) = 3 * 0.15625.
		Near(new Vector3(3.46875f, 0.46875f, -0.46875f), curve.GetVector3(0.75f));
		// alpha 1/2 of the flat segment: halfway.
		Near(new Vector3(4, 2, 1), curve.GetVector3(3.5f));
		Near(new Vector3(0, 0, 0), curve.GetVector3(-1f));
		Near(new Vector3(2, 1, 5), curve.GetVector3(9f));
	}

	[Fact]
	public void ScaleMoveAndRotateTransformTheCurve()
	{
		var scale = new Vector3(2, 3, 4);
		var rotation = Quaternion.Euler(0, 0, 90);
		var offset = new Vector3(1, 2, 3);
		MegaBezVector3KeyControl original = Curve(), scaled = Curve(), scaledBy2 = Curve(), moved = Curve(), rotated = Curve();
		scaled.Scale(scale);
		scaledBy2.Scale(2f);
		moved.Move(offset);
		rotated.Rotate(Matrix4x4.TRS(Vector3.zero, rotation, Vector3.one));

		foreach (float t in times)
		{
			Vector3 value = original.GetVector3(t);
			Near(Vector3.Scale(value, scale), scaled.GetVector3(t));
			Near(value * 2f, scaledBy2.GetVector3(t));
			Near(rotation * value, rotated.GetVector3(t));
			Near(value + offset, moved.GetVector3(t));
		}
	}

	/// <summary>
	/// Times up to Times[1] give segment 0, from the last time on the last segment; otherwise the
	/// cached segment when it holds t (at the boundary t = 2 it gives 2, the search gives 1), else
	/// the binary search.
	/// </summary>
	[Theory]
	[InlineData(-1f, 3, 0)]
	[InlineData(1f, 3, 0)]
	[InlineData(4f, 0, 3)]
	[InlineData(9f, 0, 3)]
	[InlineData(2f, 2, 2)]
	[InlineData(2.5f, 2, 2)]
	[InlineData(2f, 0, 1)]
	[InlineData(1.5f, 3, 1)]
	[InlineData(2.5f, 0, 2)]
	[InlineData(3.5f, 0, 3)]
	public void GetKeyTakesTheEndsTheCachedSegmentOrSearches(float t, int lastkey, int expected)
	{
		var control = new MegaControl { Times = new[] { 0f, 1f, 2f, 3f, 4f }, lastkey = lastkey };

		Assert.Equal(expected, control.GetKey(t));
	}

	[Fact]
	public void ASingleTimeCurveIsConstant()
	{
		var single = new MegaBezVector3KeyControl { Times = new[] { 5f }, Keys = new[] { new MegaBezVector3Key { val = new Vector3(1, 2, 3) } } };
		single.InitKeys();
		Near(new Vector3(1, 2, 3), single.GetVector3(0f));
		Near(new Vector3(1, 2, 3), single.GetVector3(7f));
	}
}
