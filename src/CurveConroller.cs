using UnityEngine;

public class CurveConroller
{
	/// <summary>
	/// A Catmull-Rom curve through the points, from the first to the last, with about smoothness
	/// times as many points.
	/// </summary>
	public static Vector3[] MakeSmoothCurve(Vector3[] arrayToCurve, float smoothness) {
		if(arrayToCurve.Length < 2)
			return arrayToCurve;
		int last = arrayToCurve.Length - 1;
		Vector3[] curved = new Vector3[Mathf.RoundToInt(arrayToCurve.Length * smoothness)];
		for(int i = 0; i < curved.Length; i++) {
			float t = (float)i / (curved.Length - 1) * last;
			int k = Mathf.Min(Mathf.FloorToInt(t), last - 1);
			float u = t - k;
			Vector3 p0 = arrayToCurve[Mathf.Max(k - 1, 0)];
			Vector3 p1 = arrayToCurve[k];
			Vector3 p2 = arrayToCurve[k + 1];
			Vector3 p3 = arrayToCurve[Mathf.Min(k + 2, last)];
			curved[i] = 0.5f * (2 * p1 + (p2 - p0) * u + (2 * p0 - 5 * p1 + 4 * p2 - p3) * u * u + (3 * p1 - p0 - 3 * p2 + p3) * u * u * u);
		}
		return curved;
	}
}
