using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the start as a user does, on fresh saved data, and returns what it printed; a script's error fails the test.</summary>
static class Start
{
	static readonly Type[] stateTypes = { typeof(CurrentState), typeof(DataManager.LoadData), typeof(DataManager.LoadData2), typeof(DataManager.LoadData4), typeof(Screen) };
	static readonly Dictionary<FieldInfo, object> first = stateTypes.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static)).Where(f => !f.IsInitOnly).ToDictionary(f => f, f => Copy(f.GetValue(null)));

	public static string Run(params string[] actions)
	{
		foreach (KeyValuePair<FieldInfo, object> field in first)
		{
			field.Key.SetValue(null, Copy(field.Value));
		}
		string printed = Capture(() => Player.Run(actions));
		string error = printed.Split('\n').FirstOrDefault(l => l.StartsWith("Error:"));
		if (error != null)
		{
			Assert.Fail(error);
		}
		return printed;
	}

	public static string Capture(Action action)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>The clips played, in order.</summary>
	public static string[] Sounds(string printed)
	{
		return printed.Split('\n').Where(l => l.StartsWith("sound: ")).Select(l => l.Substring(7, l.IndexOf(" at ") - 7)).ToArray();
	}

	static object Copy(object value)
	{
		if (!(value is Array array))
		{
			return value;
		}
		Array copy = (Array)array.Clone();
		for (int i = 0; i < copy.Length; i++) { copy.SetValue(Copy(copy.GetValue(i)), i); }
		return copy;
	}

	public static T Find<T>() where T : Component
	{
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}

	public static GameObject Object(string path)
	{
		string[] parts = path.Split('/', 2);
		GameObject root = Engine.Roots.First(g => g.name == parts[0]);
		return parts.Length == 1 ? root : root.transform.Find(parts[1]).gameObject;
	}
}
