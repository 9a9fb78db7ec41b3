// Stand-in for the Unity engine (namespace UnityEngine), not Unity itself: no rendering and no physics
// solver. It keeps the scene's objects and runs their scripts' life cycle frame by frame, and does
// plainly what the game's scripts call. Engine is the stand-in's own door: the example builds the
// scenes and runs the frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Objects live in Engine's static lists and their scripts run from Engine.Frame, so Unity
	/// calls here either act at once or queue work for a later frame. Unlike Unity, ToString gives
	/// only the name, and Equals compares references, so a destroyed object's Equals(null) is false
	/// although == null is true.
	/// </summary>
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed Object equals null, as in the engine.
		public static bool operator == (Object a, Object b) {
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return base.Equals(other); }
		public override int GetHashCode () { return base.GetHashCode(); }
		public override string ToString () { return name; }

		/// <summary>
		/// Unlike Unity, the rotation argument is ignored, and only public instance fields are
		/// copied onto the clone's scripts, not private serialized ones.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Engine.Clone(source, map);
			copy.name += "(Clone)";
			copy.transform.position = position;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
						field.SetValue(pair.Value, Engine.Remap(field.GetValue(pair.Key), map));
			Engine.Refresh(copy);
			return (T)map[original];
		}

		/// <summary>
		/// Unlike Unity, the scripts get no OnDisable or OnDestroy when the object goes.
		/// </summary>
		public static void Destroy (Object obj, float t = 0f) {
			Engine.destroys.Add((obj, Engine.clock + t));
		}

		public static void DontDestroyOnLoad (Object obj) {
			(obj as GameObject ?? ((Component)obj).gameObject).transform.root.gameObject.kept = true;
		}

		public static T FindObjectOfType<T> () where T : Object {
			return Engine.Active().SelectMany(go => go.components).OfType<T>().FirstOrDefault();
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, inScene = true, kept;

		/// <summary>A new object joins the scene, active; its scripts wake at the next frame.</summary>
		public GameObject (string name) {
			this.name = name;
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (transform.parent == null ? inScene : transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Unity runs Awake and OnEnable of a script added to an active object at once; this stub
		/// runs them at the next Engine.Frame or SetActive.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}
		public T[] GetComponents<T> () {
			return components.OfType<T>().ToArray();
		}

		public void SetActive (bool value) {
			activeSelf = value;
			Engine.Refresh(this);
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			Engine.Send(new[] { this }, methodName, value, options);
		}
		public void SendMessage (string methodName, SendMessageOptions options) {
			SendMessage(methodName, null, options);
		}

		/// <summary>
		/// Unlike Unity, a path with slashes is not resolved: the whole string must equal one
		/// object's name.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.Active().FirstOrDefault(go => go.name == name);
		}
		/// <summary>
		/// A tag that is not defined gives null here, and an empty array below, unlike Unity, which
		/// throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.Active().FirstOrDefault(go => go.tag == tag);
		}
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.Active().Where(go => go.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}
		public void SendMessageUpwards (string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			var line = new List<GameObject>();
			for (Transform t = transform; t != null; t = t.parent)
				line.Add(t.gameObject);
			Engine.Send(line, methodName, null, options);
		}
		public void BroadcastMessage (string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			Engine.Send(transform.Tree().Select(t => t.gameObject), methodName, null, options);
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// Unlike Unity, setting enabled is a plain field write, so OnEnable and OnDisable don't
		/// run.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, live;

		public static void print (object message) {
			Debug.Log(message);
		}

		public void Invoke (string methodName, float time) {
			InvokeRepeating(methodName, time, -1f);
		}
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.tasks.Add(new Engine.Task { owner = this, method = methodName, due = Engine.clock + time, repeat = repeatRate });
		}
		public void CancelInvoke (string methodName) {
			Engine.tasks.RemoveAll(task => task.owner == this && task.method == methodName);
		}

		/// <summary>Runs the routine up to its first yield at once, the rest in later frames.</summary>
		public void StartCoroutine (IEnumerator routine) {
			// In Unity, disabling the script leaves its coroutines running and deactivating the
			// object stops them; here Engine.Frame only pauses the routine while its owner is
			// disabled or inactive, and resumes it later.
			Engine.Resume(new Engine.Task { owner = this, routine = routine });
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 eulerAngles;

		public Vector3 position {
			// Unlike Unity, the parent's rotation and scale play no part: the world position is
			// the plain sum of the local positions.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) {
			return children[index];
		}

		// The stand-in has no rotation of space: Translate moves along the world axes.
		public void Translate (float x, float y, float z) {
			localPosition += new Vector3(x, y, z);
		}
		/// <summary>
		/// Unlike Unity, the angles add up without bound instead of being kept between 0 and 360.
		/// </summary>
		public void Rotate (float x, float y, float z) {
			eulerAngles += new Vector3(x, y, z);
		}

		internal IEnumerable<Transform> Tree () {
			return new[] { this }.Concat(children.ToList().SelectMany(child => child.Tree()));
		}
	}

	/// <summary>The stand-in's frame loop, scene list and input queue.</summary>
	public static class Engine {
		internal class Task {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due, repeat = -1;
			public long frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Task> tasks = new List<Task>();
		internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly List<string> drawn = new List<string>();
		internal static (float x, float y)? click;
		internal static double clock;
		internal static string pendingScene;
		static long frame;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Builds the named scene; set by the program that plays the engine's part.</summary>
		public static Action<string> SceneLoader;
		public static bool quit;

		/// <summary>Every object of the scene, hidden ones too, prefabs left out.</summary>
		public static IEnumerable<GameObject> SceneObjects { get { return objects.Where(go => go.transform.root.gameObject.inScene); } }

		/// <summary>What the OnGUI screens drew in the last frame.</summary>
		public static IEnumerable<string> Drawn { get { return drawn; } }

		/// <summary>Takes the object out of the scene: it stays as a prefab to instantiate.</summary>
		public static GameObject Prefab (GameObject go) {
			go.inScene = false;
			return go;
		}

		public static void Click (float x, float y) { click = (x, y); }
		public static void Key (KeyCode key) { keys.Add(key); }

		/// <summary>Empties the scene and the clock; PlayerPrefs go back to memory only.</summary>
		public static void Reset () {
			foreach (GameObject go in objects.ToList())
				if (go.transform.parent == null)
					DestroyNow(go);
			tasks.Clear();
			destroys.Clear();
			keys.Clear();
			click = null;
			clock = 0;
			Time.timeScale = 1f;
			pendingScene = null;
			quit = false;
			PlayerPrefs.Open(null);
		}

		/// <summary>Unloads the scene, keeping what DontDestroyOnLoad kept, and builds the named one.</summary>
		public static void Load (string scene) {
			pendingScene = null;
			foreach (GameObject go in objects.ToList())
				if (!go.destroyed && go.transform.parent == null && !go.kept)
					DestroyNow(go);
			SceneLoader(scene);
		}

		public static void Frame (float seconds) {
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			foreach (GameObject go in objects.ToList())
				if (go.transform.parent == null)
					Refresh(go);
			for (bool any = true; any; ) {
				any = false;
				foreach (MonoBehaviour b in Behaviours())
					if (b.live && b.enabled && !b.started) {
						b.started = any = true;
						Run(b, "Start");
					}
			}
			Each("Update");
			foreach (Task task in tasks.Where(t => t.frame <= frame && t.due <= clock + 1e-6).OrderBy(t => t.due).ToList())
				if (tasks.Contains(task) && task.owner.live && task.owner.enabled) {
					tasks.Remove(task);
					if (task.routine != null)
						Resume(task);
					else {
						if (task.repeat >= 0) {
							task.due += task.repeat;
							tasks.Add(task);
						}
						Run(task.owner, task.method);
					}
				}
			tasks.RemoveAll(t => t.owner.destroyed);
			Each("LateUpdate");
			drawn.Clear();
			Each("OnGUI");
			keys.Clear();
			click = null;
			foreach ((Object obj, double due) in destroys.Where(d => d.due <= clock + 1e-6).ToList()) {
				destroys.Remove((obj, due));
				DestroyNow(obj);
			}
			if (pendingScene != null)
				Load(pendingScene);
		}

		static IEnumerable<MonoBehaviour> Behaviours () {
			return objects.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>().ToList());
		}

		static void Each (string method) {
			foreach (MonoBehaviour b in Behaviours())
				if (b.live && b.enabled && b.started && !b.destroyed)
					Run(b, method);
		}

		internal static void Resume (Task task) {
			try {
				if (!task.routine.MoveNext())
					return;
			} catch (Exception e) {
				Report(e, task.owner, "coroutine");
				return;
			}
			var wait = task.routine.Current as WaitForSeconds;
			task.due = clock + (wait == null ? 0 : wait.seconds);
			task.frame = frame + 1;
			tasks.Add(task);
		}

		static void Run (MonoBehaviour b, string method) {
			try {
				Call(b, method);
			} catch (Exception e) {
				Report(e, b, method);
			}
		}

		static void Report (Exception e, MonoBehaviour b, string where) {
			Debug.Log(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + where + ")");
		}

		/// <summary>Runs the named method of the target, public or not, with the value when it takes one.
		/// False when the target has no such method.</summary>
		public static bool Call (object target, string method, object value = null) {
			Type type = target.GetType();
			if (!methods.TryGetValue((type, method), out MethodInfo info)) {
				for (Type t = type; info == null && t != null; t = t.BaseType)
					info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);
				methods[(type, method)] = info;
			}
			if (info == null)
				return false;
			object[] args = info.GetParameters().Length == 0 ? null : new[] { value };
			info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}

		internal static void Send (IEnumerable<GameObject> targets, string method, object value, SendMessageOptions options) {
			bool received = false;
			foreach (GameObject go in targets.ToList())
				foreach (Component c in go.components.ToList())
					received |= Call(c, method, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		internal static IEnumerable<GameObject> Active () {
			return objects.Where(go => go.activeInHierarchy);
		}

		/// <summary>Wakes (Awake, OnEnable) or disables the scripts of the object and its children
		/// after a change of active state.</summary>
		internal static void Refresh (GameObject go) {
			bool active = go.activeInHierarchy;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				if (b.live != active) {
					b.live = active;
					if (active && !b.awoken) {
						b.awoken = true;
						Run(b, "Awake");
					}
					Run(b, active ? "OnEnable" : "OnDisable");
				}
			foreach (Transform child in go.transform.children.ToList())
				Refresh(child.gameObject);
		}

		static void DestroyNow (Object obj) {
			if (obj.destroyed)
				return;
			if (!(obj is GameObject go)) {
				obj.destroyed = true;
				((Component)obj).gameObject.components.Remove((Component)obj);
				return;
			}
			foreach (Transform t in go.transform.Tree().ToList()) {
				t.gameObject.destroyed = true;
				t.gameObject.components.ForEach(c => c.destroyed = true);
				objects.Remove(t.gameObject);
			}
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
		}

		internal static GameObject Clone (GameObject source, Dictionary<Object, Object> map) {
			var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Where(c => !(c is Transform))) {
				var made = (Component)Activator.CreateInstance(c.GetType());
				made.gameObject = copy;
				copy.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, map).transform.parent = copy.transform;
			return copy;
		}

		/// <summary>Points a copied field's value at the copy's own parts where it names a part of the original.</summary>
		internal static object Remap (object value, Dictionary<Object, Object> map) {
			if (value is Object o && map.TryGetValue(o, out Object mapped))
				return mapped;
			if (value is Array array) {
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType) {
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
