// Stand-in for the Unity engine's object model: objects, components, behaviours, game objects and
// transforms, with the lifecycle messages found by name as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return dead(a) ? dead(b) : !dead(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !dead(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object o) { Player.destroyQueue.Add(o); }
		/// <summary>
		/// Marks the root of the object's hierarchy as kept, so a child keeps its whole tree; Unity
		/// only honours this for root objects.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) { (o as GameObject ?? ((Component)o).gameObject).transform.root.gameObject.kept = true; }

		public static T[] FindObjectsOfType<T>() { return Player.all().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray(); }
		public static T FindObjectOfType<T>() { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static Object FindObjectOfType(Type t) { return FindObjectsOfType<Component>().FirstOrDefault(t.IsInstanceOfType); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		/// <summary>
		/// The copy keeps the original's name, where Unity appends (Clone), and every field of each
		/// component is copied shallowly, so a list or array is shared with the original; Unity
		/// copies only serialized fields and gives the copy its own collections.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = go.copy(map);
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
			Player.roots.Add(copy);
			copy.activate();
			return map[original];
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public void SendMessage(string method, object arg = null) { gameObject.SendMessage(method, arg); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool awoken, started;
		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled == value) return;
				_enabled = value;
				if (gameObject.activeInHierarchy && awoken) Player.call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// The routine is not tied to this behaviour: it keeps running after the object is
			// deactivated or destroyed, whereas Unity stops it then.
			if (routine.MoveNext()) Player.coroutines.Add(routine);
			return new Coroutine();
		}
	}

	public class Coroutine { }
	public class WaitForEndOfFrame { }

	public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept, prefab;
		bool _active = true;

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			add(new Transform());
			if (inScene) Player.roots.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (_active == value) return;
			bool was = activeInHierarchy;
			if (!value) { if (was) changed(false); _active = false; }
			else { _active = true; if (activeInHierarchy) activate(); }
		}

		// Awake on the first activation, then OnEnable; children after their parent.
		internal void activate()
		{
			if (!activeInHierarchy || Player.building) return;
			foreach (Behaviour b in components.OfType<Behaviour>().ToList()) wake(b);
			foreach (Transform c in transform.children.ToList()) c.gameObject.activate();
		}

		void wake(Behaviour b)
		{
			if (!b.awoken) { b.awoken = true; Player.call(b, "Awake"); }
			if (b.enabled && !b.destroyed && activeInHierarchy) Player.call(b, "OnEnable");
		}

		internal void changed(bool on)
		{
			foreach (Behaviour b in components.OfType<Behaviour>().ToList())
				if (b.enabled && b.awoken) Player.call(b, on ? "OnEnable" : "OnDisable");
			foreach (Transform c in transform.children.ToList()) if (c.gameObject.activeSelf) c.gameObject.changed(on);
		}

		T add<T>(T c) where T : Component { c.gameObject = this; components.Add(c); return c; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = add(new T());
			if (c is Behaviour b && activeInHierarchy && !Player.building) wake(b);
			return c;
		}

		public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

		public void SendMessage(string method, object arg = null)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) received |= Player.call(b, method, arg);
			if (!received) Debug.Log("SendMessage " + method + " has no receiver!");
		}

		internal GameObject copy(Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(name, false) { _active = _active };
			map[this] = g;
			map[transform] = g.transform;
			g.transform.localPosition = transform.localPosition;
			g.transform.localScale = transform.localScale;
			g.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Skip(1))
			{
				Component k = (Component)c.MemberwiseCloneOf();
				if (k is Behaviour b) { b.awoken = false; b.started = false; }
				map[c] = g.add(k);
			}
			foreach (Transform c in transform.children) c.gameObject.copy(map).transform.parent = g.transform;
			return g;
		}
	}

	static class CloneExtension
	{
		static readonly MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		public static object MemberwiseCloneOf(this object o) { return clone.Invoke(o, null); }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation;

		/// <summary>
		/// Keeps the local position, rotation and scale, so the world position follows the new
		/// parent; Unity's parent setter keeps the world position.
		/// </summary>
		public Transform parent {
			get { return _parent; }
			set {
				if (_parent != null) _parent.children.Remove(this); else Player.roots.Remove(gameObject);
				_parent = value;
				if (value != null) value.children.Add(this); else if (!gameObject.prefab) Player.roots.Add(gameObject);
			}
		}
		public Transform root { get { return _parent == null ? this : _parent.root; } }

		public Transform FindChild(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/')) if ((t = t?.children.FirstOrDefault(c => !c.destroyed && c.name == part)) == null) return null;
			return t;
		}

		public void Rotate(float x, float y, float z) { localRotation = Quaternion.Euler(localRotation.eulerAngles + new Vector3(x, y, z)); }

		public Vector3 lossyScale { get { Vector3 s = _parent == null ? Vector3.one : _parent.lossyScale; return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z); } }

		// From this transform's local space to the world.
		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = localRotation * new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z) + localPosition;
			return _parent == null ? v : _parent.TransformPoint(v);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (_parent != null) p = _parent.InverseTransformPoint(p);
			Vector3 v = Quaternion.Euler(-localRotation.eulerAngles) * (p - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}
	}
}
