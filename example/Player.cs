/*
 * Runs a list of text actions against the scene that Scene.Build makes, and drives the stub
 * Engine's frame clock in place of the real game loop. Run starts the scene only when it reaches
 * the first action that is not a field setter. Starting runs SecondsAfterAction seconds of frames
 * and prints the screen, so setters placed first change saved data before any Start method runs.
 * Act sends each action to Set, to a tap or scroll on a named object, to a wait, or to Call. After
 * each action, once started, more frames run and PrintScreen prints the active object tree and
 * each static field whose text differs from the shown baseline.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The start: builds the scene, starts it, takes the actions of the command line in order (see
/// README.md) and prints the screen and the saved data that changed after each.
/// </summary>
public static class Player
{
	/// <summary>
	/// Engine.Run turns this into round(2 × 60) = 120 frames after each action.
	/// </summary>
	public const double SecondsAfterAction = 2;
	/// <summary>
	/// Set finds a setter's class among these by Type.Name, and Statics prints the public static
	/// fields of these same classes, so a class added here becomes both settable and printed.
	/// </summary>
	static readonly Type[] stateTypes = { typeof(CurrentState), typeof(DataManager.LoadData), typeof(DataManager.LoadData2), typeof(DataManager.LoadData4) };
	/// <summary>
	/// Matches "Class.field=value" or "Class.field[index]=value". For example,
	/// "LoadData4.JobLog[1]=5" gives the groups LoadData4, JobLog, 1 and 5; group 3 is empty when
	/// there is no index. Singleline lets the value hold newlines.
	/// </summary>
	static readonly Regex setter = new Regex(@"^(CurrentState|LoadData|LoadData2|LoadData4|Screen)\.(\w+)(?:\[(\d+)\])?=(.*)$", RegexOptions.Singleline);
	/// <summary>
	/// Taken from a fresh Text so that PrintObject prints a colour only when a script has changed
	/// it.
	/// </summary>
	static readonly Color defaultTextColor = new Text().color;
	/// <summary>
	/// The Statics text at the last print; a key whose text differs from this is printed as
	/// changed.
	/// </summary>
	static Dictionary<string, string> shown;
	static bool started;

	public static void Main(string[] args)
	{
		Run(args);
	}

	public static void Run(params string[] actions)
	{
		Scene.Build();
		// The baseline is taken before any action, so the first print also reports the values that
		// setters changed before the start, e.g. "LoadData.GameSection=3".
		shown = Statics();
		started = false;
		foreach (string action in actions)
		{
			// For ["LoadData2.GameLightweightLv=1", "tap:StartButton"], the setter runs first. The
			// scene then starts, and Start methods see 1. Only then comes the tap.
			if (!started && !setter.IsMatch(action))
			{
				Start();
			}
			Act(action);
			// Before the start, only setters have run; they run no frames and print nothing.
			if (started)
			{
				Engine.Run(SecondsAfterAction);
				PrintScreen("after " + action);
			}
		}
		// A list of only setters, or an empty one, still starts the scene once so that the screen
		// is printed.
		if (!started)
		{
			Start();
		}
	}

	static void Start()
	{
		started = true;
		// The first of these frames calls Start on every active, enabled MonoBehaviour that has
		// not started yet.
		Engine.Run(SecondsAfterAction);
		PrintScreen("the scene started");
	}

	/// <summary>
	/// Tries the forms in a fixed order: setter, then tap or scroll, then wait, then method call;
	/// anything else is reported as unknown.
	/// </summary>
	public static void Act(string action)
	{
		Match set = setter.Match(action);
		// The call form is "Class.Method" or "Class.Method:argument". Group 3 fails when there is
		// no colon.
		Match call = Regex.Match(action, @"^(\w+)\.(\w+)(?::(.*))?$", RegexOptions.Singleline);
		if (set.Success)
		{
			Set(set.Groups[1].Value, set.Groups[2].Value, set.Groups[3].Value, set.Groups[4].Value);
		}
		else if (action.StartsWith("tap:") || action.StartsWith("scroll:"))
		{
			// The name is everything after the first colon. GameObject.Find compares it with
			// object names only, and only among active objects.
			string name = action.Substring(action.IndexOf(':') + 1);
			GameObject target = GameObject.Find(name);
			if (target == null)
			{
				Console.WriteLine("no active object named " + name);
			}
			else if (action.StartsWith("tap:"))
			{
				// One empty event object is passed to both the down and the up handlers.
				PointerEventData touch = new PointerEventData();
				Engine.Catch(() =>
				{
					// Every down handler on the object runs before any up handler. Catch prints an
					// exception and the run goes on.
					foreach (IPointerDownHandler h in target.GetComponents<IPointerDownHandler>()) { h.OnPointerDown(touch); }
					foreach (IPointerUpHandler h in target.GetComponents<IPointerUpHandler>()) { h.OnPointerUp(touch); }
				});
			}
			else
			{
				// The target must carry a ScrollRect whose content is set. This step is not inside
				// Engine.Catch.
				RectTransform content = target.GetComponent<ScrollRect>().content;
				// Scrolls to the bottom: content height minus the parent's height. For content
				// 2400 high under a 1920-high parent, y becomes 480.
				content.anchoredPosition = new Vector2(content.anchoredPosition.x, content.sizeDelta.y - ((RectTransform)content.parent).rect.height);
			}
		}
		else if (action.StartsWith("wait:"))
		{
			// The seconds are parsed with the invariant culture, so "1.5" runs round(1.5 × 60) =
			// 90 frames. Run then adds its two seconds, so the print falls 3.5 s after the action
			// began.
			Engine.Run(double.Parse(action.Substring(5), CultureInfo.InvariantCulture));
		}
		else if (call.Success)
		{
			// With no colon the argument is null, and every parameter gets its default.
			Call(call.Groups[1].Value, call.Groups[2].Value, call.Groups[3].Success ? call.Groups[3].Value : null);
		}
		else
		{
			Console.WriteLine("unknown action: " + action);
		}
	}

	/// <summary>
	/// Runs outside Engine.Catch, so a value that cannot be converted ends the run with its
	/// exception.
	/// </summary>
	static void Set(string typeName, string member, string index, string value)
	{
		// The setter regex only lets through these names, so First always finds a type.
		Type type = typeName == "Screen" ? typeof(Screen) : stateTypes.First(t => t.Name == typeName);
		// With an index, the one element is converted to the array's element type and stored in
		// the existing array. Without one, the whole field is replaced.
		FieldInfo field = type.GetField(member, BindingFlags.Public | BindingFlags.Static);
		if (field == null)
		{
			Console.WriteLine("unknown member: " + typeName + "." + member);
		}
		else if (index.Length > 0)
		{
			((Array)field.GetValue(null)).SetValue(Convert(value, field.FieldType.GetElementType()), int.Parse(index));
		}
		else
		{
			// An array field is split on commas: "LoadData4.JobLog=3,4,5" stores new int[] { 3, 4,
			// 5 }.
			field.SetValue(null, Convert(value, field.FieldType));
		}
	}

	/// <summary>A button press: the public method of the scene's component of that type, or the static method.</summary>
	static void Call(string typeName, string methodName, string argument)
	{
		// The action regex allows no dots in the class name, so only types in the global namespace
		// of the script assembly can be called.
		Type type = typeof(MainManager).Assembly.GetType(typeName);
		MethodInfo method = type?.GetMethod(methodName);
		if (method == null)
		{
			Console.WriteLine("unknown method: " + typeName + "." + methodName);
			return;
		}
		// An instance method runs on the first component of that type found on an active object.
		object target = method.IsStatic ? null : UnityEngine.Object.FindObjectOfType(type);
		if (!method.IsStatic && target == null)
		{
			Console.WriteLine("no " + typeName + " in the scene");
			return;
		}
		// Only the first parameter can take the argument. Every other parameter, and the first one
		// when no argument is given, gets ParameterInfo.DefaultValue.
		object[] arguments = method.GetParameters().Select((p, i) => i == 0 && argument != null ? Convert(argument, p.ParameterType) : p.DefaultValue).ToArray();
		Engine.Catch(() =>
		{
			// A void method returns null here, so only real results are printed.
			object result = method.Invoke(target, arguments);
			if (result != null)
			{
				Console.WriteLine(typeName + "." + methodName + " returned " + Format(result));
			}
		});
	}

	static object Convert(string text, Type type)
	{
		// The text is split on every comma, so an element can never hold a comma itself. For
		// example, "a,b" as string[] gives { "a", "b" }.
		if (type.IsArray)
		{
			string[] parts = text.Split(',');
			Array array = Array.CreateInstance(type.GetElementType(), parts.Length);
			for (int i = 0; i < parts.Length; i++) { array.SetValue(Convert(parts[i], type.GetElementType()), i); }
			return array;
		}
		// Uses the invariant culture, so "0.5" is a half. A bool must be written "true" or
		// "false"; "1" does not convert.
		return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static void PrintScreen(string title)
	{
		// The time comes from the frame count, e.g. "(2.00 s)" for the print at the start.
		Console.WriteLine("== screen " + title + " (" + Engine.time.ToString("0.00", CultureInfo.InvariantCulture) + " s) ==");
		foreach (GameObject root in Engine.Roots)
		{
			PrintObject(root, string.Empty);
		}
		// A key missing from the baseline also counts as changed. A key that has gone away is not
		// reported.
		Dictionary<string, string> now = Statics();
		foreach (KeyValuePair<string, string> item in now)
		{
			string before;
			if (!shown.TryGetValue(item.Key, out before) || before != item.Value)
			{
				Console.WriteLine("  changed " + item.Key + " = " + item.Value);
			}
		}
		shown = now;
	}

	static void PrintObject(GameObject g, string parentPath)
	{
		// Stops at inactive objects, so each inactive object's whole subtree is left out of the
		// printout.
		if (!g.activeSelf)
		{
			return;
		}
		// Paths join with "/", e.g. "Canvas/BalloonPanel/Text".
		string path = parentPath + g.name;
		List<string> shows = new List<string>();
		// In this stub every object's first component is its RectTransform, so transform details
		// come first in the line.
		foreach (Component c in g.GetComponents<Component>())
		{
			switch (c)
			{
				case Text t:
					// Newlines are escaped so that each object stays on one output line.
					shows.Add("\"" + t.text.Replace("\n", "\\n") + "\"" + (t.color.Equals(defaultTextColor) ? string.Empty : " color " + t.color));
					break;
				case Image i:
					shows.Add("image " + (i.sprite == null ? "none" : i.sprite.name));
					break;
				case Light l:
					shows.Add("light " + OnOff(l.enabled));
					break;
				case Renderer r:
					shows.Add("shader " + r.material.shader.name);
					break;
				case Animator a:
					shows.Add("animator " + OnOff(a.enabled));
					break;
				case Antialiasing a:
					shows.Add("antialiasing " + OnOff(a.enabled));
					break;
				case AudioSource s:
					if (s.clip != null) { shows.Add("audio " + s.clip.name + (s.isPlaying ? " playing" : " stopped")); }
					break;
				// Only values that differ from the defaults are printed, to keep lines short.
				case RectTransform rt:
					if (!rt.localScale.Equals(Vector3.one)) { shows.Add("scale " + rt.localScale); }
					if (!rt.sizeDelta.Equals(new Vector2())) { shows.Add("size " + rt.sizeDelta); }
					if (!rt.position.Equals(Vector3.zero)) { shows.Add("position " + rt.position); }
					if (!rt.eulerAngles.Equals(Vector3.zero)) { shows.Add("rotation " + rt.eulerAngles); }
					break;
			}
		}
		Console.WriteLine("  " + path + (shows.Count == 0 ? string.Empty : ": " + string.Join(", ", shows)));
		for (int i = 0; i < g.transform.childCount; i++)
		{
			PrintObject(g.transform.GetChild(i).gameObject, path + "/");
		}
	}

	static string OnOff(bool on)
	{
		return on ? "on" : "off";
	}

	/// <summary>Each static field of CurrentState and DataManager as text; a plain array element by element.</summary>
	static Dictionary<string, string> Statics()
	{
		Dictionary<string, string> values = new Dictionary<string, string>();
		foreach (Type type in stateTypes)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				object value = field.GetValue(null);
				string name = type.Name + "." + field.Name;
				// One-dimensional arrays of plain elements get one key per element, e.g.
				// "LoadData.LogInfo1[3]", so a change to one element prints only that element.
				// Arrays of arrays are formatted whole.
				if (value is Array array && !array.GetType().GetElementType().IsArray)
				{
					for (int i = 0; i < array.Length; i++) { values[name + "[" + i + "]"] = Format(array.GetValue(i)); }
				}
				else
				{
					values[name] = Format(value);
				}
			}
		}
		return values;
	}

	static string Format(object value)
	{
		if (value == null)
		{
			return "null";
		}
		// Strings are checked before IEnumerable because a string would otherwise print as a list
		// of chars.
		if (value is string s)
		{
			return "\"" + s.Replace("\n", "\\n") + "\"";
		}
		if (value is IEnumerable items)
		{
			return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
		}
		// The invariant culture makes floats print with "." whatever the machine's locale.
		return System.Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
