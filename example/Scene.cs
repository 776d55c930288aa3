/*
 * Builds the scene that Player runs. Engine.Reset first clears any earlier scene and the clock.
 * Next, objects with their components are created under fixed names, and a dictionary is filled,
 * keyed by public field name, with the object or component each field should hold. Last, Wire
 * walks every root, inactive subtrees included, and copies those values into matching fields of
 * every MonoBehaviour. Records and the clip loop set their fields directly by reflection instead.
 * No frame runs during Build, so every field is set before any Start method sees it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The scene, as the engine would load it: the objects that the scripts' fields point at or that
/// they look up by name or path, with the fields set as the scene sets them.
/// </summary>
public static class Scene
{
	public static void Build()
	{
		// Player.Run calls Build again for each run; the reset drops the earlier objects and
		// coroutines and sets time back to 0.
		Engine.Reset();
		// All manager components share this one object, so FindObjectOfType finds each of them
		// here.
		GameObject managers = new GameObject("MainManager");
		MainManager main = managers.AddComponent<MainManager>();
		AudioManager audio = managers.AddComponent<AudioManager>();
		managers.AddComponent<AudioSource>();
		managers.AddComponent<LogManager>();
		managers.AddComponent<RecordManager>();
		managers.AddComponent<TrophyManager>();
		managers.AddComponent<CollectionPanelManager>();
		// Each AudioClip field of AudioManager gets a clip named after the field, so the printed
		// sound lines show field names.
		foreach (FieldInfo clip in typeof(AudioManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
		{
			clip.SetValue(audio, new AudioClip { name = clip.Name });
		}
		GameObject staging = new GameObject("StagingManager");
		staging.AddComponent<SentenceManager>();
		staging.AddComponent<StagingManager>();

		GameObject cameraWrap = new GameObject("MainCameraWrap");
		cameraWrap.AddComponent<Animator>();
		cameraWrap.transform.position = new Vector3(8.88f, 23.5f, -67.28f);
		cameraWrap.transform.eulerAngles = new Vector3(10f, 350f, 0f);
		GameObject camera = Make("MainCamera", cameraWrap);
		// This tag is what Camera.main looks for.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<Antialiasing>();
		// AddComponent returns the Light; ".gameObject" gets back to its object to add the second
		// component.
		Make("Light", null).AddComponent<Light>().gameObject.AddComponent<AttachLightToGameWight>();
		GameObject room = Make("Room", null);
		room.AddComponent<Renderer>().material.shader = Shader.Find("Standard");
		room.AddComponent<AttachRoom8Blender2>();

		GameObject canvas = Make("Canvas", null);
		// Wire sets every public instance field whose name is a key, on any component, whatever
		// its type. So each value must be assignable to every field of that name, or SetValue
		// throws and Build stops.
		Dictionary<string, object> scene = new Dictionary<string, object>
		{
			{ "audioManager", audio },
			{ "mainManager", main },
			{ "mainCameraWrap", cameraWrap },
			{ "startButton", Make("StartButton", canvas) },
			{ "recordButton", Make("RecordButton", canvas) },
			{ "logButton", Make("LogButton", canvas) },
			{ "trophyButton", Make("TrophyButton", canvas) },
			{ "collectionButton", Make("CollectionButton", canvas) },
		};
		GameObject balloon = Make("BalloonPanel", canvas);
		balloon.AddComponent<Animator>();
		scene["balloonPanel"] = balloon;
		// Label texts start empty, so they print as "".
		scene["balloonText"] = Label("Text", balloon, string.Empty);
		Make("AlertPanel", canvas).AddComponent<AlertTouchPanel>();
		// The panels start inactive. Records stores its children straight into the manager's
		// fields, e.g. "log" gives log1Text to log4Text.
		scene["logPanel"] = Records(Make("LogPanel", canvas, false), managers.GetComponent<LogManager>(), "log");
		scene["TrophyPanel"] = Records(Make("TrophyPanel", canvas, false), managers.GetComponent<TrophyManager>(), "Trophy");
		GameObject recordPanel = Make("RecordPanel", canvas, false);
		scene["RecordPanel"] = recordPanel;
		// Every Text field of RecordManager gets a label of the same name, and a dictionary entry
		// that Wire then assigns.
		foreach (FieldInfo text in typeof(RecordManager).GetFields().Where(f => f.FieldType == typeof(Text)))
		{
			scene[text.Name] = Label(text.Name, recordPanel, string.Empty);
		}
		GameObject collection = Make("CollectionPanelWrap", canvas, false);
		collection.AddComponent<ScrollRect>();
		scene["CollectionPanelWrap"] = collection;
		GameObject viewport = Make("Viewport", collection);
		((RectTransform)viewport.transform).sizeDelta = new Vector2(0f, Screen.height);
		scene["jobPanelViewport"] = viewport;
		scene["rewordPanel"] = Make("RewordPanel", canvas, false);

		GameObject frame = Make("NendAdFlame", Make("NendAdCanvas", null));
		frame.AddComponent<NendAdLargeScaleFlame>();
		GameObject parent = Make("NendAdParentPanel", frame);
		parent.AddComponent<NendAdLargeScaleParentPanel>();
		GameObject ad = Make("NendAdLarge", parent);
		ad.AddComponent<NendAdLargeScale>();
		((RectTransform)ad.transform).sizeDelta = new Vector2(300f, 250f);

		// The prefab root is inactive, so its objects are never printed, never found by
		// GameObject.Find, and their components never start.
		Prefabs(Make("Prefabs", null, false), scene);
		balloon.AddComponent<BalloonTouchPanel>();
		// Wire also follows inactive children, so prefabs and hidden panels get their fields too.
		foreach (GameObject g in Engine.Roots.ToList())
		{
			Wire(g, scene);
		}
	}

	static void Prefabs(GameObject root, Dictionary<string, object> scene)
	{
		// Six objects, babyImg0 to babyImg5, whose sprites have the same names; the key holds the
		// GameObject array.
		scene["babyImg"] = Enumerable.Range(0, 6).Select(i =>
		{
			GameObject baby = Make("babyImg" + i, root);
			baby.AddComponent<Image>().sprite = new Sprite { name = "babyImg" + i };
			return baby;
		}).ToArray();

		GameObject content = Make("jobPanelContent", root);
		scene["jobPanelContent"] = content;
		// These keys hold LayoutElement components, not objects, for fields of that type.
		scene["panelTitle"] = Make("TitlePanel", content).AddComponent<LayoutElement>();
		GameObject effect = Make("EffectPanel", content);
		scene["effectTextParent"] = effect.AddComponent<LayoutElement>();
		// The keys must match the field names letter for letter as they are spelled.
		scene["BabyRarelityUpText"] = Label("RareText", effect, string.Empty);
		scene["StorongNewGameUpTetxt"] = Label("NewGameText", effect, string.Empty);
		GameObject special = Make("SpecialTrophyPanel", content);
		scene["specialTrophyPanel"] = special.AddComponent<LayoutElement>();
		GameObject complete = Make("TrophyCompleteTextPanel", Make("Image", special));
		scene["specialCompleteTextParent"] = complete.AddComponent<LayoutElement>();
		scene["specialCompleteText"] = Label("Text", complete, string.Empty);
		GameObject jobComplete = Make("JobCompleteTextPanel", content);
		scene["jobCompleteTextParent"] = jobComplete.AddComponent<LayoutElement>();
		scene["jobCompleteText"] = Label("Text", jobComplete, string.Empty);

		GameObject row = Make("jobPanelRow", root);
		row.AddComponent<LayoutElement>();
		scene["jobPanelRow"] = row;
		GameObject panel = Make("jobPanel", root);
		GameObject panelImage = Make("Image", panel);
		panelImage.AddComponent<Image>();
		// These two labels have no key; they are reachable only by path under jobPanel, e.g.
		// "Image/Text".
		Label("Text", panelImage, string.Empty);
		Label("BottomText", panelImage, string.Empty);
		scene["jobPanel"] = panel;
		GameObject circle = Make("jobPanelCircle", root);
		circle.AddComponent<Image>();
		Make("Image", circle).AddComponent<Image>();
		scene["jobPanelCircle"] = circle;
	}

	/// <summary>Four records of a picture and eight lines, set on the manager as "img1Wrap" and "log1Text" and so on.</summary>
	static GameObject Records(GameObject panel, MonoBehaviour manager, string textField)
	{
		// Records 1 to 4, each with an "Img" child and eight labels, Line0 to Line7.
		for (int i = 1; i <= 4; i++)
		{
			GameObject record = Make("Record" + i, panel);
			// The manager must declare public fields img1Wrap to img4Wrap; otherwise GetField
			// gives null and this line throws.
			manager.GetType().GetField("img" + i + "Wrap").SetValue(manager, Make("Img", record));
			// The text field must accept a Text[] of eight labels.
			manager.GetType().GetField(textField + i + "Text").SetValue(manager, Enumerable.Range(0, 8).Select(j => Label("Line" + j, record, string.Empty)).ToArray());
		}
		return panel;
	}

	/// <summary>Sets each public field of the object's components that the scene has a value for.</summary>
	static void Wire(GameObject g, Dictionary<string, object> scene)
	{
		// Only MonoBehaviours are wired. Text, Image and LayoutElement are plain Behaviours here.
		foreach (MonoBehaviour c in g.GetComponents<MonoBehaviour>())
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object value;
				if (scene.TryGetValue(f.Name, out value))
				{
					f.SetValue(c, value);
				}
			}
		}
		for (int i = 0; i < g.transform.childCount; i++)
		{
			Wire(g.transform.GetChild(i).gameObject, scene);
		}
	}

	static GameObject Make(string name, GameObject parent, bool active = true)
	{
		GameObject g = new GameObject(name);
		// The active state is set before the object is parented. Objects start active unless asked
		// otherwise.
		g.SetActive(active);
		if (parent != null)
		{
			g.transform.SetParent(parent.transform, false);
		}
		return g;
	}

	static Text Label(string name, GameObject parent, string text)
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}
}
