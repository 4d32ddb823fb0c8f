// Host side of the Unity stand-in, not Unity API: what the engine does around the scripts.
// Scene builders by name, prefabs kept out of the scene, frames, taps, and a reset for tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Engine {
		public const float FrameTime = 1f / 30f;

		// Builders of the scenes that Application.LoadLevel can load.
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		// Every object in the scene, children included.
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static bool QuitAsked;
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static string pendingLevel;
		internal static AsyncOperation pendingAsync;
		internal static int frameCount;

		// Takes the object and its children out of the scene, to be copied by Instantiate.
		public static T Prefab<T> (T obj) where T : Object {
			GameObject go = obj as GameObject ?? ((Component)(Object)obj).gameObject;
			foreach (Transform t in go.transform.SelfAndChildren()) {
				Objects.Remove(t.gameObject);
			}
			return obj;
		}

		public static void Frame () {
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.t += Time.deltaTime;
			StartNew();
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour b in scripts.Where(b => b.started && b.enabled && b)) {
				Send(b, "Update");
			}
			foreach (Coroutine c in coroutines.ToList()) {
				if (!c.owner) {
					coroutines.Remove(c);
				} else if (c.frame < frameCount && Ready(c.wait)) {
					Step(c);
				}
			}
			foreach (MonoBehaviour b in scripts.Where(b => b.enabled && b)) {
				Send(b, "OnGUI");
			}
			EndFrame();
		}

		// New scripts get Awake, then Start before their first Update.
		static void StartNew () {
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour b in scripts.Where(b => !b.awoken)) {
				b.awoken = true;
				Send(b, "Awake");
			}
			foreach (MonoBehaviour b in scripts.Where(b => !b.started && b.enabled)) {
				b.started = true;
				Send(b, "Start");
			}
		}

		static List<MonoBehaviour> Scripts () {
			return Objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		public static void Run (float seconds) {
			for (int i = 0, frames = (int)Math.Round(seconds / FrameTime); i < frames; i++) {
				Frame();
			}
		}

		// A tap on the object: OnMouseDown on each of its scripts.
		public static void Tap (GameObject go) {
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) {
				Send(b, "OnMouseDown");
			}
		}

		// The type of value that the message of that name takes on the object, for the host to read
		// a typed value as; null when no script takes one.
		public static Type MessageType (GameObject go, string name) {
			return go.components.OfType<MonoBehaviour>().Select(b => Method(b.GetType(), name))
				.Where(m => m != null && m.GetParameters().Length == 1).Select(m => m.GetParameters()[0].ParameterType).FirstOrDefault();
		}

		public static void Reset () {
			foreach (GameObject go in Objects) {
				Kill(go);
			}
			Objects.Clear();
			coroutines.Clear();
			doomed.Clear();
			pendingLevel = null;
			pendingAsync = null;
			QuitAsked = false;
			Application.loadedLevelName = null;
			Time.t = 0;
			Time.timeScale = 1;
			QualitySettings.level = 3;
			AudioListener.pause = false;
			PlayerPrefs.DeleteAll();
		}

		static bool Ready (object wait) {
			if (wait is WaitForSeconds w) {
				return Time.time >= w.until - 0.0001f;
			}
			return !(wait is AsyncOperation op) || op.isDone;
		}

		internal static void Step (Coroutine c) {
			c.frame = frameCount;
			bool more = false;
			try {
				more = c.routine.MoveNext();
			} catch (Exception e) {
				Debug.LogError(e.GetType().Name + " in a coroutine of " + c.owner.name + ": " + e.Message);
			}
			if (!more) {
				coroutines.Remove(c);
				return;
			}
			c.wait = c.routine.Current;
			if (c.wait is WaitForSeconds w) {
				w.until = Time.time + w.seconds;
			}
		}

		static void EndFrame () {
			foreach (Object o in doomed.ToList()) {
				if (o is GameObject go) {
					Kill(go);
				} else if (o is Component c && c.go != null) {
					c.go.components.Remove(c);
					c.destroyed = true;
				}
			}
			doomed.Clear();
			Objects.RemoveAll(g => g.destroyed);
			if (pendingLevel == null) {
				return;
			}
			string level = pendingLevel;
			pendingLevel = null;
			if (!Scenes.TryGetValue(level, out Action build)) {
				Debug.LogError("Level '" + level + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in Objects.Where(g => !g.transform.root.gameObject.kept).ToList()) {
				Kill(go);
			}
			Objects.RemoveAll(g => g.destroyed);
			Application.loadedLevelName = level;
			Console.WriteLine("-- loaded scene " + level);
			build();
			StartNew();
			if (pendingAsync != null) {
				pendingAsync.progress = 1;
				pendingAsync.isDone = true;
				pendingAsync = null;
			}
		}

		static void Kill (GameObject go) {
			foreach (Transform t in go.transform.SelfAndChildren()) {
				t.gameObject.destroyed = true;
				t.gameObject.components.ForEach(c => c.destroyed = true);
			}
		}

		// The method that a message of that name reaches, on the script or the classes it comes from.
		internal static MethodInfo Method (Type type, string name, object value = null) {
			for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType) {
				var m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && (x.GetParameters().Length == 0 ||
						x.GetParameters().Length == 1 && (value == null || x.GetParameters()[0].ParameterType.IsInstanceOfType(value))));
				if (m != null) {
					return m;
				}
			}
			return null;
		}

		internal static object Call (MonoBehaviour b, MethodInfo m, object value, bool logErrors) {
			try {
				return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				if (!logErrors) {
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
				Debug.LogError(e.InnerException.GetType().Name + " in " + b.GetType().Name + "." + m.Name + " (" + b.name + "): " + e.InnerException.Message);
				return null;
			}
		}

		// Calls the method of that name, if the script has one; a returned IEnumerator starts as a
		// coroutine. For the engine's own calls (Awake, Start, Update, OnGUI, OnMouseDown) an error
		// is logged and the other scripts go on, as in Unity.
		internal static bool Send (MonoBehaviour b, string name, object value = null, bool logErrors = true) {
			var m = Method(b.GetType(), name, value);
			if (m == null) {
				return false;
			}
			if (Call(b, m, value, logErrors) is IEnumerator routine) {
				b.StartCoroutine(routine);
			}
			return true;
		}

		internal static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			GameObject copy = Clone(source, map, null);
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform))) {
				for (Type t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
						object v = f.GetValue(pair.Key);
						f.SetValue(pair.Value, v != null && map.TryGetValue(v, out object mapped) ? mapped : v);
					}
				}
				if (pair.Value is MonoBehaviour b) {
					b.awoken = b.started = false;
				}
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (Object)map[original];
		}

		static GameObject Clone (GameObject source, Dictionary<object, object> map, Transform parent) {
			var copy = new GameObject(source.name) { tag = source.tag };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.rotation = source.transform.rotation;
			foreach (Component c in source.components.Where(c => !(c is Transform))) {
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) {
				Clone(child.gameObject, map, copy.transform);
			}
			return copy;
		}
	}
}
