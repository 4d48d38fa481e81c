// Stand-in for the Unity engine (UnityEngine): the part of Unity that runs a game - the frame loop (60 frames a
// second), MonoBehaviour messages in Unity's order, coroutines, Invoke, tweens, animations, trigger checks, delayed
// destroys, scene loading with the builders the player registers, and the prefabs behind Resources.Load.
// Not Unity's code: a plain replacement so that the game's scripts run outside Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly HashSet<long> overlapping = new HashSet<long>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<Tuple<Type, string, Type>, MethodInfo> methodCache = new Dictionary<Tuple<Type, string, Type>, MethodInfo>();
		static int building; // > 0 while a scene or prefab builder runs: Awake waits until it is done
		static bool buildingPrefab;
		static string pendingScene;

		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static bool Echo = true;
		public static bool QuitRequested;
		public static string SceneName { get; private set; }

		class InvokeEntry { public MonoBehaviour owner; public string name; public float due, rate; }

		public static void Print(string message)
		{
			Log.Add(message);
			if (Echo) Console.WriteLine(message);
		}
		public static void Error(string message) { Errors.Add(message); Print("ERROR: " + message); }

		// ---- registration by the player ----
		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }
		public static void RegisterPrefab(string path, Func<GameObject> builder) { prefabBuilders[path] = builder; }

		/// <summary>Forgets every object, coroutine, tween and input; registered scenes and prefabs stay.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			objects.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); overlapping.Clear(); prefabs.Clear();
			Log.Clear(); Errors.Clear(); QuitRequested = false; pendingScene = null; SceneName = null;
			Input.keysDown.Clear(); Input.current = new Touch[0];
			Time.timeScale = 1; Time.time = 0; Time.realtimeSinceStartup = 0; Time.frameCount = 0;
			Holoville.HOTween.HOTween.Kill();
			iTween.StopAll();
		}

		internal static void Register(GameObject go)
		{
			if (buildingPrefab) return;
			go.inScene = true;
			objects.Add(go);
		}
		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed) yield return go;
		}
		public static GameObject[] AllObjects() { return new List<GameObject>(SceneObjects()).ToArray(); }

		// ---- scenes and prefabs ----
		public static void LoadScene(string name)
		{
			Action builder;
			if (!scenes.TryGetValue(name, out builder)) { Error("Level '" + name + "' couldn't be loaded"); return; }
			Print("Loading level " + name);
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			SceneName = name;
			List<GameObject> before = new List<GameObject>(objects);
			building++;
			try { builder(); }
			finally { building--; }
			foreach (GameObject go in objects.ToArray()) if (!before.Contains(go)) AwakeObject(go);
		}
		internal static void RequestScene(string name)
		{
			if (frameRunning) pendingScene = name; else LoadScene(name);
		}

		internal static Object LoadPrefab(string path)
		{
			GameObject go;
			if (prefabs.TryGetValue(path, out go)) return go;
			Func<GameObject> builder;
			if (!prefabBuilders.TryGetValue(path, out builder)) return null;
			bool was = buildingPrefab;
			buildingPrefab = true;
			try { go = builder(); }
			finally { buildingPrefab = was; }
			prefabs[path] = go;
			return go;
		}

		// ---- lifecycle ----
		static void AwakeObject(GameObject go)
		{
			if (go.destroyed || !go.inScene || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null || b.destroyed) continue;
				if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
				if (b.enabled && !b.onEnabled && !b.IsGone && go.activeInHierarchy) { b.onEnabled = true; b.EngineEnable(); Send(b, "OnEnable"); }
			}
		}
		internal static void Added(Component c)
		{
			if (building == 0 && c.gameObject.inScene) AwakeObject(c.gameObject);
		}
		internal static void ActivationChanged(GameObject root)
		{
			if (!root.inScene || building > 0) return;
			foreach (GameObject go in Hierarchy(root))
			{
				if (go.activeInHierarchy) AwakeObject(go);
				else
					foreach (Component c in go.components.ToArray())
					{
						Behaviour b = c as Behaviour;
						if (b == null) continue;
						if (b.onEnabled) { b.onEnabled = false; Send(b, "OnDisable"); }
						if (b is MonoBehaviour) StopCoroutines((MonoBehaviour)b, null);
					}
			}
		}
		internal static void EnabledChanged(Behaviour b)
		{
			if (!b.gameObject.inScene || building > 0 || !b.awoken || !b.gameObject.activeInHierarchy) return;
			if (b.enabled && !b.onEnabled) { b.onEnabled = true; b.EngineEnable(); Send(b, "OnEnable"); }
			else if (!b.enabled && b.onEnabled) { b.onEnabled = false; Send(b, "OnDisable"); }
		}
		static List<GameObject> Hierarchy(GameObject root)
		{
			List<GameObject> list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform t in list[i].transform.children) list.Add(t.gameObject);
			return list;
		}

		// ---- messages ----
		internal static MethodInfo FindMessage(Type type, string name, object value)
		{
			Tuple<Type, string, Type> key = Tuple.Create(type, name, value == null ? null : value.GetType());
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0 || ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
					{
						if (found == null || ps.Length == 1) found = m;
					}
				}
			methodCache[key] = found;
			return found;
		}
		static void Send(Behaviour b, string message)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null) return;
			MethodInfo m = FindMessage(mb.GetType(), message, null);
			if (m != null && m.GetParameters().Length == 0) Call(mb, m, null);
		}
		internal static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				object result = m.Invoke(mb, args);
				IEnumerator routine = result as IEnumerator;
				if (routine != null) StartCoroutine(mb, routine, m.Name);
				return result;
			}
			catch (TargetInvocationException e) { Exception(e.InnerException); }
			return null;
		}
		static void Exception(Exception e)
		{
			string[] trace = (e.StackTrace ?? "").Split('\n');
			Error(e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", trace, 0, Math.Min(4, trace.Length)));
		}

		/// <summary>Sends a message to every behaviour of every object (as Unity does on quit).</summary>
		public static void Broadcast(string message)
		{
			foreach (GameObject go in SceneObjects())
				foreach (Component c in go.components.ToArray())
					if (c is Behaviour && ((Behaviour)c).awoken) Send((Behaviour)c, message);
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine co = new Coroutine { owner = owner, name = name };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (Coroutine co in coroutines) if (co.owner == (object)owner && (name == null || co.name == name)) co.done = true;
		}
		static void Step(Coroutine co)
		{
			co.waitFor = null;
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Exception(e); co.done = true; return; }
				if (co.done) return;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; return; }
					continue;
				}
				object y = top.Current;
				co.resumeFrame = Time.frameCount + 1;
				co.waitUntil = 0;
				if (y is WaitForSeconds) co.waitUntil = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is Coroutine) co.waitFor = (Coroutine)y;
				else if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				return;
			}
		}

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
		{
			invokes.Add(new InvokeEntry { owner = owner, name = name, due = Time.time + time, rate = rate });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string name)
		{
			invokes.RemoveAll(i => i.owner == (object)owner && (name == null || i.name == name));
		}

		// ---- Instantiate / Destroy ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			building++;
			GameObject copy;
			try
			{
				copy = CloneTree(src, null, map);
				foreach (KeyValuePair<object, object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
				copy.name = src.name + "(Clone)";
				if (position.HasValue)
				{
					copy.transform.position = position.Value;
					copy.transform.rotation = rotation.Value;
				}
				else
				{
					copy.transform.position = src.transform.position;
					copy.transform.rotation = src.transform.rotation;
				}
			}
			finally { building--; }
			foreach (GameObject go in Hierarchy(copy)) AwakeObject(go);
			return original is GameObject ? copy : (Object)map[original];
		}
		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.SetActive(src.activeSelf);
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null) { go.transform.mParent = parent; parent.children.Add(go.transform); }
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					// Fields of other class types (not strings, lists, arrays or UnityEngine
					// objects) are skipped, so the clone keeps what its constructor set; Unity
					// also copies fields whose class is marked [Serializable].
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || !Serializable(f.FieldType)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}
		// What Unity serializes, and so copies into a clone: plain values, objects, arrays and lists.
		static bool Serializable(Type t)
		{
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsArray
				|| t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		}
		static object Remap(object value, Dictionary<object, object> map)
		{
			IList list = value as IList;
			if (list != null && !(value is Array))
			{
				IList copyList = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copyList.Add(Remap(item, map));
				return copyList;
			}
			object mapped;
			if (value is Object && map.TryGetValue(value, out mapped)) return mapped;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		internal static void ScheduleDestroy(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		static void DestroyNow(Object obj)
		{
			if (obj.IsGone) return;
			Component comp = obj as Component;
			if (comp != null)
			{
				// Destroying a Transform here destroys its whole GameObject; Unity refuses that
				// with an error and asks for the GameObject to be destroyed instead.
				if (comp is Transform) { DestroyNow(comp.gameObject); return; }
				Behaviour b = comp as Behaviour;
				if (b != null && b.onEnabled) { b.onEnabled = false; Send(b, "OnDisable"); }
				if (b != null && b.awoken) Send(b, "OnDestroy");
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
				return;
			}
			GameObject go = (GameObject)obj;
			List<GameObject> all = Hierarchy(go);
			foreach (GameObject g in all)
				foreach (Component c in g.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b != null && b.onEnabled) { b.onEnabled = false; Send(b, "OnDisable"); }
				}
			foreach (GameObject g in all)
				foreach (Component c in g.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b != null && b.awoken) Send(b, "OnDestroy");
				}
			foreach (GameObject g in all)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			if (go.transform.mParent != null) { go.transform.mParent.children.Remove(go.transform); go.transform.mParent = null; }
			objects.RemoveAll(o => o.destroyed);
		}

		// ---- colliders ----
		internal static List<Collider> LiveColliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in objects)
				if (!go.destroyed)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).Live) list.Add((Collider)c);
			return list;
		}
		static bool StartPending(GameObject go)
		{
			foreach (Component c in go.components)
				if (c is Behaviour && ((Behaviour)c).awoken && !((Behaviour)c).started && ((Behaviour)c).isActiveAndEnabled) return true;
			return false;
		}
		static void CheckTriggers()
		{
			List<Collider> live = LiveColliders();
			live.RemoveAll(c => StartPending(c.gameObject) || StartPending(c.transform.root.gameObject)); // Start places it first
			HashSet<long> now = new HashSet<long>();
			List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					if (a.transform.root == b.transform.root || !a.Overlaps(b)) continue;
					int ia = a.id, ib = b.id;
					long key = Math.Min(ia, ib) * 1000000L + Math.Max(ia, ib);
					now.Add(key);
					if (!overlapping.Contains(key)) entered.Add(new KeyValuePair<Collider, Collider>(a, b));
				}
			overlapping.Clear();
			overlapping.UnionWith(now);
			foreach (KeyValuePair<Collider, Collider> p in entered)
			{
				if (p.Key.Live && p.Value.Live) p.Key.gameObject.SendMessage("OnTriggerEnter", p.Value, SendMessageOptions.DontRequireReceiver);
				if (p.Key.Live && p.Value.Live) p.Value.gameObject.SendMessage("OnTriggerEnter", p.Key, SendMessageOptions.DontRequireReceiver);
			}
		}

		// ---- the frame ----
		static bool frameRunning;
		public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }
		public static void TouchAt(Vector2 position) { Input.current = new[] { new Touch(position, TouchPhase.Began) }; }

		/// <summary>Runs one frame of 1/60 s; input (a click) comes after the frame's Starts, before its Updates.</summary>
		public static void Frame(Action input = null)
		{
			frameRunning = true;
			try
			{
				Time.frameCount++;
				Time.time += Time.deltaTime;
				// realtimeSinceStartup grows by a fixed 1/60 s each frame here, whereas Unity
				// measures it from the real clock.
				Time.realtimeSinceStartup += FrameTime;
				List<Behaviour> all = new List<Behaviour>();
				foreach (GameObject go in objects.ToArray())
					foreach (Component c in go.components) if (c is Behaviour) all.Add((Behaviour)c);
				foreach (Behaviour b in all)
					if (b.awoken && !b.started && b.isActiveAndEnabled) { b.started = true; Send(b, "Start"); }
				if (input != null) input();
				// The frame sends only Start and Update; unlike Unity, it sends no FixedUpdate or
				// LateUpdate.
				foreach (Behaviour b in all)
					if (b.started && b.isActiveAndEnabled) Send(b, "Update");
				foreach (Coroutine co in coroutines.ToArray())
				{
					if (co.done) continue;
					if (co.owner.IsGone || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
					if (Time.frameCount < co.resumeFrame || Time.time < co.waitUntil || co.waitFor != null && !co.waitFor.done) continue;
					Step(co);
				}
				coroutines.RemoveAll(c => c.done);
				foreach (InvokeEntry i in invokes.ToArray())
				{
					if (i.owner.IsGone) { invokes.Remove(i); continue; }
					if (i.due > Time.time || !invokes.Contains(i)) continue;
					if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
					MethodInfo m = FindMessage(i.owner.GetType(), i.name, null);
					if (m == null) Error("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called.");
					else Call(i.owner, m, null);
				}
				iTween.Step();
				Holoville.HOTween.HOTween.Step();
				foreach (GameObject go in objects.ToArray())
				{
					if (go.destroyed || !go.activeInHierarchy) continue;
					foreach (Component c in go.components.ToArray())
					{
						if (c is Animation && ((Animation)c).isActiveAndEnabled) ((Animation)c).Step(Time.deltaTime);
						// A Rigidbody moves once per frame by the frame's deltaTime, not on
						// Unity's fixed physics timestep.
						if (c is Rigidbody) ((Rigidbody)c).Step(Time.deltaTime);
					}
				}
				// Trigger checks run here, after Update, coroutines and animations, whereas Unity
				// runs trigger callbacks in its physics step before Update. Only OnTriggerEnter is
				// sent here, never OnTriggerStay or OnTriggerExit, which Unity also sends.
				CheckTriggers();
				foreach (KeyValuePair<Object, float> d in destroys.ToArray())
					if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
			}
			finally
			{
				frameRunning = false;
				Input.keysDown.Clear();
				Input.current = new Touch[0];
			}
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds * 60);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}
	}
}
