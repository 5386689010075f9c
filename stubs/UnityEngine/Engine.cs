// Stand-in for the Unity engine's player loop: the host-facing part that host/ and tests/ use to register scenes, run frames, set input and read what was seen and heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
			public float repeat;
		}

		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static bool building;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string pendingScene;
		internal static List<AsyncOperation> pendingOperations = new List<AsyncOperation>();
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>Seconds of game time per frame at timeScale 1.</summary>
		public static float fixedStep = 1f / 30f;
		public static string activeScene = string.Empty;
		public static bool quitRequested;
		/// <summary>Everything a player would see or hear, and every log line, in order.</summary>
		public static readonly List<string> output = new List<string>();
		public static Action<string> onOutput;
		/// <summary>Exceptions thrown by scripts; the loop goes on, as the engine does.</summary>
		public static readonly List<string> errors = new List<string>();

		public static void Report(string line)
		{
			output.Add(line);
			if (onOutput != null) onOutput(line);
		}

		/// <summary>Forgets every object, scene, timer and input state, and the recorded output.</summary>
		public static void Reset()
		{
			roots.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear(); scenes.Clear();
			pendingOperations.Clear(); touching.Clear(); output.Clear(); errors.Clear();
			pendingScene = null; activeScene = string.Empty; quitRequested = false; building = false;
			Time.time = 0; Time.timeScale = 1; Time.deltaTime = 0;
			Input.Reset();
			QualitySettings.level = 0;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Screen.width = 1280; Screen.height = 720;
		}

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }
		public static bool isLoading { get { return pendingScene != null; } }

		internal static void RequestScene(string name, AsyncOperation op)
		{
			pendingScene = name;
			if (op != null) pendingOperations.Add(op);
		}

		/// <summary>Loads a scene at once: the engine does this at the end of the frame that asked.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in roots.ToArray())
				if (!go.keep) DestroyNow(go);
			activeScene = name;
			touching.Clear();
			Action builder;
			bool known = scenes.TryGetValue(name, out builder);
			Report("scene " + name + (known ? string.Empty : " (empty: no scene has that name)"));
			building = true;
			try { if (known) builder(); }
			finally { building = false; }
			foreach (GameObject go in roots.ToArray()) WakeTree(go);
		}

		/// <summary>Builds a prefab: an object kept out of the scene until instantiated.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.asset = true;
			roots.Remove(go);
			return go;
		}

		/// <summary>Runs one frame: start, update, triggers, mouse, timers, coroutines, destroys and a pending scene load.</summary>
		public static void Step()
		{
			Time.deltaTime = fixedStep * Time.timeScale;
			Time.time += Time.deltaTime;

			if (Input.mouseDown) MouseDown();

			List<MonoBehaviour> live = Behaviours().ToList();
			foreach (MonoBehaviour mb in live)
				if (!mb.started && Runs(mb)) { mb.started = true; Message(mb, "Start"); }
			// Only Start and Update are sent, so FixedUpdate and LateUpdate never run, where Unity
			// calls both each frame.
			foreach (MonoBehaviour mb in live)
				if (mb.started && Runs(mb)) Message(mb, "Update");

			// Triggers are checked after Update, where Unity sends its physics trigger messages in
			// the fixed step that comes before Update.
			Triggers();

			foreach (Invocation inv in invokes.Where(i => i.at <= Time.time).OrderBy(i => i.at).ToList())
			{
				if (!invokes.Contains(inv)) continue;
				if (inv.repeat > 0) inv.at += inv.repeat; else invokes.Remove(inv);
				if (!Object.Alive(inv.owner)) { invokes.Remove(inv); continue; }
				Message(inv.owner, inv.method);
			}

			foreach (Coroutine co in coroutines.ToList())
				if (!co.done && Ready(co)) Resume(co);
			coroutines.RemoveAll(c => c.done);

			foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
			destroyQueue.Clear();

			// A scene loaded with allowSceneActivation off stays loaded at 0.9 until it is let in.
			if (pendingScene != null && pendingOperations.TrueForAll(op => op.allowSceneActivation))
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
				foreach (AsyncOperation op in pendingOperations) { op.progress = 1; op.isDone = true; }
				pendingOperations.Clear();
			}
			else foreach (AsyncOperation op in pendingOperations) op.progress = 0.9f;
			Input.EndFrame();
		}

		/// <summary>Runs the frames of that many seconds of a player's time (game time follows timeScale), or until the game quits.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / fixedStep);
			for (int i = 0; i < frames && !quitRequested; i++) Step();
		}

		static bool Runs(MonoBehaviour mb) { return Object.Alive(mb) && mb.enabled && mb.gameObject.activeInHierarchy; }

		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject root in roots.ToArray())
				foreach (GameObject go in Tree(root)) yield return go;
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray());
		}

		/// <summary>Every active object of the active scene and the kept ones, for the host's show.</summary>
		public static IEnumerable<GameObject> ActiveObjects() { return SceneObjects().Where(g => g.activeInHierarchy); }

		internal static MethodInfo FindMethod(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				if (m != null) return m;
			}
			return null;
		}

		internal static void Message(Behaviour b, string method)
		{
			MethodInfo m = FindMethod(b.GetType(), method);
			if (m != null) Call(b, m, null);
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try
			{
				if (args == null && m.GetParameters().Length == 1) args = new object[] { null };
				object result = m.Invoke(target, args);
				if (result is IEnumerator && target is MonoBehaviour && m.Name == "Start")
					((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
				return result;
			}
			catch (TargetInvocationException e)
			{
				Fail(e.InnerException);
				return null;
			}
		}

		static void Fail(Exception e)
		{
			errors.Add(e.ToString());
			Report("exception: " + e.GetType().Name + ": " + e.Message);
		}

		internal static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.awoken) return;
			b.awoken = true;
			if (!(b is MonoBehaviour)) return;
			Message(b, "Awake");
			if (b.enabled && Object.Alive(b) && b.gameObject.activeInHierarchy) Message(b, "OnEnable");
		}

		static void WakeTree(GameObject go)
		{
			if (!go.activeInHierarchy || !go.inScene) return;
			foreach (Component c in go.components.ToArray()) if (go.activeInHierarchy) Wake(c);
			foreach (Transform child in go.transform.children.ToArray()) WakeTree(child.gameObject);
		}

		internal static void ActiveChanged(GameObject go, bool before)
		{
			bool now = go.activeInHierarchy;
			if (building || before == now || !go.inScene) return;
			if (now) { ReEnable(go); return; }
			foreach (GameObject g in Tree(go))
			{
				foreach (Coroutine co in coroutines.Where(c => c.owner.gameObject == g)) co.done = true;
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
					if (mb.awoken && mb.enabled) Message(mb, "OnDisable");
			}
		}

		static void ReEnable(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null) continue;
				if (!b.awoken) Wake(b);
				else if (b is MonoBehaviour && b.enabled) Message(b, "OnEnable");
			}
			foreach (Transform child in go.transform.children.ToArray()) ReEnable(child.gameObject);
		}

		/// <summary>
		/// OnDestroy is never sent here, where Unity calls it on each script of a destroyed object.
		/// </summary>
		static void DestroyNow(Object o)
		{
			if (!Object.Alive(o)) return;
			if (o is GameObject)
			{
				GameObject go = (GameObject)o;
				bool wasActive = go.activeInHierarchy;
				go.active = false;
				ActiveChanged(go, wasActive);
				foreach (GameObject g in Tree(go).ToList())
				{
					foreach (Component c in g.components) c.destroyed = true;
					g.destroyed = true;
				}
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
				roots.Remove(go);
			}
			else
			{
				Component c = (Component)o;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			coroutines.RemoveAll(co => !Object.Alive(co.owner));
			invokes.RemoveAll(i => !Object.Alive(i.owner));
		}

		internal static bool Ready(Coroutine co)
		{
			object w = co.waitFor;
			if (w == null) return true;
			if (w is WaitForSeconds) return Time.time >= co.resumeAt - 1e-5f;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			// A download finishes at once and the coroutine resumes in the same check, where Unity
			// waits until the request is done.
			if (w is WWW) { ((WWW)w).Finish(); return true; }
			if (w is Coroutine) return ((Coroutine)w).done;
			return true;
		}

		internal static void Resume(Coroutine co)
		{
			while (!co.done)
			{
				if (!Object.Alive(co.owner) || !co.owner.gameObject.activeInHierarchy) { co.done = true; return; }
				IEnumerator e = co.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Fail(ex); co.done = true; return; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = e.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.waitFor = y;
				if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
		}

		/// <summary>A copy of the object and its children with their components' values; references inside the copied tree point at the copies.</summary>
		internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, null, map);
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			if (!building) WakeTree(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null)
			{
				roots.Remove(copy);
				copy.transform.parentTransform = parent;
				parent.children.Add(copy.transform);
			}
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					// A public field of any type is copied with its contents, where Unity's
					// Instantiate copies only what it can serialise, so a field such as a
					// Dictionary keeps the value its initialiser gave it.
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null)) { Object n; return map.TryGetValue(o, out n) ? n : o; }
			Array a = value as Array;
			if (a != null)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			// A list or dictionary of the engine's own state is the copy's own, as after deserialising.
			if (value is System.Collections.ICollection) return Activator.CreateInstance(value.GetType(), value);
			return value;
		}

		static void Triggers()
		{
			List<Collider2D> colliders = SceneObjects().Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders[i].Overlaps(colliders[j])) now.Add((colliders[i], colliders[j]));
			// Only OnTriggerEnter2D is sent, never OnTriggerStay2D or OnTriggerExit2D, and no
			// Rigidbody2D is needed, where Unity needs one on at least one of the two colliders.
			foreach ((Collider2D a, Collider2D b) in now)
			{
				if (touching.Contains((a, b))) continue;
				if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy) a.gameObject.SendMessage("OnTriggerEnter2D", b, SendMessageOptions.DontRequireReceiver);
				if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy) b.gameObject.SendMessage("OnTriggerEnter2D", a, SendMessageOptions.DontRequireReceiver);
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static void MouseDown()
		{
			Camera cam = Camera.main;
			if (cam == null) return;
			Vector3 p = cam.ScreenToWorldPoint(Input.mousePosition);
			// Every enabled collider under the point gets OnMouseDown, where Unity sends it only
			// to the collider its ray hits.
			foreach (Collider2D c in SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).ToList())
				if (c.enabled && c.Contains(p)) c.gameObject.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
		}
	}
}
