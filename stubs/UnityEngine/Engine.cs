// Stand-in for the Unity engine's player loop. The host registers scenes and prefabs, then runs
// frames: Awake/OnEnable when an object becomes active, Start before its first update, then each
// frame FixedUpdate, the rigidbodies' motion, Update, coroutines, LateUpdate, the end of the frame,
// the deferred Destroy calls and a pending LoadLevel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FRAME_TIME = 1f / 60f;

		/// <summary>Where Debug.Log and the stand-ins print.</summary>
		public static TextWriter Out = Console.Out;

		internal static int sBuilding;
		static readonly List<GameObject> sPending = new List<GameObject>();
		static readonly List<GameObject> sLive = new List<GameObject>();
		static readonly List<Object> sDestroyQueue = new List<Object>();
		static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		static readonly Dictionary<string, Func<GameObject>> sPrefabBuilders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> sPrefabs = new Dictionary<string, GameObject>();
		static readonly List<KeyValuePair<string, Action>> sScenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();
		static readonly List<KeyValuePair<Collider, Collider>> sTriggers = new List<KeyValuePair<Collider, Collider>>();
		static string sPendingLevel;

		internal static double sTime;
		internal static int sFrameCount;
		internal static int sLoadedLevel;
		internal static readonly HashSet<KeyCode> sKeysDown = new HashSet<KeyCode>();
		internal static readonly List<Touch> sTouches = new List<Touch>();

		public static void Print(string line) { Out.WriteLine(line); }

		/// <summary>Forgets every object, coroutine and registration, as a new process would.</summary>
		public static void Reset()
		{
			foreach (GameObject go in sLive)
			{
				go.mDestroyed = true;
				foreach (Component c in go.mComponents) { c.mDestroyed = true; }
			}
			sLive.Clear(); sPending.Clear(); sDestroyQueue.Clear(); sCoroutines.Clear(); sTriggers.Clear();
			sPrefabBuilders.Clear(); sPrefabs.Clear(); sScenes.Clear();
			sPendingLevel = null; sTime = 0; sFrameCount = 0; sLoadedLevel = 0; sBuilding = 0;
			sKeysDown.Clear(); sTouches.Clear();
			Application.Reset();
		}

		// ------------------------------------------------------------------ registration

		public static void RegisterScene(string name, Action build) { sScenes.Add(new KeyValuePair<string, Action>(name, build)); }

		/// <summary>A prefab for Resources.Load, built the first time it is asked for.</summary>
		public static void RegisterPrefab(string name, Func<GameObject> build) { sPrefabBuilders[name] = build; }

		internal static GameObject LoadPrefab(string name)
		{
			if (sPrefabs.TryGetValue(name, out GameObject found)) { return found; }
			if (!sPrefabBuilders.TryGetValue(name, out Func<GameObject> build)) { return null; }
			GameObject prefab = BuildAsset(build);
			sPrefabs[name] = prefab;
			return prefab;
		}

		/// <summary>Builds objects that stay out of the scene, as a prefab does: no messages, no updates.</summary>
		public static GameObject BuildAsset(Func<GameObject> build)
		{
			int before = sPending.Count;
			sBuilding++;
			GameObject root;
			try { root = build(); }
			finally { sBuilding--; }
			// Only the prefab's own objects leave the list: a scene being built keeps its own.
			sPending.RemoveRange(before, sPending.Count - before);
			return root;
		}

		internal static void Register(GameObject go)
		{
			if (sBuilding > 0) { sPending.Add(go); }
			else { GoLive(go); }
		}

		internal static void LoadLevel(string name) { sPendingLevel = name; }

		internal static string LevelName(int index) { return index >= 0 && index < sScenes.Count ? sScenes[index].Key : null; }

		/// <summary>Loads a registered scene now: the objects not kept by DontDestroyOnLoad go, the new ones wake.</summary>
		public static void LoadLevelNow(string name)
		{
			int index = sScenes.FindIndex(s => s.Key == name);
			if (index < 0) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
			foreach (GameObject go in sLive.ToArray())
			{
				if (go.transform.parent == null && !go.mPersistent) { Destroy(go); }
			}
			ProcessDestroyQueue();
			sLoadedLevel = index;
			sBuilding++;
			try { sScenes[index].Value(); }
			finally { sBuilding--; }
			List<GameObject> roots = sPending.FindAll(go => go.transform.parent == null);
			sPending.Clear();
			foreach (GameObject root in roots) { MakeLive(root); }
			foreach (GameObject root in roots) { if (root.activeInHierarchy) { ActivationChanged(root, true); } }
		}

		internal static void GoLive(GameObject root)
		{
			MakeLive(root);
			if (root.activeInHierarchy) { ActivationChanged(root, true); }
		}

		static void MakeLive(GameObject go)
		{
			go.mLive = true;
			sLive.Add(go);
			foreach (Transform child in go.transform.mChildren.ToArray()) { MakeLive(child.gameObject); }
		}

		// ------------------------------------------------------------------ messages

		static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			string key = type.FullName + ":" + name + ":" + argCount;
			if (sMethods.TryGetValue(key, out MethodInfo cached)) { return cached; }
			MethodInfo found = null;
			for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == argCount) { found = m; break; }
				}
			}
			sMethods[key] = found;
			return found;
		}

		static bool Call(MonoBehaviour mb, string name, object arg = null, bool withArg = false)
		{
			MethodInfo m = withArg ? FindMethod(mb.GetType(), name, 1) : null;
			if (m == null) { m = FindMethod(mb.GetType(), name, 0); withArg = false; }
			if (m == null) { return false; }
			try
			{
				object result = m.Invoke(mb, withArg ? new object[] { arg } : null);
				// An IEnumerator from Awake runs as a coroutine here as well as one from Start,
				// while Unity runs only Start as a coroutine.
				if (result is IEnumerator && (name == "Start" || name == "Awake")) { StartCoroutine(mb, (IEnumerator)result); }
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return true;
		}

		static void Invoke(Action action)
		{
			try { action(); }
			catch (Exception e) { LogException(e); }
		}

		public static void LogException(Exception e)
		{
			Print("[exception] " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
		}

		static void Bind(MonoBehaviour mb)
		{
			if (mb.mMessagesBound) { return; }
			mb.mMessagesBound = true;
			mb.mFixedUpdate = Delegate(mb, "FixedUpdate");
			mb.mUpdate = Delegate(mb, "Update");
			mb.mLateUpdate = Delegate(mb, "LateUpdate");
		}

		static Action Delegate(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, 0);
			return m == null || m.ReturnType != typeof(void) ? null : (Action)System.Delegate.CreateDelegate(typeof(Action), mb, m);
		}

		internal static void Awaken(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || c.mDestroyed) { return; }
			if (!mb.mAwoken)
			{
				mb.mAwoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabled && !mb.mDestroyed && mb.gameObject.activeInHierarchy) { Call(mb, "OnEnable"); }
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			foreach (Component c in go.mComponents.ToArray())
			{
				if (go.activeInHierarchy != active) { return; }
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) { continue; }
				if (active) { Awaken(mb); }
				else if (mb.enabled) { Call(mb, "OnDisable"); }
			}
			if (!active) { sCoroutines.RemoveAll(co => co.mOwner.gameObject == go); }
			foreach (Transform child in go.transform.mChildren.ToArray())
			{
				if (child.gameObject.mActiveSelf && child.gameObject.mLive) { ActivationChanged(child.gameObject, active); }
			}
		}

		internal static void EnabledChanged(Behaviour b, bool enabled)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null) { return; }
			if (enabled) { Awaken(mb); }
			else { Call(mb, "OnDisable"); }
		}

		internal static void SendMessage(GameObject go, string name, object value, bool withArg)
		{
			bool received = false;
			foreach (Component c in go.mComponents.ToArray())
			{
				if (c is MonoBehaviour && !c.mDestroyed && Call((MonoBehaviour)c, name, value, withArg)) { received = true; }
			}
			if (!received) { Debug.LogError("SendMessage " + name + " has no receiver!"); }
		}

		/// <summary>Sends a message (OnTriggerEnter, OnApplicationPause, ...) to every script on the object.</summary>
		public static void Broadcast(GameObject go, string name, object value)
		{
			if (!go.activeInHierarchy) { return; }
			foreach (Component c in go.mComponents.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				// Scripts that are disabled get nothing here, unlike Unity, which also sends the
				// trigger and collision messages to disabled MonoBehaviours.
				if (mb != null && mb.enabled && !mb.mDestroyed) { Call(mb, name, value, true); }
			}
		}

		// ------------------------------------------------------------------ queries

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (GameObject go in sLive.ToArray())
			{
				if (go.mDestroyed || !go.activeInHierarchy) { continue; }
				foreach (Component c in go.mComponents.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.enabled && !mb.mDestroyed && mb.gameObject.activeInHierarchy) { yield return mb; }
				}
			}
		}

		public static IEnumerable<GameObject> LiveObjects { get { return sLive.ToArray(); } }

		internal static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in sLive)
			{
				if (go.mDestroyed || !go.activeInHierarchy) { continue; }
				foreach (Component c in go.mComponents)
				{
					if (type.IsInstanceOfType(c) && !c.mDestroyed) { return c; }
				}
			}
			return null;
		}

		internal static GameObject FindWithTag(string tag)
		{
			return sLive.Find(go => !go.mDestroyed && go.tag == tag && go.activeInHierarchy);
		}

		// ------------------------------------------------------------------ destroy

		internal static void Destroy(Object obj)
		{
			if ((object)obj == null || obj.mDestroyed) { return; }
			GameObject go = obj as GameObject;
			if (go != null && !go.mLive) { go.mDestroyed = true; return; }
			if (!sDestroyQueue.Contains(obj)) { sDestroyQueue.Add(obj); }
		}

		static void ProcessDestroyQueue()
		{
			while (sDestroyQueue.Count > 0)
			{
				Object obj = sDestroyQueue[0];
				sDestroyQueue.RemoveAt(0);
				if (obj.mDestroyed) { continue; }
				if (obj is GameObject) { DestroyObject((GameObject)obj); }
				else if (obj is Component) { DestroyComponent((Component)obj); }
				else { obj.mDestroyed = true; }
			}
		}

		static void DestroyObject(GameObject go)
		{
			if (go.activeInHierarchy) { go.SetActive(false); }
			DestroyTree(go);
			if (go.transform.parent != null) { go.transform.parent.mChildren.Remove(go.transform); go.transform.mParent = null; }
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.mChildren.ToArray()) { DestroyTree(child.gameObject); }
			foreach (Component c in go.mComponents.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.mAwoken) { Call(mb, "OnDestroy"); }
				c.mDestroyed = true;
			}
			go.mDestroyed = true;
			sLive.Remove(go);
			sCoroutines.RemoveAll(co => co.mOwner.gameObject == go);
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.gameObject.activeInHierarchy && mb.enabled) { Call(mb, "OnDisable"); }
			if (mb != null && mb.mAwoken) { Call(mb, "OnDestroy"); }
			c.mDestroyed = true;
			c.gameObject.mComponents.Remove(c);
			sCoroutines.RemoveAll(co => co.mOwner == c);
		}

		// ------------------------------------------------------------------ coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine();
			co.mOwner = owner;
			co.mStack.Push(routine);
			sCoroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			co.mLastFrame = sFrameCount;
			co.mResumeTime = 0;
			co.mEndOfFrame = false;
			co.mWaitFor = null;
			while (co.mStack.Count > 0)
			{
				IEnumerator top = co.mStack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { LogException(e); more = false; co.mStack.Clear(); }
				if (!more) { if (co.mStack.Count > 0) { co.mStack.Pop(); } continue; }
				object y = top.Current;
				if (y is WaitForSeconds) { co.mResumeTime = sTime + ((WaitForSeconds)y).mSeconds - 1E-06; return; }
				if (y is WaitForEndOfFrame) { co.mEndOfFrame = true; return; }
				if (y is Coroutine) { co.mWaitFor = (Coroutine)y; return; }
				if (y is IEnumerator) { co.mStack.Push((IEnumerator)y); continue; }
				return;
			}
			co.mDone = true;
			sCoroutines.Remove(co);
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in sCoroutines.ToArray())
			{
				if (co.mDone || !sCoroutines.Contains(co)) { continue; }
				if (endOfFrame != co.mEndOfFrame) { continue; }
				if (!endOfFrame)
				{
					if (co.mLastFrame == sFrameCount || sTime < co.mResumeTime) { continue; }
					if (co.mWaitFor != null && !co.mWaitFor.mDone) { continue; }
				}
				Advance(co);
			}
		}

		// ------------------------------------------------------------------ the frame

		public static void Step()
		{
			sFrameCount++;
			sTime += FRAME_TIME;

			RunStarts();
			// FixedUpdate runs exactly once a frame, with a fixed step of 1/60 s. In Unity the
			// fixed step defaults to 0.02 s, and FixedUpdate may run zero or several times in one
			// frame.
			foreach (MonoBehaviour mb in Running()) { Bind(mb); if (mb.mFixedUpdate != null && mb.mStarted) { Invoke(mb.mFixedUpdate); } }
			Rigidbody.StepAll(sLive, FRAME_TIME);
			foreach (KeyValuePair<Collider, Collider> pair in sTriggers.ToArray())
			{
				if (Touching(pair.Key, pair.Value)) { Contact(pair.Key, pair.Value, "OnTriggerStay", pair.Value, pair.Key); }
				else { sTriggers.Remove(pair); }
			}
			RunStarts();
			foreach (MonoBehaviour mb in Running()) { if (mb.mUpdate != null && mb.mStarted) { Invoke(mb.mUpdate); } }
			RunCoroutines(false);
			foreach (MonoBehaviour mb in Running()) { if (mb.mLateUpdate != null && mb.mStarted) { Invoke(mb.mLateUpdate); } }
			RunCoroutines(true);
			ProcessDestroyQueue();

			sKeysDown.Clear();
			Input.EndFrame();

			if (sPendingLevel != null)
			{
				string level = sPendingLevel;
				sPendingLevel = null;
				LoadLevelNow(level);
			}
		}

		static void RunStarts()
		{
			bool again = true;
			while (again)
			{
				again = false;
				foreach (MonoBehaviour mb in Running())
				{
					if (mb.mStarted) { continue; }
					mb.mStarted = true;
					Bind(mb);
					Call(mb, "Start");
					again = true;
				}
			}
		}

		// ------------------------------------------------------------------ contacts from the host

		/// <summary>Both colliders are on, their objects active, and their layers meet.</summary>
		static bool Touching(Collider a, Collider b)
		{
			// Whether two colliders meet comes only from the host's TriggerEnter, TriggerExit and
			// Collide calls. Nothing here tests shapes or bounds for overlap, as Unity's physics
			// does.
			return a != null && b != null && a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy
				&& !Physics.GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer);
		}

		static void Contact(Collider a, Collider b, string message, object toA, object toB)
		{
			Send(a, message, toA);
			Send(b, message, toB);
		}

		/// <summary>To the collider's object and, as Unity does, to the object of the Rigidbody it is attached to on a parent.</summary>
		static void Send(Collider collider, string message, object value)
		{
			Broadcast(collider.gameObject, message, value);
			Rigidbody body = collider.GetComponentInParent<Rigidbody>();
			if (body != null && body.gameObject != collider.gameObject) { Broadcast(body.gameObject, message, value); }
		}

		/// <summary>a enters b's trigger: both get OnTriggerEnter, then OnTriggerStay each fixed step until the exit.</summary>
		public static bool TriggerEnter(Collider a, Collider b)
		{
			if (!Touching(a, b) || !(a.isTrigger || b.isTrigger)) { return false; }
			sTriggers.Add(new KeyValuePair<Collider, Collider>(a, b));
			Contact(a, b, "OnTriggerEnter", b, a);
			return true;
		}

		public static bool TriggerExit(Collider a, Collider b)
		{
			if (sTriggers.RemoveAll(p => p.Key == a && p.Value == b) == 0 || !Touching(a, b)) { return false; }
			Contact(a, b, "OnTriggerExit", b, a);
			return true;
		}

		/// <summary>a and b collide at point: both get OnCollisionEnter (or Exit) with the other as the collision.</summary>
		public static bool Collide(Collider a, Collider b, Vector3 point, bool exit)
		{
			// Only Enter and Exit are sent. Unlike Unity, there is no OnCollisionStay between
			// them, and the Collision carries only the other object and the one contact point.
			if (!Touching(a, b) || (!exit && (a.isTrigger || b.isTrigger))) { return false; }
			ContactPoint[] contacts = { new ContactPoint { point = point } };
			string message = exit ? "OnCollisionExit" : "OnCollisionEnter";
			Contact(a, b, message, new Collision { gameObject = b.gameObject, contacts = contacts }, new Collision { gameObject = a.gameObject, contacts = contacts });
			return true;
		}

		// ------------------------------------------------------------------ input from the host

		public static void PressKey(KeyCode key) { sKeysDown.Add(key); }

		public static void SetTouch(int finger, TouchPhase phase, Vector2 position)
		{
			sTouches.RemoveAll(t => t.fingerId == finger);
			sTouches.Add(new Touch { fingerId = finger, phase = phase, position = position });
		}
	}
}
