using UnityEngine;
using Xunit;

public class CurveTests
{
	[Fact]
	public void SmoothCurveRunsFromFirstToLastPointWithSmoothnessTimesThePoints()
	{
		Vector3[] points = { new Vector3(0, 0, 0), new Vector3(1, 0, 2), new Vector3(3, 0, 2), new Vector3(4, 0, 0) };
		Vector3[] curve = CurveConroller.MakeSmoothCurve(points, 2);
		Assert.Equal(8, curve.Length);
		Assert.Equal(0, (curve[0] - points[0]).magnitude, 3);
		Assert.Equal(0, (curve[7] - points[3]).magnitude, 3);
		Assert.True(curve[3].z > 1.5f);
	}
}
