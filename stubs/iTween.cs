// Stand-in for iTween, an animation library for the Unity engine: the calls that the scripts make,
// each tweening its value linearly over "time" seconds on the stand-in engine's frame clock and
// ending on the exact target. Ease types are taken as linear.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

public class iTween
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) { table[args[i]] = args[i + 1]; }
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		TweenTo(target, args, t.position, (Vector3)args["position"], v => t.position = v);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		TweenTo(target, args, t.eulerAngles, (Vector3)args["rotation"], v => t.eulerAngles = v);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		TweenTo(target, args, t.localScale, (Vector3)args["scale"], v => t.localScale = v);
	}

	/// <summary>Sets the scale given and tweens back to the scale the object had.</summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Vector3 to = t.localScale;
		t.localScale = (Vector3)args["scale"];
		TweenTo(target, args, t.localScale, to, v => t.localScale = v);
	}

	/// <summary>Calls the "onupdate" method by name on the target's components with each value.</summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		float from = Convert.ToSingle(args["from"]), to = Convert.ToSingle(args["to"]);
		string method = (string)args["onupdate"];
		Tween(target, args, p =>
		{
			foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
			{
				b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, new object[] { from + (to - from) * p });
			}
		});
	}

	static void Tween(GameObject target, Hashtable args, Action<float> apply)
	{
		Engine.StartCoroutine(target, Run(Convert.ToSingle(args["time"]), apply));
	}

	static IEnumerator Run(float time, Action<float> apply)
	{
		double start = Engine.time;
		while (Engine.time - start < time)
		{
			apply((float)((Engine.time - start) / time));
			yield return null;
		}
		apply(1f);
	}

	static void TweenTo(GameObject target, Hashtable args, Vector3 from, Vector3 to, Action<Vector3> set)
	{
		Tween(target, args, p => set(p >= 1f ? to : new Vector3(from.x + (to.x - from.x) * p, from.y + (to.y - from.y) * p, from.z + (to.z - from.z) * p)));
	}
}
