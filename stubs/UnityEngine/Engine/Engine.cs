// Stand-in for Unity's player loop: the scene list, scene loading by name, the frame step
// (Awake/OnEnable/Start/Update/LateUpdate/OnGUI, Invoke, coroutines), and Instantiate.
// The host program registers the scene builders and calls Step for each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public interface IYieldWait { bool KeepWaiting { get; } }

	public static class Engine
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<Component> awoken = new HashSet<Component>(), started = new HashSet<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<string> sceneNames = new List<string>();
		static int loading;
		static List<Component> toAwake = new List<Component>();
		static string pendingScene;

		/// <summary>Frame step used by Step() when none is given.</summary>
		public static float frameTime = 0.02f;

		/// <summary>Registers the builder of a scene; the first registered is scene 0.</summary>
		public static void RegisterScene(string name, Action build)
		{
			if (!sceneNames.Contains(name)) sceneNames.Add(name);
			builders[name] = build;
		}
		public static int SceneIndex(string name) { return sceneNames.IndexOf(name); }
		public static string SceneName(int index) { return sceneNames[index]; }

		/// <summary>Destroys every object (their OnDestroy runs) and forgets every timer and coroutine: a fresh player.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Object.Destroy(go);
			objects.Clear(); awoken.Clear(); started.Clear(); coroutines.Clear(); timers.Clear(); invokes.Clear(); toAwake.Clear(); AsyncOperation.running.Clear();
			pendingScene = null; loading = 0; Time.time = 0f; Application.loadedLevel = 0; Application.loadedLevelName = null;
		}

		/// <summary>Builds the named scene now: every object of the scene before is destroyed first.</summary>
		public static void LoadScene(string name)
		{
			Action build;
			if (!builders.TryGetValue(name, out build)) { Debug.LogError("Level '" + name + "' couldn't be loaded"); return; }
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) Object.Destroy(go);
			objects.RemoveAll(go => go.destroyed);
			Application.loadedLevel = SceneIndex(name);
			Application.loadedLevelName = name;
			BeginBuild();
			try { build(); }
			finally { EndBuild(); }
		}
		/// <summary>While building, Awake waits until the whole scene stands, as in Unity.</summary>
		public static void BeginBuild() { loading++; }
		public static void EndBuild()
		{
			if (--loading > 0) return;
			List<Component> list = toAwake; toAwake = new List<Component>();
			foreach (Component c in list) Wake(c);
		}
		internal static void RequestLoad(string name) { pendingScene = name; }

		/// <summary>Marks an object tree as a prefab: it stays out of the scene until instantiated.</summary>
		public static T Prefab<T>(T obj) where T : Object
		{
			GameObject go = obj is Component ? (obj as Component).gameObject : obj as GameObject;
			go.prefab = true;
			Unregister(go);
			return obj;
		}
		static void Unregister(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform c in go.transform.children) Unregister(c.gameObject);
		}

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static IEnumerable<GameObject> Objects() { return objects.FindAll(o => !o.destroyed); }
		internal static bool Awoken(Component c) { return awoken.Contains(c); }
		internal static void Added(Component c)
		{
			if (!(c is Behaviour) || !c.gameObject.activeInHierarchy || !objects.Contains(c.gameObject)) return;
			if (loading > 0) toAwake.Add(c); else Wake(c);
		}
		static void Wake(Component c)
		{
			if (c.destroyed || awoken.Contains(c) || !c.gameObject.activeInHierarchy) return;
			awoken.Add(c);
			Call(c, "Awake");
			if (!c.destroyed && ((Behaviour)c).enabled && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
		}
		internal static List<Behaviour> ActiveBehaviours(GameObject root)
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (Behaviour b in root.GetComponentsInChildren<Behaviour>(true))
				if (b.gameObject.activeInHierarchy) list.Add(b);
			return list;
		}
		internal static void ActiveChanged(GameObject root, List<Behaviour> before)
		{
			if (!objects.Contains(root)) return;
			foreach (Behaviour b in root.GetComponentsInChildren<Behaviour>(true))
			{
				bool now = b.gameObject.activeInHierarchy, was = before.Contains(b);
				if (now && !was)
				{
					if (!awoken.Contains(b)) { if (loading > 0) toAwake.Add(b); else Wake(b); }
					else if (b.enabled) Call(b, "OnEnable");
				}
				else if (!now && was && awoken.Contains(b))
				{
					if (b.enabled) Call(b, "OnDisable");
					coroutines.RemoveAll(co => co.owner == b);
				}
			}
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			throw new ArgumentException("no type " + name);
		}
		internal static MethodInfo FindMethod(Type t, string name)
		{
			for (; t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(All | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) return m;
			return null;
		}

		/// <summary>Calls a script method by name as Unity does; an exception is logged and the frame goes on.</summary>
		internal static bool Call(object target, string method, object arg = null)
		{
			MethodInfo m = FindMethod(target.GetType(), method);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { arg };
			try
			{
				object r = m.Invoke(target, args);
				if (r is IEnumerator && target is MonoBehaviour) StartCoroutine((MonoBehaviour)target, (IEnumerator)r);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException, target, method); }
			catch (ArgumentException e) { LogException(e, target, method); }
			return true;
		}
		internal static void LogException(Exception e, object target, string method)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n  at " + target.GetType().Name + "." + method + (e.StackTrace != null ? "\n" + e.StackTrace : ""));
		}

		internal static void Schedule(float at, Action action) { timers.Add(new KeyValuePair<float, Action>(at, action)); }
		class Invocation { public MonoBehaviour owner; public string method; public float repeat; }
		static readonly List<KeyValuePair<float, Invocation>> invokes = new List<KeyValuePair<float, Invocation>>();
		internal static void Invoke(MonoBehaviour mb, string method, float delay, float repeat)
		{
			invokes.Add(new KeyValuePair<float, Invocation>(Time.time + delay, new Invocation { owner = mb, method = method, repeat = repeat }));
		}
		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			invokes.RemoveAll(p => p.Value.owner == mb && (method == null || p.Value.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour mb, string method)
		{
			return invokes.Exists(p => p.Value.owner == mb && p.Value.method == method);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { routine = routine, owner = owner };
			Resume(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}
		static bool Waiting(object w)
		{
			if (w is WaitForSeconds) return Time.time < ((WaitForSeconds)w).until;
			if (w is Coroutine) return !((Coroutine)w).done;
			if (w is IYieldWait) return ((IYieldWait)w).KeepWaiting;
			return false;
		}
		static void Resume(Coroutine co)
		{
			try
			{
				if (co.routine.MoveNext())
				{
					co.waitFor = co.routine.Current;
					if (co.waitFor is WaitForSeconds) ((WaitForSeconds)co.waitFor).until = Time.time + ((WaitForSeconds)co.waitFor).seconds;
					if (co.waitFor is IEnumerator) co.waitFor = StartCoroutine(co.owner, (IEnumerator)co.waitFor);
				}
				else co.done = true;
			}
			catch (Exception e) { co.done = true; LogException(e, co.owner, co.routine.GetType().Name); }
		}

		static List<Behaviour> Live()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is Behaviour && ((Behaviour)c).enabled && awoken.Contains(c)) list.Add((Behaviour)c);
			return list;
		}
		static bool Runs(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		/// <summary>Runs one frame of dt seconds.</summary>
		public static void Step() { Step(frameTime); }
		public static void Step(float dt)
		{
			Time.deltaTime = dt;
			Time.time += dt;
			foreach (Behaviour b in Live())
				if (!started.Contains(b) && Runs(b)) { started.Add(b); Call(b, "Start"); }
			// FixedUpdate is never called here. Bodies move once a frame by the frame's dt, after
			// Update and the coroutines. Unity runs FixedUpdate and physics in fixed steps before
			// Update.
			foreach (Behaviour b in Live()) if (started.Contains(b) && Runs(b)) Call(b, "Update");
			foreach (KeyValuePair<float, Invocation> p in invokes.ToArray())
			{
				if (p.Key > Time.time || !invokes.Contains(p)) continue;
				invokes.Remove(p);
				Invocation inv = p.Value;
				if (!inv.owner) continue; // as in Unity, an Invoke fires on an inactive object too
				if (inv.repeat >= 0f) invokes.Add(new KeyValuePair<float, Invocation>(Time.time + inv.repeat, inv));
				Call(inv.owner, inv.method);
			}
			foreach (KeyValuePair<float, Action> t in timers.ToArray())
				if (t.Key <= Time.time) { timers.Remove(t); t.Value(); }
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || !co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (!Waiting(co.waitFor)) Resume(co);
			}
			coroutines.RemoveAll(co => co.done);
			foreach (Object o in Object.FindObjectsOfType(typeof(Rigidbody))) ((Rigidbody)o).Step(dt);
			foreach (Behaviour b in Live()) if (started.Contains(b) && Runs(b)) Call(b, "LateUpdate");
			// OnGUI runs once a frame here, while Unity calls it once per GUI event, at least for
			// layout and repaint.
			foreach (Behaviour b in Live()) if (started.Contains(b) && Runs(b)) Call(b, "OnGUI");
			objects.RemoveAll(go => go.destroyed);
			AsyncOperation.Tick();
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
		}

		/// <summary>Instantiate: a deep copy of the object tree, references inside it pointed at the copy.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>();
			BeginBuild();
			GameObject copy;
			try
			{
				copy = CopyTree(src, null, map);
				foreach (KeyValuePair<object, object> p in map)
					if (p.Value is Component && !(p.Value is Transform)) Remap(p.Value, map);
				if (position.HasValue) copy.transform.position = position.Value;
				if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			}
			finally { EndBuild(); }
			return original is Component ? (Object)map[original] : copy;
		}
		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			// Only a prefab's copy gets the "(Clone)" suffix, while Unity adds it to the root of
			// any instantiated object.
			GameObject go = new GameObject(src.name + (parent == null && src.prefab ? "(Clone)" : ""));
			map[src] = go; map[src.transform] = go.transform;
			go.tag = src.tag; go.layer = src.layer; go.selfActive = src.selfActive;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			if (parent != null) go.transform.SetParent(parent, false);
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				// MemberwiseClone copies every field, private and non-serialized ones too, while
				// Unity's Instantiate carries over only serialized fields.
				Component k = (Component)MemberwiseCopy(c);
				k.go = go; k.destroyed = false;
				if (k is Animation) ((Animation)k).OwnStates();
				map[c] = k;
				go.components.Add(k);
			}
			foreach (Transform t in src.transform.children) CopyTree(t.gameObject, go.transform, map);
			foreach (Component k in go.components) Added(k);
			return go;
		}
		static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", All);
		static object MemberwiseCopy(object o) { return memberwise.Invoke(o, null); }
		static void Remap(object obj, Dictionary<object, object> map)
		{
			for (Type t = obj.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(obj), m;
					// Only fields of Object type and arrays of them are pointed at the copies.
					// Lists and other containers still hold the original's objects, whereas Unity
					// also remaps references in serialized lists.
					if (v is Object && map.TryGetValue(v, out m)) f.SetValue(obj, m);
					else if (v is Array && typeof(Object).IsAssignableFrom(v.GetType().GetElementType()))
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++) if (a.GetValue(i) != null && map.TryGetValue(a.GetValue(i), out m)) a.SetValue(m, i);
						f.SetValue(obj, a);
					}
				}
		}
	}

	public static class Time
	{
		public static float time, deltaTime;
		public static float fixedDeltaTime = 0.02f;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds, until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Unity 4's async scene load: progress stops at 0.9 until allowSceneActivation.</summary>
	public class AsyncOperation : IYieldWait
	{
		internal static readonly List<AsyncOperation> running = new List<AsyncOperation>();
		readonly string scene;
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
		internal AsyncOperation(string scene) { this.scene = scene; running.Add(this); }
		public bool KeepWaiting { get { return !isDone; } }
		internal static void Tick()
		{
			foreach (AsyncOperation op in running.ToArray())
			{
				// Progress climbs 0.3 a frame whatever the scene holds, and the scene is then
				// built at once inside Tick; Unity's progress follows the actual loading work.
				op.progress = Mathf.Min(0.9f, op.progress + 0.3f);
				if (op.progress >= 0.9f && op.allowSceneActivation)
				{
					running.Remove(op);
					Engine.LoadScene(op.scene);
					op.progress = 1f; op.isDone = true;
				}
			}
		}
	}

	public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;
		/// <summary>
		/// Always Android here, while Unity reports the platform the player runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string persistentDataPath
		{
			get
			{
				// GAME_DATA_DIR, or else a .game-data folder in the user's home, takes the place
				// of Unity's per-platform data folder, and the folder is created on every read.
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir)) dir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-data");
				System.IO.Directory.CreateDirectory(dir);
				return dir;
			}
		}
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void LoadLevel(int index) { Engine.RequestLoad(Engine.SceneName(index)); }
		public static AsyncOperation LoadLevelAsync(string name) { return new AsyncOperation(name); }
		public static AsyncOperation LoadLevelAsync(int index) { return new AsyncOperation(Engine.SceneName(index)); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed and writable here, while Unity's Screen.width and height are read-only and give
		/// the real display size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class Debug
	{
		/// <summary>Where log lines go; the host and tests may redirect it.</summary>
		public static Action<string> output = Console.WriteLine;
		public static void Log(object message) { output(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		/// <summary>
		/// Goes to the same output as Log with no error mark, unlike Unity, which logs it as an
		/// error.
		/// </summary>
		public static void LogError(object message) { Log(message); }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>Resources.Load reads Resources/name.xml (or .txt) beside the game assembly.</summary>
	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(TextAsset)); }
		/// <summary>
		/// type is ignored and any file found comes back as a TextAsset, where Unity loads an asset
		/// of the requested type.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (a.IsDynamic || string.IsNullOrEmpty(a.Location)) continue;
				foreach (string ext in new string[] { ".xml", ".txt", ".json", "" })
				{
					string f = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(a.Location), "Resources", path + ext);
					if (System.IO.File.Exists(f)) return new TextAsset { name = path, text = System.IO.File.ReadAllText(f) };
				}
			}
			return null;
		}
	}

	/// <summary>The phone has no keyboard: no key is ever down.</summary>
	public static class Input
	{
		public static bool GetKey(string name) { return false; }
	}
}
