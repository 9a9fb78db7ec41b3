// Stand-in for the Unity engine (namespace UnityEngine), continued: the values, assets, components and
// services that the game's scripts call, each doing plainly what its name says; what the engine
// would show or play is printed, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum ForceMode { Force, Impulse }
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }
	public enum RuntimePlatform { WindowsEditor, LinuxPlayer }
	/// <summary>
	/// Only Escape is defined here, so a key command naming any other key fails in Enum.Parse;
	/// Unity's KeyCode lists every key.
	/// </summary>
	public enum KeyCode { Escape }

	public class HideInInspector : Attribute { }

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	/// <summary>Translation and scale only: all that the OnGUI screens set.</summary>
	public struct Matrix4x4 {
		internal Vector3 move, scale;
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { move = pos, scale = s }; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString () { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public override string ToString () { return Equals(red) ? "red" : Equals(green) ? "green" : "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs(f); }
		public static float Max (float a, float b) { return Math.Max(a, b); }
		public static float MoveTowards (float current, float target, float maxDelta) {
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		/// <summary>The maximum is excluded.</summary>
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public static class Time {
		public static float timeScale = 1f;
		/// <summary>Scaled seconds since the start.</summary>
		public static float time { get { return (float)Engine.clock; } }
		public static float deltaTime { get; internal set; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogError (object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Application {
		/// <summary>A player platform, never the editor.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		/// <summary>The scene changes at the end of the frame.</summary>
		public static void LoadLevel (string name) {
			Debug.Log("LoadLevel " + name);
			Engine.pendingScene = name;
		}
		public static void Quit () {
			Debug.Log("Quit");
			Engine.quit = true;
		}
		public static void OpenURL (string url) { Debug.Log("OpenURL " + url); }
	}

	/// <summary>In memory; where a file is opened, loaded from it and written on each change as lines
	/// "key int 5" or "key string text".</summary>
	public static class PlayerPrefs {
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		static string file;

		public static void Open (string path) {
			values.Clear();
			file = path;
			if (path != null && File.Exists(path))
				foreach (string[] part in File.ReadAllLines(path).Select(line => line.Split(' ', 3)).Where(part => part.Length == 3))
					values[part[0]] = part[1] == "int" ? int.Parse(part[2]) : (object)part[2];
		}

		public static bool HasKey (string key) { return values.ContainsKey(key); }
		public static int GetInt (string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString (string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt (string key, int value) { Set(key, value); }
		public static void SetString (string key, string value) { Set(key, value); }

		static void Set (string key, object value) {
			values[key] = value;
			if (file != null)
				File.WriteAllLines(file, values.Select(pair => pair.Key + (pair.Value is int ? " int " : " string ") + pair.Value));
		}
	}

	public static class Input {
		/// <summary>True in the frame after the example queued the key.</summary>
		public static bool GetKeyDown (KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280 by 800 in this stub, whatever the window; Unity reports the real screen
		/// size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Camera : Behaviour {
		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// This stub ignores the position and only prints the clip; Unity plays the clip at that
		/// point in the world.
		/// </summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Debug.Log("Sound " + clip);
		}
		public void Play () {
			isPlaying = true;
			Debug.Log(name + " plays " + clip);
		}
		public void Stop () {
			if (isPlaying)
				Debug.Log(name + " stops " + clip);
			isPlaying = false;
		}
	}

	public class AnimationState {
		public string name;
		public float speed = 1f;
	}

	public class Animation : Behaviour, IEnumerable {
		readonly List<AnimationState> states = new List<AnimationState>();
		string playing;

		/// <summary>Asking again for the clip that plays does not start it over.</summary>
		public void Play (string animation) {
			if (animation == playing)
				return;
			playing = animation;
			if (!states.Exists(s => s.name == animation))
				states.Add(new AnimationState { name = animation });
			Debug.Log(name + " plays animation " + animation);
		}
		public void Stop (string animation) {
			if (animation == playing)
				playing = null;
		}
		public IEnumerator GetEnumerator () { return states.GetEnumerator(); }
	}

	public class Rigidbody : Component {
		/// <summary>
		/// Constraints start at FreezeAll in this stub, while a Unity Rigidbody starts with None.
		/// </summary>
		public RigidbodyConstraints constraints = RigidbodyConstraints.FreezeAll;
		public Vector3 velocity;
		/// <summary>With a mass of 1, an impulse adds to the velocity.</summary>
		public void AddForce (Vector3 force, ForceMode mode) { velocity += force; }
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }

	public class Collision {
		public Collider collider;
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	/// <summary>Draws nothing: each call is noted for the example to show, and a button is true once
	/// for a queued click inside it.</summary>
	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));

		public static bool Button (Rect position, string text) { return Button(position, text, null); }
		public static bool Button (Rect position, string text, GUIStyle style) {
			Engine.drawn.Add("Button " + (text != "" ? text : style.normal.background.ToString()) + " " + position);
			if (Engine.click == null)
				return false;
			float x = (Engine.click.Value.x - matrix.move.x) / matrix.scale.x, y = (Engine.click.Value.y - matrix.move.y) / matrix.scale.y;
			if (x < position.x || y < position.y || x > position.x + position.width || y > position.y + position.height)
				return false;
			Engine.click = null;
			return true;
		}
		public static void Label (Rect position, string text, GUIStyle style) {
			Engine.drawn.Add("Label " + text + " " + position);
		}
		public static void DrawTexture (Rect position, Texture image) {
			Engine.drawn.Add("Texture " + image + " " + position);
		}
	}
}
