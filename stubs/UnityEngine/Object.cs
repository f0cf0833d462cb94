// A stand-in for Unity: objects, their components and the scene that holds them. Not Unity's code.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// Clones the object with its components and children into the scene. References between them
		// point at the clones, as in Unity.
		public static Object Instantiate(Object original) {
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			// Only GameObjects can be cloned here: the cast throws for a component, which Unity
			// would clone together with its GameObject.
			GameObject clone = Copy((GameObject)original, null, map);
			foreach (Component c in map.Values.OfType<Component>())
				c.Relink(map);
			clone.name = original.name + "(Clone)";
			return clone;
		}

		/// <summary>
		/// The rotation is ignored here; Unity applies it to the clone.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = (GameObject)Instantiate(original);
			clone.transform.position = position;
			return clone;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> map) {
			var clone = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			clone.transform.parent = parent;
			clone.transform.localPosition = original.transform.localPosition;
			map[original] = clone;
			map[original.transform] = clone.transform;
			foreach (Component c in original.components)
				if (c != original.transform)
					map[c] = c.CopyTo(clone);
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, clone.transform, map);
			return clone;
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t) {
			// Only GameObjects can be destroyed here: the cast throws for a component, which Unity
			// would remove from its object.
			Host.destroys.Add(((GameObject)obj, Host.now + t));
		}

		public static T FindObjectOfType<T>() where T : Object {
			return Host.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, destroyed;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type) {
			return components.Find(c => c.GetType().Name == type);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		/// <summary>
		/// A message that no component handles is silently dropped here, where Unity by default
		/// logs a missing-receiver error. Any component type receives it here, not only
		/// MonoBehaviours.
		/// </summary>
		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToArray())
				c.Send(methodName, value);
		}

		public static GameObject Find(string name) {
			return Host.scene.Find(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object {
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner) {
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour b)
				b.started = false;
			owner.components.Add(copy);
			return copy;
		}

		internal void Relink(Dictionary<object, object> map) {
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(this) is object v && map.TryGetValue(v, out object copy))
						f.SetValue(this, copy);
		}

		// Calls a message method by name, private ones too. A script's exception is printed and the
		// frame goes on, as Unity logs it.
		internal void Send(string message, object arg = null) {
			if (!messages.TryGetValue((GetType(), message), out MethodInfo m))
				messages[(GetType(), message)] = m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		// Runs the routine to its first yield now; Host resumes it in later frames.
		public void StartCoroutine(IEnumerator routine) {
			var r = new Routine { owner = this, steps = routine };
			Host.coroutines.Add(r);
			r.Step();
		}
	}

	class Routine {
		internal MonoBehaviour owner;
		internal IEnumerator steps;
		internal double at;
		internal long frame;

		internal void Step() {
			if (!steps.MoveNext()) {
				Host.coroutines.Remove(this);
				return;
			}
			at = Host.now + ((steps.Current as WaitForSeconds)?.seconds ?? 0);
			frame = Host.frames;
		}
	}

	public class Transform : Component {
		internal Vector3 localPosition;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Keeps the world position, as Unity does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}
	}
}
