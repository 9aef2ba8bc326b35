// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): destroyed objects compare equal to null, Instantiate copies an object with its
// children and serialized fields, Destroy waits for the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool mDestroyed;
		[NonSerialized] string mName = "";

		public virtual string name { get { return mName; } set { mName = value; } }

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null || x.mDestroyed;
			bool yNull = (object)y == null || y.mDestroyed;
			if (xNull || yNull) { return xNull && yNull; }
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public override bool Equals(object other) { return other is Object && this == (Object)other; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original) where T : Object
		{
			return Cloner.Clone(original, null, null, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Cloner.Clone(original, position, rotation, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return Cloner.Clone(original, position, rotation, parent);
		}

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// For a child this marks its root as persistent. Unity applies DontDestroyOnLoad only
			// to root objects and logs a warning for a child.
			if (go != null) { go.transform.root.gameObject.mPersistent = true; }
		}

		public static Object FindObjectOfType(Type type) { return Engine.FindObjectOfType(type); }
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> mComponents = new List<Component>();
		[NonSerialized] internal bool mActiveSelf = true;
		[NonSerialized] internal bool mLive;
		[NonSerialized] internal bool mPersistent;
		[NonSerialized] Transform mTransform;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool register)
		{
			this.name = name;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			if (register) { Engine.Register(this); }
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return mTransform; } }
		public bool activeSelf { get { return mActiveSelf; } }

		public bool activeInHierarchy
		{
			get { return mActiveSelf && (mTransform.parent == null || mTransform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (mActiveSelf == value) { return; }
			bool before = activeInHierarchy;
			mActiveSelf = value;
			if (mLive && before != activeInHierarchy) { Engine.ActivationChanged(this, !before); }
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.mGameObject = this;
			mComponents.Add(c);
			if (mLive && activeInHierarchy) { Engine.Awaken(c); }
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in mComponents)
			{
				if (c is T && !c.mDestroyed) { return (T)(object)c; }
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in mComponents)
			{
				if (c is T && !c.mDestroyed) { found.Add((T)(object)c); }
			}
			return found.ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag) { return Engine.FindWithTag(tag); }

		public void SendMessage(string methodName) { Engine.SendMessage(this, methodName, null, false); }

		public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, value, true); }
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }

		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				// Ancestors are searched whether active or not. Unity's GetComponentInParent<T>()
				// by default skips components on inactive GameObjects.
				T found = t.gameObject.GetComponent<T>();
				if (found != null) { return found; }
			}
			return default(T);
		}
	}

	public class Behaviour : Component
	{
		[SerializeField] bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) { return; }
				mEnabled = value;
				if (gameObject != null && gameObject.mLive && gameObject.activeInHierarchy) { Engine.EnabledChanged(this, value); }
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool mAwoken;
		[NonSerialized] internal bool mStarted;
		[NonSerialized] internal Action mFixedUpdate, mUpdate, mLateUpdate;
		[NonSerialized] internal bool mMessagesBound;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		internal double mResumeTime;
		internal bool mEndOfFrame;
		internal Coroutine mWaitFor;
		internal int mLastFrame;
		internal bool mDone;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	/// <summary>
	/// Instantiate: copies a GameObject with its children and components, and the serialized
	/// fields (public or [SerializeField]) as Unity does; references into the copied hierarchy
	/// point at the copy, empty strings and arrays come out empty rather than null.
	/// </summary>
	static class Cloner
	{
		public static T Clone<T>(T original, Vector3? position, Quaternion? rotation, Transform parent) where T : Object
		{
			if (original == null) { throw new ArgumentException("The Object you want to instantiate is null."); }
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			// Any Object that is neither a GameObject nor a Component, such as a Material, comes
			// back as the same instance. Unity returns a new copy.
			if (source == null) { return original; }

			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
			{
				if (pair.Key is Component && !(pair.Key is Transform)) { CopyFields(pair.Key, pair.Value, map); }
			}

			Transform t = copy.transform;
			t.position = position ?? source.transform.position;
			t.rotation = rotation ?? source.transform.rotation;
			if (parent != null) { t.SetParent(parent, true); }
			Engine.GoLive(copy);
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name, false);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.mActiveSelf = source.mActiveSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.mComponents)
			{
				if (c is Transform || c.mDestroyed) { continue; }
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.mGameObject = copy;
				copy.mComponents.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.mChildren)
			{
				GameObject childCopy = CopyTree(child.gameObject, map);
				childCopy.transform.mParent = copy.transform;
				copy.transform.mChildren.Add(childCopy.transform);
			}
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!IsSerialized(f)) { continue; }
					f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map));
				}
			}
		}

		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsNotSerialized || f.IsLiteral) { return false; }
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) { return false; }
			return IsSerializable(f.FieldType);
		}

		static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) { return true; }
			if (t.IsArray) { return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType()); }
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) { return IsSerializable(t.GetGenericArguments()[0]); }
			return t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !typeof(IEnumerable).IsAssignableFrom(t);
		}

		static object CopyValue(object value, Type type, Dictionary<object, object> map)
		{
			if (type == typeof(string)) { return value ?? ""; }
			if (typeof(Object).IsAssignableFrom(type))
			{
				if (value == null) { return null; }
				return map.TryGetValue(value, out object mapped) ? mapped : value;
			}
			if (type.IsArray)
			{
				Type element = type.GetElementType();
				Array source = (Array)value ?? Array.CreateInstance(element, 0);
				Array copy = Array.CreateInstance(element, source.Length);
				for (int i = 0; i < source.Length; i++) { copy.SetValue(CopyValue(source.GetValue(i), element, map), i); }
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type element = type.GetGenericArguments()[0];
				IList copy = (IList)Activator.CreateInstance(type);
				if (value != null) { foreach (object item in (IList)value) { copy.Add(CopyValue(item, element, map)); } }
				return copy;
			}
			if (type.IsValueType) { return value; }
			// A serializable class: a new one with the serialized fields (a null one comes out new).
			object result = Activator.CreateInstance(type, true);
			if (value != null) { CopyFields(value, result, map); }
			return result;
		}
	}
}
