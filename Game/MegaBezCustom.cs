/*
 * Evaluates keyframed cubic Bezier curves of Vector3 values over time. MegaControl holds the key
 * times and finds the segment that contains a given time, and it caches the last segment found in
 * lastkey. MegaBezVector3KeyControl precomputes polynomial coefficients for each segment in
 * InitKeys from the key values and tangents. GetVector3 then turns a time into a segment and a 0
 * to 1 fraction and evaluates the cubic. Scale, Move and Rotate edit the keys and then rebuild the
 * coefficients, so any other direct edit of the keys needs an InitKeys call before evaluation.
 */
using UnityEngine;

[System.Serializable]
public class MegaBezFloatKey
{
	public float val;
	public float intan;
	public float outtan;

	public float intanx;
	public float outtanx;

	public float coef0;
	public float coef1;
	public float coef2;
	public float coef3;
}

[System.Serializable]
public class MegaBezVector3Key
{
	public Vector3 val;
	public Vector3 intan;
	public Vector3 outtan;

	public Vector3 coef1;
	public Vector3 coef2;
	public Vector3 coef3;
}

[System.Serializable]
public class MegaControl
{
	public float[] Times;

	[HideInInspector]
	public int lastkey = 0;
	[HideInInspector]
	public float lasttime;

	public virtual float GetFloat(float time)
	{
		return 0f;
	}
    
	public virtual Vector3 GetVector3(float time)
	{
		return Vector3.zero;
	}

	/// <summary>
	/// Narrows low and high until the middle segment brackets t. For Times {0,1,2,3} and t 1.5, the
	/// search starts at -1 and 3, mid is 1, and 1 &lt;= 1.5 &lt;= 2, so it returns 1.
	/// </summary>
	int BinSearch(float t, int low, int high)
	{
		int mid = 0;
		while ((high - low) > 1) 
		{
			mid = (high + low) / 2;
			if (t < Times[mid])
				high = mid;
			else if (t > Times[mid + 1])
				low = mid;
			else
				break;
		}

		return mid;
	}

	/// <summary>
	/// Needs ascending Times with at least two entries. Times up to Times[1] map to segment 0, and
	/// times at or past the last entry map to the last segment, Times.Length - 2.
	/// </summary>
	public int GetKey(float t)
	{
		if (t <= Times[1])
			return 0;

		if (t >= Times[Times.Length - 1])
			return Times.Length - 2;

		// Reuses the segment from the previous GetVector3 call, which saves the search when times
		// are sampled in order.
		int key = lastkey;
		if (t >= Times[key] && t < Times[key + 1])
			return key;

		return BinSearch(t, -1, Times.Length - 1);
	}
}

[System.Serializable]
public class MegaBezVector3KeyControl : MegaControl
{
	public MegaBezVector3Key[] Keys;
	const float SCALE = 4800.0f;

	public Vector3 f;

	public void Scale(float scl)
	{
		for ( int i = 0; i < Keys.Length; i++)
		{
			Keys[i].val *= scl;
			Keys[i].intan *= scl;
			Keys[i].outtan *= scl;
		}

		InitKeys();
	}

	public void Scale(Vector3 scl)
	{
		for ( int i = 0; i < Keys.Length; i++)
		{
			Keys[i].val.x *= scl.x;
			Keys[i].val.y *= scl.y;
			Keys[i].val.z *= scl.z;

			Keys[i].intan.x *= scl.x;
			Keys[i].intan.y *= scl.y;
			Keys[i].intan.z *= scl.z;

			Keys[i].outtan.x *= scl.x;
			Keys[i].outtan.y *= scl.y;
			Keys[i].outtan.z *= scl.z;
		}

		InitKeys();
	}

	public void Move(Vector3 offset)
	{
		for ( int i = 0; i < Keys.Length; i++)
		{
			Keys[i].val += offset;
		}

		InitKeys();
	}

	public void Rotate(Matrix4x4 tm)
	{
		for ( int i = 0; i < Keys.Length; i++)
		{
			Keys[i].val = tm.MultiplyPoint3x4(Keys[i].val);
			Keys[i].intan = tm.MultiplyPoint3x4(Keys[i].intan);
			Keys[i].outtan = tm.MultiplyPoint3x4(Keys[i].outtan);
		}

		InitKeys();
	}

	/// <summary>
	/// Each tangent is scaled by SCALE and by a third of the segment duration to give the inner
	/// control points uk and uk1. The coefficients are the power-basis form of the Bezier from val
	/// through uk and uk1 to the next val. The last key gets no coefficients.
	/// </summary>
	public void InitKeys()
	{
		for ( int i = 0; i < Keys.Length - 1; i++)
		{
			float duration = Times[i + 1] - Times[i];

			Vector3 uk = Keys[i].val + (Keys[i].outtan * SCALE) * (duration / 3.0f);
			Vector3 uk1 = Keys[i + 1].val + (Keys[i + 1].intan * SCALE) * (duration / 3.0f);

			Keys[i].coef1 = Keys[i + 1].val + 3 * (uk - uk1) - Keys[i].val;
			Keys[i].coef2 = 3 * (uk1 - 2 * uk + Keys[i].val);
			Keys[i].coef3 = 3 * (uk - Keys[i].val);
		}
	}

	public void Interp(float alpha, int key)
	{
		// Exact endpoints return the key values directly.
		if (alpha == 0.0f)
		{
			f = Keys[key].val;
			return;
		}
		else if (alpha == 1.0f)
		{
			f = Keys[key + 1].val;
			return;
		}

		float t2 = alpha * alpha;
		float t3 = t2 * alpha;

		f.x = Keys[key].coef1.x * t3 + Keys[key].coef2.x * t2 + Keys[key].coef3.x * alpha + Keys[key].val.x;
		f.y = Keys[key].coef1.y * t3 + Keys[key].coef2.y * t2 + Keys[key].coef3.y * alpha + Keys[key].val.y;
		f.z = Keys[key].coef1.z * t3 + Keys[key].coef2.z * t2 + Keys[key].coef3.z * alpha + Keys[key].val.z;
	}

	public override Vector3 GetVector3(float t)
	{
		// A single key means a constant curve.
		if (Times.Length == 1)
			return Keys[0].val;

		int key = GetKey(t);

		// For Times {0,2,4} and t 3, key is 1 and alpha is (3 - 2) / (4 - 2) = 0.5.
		float alpha = (t - Times[key]) / (Times[key + 1] - Times[key]);

		// Times outside the key range clamp to the segment endpoints.
		if (alpha < 0.0f) alpha = 0.0f;
		else if (alpha > 1.0f) alpha = 1.0f;

		Interp(alpha, key);

		lastkey = key;
		lasttime = t;

		return f;
	}
}
