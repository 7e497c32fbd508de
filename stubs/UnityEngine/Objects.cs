// Stand-in for the Unity engine (not the engine): objects, components, behaviours and transforms, with the
// members that the scripts in src/ call. The frame that drives them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;
		/// <summary>
		/// Only this conversion sees destruction in this stub: with no == override, obj == null
		/// stays false for a destroyed object, unlike Unity.
		/// </summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj) Host.destroys.Add((obj, Time.time + t)); }
		/// <summary>
		/// Takes only a GameObject in this stub and throws on a component, which Unity accepts.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = (GameObject)original;
			var map = new Dictionary<object, object>();
			GameObject copy = Copy(go, null, map);
			copy.name = go.name + "(Clone)";
			foreach (var o in map.Values)
			{
				if (!(o is Component c)) continue;
				// Fields that point into the original's hierarchy point into the copy's.
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						if (v != null && map.TryGetValue(v, out object nv)) f.SetValue(c, nv);
					}
			}
			Vector3 offset = position - go.transform.position;
			// Children are moved by the root's offset but not turned with its rotation, unlike
			// Unity, where they follow their parent.
			foreach (Transform t in copy.GetComponentsInChildren<Transform>()) t.position = t.position + offset;
			copy.transform.rotation = rotation;
			foreach (Transform t in copy.GetComponentsInChildren<Transform>())
				if (t.gameObject.activeInHierarchy)
					foreach (Component c in t.gameObject.components.ToArray())
						if (c is MonoBehaviour b) Host.Awake(b);
			return copy;
		}
		static GameObject Copy(GameObject go, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(go.name);
			map[go] = copy;
			copy.tag = go.tag;
			copy.layer = go.layer;
			copy.activeSelf = go.activeSelf;
			copy.transform.parent = parent;
			copy.transform.position = go.transform.position;
			copy.transform.rotation = go.transform.rotation;
			map[go.transform] = copy.transform;
			foreach (Component c in go.components)
			{
				if (c is Transform) continue;
				Component cc = (Component)c.MemberwiseClone();
				cc.gameObject = copy;
				cc.Cloned();
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in go.transform.children) Copy(child.gameObject, copy.transform, map);
			return copy;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Host.scene)
				if (go.activeInHierarchy)
					foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			Array a = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) a.SetValue(found[i], i);
			return (Object[])a;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
		// A copy made by Instantiate gets its own state where a component holds more than values.
		internal virtual void Cloned() { destroyed = false; }
	}

	/// <summary>
	/// enabled is a plain field in this stub: changing it calls no OnEnable or OnDisable, as Unity
	/// would.
	/// </summary>
	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoke, started;
		internal List<(string name, IEnumerator routine, int frame)> coroutines = new List<(string, IEnumerator, int)>();
		internal List<(string name, float next, float rate)> invokes = new List<(string, float, float)>();
		internal override void Cloned()
		{
			base.Cloned();
			awoke = started = false;
			coroutines = new List<(string, IEnumerator, int)>();
			invokes = new List<(string, float, float)>();
		}
		public void StartCoroutine(string methodName)
		{
			var routine = (IEnumerator)Host.Method(GetType(), methodName).Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			// It runs at once up to its first yield, then on from the next frame.
			if (routine.MoveNext()) coroutines.Add((methodName, routine, Host.frameCount));
		}
		public void StopCoroutine(string methodName) { coroutines.RemoveAll(c => c.name == methodName); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { invokes.Add((methodName, Time.time + time, repeatRate)); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool inScene = true;
		internal readonly List<Component> components = new List<Component>();
		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Host.scene.Add(this);
		}
		public bool activeSelf { get; internal set; } = true;
		public bool active { get { return activeSelf; } set { SetActive(value); } }
		public void SetActive(bool value) { activeSelf = value; }
		internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Transform transform { get { return (Transform)components[0]; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		/// <summary>
		/// Matches the whole name only, without the slash paths Unity accepts.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.scene) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		/// <summary>
		/// The new script is not woken here; its Awake runs at the next Host.Frame, while Unity
		/// calls Awake at once on an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() where T : Component { return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray(); }
		/// <summary>
		/// Includes inactive children in this stub; Unity leaves them out by default.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>(GetComponents<T>());
			foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}
		// Calls the method of that name on each script of this object, as the engine's physics and pointer do.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b && Host.Method(b.GetType(), methodName) is MethodInfo m)
					m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new[] { value } : null, null);
		}
	}

	public class Transform : Component
	{
		Transform up_;
		internal List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal override void Cloned() { base.Cloned(); children = new List<Transform>(); up_ = null; }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Transform parent
		{
			get { return up_; }
			set
			{
				if (up_ != null) up_.children.Remove(this);
				up_ = value;
				if (value == null) return;
				value.children.Add(this);
				// A child of a prefab stays out of the scene with it.
				if (!value.gameObject.inScene) Host.LeaveScene(gameObject);
			}
		}
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
		public Transform Find(string name) { return children.Find(c => c.gameObject.name == name); }
	}
}
