// The example: Unity's part for the game's scripts. It registers the scenes of Scenes.cs with the
// stand-in and runs frames from an input script (standard input, or the file named as the only
// argument), one command a line: scene, prefs, hold, wait, show (see README).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program {

	public static void Main (string[] args) {
		Scenes.Register ();
		Engine.loaded = name => Console.WriteLine ("scene " + name + (Engine.scenes.ContainsKey (name) ? " loaded" : " loaded: not in this project, empty"));
		TextReader input = args.Length > 0 ? File.OpenText (args [0]) : Console.In;
		string line;
		while ((line = input.ReadLine ()) != null) {
			string[] words = line.Split ('#') [0].Split (new [] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			try {
				Run (words);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine ("error: bad value in '" + line.Trim () + "'");
			}
		}
	}

	static void Run (string[] words) {
		switch (words [0]) {
		case "scene":
			SceneManager.LoadScene (words [1]);
			Engine.Step ();
			break;
		case "prefs":
			if (words.Length == 1) {
				foreach (var pref in PlayerPrefs.saved) {
					Console.WriteLine (pref.Key + "=" + pref.Value);
				}
			}
			foreach (string[] pair in words.Skip (1).Select (Pair)) {
				int number;
				if (int.TryParse (pair [1], out number)) {
					PlayerPrefs.SetInt (pair [0], number);
				} else {
					PlayerPrefs.SetString (pair [0], pair [1]);
				}
			}
			break;
		case "hold":
			foreach (string[] pair in words.Skip (1).Select (Pair).ToList ()) {
				Input.Set (pair [0], float.Parse (pair [1], CultureInfo.InvariantCulture));
			}
			break;
		case "wait":
			Engine.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
			Console.WriteLine (string.Format ("t={0:0.00} scene {1}", Engine.time, SceneManager.GetActiveScene ().name));
			foreach (GameObject go in Engine.objects.Where (o => o.transform.parent == null)) {
				Print (go.transform, "  ");
			}
			break;
		case "show":
			Show (words [1]);
			break;
		default:
			Console.WriteLine ("error: unknown command '" + words [0] + "'");
			break;
		}
	}

	static string[] Pair (string word) {
		string[] pair = word.Split ('=');
		if (pair.Length != 2) {
			throw new FormatException ();
		}
		return pair;
	}

	/// <summary>
	/// One line per live object: name, x, y and rotation z in degrees, children indented.
	/// </summary>
	static void Print (Transform t, string indent) {
		if (!t.gameObject.Live) {
			return;
		}
		Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "{0}{1} {2:0.00} {3:0.00} {4:0}", indent, t.gameObject.name, t.position.x, t.position.y, t.eulerAngles.z));
		foreach (Transform child in t.children) {
			Print (child, indent + "  ");
		}
	}

	/// <summary>
	/// The public fields and properties that each script of the named objects declares.
	/// </summary>
	static void Show (string name) {
		foreach (GameObject go in Engine.objects.Where (o => o.Live && o.name.Contains (name))) {
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour> ()) {
				Console.WriteLine (go.name + " " + script.GetType ().Name);
				foreach (MemberInfo m in script.GetType ().GetMembers (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
					FieldInfo field = m as FieldInfo;
					PropertyInfo property = m as PropertyInfo;
					if (field != null || property != null) {
						object value = field != null ? field.GetValue (script) : property.GetValue (script);
						Console.WriteLine ("  " + m.Name + " = " + (value is Array ? "length " + ((Array)value).Length : value ?? "null"));
					}
				}
			}
		}
	}
}
