// Stand-in for the game engine: a plain object and component model with its frame loop, only what the game's code calls.
// It is no rebuild of the engine; the host (host/) drives it with Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute {}
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute {}
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }

	/// <summary>
	/// Base of every engine object: a name, and a destroyed object compares equal to null.
	/// </summary>
	public class Object
	{
		internal bool m_Destroyed;
		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.m_Destroyed;
			bool bNull = ReferenceEquals(b, null) || b.m_Destroyed;
			if (aNull || bNull)
			{
				return aNull == bNull;
			}
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Copies the object tree of a game object or component, its references inside the tree pointing at the copies.</summary>
		public static Object Instantiate(Object original)
		{
			return Engine.Clone(original);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Engine.Clone(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original); }

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float delay) { Engine.Destroy(obj, delay); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		/// <summary>
		/// This returns the name alone, unlike Unity, which adds the object's type in parentheses.
		/// </summary>
		public override string ToString() { return name; }
	}

	/// <summary>
	/// An object of the scene: a transform, components, children, active or not.
	/// </summary>
	public class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_Active = true;
		public int layer;
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, whose tag setter throws for a tag
		/// that is not defined.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("GameObject") {}
		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.m_GameObject = this;
			m_Components.Add(t);
			Engine.s_Objects.Add(this);
		}

		public Transform transform { get { return (Transform)m_Components[0]; } }
		public bool activeSelf { get { return m_Active; } }
		public bool activeInHierarchy
		{
			get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public GameObject gameObject { get { return this; } }

		/// <summary>Activating an object wakes its components that were never woken.</summary>
		public void SetActive(bool value)
		{
			// Only Awake runs on activation here. Unlike Unity, no OnEnable or OnDisable is called
			// when an object is turned on or off.
			m_Active = value;
			if (value && activeInHierarchy)
			{
				Engine.AwakeTree(this);
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (activeInHierarchy)
			{
				Engine.AwakeComponent(c);
			}
			return c;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}
		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && c is T)
				{
					found.Add(c as T);
				}
			}
			return found.ToArray();
		}
		public T GetComponentInChildren<T>() where T : class { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) where T : class
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : null;
		}
		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			List<T> found = new List<T>();
			Engine.Collect(this, found, includeInactive);
			return found.ToArray();
		}
		public T GetComponentInParent<T>() where T : class
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null)
				{
					return c;
				}
			}
			return null;
		}

		/// <summary>Calls the method of that name on every component of this object.</summary>
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in m_Components.ToArray())
			{
				received |= Engine.Call(c, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
			}
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	/// <summary>
	/// A part of a game object.
	/// </summary>
	public class Component : Object
	{
		internal GameObject m_GameObject;
		internal bool m_Awoken;
		internal bool m_Started;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

		public T GetComponent<T>() where T : class { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public T[] GetComponents<T>() where T : class { return m_GameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : class { return m_GameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) where T : class { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() where T : class { return m_GameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() where T : class { return m_GameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_GameObject.SendMessage(methodName, options); }

		public Animation animation { get { return m_GameObject.animation; } }
		public Collider collider { get { return m_GameObject.collider; } }
		public Renderer renderer { get { return m_GameObject.renderer; } }
		public Rigidbody rigidbody { get { return m_GameObject.rigidbody; } }
		public AudioSource audio { get { return m_GameObject.audio; } }
		public ParticleSystem particleSystem { get { return m_GameObject.particleSystem; } }
	}

	/// <summary>A component that can be turned off: the frame loop skips it then.</summary>
	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field, so turning it on or off calls nothing, unlike Unity, where
		/// setting enabled runs OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	/// <summary>Base of the game's scripts.</summary>
	public class MonoBehaviour : Behaviour
	{
	}

	/// <summary>The engine's log, written to the console.</summary>
	public static class Debug
	{
		public static bool s_Quiet;
		public static void Log(object message) { if (!s_Quiet) { Console.WriteLine(message); } }
		public static void LogError(object message) { Log("error: " + message); }
	}

	/// <summary>
	/// Prefabs that the host registers under a path, as the engine's resource folders hold them.
	/// </summary>
	public static class Resources
	{
		static Dictionary<string, Object> s_Prefabs = new Dictionary<string, Object>();

		/// <summary>The host's part: makes an object loadable under a path, as a template that Instantiate copies.</summary>
		public static void Register(string path, Object prefab) { s_Prefabs[path] = prefab; }
		public static Object Load(string path)
		{
			Object prefab;
			return s_Prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}
		internal static void Clear() { s_Prefabs.Clear(); }
	}

	/// <summary>
	/// The host-facing frame loop: the engine's part that no game code calls.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> s_Objects = new List<GameObject>();
		internal static List<KeyValuePair<float, Action>> s_Delayed = new List<KeyValuePair<float, Action>>();
		static Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		static float s_FixedTime;

		/// <summary>Every live game object.</summary>
		public static IEnumerable<GameObject> AllObjects { get { return s_Objects.ToArray(); } }

		/// <summary>Destroys every object and resets time, prefabs and the frame count: a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.transform.m_Parent == null)
				{
					DestroyNow(go);
				}
			}
			s_Objects.Clear();
			s_Delayed.Clear();
			Resources.Clear();
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.frameCount = 0;
			s_FixedTime = 0f;
		}

		/// <summary>Runs one frame of the given length: fixed steps, Start, Update, LateUpdate, OnGUI, delayed destroys.</summary>
		public static void Step(float deltaTime)
		{
			Time.frameCount++;
			while (s_FixedTime + Time.fixedDeltaTime <= Time.time + deltaTime)
			{
				s_FixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
			}
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Broadcast("Start");
			Broadcast("Update");
			Broadcast("LateUpdate");
			// OnGUI is called once per frame here, unlike Unity, which calls it once per GUI
			// event, often several times in one frame.
			Broadcast("OnGUI");
			foreach (KeyValuePair<float, Action> d in s_Delayed.ToArray())
			{
				if (d.Key <= Time.time)
				{
					s_Delayed.Remove(d);
					d.Value();
				}
			}
		}

		/// <summary>Runs frames of the given length for that many seconds.</summary>
		public static void Run(float seconds, float deltaTime)
		{
			for (float t = 0f; t < seconds - deltaTime * 0.5f; t += deltaTime)
			{
				Step(deltaTime);
			}
		}

		static void Broadcast(string message)
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.m_Components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b == null || !b.enabled || c.m_GameObject != go || !go.activeInHierarchy)
					{
						continue;
					}
					if (message == "Start")
					{
						if (!c.m_Started)
						{
							c.m_Started = true;
							Call(c, "Start", null);
						}
					}
					else if (c.m_Started)
					{
						Call(c, message, null);
					}
				}
			}
		}

		internal static void AwakeComponent(Component c)
		{
			if (!c.m_Awoken)
			{
				c.m_Awoken = true;
				Call(c, "Awake", null);
			}
		}

		internal static void AwakeTree(GameObject go)
		{
			if (!go.m_Active)
			{
				return;
			}
			foreach (Component c in go.m_Components.ToArray())
			{
				AwakeComponent(c);
			}
			foreach (Transform child in go.transform.m_Children.ToArray())
			{
				AwakeTree(child.gameObject);
			}
		}

		internal static void Collect<T>(GameObject go, List<T> found, bool includeInactive) where T : class
		{
			if (!includeInactive && !go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.m_Components)
			{
				if (!c.m_Destroyed && c is T)
				{
					found.Add(c as T);
				}
			}
			foreach (Transform child in go.transform.m_Children)
			{
				Collect(child.gameObject, found, includeInactive);
			}
		}

		/// <summary>Calls a method by name on a component, private or not; true when it has one.</summary>
		public static bool Call(Component c, string methodName, object value)
		{
			MethodInfo m = Find(c.GetType(), methodName);
			if (m == null || c.m_Destroyed)
			{
				return false;
			}
			ParameterInfo[] p = m.GetParameters();
			object[] args = p.Length == 0 ? null : new object[] { value };
			if (p.Length > 1)
			{
				args = new object[p.Length];
				args[0] = value;
				for (int i = 1; i < p.Length; i++)
				{
					args[i] = p[i].IsDefined(typeof(ParamArrayAttribute), false) ? Array.CreateInstance(p[i].ParameterType.GetElementType(), 0) : (p[i].HasDefaultValue ? p[i].DefaultValue : null);
				}
			}
			try
			{
				m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (s_Methods.TryGetValue(key, out found))
			{
				return found;
			}
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 2)
					{
						found = m;
						break;
					}
				}
			}
			s_Methods[key] = found;
			return found;
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (ReferenceEquals(obj, null))
			{
				return;
			}
			s_Delayed.Add(new KeyValuePair<float, Action>(Time.time + delay, () => DestroyNow(obj)));
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.m_Destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c.m_Awoken)
				{
					Call(c, "OnDestroy", null);
				}
				c.m_Destroyed = true;
				c.m_GameObject.m_Components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.m_Children.ToArray())
			{
				DestroyNow(child.gameObject);
			}
			// Only OnDestroy is called on the components here, unlike Unity, which first calls
			// OnDisable on enabled behaviours.
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c.m_Awoken)
				{
					Call(c, "OnDestroy", null);
				}
				c.m_Destroyed = true;
			}
			go.m_Destroyed = true;
			if (go.transform.m_Parent != null)
			{
				go.transform.m_Parent.m_Children.Remove(go.transform);
			}
			s_Objects.Remove(go);
		}

		/// <summary>Copies a game object tree: serialized fields are copied, references into the tree point at the copies.</summary>
		internal static Object Clone(Object original)
		{
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			if (copy.activeInHierarchy)
			{
				AwakeTree(copy);
			}
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
			copy.m_Active = source.m_Active;
			copy.layer = source.layer;
			copy.tag = source.tag;
			map[source] = copy;
			Transform t = copy.transform;
			t.m_LocalPosition = source.transform.m_LocalPosition;
			t.m_LocalRotation = source.transform.m_LocalRotation;
			t.m_LocalScale = source.transform.m_LocalScale;
			if (parent != null)
			{
				t.m_Parent = parent;
				parent.m_Children.Add(t);
			}
			else
			{
				t.m_LocalPosition = source.transform.position;
				t.m_LocalRotation = source.transform.rotation;
			}
			map[source.transform] = t;
			foreach (Component c in source.m_Components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.m_GameObject = copy;
				copy.m_Components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.m_Children)
			{
				CopyTree(child.gameObject, t, map);
			}
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type type = from.GetType(); type != null && type != typeof(Object); type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (IsSerialized(f))
					{
						object value = CopyValue(f.GetValue(from), map);
						if (value != s_NotSerialized)
						{
							f.SetValue(to, value);
						}
					}
				}
			}
		}

		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsNotSerialized || f.IsInitOnly || f.DeclaringType == typeof(Component) || f.FieldType.IsSubclassOf(typeof(Delegate)))
			{
				return false;
			}
			if (f.DeclaringType.Namespace == "UnityEngine")
			{
				return f.IsPublic || f.Name.StartsWith("m_") && f.FieldType != typeof(GameObject);
			}
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType)
			{
				return value;
			}
			Object obj = value as Object;
			if (!ReferenceEquals(obj, null))
			{
				Object mapped;
				return map.TryGetValue(obj, out mapped) ? mapped : obj;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					object item = CopyValue(array.GetValue(i), map);
					if (item == s_NotSerialized)
					{
						return item;
					}
					copy.SetValue(item, i);
				}
				return copy;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					object itemCopy = CopyValue(item, map);
					if (itemCopy == s_NotSerialized)
					{
						return itemCopy;
					}
					copy.Add(itemCopy);
				}
				return copy;
			}
			if (type.IsSerializable && !(value is IEnumerable))
			{
				object copy = Activator.CreateInstance(type, true);
				CopyFields(value, copy, map);
				return copy;
			}
			return s_NotSerialized;
		}

		/// <summary>What CopyValue gives for a value the engine does not serialize: the copy keeps its own.</summary>
		static readonly object s_NotSerialized = new object();
	}
}
