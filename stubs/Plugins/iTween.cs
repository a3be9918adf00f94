// Stand-in for the iTween plug-in, not the plug-in: MoveTo and RotateTo over game time, with only
// the options the game's scripts pass.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	bool rotates;
	Vector3[] path;
	float time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>x, y, z (each kept when left out) or a path, over "time" seconds (0: at once).</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 p = target.transform.position;
		Vector3[] path = args["path"] as Vector3[] ?? new Vector3[] { p, new Vector3(Get(args, "x", p.x), Get(args, "y", p.y), Get(args, "z", p.z)) };
		Launch(target, false, path, Get(args, "time", 1));
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Launch(target, false, new Vector3[] { target.transform.position, position }, time);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Vector3 e = target.transform.eulerAngles;
		Launch(target, true, new Vector3[] { e, new Vector3(Get(args, "x", e.x), Get(args, "y", e.y), Get(args, "z", e.z)) }, Get(args, "time", 1));
	}

	static float Get(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	/// <summary>A new move on an object replaces the one under way.</summary>
	static void Launch(GameObject target, bool rotates, Vector3[] path, float time)
	{
		iTween tween = Array.Find(target.GetComponents<iTween>(), t => t.rotates == rotates) ?? target.AddComponent<iTween>();
		tween.rotates = rotates;
		tween.path = path;
		tween.time = time;
		tween.elapsed = 0;
		if (time <= 0)
			tween.Apply(1);
	}

	void Update()
	{
		if (path == null)
			return;
		elapsed += Time.deltaTime;
		Apply(Mathf.Clamp(elapsed / time, 0, 1));
	}

	/// <summary>Puts the object at that fraction of the path's length: even speed along its points.</summary>
	void Apply(float fraction)
	{
		float length = 0;
		for (int i = 1; i < path.Length; i++)
			length += (path[i] - path[i - 1]).magnitude;
		float left = fraction * length;
		Vector3 at = path[path.Length - 1];
		for (int i = 1; i < path.Length; i++)
		{
			float piece = (path[i] - path[i - 1]).magnitude;
			if (left <= piece && piece > 0)
			{
				at = path[i - 1] + (path[i] - path[i - 1]) * (left / piece);
				break;
			}
			left -= piece;
		}
		if (rotates)
			transform.eulerAngles = at;
		else
			transform.position = at;
		if (fraction >= 1)
			path = null;
	}
}
