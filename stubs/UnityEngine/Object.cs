// Stand-in for the Unity engine's object model (plain, headless): objects, components, the
// transform hierarchy and Instantiate. Written from the game's calls; Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Objects, components and the transform tree are kept in lists that Engine reads and searches,
	/// and Instantiate copies a whole GameObject tree and points the copied references at the
	/// clones.
	/// </summary>
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;
		static Object Alive(Object o) => o ? o : null;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(Alive(a), Alive(b));
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, null, map);
			clone.name = source.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue(c);
						if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
					}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// Unity keeps the original's active state; here the clone is always made active.
			clone.activeSelf = true;
			Engine.Activated(clone);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			var go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf && parent != null };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.SetParent(parent, false);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => c is not Transform)) {
				Component copy = c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children.ToList()) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Time.time + t));

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		public static Object FindObjectOfType(Type type) => Live().FirstOrDefault(type.IsInstanceOfType);
		/// <summary>
		/// Only components are searched, so asking for GameObject gives an empty array, unlike
		/// Unity.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object => Live().OfType<T>().ToArray();
		static IEnumerable<Component> Live() => Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList());
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name = "GameObject") {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) Engine.Activated(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Engine.Activated(this);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public bool CompareTag(string t) => tag == t;

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string t) => Engine.objects.FirstOrDefault(g => g.tag == t && g.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public bool CompareTag(string t) => gameObject.CompareTag(t);
		/// <summary>
		/// MemberwiseClone copies every field, private and unserialized ones too, where Unity
		/// copies only serialized fields.
		/// </summary>
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		internal override Component Copy() {
			var c = (MonoBehaviour)base.Copy();
			c.awoken = c.started = false;
			return c;
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			var co = new Coroutine { routine = routine, owner = this };
			Engine.coroutines.Add(co);
			co.Step();
			return co;
		}

		/// <summary>Starts the named coroutine method of this behaviour; StopCoroutine with the name stops all so started.</summary>
		public Coroutine StartCoroutine(string methodName, object value) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			Coroutine co = StartCoroutine((IEnumerator)method.Invoke(this, new[] { value }));
			co.name = methodName;
			return co;
		}

		public void StopCoroutine(string methodName) => Engine.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);

		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }

		public void SetParent(Transform p, bool worldPositionStays = true) {
			Vector3 pos = position;
			Quaternion rot = rotation;
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			if (worldPositionStays) { position = pos; rotation = rot; }
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Vector3 position {
			// Parent scale is left out of position, and SetParent keeps no world scale, whereas
			// Unity applies both.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
		public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
	}
}
