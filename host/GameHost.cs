using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does Unity's part: starts the game as the device does (Scene_Loading first), runs frames and
/// turns the typed commands into touches, keys, contacts and printed screens.
/// </summary>
public class GameHost
{
	public const string HELP =
		"wait S | tap NAME | touch X Y | drag X Y | release | touch2 X Y | drag2 X Y | release2 | key NAME | background\n" +
		"enter NAME | exit NAME | collide NAME | show | prefs | quit";

	static List<KeyValuePair<FieldInfo, object>> sStatics;

	readonly TextWriter mOut;

	public bool Quit { get; private set; }

	public GameHost(TextWriter output)
	{
		mOut = output;
	}

	/// <summary>
	/// A new start of the program: the game's static values as a new process has them, the
	/// engine's objects gone; the saved settings stay.
	/// </summary>
	public void Start(SystemLanguage language)
	{
		ResetStatics();
		Engine.Reset();
		Engine.Out = mOut;
		Application.systemLanguage = language;
		Scenes.Register();
		Engine.LoadLevelNow("Scene_Loading");
		Frames(2);
	}

	// Statics of the game's own classes (the engine's are reset by Engine.Reset).
	static void ResetStatics()
	{
		Assembly game = typeof(SceneManager).Assembly;
		if (sStatics == null)
		{
			sStatics = new List<KeyValuePair<FieldInfo, object>>();
			foreach (Type t in game.GetTypes())
			{
				if (t.ContainsGenericParameters || t.Namespace == "UnityEngine") { continue; }
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsLiteral && !f.IsInitOnly) { sStatics.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))); }
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> s in sStatics) { s.Key.SetValue(null, s.Value); }
	}

	public void Frames(int count)
	{
		for (int i = 0; i < count && !Application.isQuitting; i++) { Engine.Step(); }
		if (Application.isQuitting) { Quit = true; }
	}

	/// <summary>Runs one command line and the frames it takes. False once the game has quit.</summary>
	public bool Run(string line)
	{
		string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) { return !Quit; }
		string arg = words.Length > 1 ? string.Join(" ", words.Skip(1)) : "";
		switch (words[0])
		{
			case "wait":
				Frames((int)Math.Round(Number(words, 1) * 60f));
				break;
			case "tap":
				Tap(arg);
				break;
			case "touch": case "touch2":
				Finger(words, TouchPhase.Began);
				break;
			case "drag": case "drag2":
				Finger(words, TouchPhase.Moved);
				break;
			case "release": case "release2":
				Finger(words, TouchPhase.Ended);
				break;
			case "key":
				Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
				Frames(1);
				break;
			case "background":
				foreach (GameObject go in Engine.LiveObjects) { Engine.Broadcast(go, "OnApplicationPause", true); }
				Frames(1);
				break;
			case "enter": case "exit": case "collide":
				Contact(words[0], arg);
				break;
			case "show":
				Show();
				break;
			case "prefs":
				foreach (KeyValuePair<string, object> p in PlayerPrefs.All.OrderBy(p => p.Key, StringComparer.Ordinal)) { mOut.WriteLine(p.Key + " = " + p.Value); }
				break;
			case "quit":
				PlayerPrefs.Save();
				Quit = true;
				break;
			default:
				mOut.WriteLine("? unknown command: " + line.Trim() + "\n  " + HELP.Replace("\n", "\n  "));
				break;
		}
		return !Quit;
	}

	static float Number(string[] words, int index)
	{
		return words.Length > index ? float.Parse(words[index], CultureInfo.InvariantCulture) : 0f;
	}

	static GameObject FindActive(string name, Func<GameObject, bool> wanted)
	{
		return Engine.LiveObjects.FirstOrDefault(go => Named(go, name) && go.activeInHierarchy && wanted(go));
	}

	// A copy made by Instantiate carries "(Clone)" after the name.
	static bool Named(GameObject go, string name)
	{
		return go.name == name || go.name == name + "(Clone)";
	}

	void Tap(string name)
	{
		GameObject button = FindActive(name, go => go.GetComponent<tk2dButton>() != null);
		if (button == null)
		{
			mOut.WriteLine("? no button " + name + " on the screen");
			return;
		}
		// The finger goes down on the button and lifts; tk2d sends the message as it lifts.
		Vector2 at = button.transform.position;
		Engine.SetTouch(0, TouchPhase.Began, at);
		Frames(1);
		button.GetComponent<tk2dButton>().Tap();
		Engine.SetTouch(0, TouchPhase.Ended, at);
		Frames(1);
	}

	// touch/drag/release [X Y]: finger 0, or finger 1 for the commands ending in 2.
	void Finger(string[] words, TouchPhase phase)
	{
		int finger = words[0].EndsWith("2") ? 1 : 0;
		Vector2 pos = words.Length > 2 ? new Vector2(Number(words, 1), Number(words, 2)) : LastTouch(finger);
		Engine.SetTouch(finger, phase, pos);
		Frames(1);
	}

	static Vector2 LastTouch(int finger)
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).fingerId == finger) { return Input.GetTouch(i).position; }
		}
		return new Vector2(0f, 0f);
	}

	// The ball (the object tagged MyPack) and the collider of the object named NAME; of several
	// objects so named, the first that the ball can touch.
	void Contact(string kind, string name)
	{
		GameObject ballObj = GameObject.FindGameObjectWithTag(Define.TAG_MY_PACK);
		if (ballObj == null)
		{
			mOut.WriteLine("? no ball");
			return;
		}
		Collider ball = ballObj.GetComponent<Collider>();
		Vector3 at = ballObj.transform.position;
		Collider[] others = Engine.LiveObjects.Where(go => Named(go, name) && go.activeInHierarchy && go.GetComponent<Collider>() != null)
			.Select(go => go.GetComponent<Collider>()).ToArray();
		// The engine says whether the contact can be (colliders on, layers meeting, trigger or not).
		bool touched = false;
		foreach (Collider other in others)
		{
			if (kind == "enter") { touched = Engine.TriggerEnter(ball, other); }
			else if (kind == "exit") { touched = Engine.TriggerExit(ball, other); }
			else if (Engine.Collide(ball, other, at, false))
			{
				touched = true;
				Frames(1);
				Engine.Collide(ball, other, at, true);
			}
			if (touched) { break; }
		}
		if (!touched) { mOut.WriteLine("? the ball does not touch " + name); }
		Frames(1);
	}

	// Every active object that shows something: its sprite, text or number, and where it is.
	void Show()
	{
		SceneManager scenes = UnityEngine.Object.FindObjectOfType(typeof(SceneManager)) as SceneManager;
		if (scenes != null)
		{
			foreach (Transform screen in Children(scenes.transform).Where(t => t.gameObject.activeSelf))
			{
				mOut.WriteLine("screen " + screen.name.Replace("(Clone)", ""));
			}
		}
		// The ball, where it shows on the screen (a touch there picks it up).
		Scene_Main match = UnityEngine.Object.FindObjectOfType(typeof(Scene_Main)) as Scene_Main;
		GameObject ball = GameObject.FindGameObjectWithTag(Define.TAG_MY_PACK);
		if (match != null && ball != null && ball.GetComponent<Renderer>().enabled)
		{
			Vector3 p = match.m3DCamera.WorldToScreenPoint(ball.transform.position);
			mOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "ball at {0:0},{1:0}", p.x, p.y));
		}
		foreach (GameObject go in Engine.LiveObjects)
		{
			bool digit = go.transform.parent != null && go.transform.parent.GetComponent<NumberSpriteManager>() != null;
			string line = digit ? null : Describe(go);
			if (line != null && go.activeInHierarchy) { mOut.WriteLine(line); }
		}
	}

	static IEnumerable<Transform> Children(Transform t)
	{
		for (int i = 0; i < t.childCount; i++) { yield return t.GetChild(i); }
	}

	// The number that a NumberSpriteManager shows: the last character of each digit sprite's name.
	static string Digits(Transform number)
	{
		string digits = "";
		foreach (Transform child in Children(number).Where(c => c.gameObject.activeSelf))
		{
			tk2dBaseSprite sprite = child.GetComponent<tk2dBaseSprite>();
			string name = sprite == null ? "" : sprite.GetTextureName();
			if (name.Length > 0) { digits += name[name.Length - 1]; }
		}
		return digits;
	}

	static string Describe(GameObject go)
	{
		List<string> parts = new List<string>();
		tk2dBaseSprite sprite = go.GetComponent<tk2dBaseSprite>();
		if (sprite != null)
		{
			string name = sprite.GetTextureName();
			if (name != go.name) { parts.Add("[" + name + "]"); }
			if (sprite.color.a < 0.999f) { parts.Add("alpha " + sprite.color.a.ToString("0.00", CultureInfo.InvariantCulture)); }
		}
		TextMesh text = go.GetComponent<TextMesh>();
		if (text != null) { parts.Add("\"" + text.text + "\""); }
		tk2dTextMesh text2d = go.GetComponent<tk2dTextMesh>();
		if (text2d != null) { parts.Add("\"" + text2d.text + "\""); }
		if (go.GetComponent<NumberSpriteManager>() != null) { parts.Add("number " + Digits(go.transform)); }
		SpriteRenderer image = go.GetComponent<SpriteRenderer>();
		if (image != null && image.sprite != null)
		{
			parts.Add(string.Format(CultureInfo.InvariantCulture, "image {0}x{1} scale {2:0.###}", image.sprite.rect.width, image.sprite.rect.height, go.transform.localScale.x));
		}
		GUIText guiText = go.GetComponent<GUIText>();
		if (guiText != null) { parts.Add("\"" + guiText.text.Replace("\n", " ") + "\""); }
		// A piece of the 3D field that shows: its name only.
		Renderer mesh = go.GetComponent<MeshRenderer>();
		if (parts.Count == 0 && sprite == null) { return mesh != null && mesh.enabled && go.tag != Define.TAG_MY_PACK ? go.name : null; }
		Vector3 p = go.transform.position;
		parts.Add(string.Format(CultureInfo.InvariantCulture, "at {0:0},{1:0}", p.x, p.y));
		return go.name + " " + string.Join(" ", parts);
	}
}
