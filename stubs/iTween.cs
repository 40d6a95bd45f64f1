// Stand-in for iTween, which can't be had here: there is no animation, so a tween ends at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	// the object is put where the tween ends, local to its parent when isLocal is true
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 end = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), Convert.ToSingle(args["z"]));
		if (args["isLocal"] is true)
		{
			target.transform.localPosition = end;
		}
		else
		{
			target.transform.position = end;
		}
	}

	// a tween from a scale ends at the object's own scale, so nothing changes
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
	}
}
