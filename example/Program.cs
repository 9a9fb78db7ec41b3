// The start: does the engine's part. It builds a scene from the game's own scripts, runs its frames and
// takes the player's input as commands on standard input, one a line (see README.md).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// Each simulated frame advances by 0.02 s, so "wait 1" runs Math.Round(1 / 0.02) = 50 frames,
	/// and a wait under 0.01 s rounds to 0 and runs none.
	/// </summary>
	const float FrameSeconds = 0.02f;

	/// <summary>dotnet run --project example -- SCENE [PREFS_FILE]</summary>
	public static void Main (string[] args) {
		// Prefs are opened before the first scene is built, so the scripts' start-up code already
		// reads the saved values; without a second argument they go to prefs.txt.
		PlayerPrefs.Open (args.Length > 1 ? args[1] : "prefs.txt");
		Scenes.Start (args.Length > 0 ? args[0] : "menu");
		string line;
		// Reading stops at the end of input or as soon as a frame sets Engine.quit, which the
		// stubbed Application.Quit does.
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Run (string line) {
		// RemoveEmptyEntries keeps runs of spaces from giving empty words, so a blank or all-space
		// line has no words and is skipped like a "#" line.
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0 || word[0].StartsWith ("#"))
			return;
		try {
			switch (word[0]) {
			case "wait":
				// The quit check also ends a long wait partway through, once a frame has quit.
				for (int i = (int)Math.Round (float.Parse (word[1]) / FrameSeconds); i > 0 && !Engine.quit; i--)
					Engine.Frame (FrameSeconds);
				break;
			case "press":
				// The optional fourth word is passed on as an int when it parses as one, else as
				// the raw string.
				Press (Find (word[1]), word[2], word.Length > 3 ? Value (word[3]) : null);
				break;
			case "click":
				Engine.Click (float.Parse (word[1]), float.Parse (word[2]));
				// One frame runs right after the click so that GUI.Button, which checks
				// Engine.click while drawing, can take it.
				Engine.Frame (FrameSeconds);
				break;
			case "key":
				Engine.Key (Enum.Parse<KeyCode> (word[1]));
				Engine.Frame (FrameSeconds);
				break;
			case "trigger":
			case "untrigger":
			case "collide":
				Touch (word[0], Find (word[1]), Find (word[2]));
				break;
			case "set":
				// The value is the rest of the line joined by single spaces, so text with spaces
				// survives but runs of spaces shrink to one.
				Set (Find (word[1]), word[2], string.Join (" ", word.Skip (3)));
				break;
			case "load":
				Engine.Load (word[1]);
				break;
			case "show":
				if (word.Length > 1)
					Show (Find (word[1]), "");
				else
					foreach (string drawn in Engine.Drawn)
						Console.WriteLine (drawn);
				break;
			default:
				Console.WriteLine ("commands: wait SECONDS, press OBJECT METHOD [ARG], click X Y, key NAME, trigger A B, untrigger A B, collide A B, set OBJECT FIELD VALUE, load SCENE, show [OBJECT]");
				break;
			}
		} catch (Exception e) {
			// Too few words index past the word array and are reported as missing words; any other
			// failure, such as a bad number, an unknown key name or an unknown object, prints its
			// type and message, and the loop goes on to the next line.
			Console.WriteLine (e is IndexOutOfRangeException ? "missing words: " + line : e.GetType ().Name + ": " + e.Message);
		}
	}

	static GameObject Find (string name) {
		// Names must match exactly; with duplicate names only the first in Engine.SceneObjects can
		// be reached.
		GameObject go = Engine.SceneObjects.FirstOrDefault (o => o.name == name);
		if (go == null)
			throw new ArgumentException ("no object " + name);
		return go;
	}

	static object Value (string text) {
		// "5" becomes the int 5, while "5.0" or "yes" stays a string.
		return int.TryParse (text, out int number) ? number : (object)text;
	}

	/// <summary>A tap on a control runs the method on it or on its nearest parent that has it.</summary>
	static void Press (GameObject go, string method, object arg) {
		Button button = go.GetComponent<Button> ();
		// Hidden is checked first; an object without a Button can still be pressed when shown.
		if (!go.activeInHierarchy || (button != null && !button.interactable)) {
			Console.WriteLine (go.name + (go.activeInHierarchy ? " is not interactable" : " is hidden"));
			return;
		}
		// At each level every component is offered the call, and the walk stops at the first level
		// where any ran, so a parent with the same method is not also run.
		for (Transform t = go.transform; t != null; t = t.parent) {
			bool ran = false;
			foreach (Component c in t.gameObject.GetComponents<Component> ())
				ran |= Engine.Call (c, method, arg);
			if (ran)
				return;
		}
		Console.WriteLine ("no " + method + " on " + go.name + " or its parents");
	}

	static void Touch (string how, GameObject a, GameObject b) {
		Collider mine = a.GetComponent<Collider> (), other = b.GetComponent<Collider> ();
		// Both objects must be shown and have enabled colliders, as a real contact would need.
		if (!a.activeInHierarchy || !b.activeInHierarchy || mine == null || other == null || !mine.enabled || !other.enabled) {
			Console.WriteLine ("no contact: " + a.name + " and " + b.name + " need to be shown with enabled colliders");
			return;
		}
		// Only a's scripts get the message; b is passed in as the other collider, wrapped in a
		// Collision for "collide".
		if (how == "collide")
			a.SendMessage ("OnCollisionEnter", new Collision { collider = other }, SendMessageOptions.DontRequireReceiver);
		else
			a.SendMessage (how == "trigger" ? "OnTriggerEnter" : "OnTriggerExit", other, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Sets a public field of one of the object's components, as the inspector would.</summary>
	static void Set (GameObject go, string field, string text) {
		foreach (Component c in go.GetComponents<Component> ()) {
			// The first component that has a public instance field of that name is set, and later
			// components are not looked at.
			FieldInfo info = c.GetType ().GetField (field, BindingFlags.Public | BindingFlags.Instance);
			if (info == null)
				continue;
			Type type = info.FieldType;
			// Enums parse by member name, other types through Convert.ChangeType with the
			// invariant culture, so "set Player player_speed 40.5" always reads a decimal point.
			info.SetValue (c, type.IsEnum ? Enum.Parse (type, text) : Convert.ChangeType (text, type, System.Globalization.CultureInfo.InvariantCulture));
			return;
		}
		Console.WriteLine ("no field " + field + " on " + go.name);
	}

	static void Show (GameObject go, string indent) {
		string line = indent + go.name + (go.activeInHierarchy ? " shown" : " hidden");
		// A position is printed only for root objects, and only when it is not at the origin.
		if (go.transform.parent == null && !go.transform.position.Equals (default (Vector3)))
			line += " at " + go.transform.position;
		if (!go.transform.eulerAngles.Equals (default (Vector3)))
			line += " turned " + go.transform.eulerAngles;
		foreach (Component c in go.GetComponents<Component> ()) {
			if (c is Text text)
				line += " \"" + text.text.Replace ("\n", "\\n") + "\"" + (text.color.Equals (default (Color)) ? "" : " " + text.color);
			if (c is UILabel label)
				line += " \"" + label.text + "\"";
			if (c is UISlider slider)
				line += " value " + slider.value;
			if (c is Button button)
				line += button.interactable ? " button on" : " button off";
			if (c is Collider collider && !collider.enabled)
				line += " collider off";
			if (c is Image image)
				line += (image.sprite == null ? "" : " image " + image.sprite) + (image.enabled ? "" : " (off)");
		}
		Console.WriteLine (line);
		// Children are printed depth first, two more spaces of indent per level.
		for (int i = 0; i < go.transform.childCount; i++)
			Show (go.transform.GetChild (i).gameObject, indent + "  ");
	}
}
