// Stand-in for the Unity 4 engine (UnityEngine): objects, components, messages and transforms.
// Only the members the game's scripts call. The engine's loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		// Unity's objects count as null once destroyed.
		public static implicit operator bool (Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return base.Equals(o); }
		public override int GetHashCode () { return base.GetHashCode(); }
		public override string ToString () { return name; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Engine.Instantiate(original, position, rotation);
		}

		public static void Destroy (Object obj) {
			Engine.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}

		/// <summary>
		/// Only components are searched, so asking for GameObject gives an empty array here, where
		/// Unity returns the loaded GameObjects.
		/// </summary>
		public static Object[] FindObjectsOfType (Type type) {
			return Engine.Objects.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>
		/// Matches whole names only, so a path such as Parent/Child finds nothing here, where Unity
		/// follows it down the hierarchy.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.Objects.FirstOrDefault(g => g.name == name);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, where Unity throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) {
			return Engine.Objects.FirstOrDefault(g => g.tag == tag);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindWithTag(tag);
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent (string className) {
			return AddComponent(typeof(Object).Assembly.GetType("UnityEngine." + className));
		}

		internal Component AddComponent (Type type) {
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(need.type) is null) {
					AddComponent(need.type);
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent (Type type) {
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		// Calls the method of that name on every script of the object; a method that returns an
		// IEnumerator starts as a coroutine. With no receiver, an error is logged as Unity does.
		public void SendMessage (string methodName, object value = null) {
			Message("SendMessage", new[] { transform }, methodName, value);
		}

		public void BroadcastMessage (string methodName, object value = null) {
			Message("BroadcastMessage", transform.SelfAndChildren().ToList(), methodName, value);
		}

		void Message (string kind, IEnumerable<Transform> targets, string methodName, object value) {
			bool received = false;
			foreach (Transform t in targets) {
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList()) {
					received |= Engine.Send(b, methodName, value, false);
				}
			}
			if (!received) {
				Debug.LogError(kind + " " + methodName + " has no receiver! (object " + name + ", value " + (value ?? "none") + ")");
			}
		}
	}

	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Transform transform { get { return go.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public T GetComponent<T> () where T : Component {
			return go.GetComponent<T>();
		}

		public Component GetComponent (Type type) {
			return go.GetComponent(type);
		}

		public void SendMessage (string methodName, object value = null) {
			go.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			var c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			Engine.Step(c);
			return c;
		}
	}

	public class Transform : Component {
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		/// <summary>
		/// A plain field that ignores the parent, so a child does not turn with it, where Unity's
		/// rotation is the world rotation built from the parent's.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				_parent?.children.Remove(this);
				_parent = value;
				_parent?.children.Add(this);
				position = p;
			}
		}

		public Transform root { get { return _parent is null ? this : _parent.root; } }

		public Vector3 position {
			get { return _parent is null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 InverseTransformDirection (Vector3 direction) {
			return Quaternion.Inverse(rotation) * direction;
		}

		internal IEnumerable<Transform> SelfAndChildren () {
			return new[] { this }.Concat(children.SelectMany(c => c.SelfAndChildren()));
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent (Type requiredComponent) {
			type = requiredComponent;
		}
	}
}
