// Stand-in for the Unity engine (UnityEngine): a plain replacement, not the engine, holding only the
// members that the scripts call, and the frame loop with its clock (Engine) that the start in
// example/ runs in the engine's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null and tests false, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return o is Object other && this == other; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static implicit operator bool(Object o) { return o != null; }

		public static void Destroy(Object o)
		{
			// Destroys at once and removes the object from the scene; Unity instead delays
			// destruction until the end of the current frame.
			if (o is GameObject go) { go.DestroyTree(); }
			else if (o is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
		}

		/// <summary>A deep copy with its children and components, at the root, named "…(Clone)".</summary>
		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = original.CopyTree(null);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			// Every object gets a RectTransform here, whereas Unity gives a plain Transform to any
			// object outside a UI layout.
			AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		internal void DestroyTree()
		{
			foreach (Transform child in transform.children.ToList()) { child.gameObject.DestroyTree(); }
			transform.SetParent(null, false);
			foreach (Component c in components) { c.destroyed = true; }
			destroyed = true;
			Engine.objects.Remove(this);
		}

		internal GameObject CopyTree(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.components.Clear();
			foreach (Component c in components) { copy.components.Add(c.CopyTo(copy)); }
			if (parent != null) { copy.transform.SetParent(parent, false); }
			foreach (Transform child in transform.children) { child.gameObject.CopyTree(copy.transform); }
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal virtual Component CopyTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// An inactive object's coroutine is dropped without a message the first time it would run;
		/// Unity refuses to start it and logs an error.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(gameObject, routine, this); }

		public void StopAllCoroutines() { Engine.StopCoroutines(this); }

		internal override Component CopyTo(GameObject owner)
		{
			MonoBehaviour c = (MonoBehaviour)base.CopyTo(owner);
			c.started = false;
			return c;
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentTransform; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// worldPositionStays is ignored and no position is changed; in Unity, true keeps the world
		/// position.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (parentTransform != null) { parentTransform.children.Remove(this); }
			parentTransform = newParent;
			if (newParent != null) { newParent.children.Add(this); }
		}

		/// <summary>A child by name or by path ("A/B"), inactive ones included.</summary>
		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string part in path.Split('/'))
			{
				found = found.children.FirstOrDefault(c => c.gameObject.name == part);
				if (found == null) { return null; }
			}
			return found;
		}

		internal override Component CopyTo(GameObject owner)
		{
			Transform t = (Transform)base.CopyTo(owner);
			t.parentTransform = null;
			t.children = new List<Transform>();
			return t;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
		public Vector2 anchorMin;
		public Vector2 anchorMax;
		/// <summary>The size; positions and anchors are not laid out here.</summary>
		public Rect rect { get { return new Rect { width = sizeDelta.x, height = sizeDelta.y }; } }
	}

	public struct Rect
	{
		public float width, height;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() { return "(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	/// <summary>The device's screen; 1920 high unless the start sets it.</summary>
	public static class Screen
	{
		public static int height = 1920;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>From min to max - 1.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Resources
	{
		/// <summary>The files of Resources/&lt;path&gt; in the output folder, in name order.</summary>
		public static T[] LoadAll<T>(string path) where T : Object, new()
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			// A missing folder throws DirectoryNotFoundException here; Unity returns an empty
			// array. Each result is an empty object carrying only a file name.
			return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
		}
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	/// <summary>Stands for the speaker: prints each clip that it plays.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		public void PlayOneShot(AudioClip oneShot) { Print(oneShot.name); }

		public void Play()
		{
			// Stays playing until Stop is called, whereas Unity stops a non-looping clip when it
			// reaches its end.
			isPlaying = clip != null;
			Print("BGM " + (clip == null ? "none" : clip.name));
		}

		public void Stop()
		{
			isPlaying = false;
			Print("stop " + (clip == null ? "none" : clip.name));
		}

		static void Print(string what) { Console.WriteLine("sound: " + what + " at " + Engine.time.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " s"); }
	}

	public class Light : Behaviour { }

	public class Animator : Behaviour { }

	public class Camera : Behaviour
	{
		public static Camera main { get { return Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Gives a shader for any name and never null, unlike Unity, which returns null for a
		/// shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material
	{
		public Shader shader;
	}

	public class Renderer : Component
	{
		/// <summary>
		/// A plain shared field, whereas Unity's Renderer.material gives the renderer its own copy
		/// of the material when read.
		/// </summary>
		public Material material = new Material();
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal GameObject owner;
		internal MonoBehaviour starter;
		internal IEnumerator routine;
		internal long resumeFrame;
	}

	/// <summary>
	/// The frame loop and its clock, 60 frames a second. Each frame calls Start once on each active,
	/// enabled component that has not started, resumes the coroutines that are due, and gives each
	/// ScrollRect's content the height of its rows, as the scene's layout components would.
	/// </summary>
	public static class Engine
	{
		public const int FramesPerSecond = 60;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static long frame;

		public static double time { get { return (double)frame / FramesPerSecond; } }
		public static IEnumerable<GameObject> Roots { get { return objects.Where(g => g.transform.parent == null).ToList(); } }

		/// <summary>Unloads the scene: every object is destroyed, and the clock starts again.</summary>
		public static void Reset()
		{
			foreach (GameObject root in Roots) { root.DestroyTree(); }
			coroutines.Clear();
			frame = 0;
		}

		public static void Run(double seconds)
		{
			for (long i = (long)Math.Round(seconds * FramesPerSecond); i > 0; i--) { Frame(); }
		}

		public static void Frame()
		{
			foreach (MonoBehaviour b in objects.ToList().SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>())
			{
				if (b.started || !b.enabled || !b.gameObject.activeInHierarchy) { continue; }
				b.started = true;
				MethodInfo start = b.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				Catch(() => start?.Invoke(b, null));
			}
			frame++;
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.resumeFrame <= frame) { Step(co); }
			}
			foreach (ScrollRect scroll in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<ScrollRect>()))
			{
				RectTransform content = scroll.content;
				if (content == null) { continue; }
				content.sizeDelta = new Vector2(content.sizeDelta.x, content.children.Select(c => c.GetComponent<LayoutElement>()).Where(l => l != null).Sum(l => l.minHeight));
			}
		}

		/// <summary>Runs the routine at once up to its first yield, as the engine does.</summary>
		public static Coroutine StartCoroutine(GameObject owner, IEnumerator routine, MonoBehaviour starter = null)
		{
			Coroutine co = new Coroutine { owner = owner, starter = starter, routine = routine };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour starter)
		{
			coroutines.RemoveAll(co => co.starter == starter);
		}

		static void Step(Coroutine co)
		{
			bool more = false;
			if (co.owner.activeInHierarchy) { Catch(() => more = co.routine.MoveNext()); }
			if (!more) { coroutines.Remove(co); return; }
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.resumeFrame = wait == null ? frame + 1 : frame + (long)Math.Ceiling(wait.seconds * FramesPerSecond - 1e-3);
		}

		/// <summary>An exception in a script is printed and the frame goes on, as in the engine's console.</summary>
		public static void Catch(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) { e = e.InnerException; }
				Debug.LogError(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
			}
		}
	}
}
