// Stand-in for the iTweenPath plug-in, not the plug-in: a named list of nodes.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	/// <summary>The nodes of the enabled path of that name, or null.</summary>
	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath found = Host.All<iTweenPath>().Find(p => p.enabled && p.pathName == requestedName);
		return found == null ? null : found.nodes.ToArray();
	}
}
