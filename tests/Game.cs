using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Plays a scene the way the example does: built by its scene code, driven by typed commands.</summary>
public abstract class Game {

	protected Game () {
		Engine.Reset ();
		main_menu.game_mode = 0;
	}

	/// <summary>Builds the scene and plays the commands; returns what the game printed.</summary>
	protected static string Start (string scene, params string[] commands) {
		return Capture (() => Scenes.Start (scene)) + Play (commands);
	}

	protected static string Play (params string[] commands) {
		return Capture (() => {
			foreach (string command in commands)
				Program.Run (command);
		});
	}

	static string Capture (Action action) {
		TextWriter console = Console.Out;
		var output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	protected static GameObject Find (string name) {
		return Engine.SceneObjects.FirstOrDefault (go => go.name == name);
	}

	protected static T Get<T> (string name) {
		return Find (name).GetComponent<T> ();
	}

	protected static string TextOf (string name) {
		return Get<Text> (name).text;
	}

	protected static bool Shown (string name) {
		return Find (name).activeInHierarchy;
	}
}
