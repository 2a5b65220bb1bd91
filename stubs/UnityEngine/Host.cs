// Stand-in for the Unity player: the host's part. It keeps the world of objects, runs the player
// loop frame by frame (Awake/OnEnable/Start/FixedUpdate/Update/OnGUI, coroutines, Invoke, trigger
// and mouse messages, deferred Destroy and LoadLevel), and lets the host feed touches and keys and
// register scene builders and resources. Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation
		{
			internal string method;
			internal double due;
			internal float repeat;
		}

		class Pending
		{
			internal Object obj;
			internal double due;
		}

		static List<GameObject> world = new List<GameObject>();
		static List<MonoBehaviour> toWake = new List<MonoBehaviour>();
		static List<Pending> toDestroy = new List<Pending>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static string levelToLoad;
		static int depth, frame;
		static double fixedDue;
		static GameObject mouseTarget;
		internal static List<Touch> touches = new List<Touch>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static string guiClick;

		/// <summary>Exceptions thrown by scripts: logged and kept, and the frame goes on, as in Unity.</summary>
		public static List<Exception> errors = new List<Exception>();
		/// <summary>Set by Application.Quit: the host's loop should end.</summary>
		public static bool quit;
		/// <summary>Every address given to Application.OpenURL, in order.</summary>
		public static List<string> openedUrls = new List<string>();
		/// <summary>The labels OnGUI laid out in the last frame.</summary>
		public static List<string> guiLabels = new List<string>();
		/// <summary>Every scene opened by Application.LoadLevel, in order.</summary>
		public static List<string> loadedScenes = new List<string>();

		/// <summary>Registers the builder that makes a scene's objects when Application.LoadLevel opens it.</summary>
		public static void AddScene(string name, Action builder) { scenes[name] = builder; }

		/// <summary>Registers an asset for Resources.Load. A GameObject becomes a prefab: out of the world, never run.</summary>
		public static void AddResource(string path, Object asset)
		{
			if (asset is GameObject go) Unregister(go);
			resources[path] = asset;
		}

		/// <summary>Opens a scene at once, as the player does with the first scene.</summary>
		public static void LoadScene(string name) { levelToLoad = name; LoadPending(); }

		/// <summary>Runs frames of dt seconds until the given time has passed.</summary>
		public static void Advance(float seconds, float dt = 0.02f)
		{
			int n = Math.Max(1, (int)Math.Round(seconds / dt));
			for (int i = 0; i < n && !quit; i++) Frame(dt);
		}

		// Touches: the first touch also stands for the mouse.
		public static void TouchDown(Vector2 screen) { touches.Clear(); touches.Add(new Touch { position = screen, phase = TouchPhase.Began }); }
		public static void TouchMove(Vector2 screen)
		{
			if (touches.Count == 0) return;
			touches[0] = new Touch { position = screen, phase = TouchPhase.Moved };
		}
		public static void TouchUp()
		{
			if (touches.Count == 0) return;
			touches[0] = new Touch { position = touches[0].position, phase = TouchPhase.Ended };
		}
		/// <summary>The screen point of a world position, through the main camera.</summary>
		public static Vector2 ToScreen(Vector3 world)
		{
			Camera cam = Camera.main;
			float h = 2f * cam.orthographicSize, w = h * cam.aspect;
			Vector3 d = world - cam.transform.position;
			return new Vector2((d.x / w + 0.5f) * Screen.width, (d.y / h + 0.5f) * Screen.height);
		}
		public static void PressKey(KeyCode key) { keysDown.Add(key); }
		/// <summary>Clicks the GUILayout.Button with that text in the next frame.</summary>
		public static void ClickGui(string text) { guiClick = text; }

		/// <summary>Empties the world and every registry, as if the player started afresh. PlayerPrefs are read again from their file.</summary>
		public static void Reset()
		{
			foreach (GameObject go in world.ToList()) MarkDestroyed(go);
			world.Clear(); toWake.Clear(); toDestroy.Clear(); scenes.Clear(); resources.Clear(); contacts.Clear();
			touches.Clear(); keysDown.Clear(); errors.Clear(); openedUrls.Clear(); guiLabels.Clear(); loadedScenes.Clear();
			levelToLoad = null; guiClick = null; mouseTarget = null; quit = false; depth = 0; frame = 0; fixedDue = 0;
			Time.time = 0f; Time.deltaTime = 0f; Time.timeScale = 1f;
			AudioListener.volume = 1f;
			Application.loadedLevelName = "";
			Screen.orientation = ScreenOrientation.Unknown;
			PlayerPrefs.Reload();
			Random.intSource = null;
		}

		// ---- the world ----
		internal static IEnumerable<GameObject> Objects() { return world.ToList(); }

		internal static void Register(GameObject go) { go.inWorld = true; world.Add(go); }

		static void Unregister(GameObject go)
		{
			go.inWorld = false;
			world.Remove(go);
			toWake.RemoveAll(b => b.gameObject == go);
			foreach (Transform c in go.transform.children) Unregister(c.gameObject);
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.children.ToList())
				foreach (GameObject g in Tree(c.gameObject)) yield return g;
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in world.ToList())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToList())
						if (c is MonoBehaviour b && b.enabled && b.engine.awoken && !b.destroyed) list.Add(b);
			return list;
		}

		internal static void Added(Component c)
		{
			if (!(c is MonoBehaviour b) || !c.gameObject.inWorld || !c.gameObject.activeInHierarchy) return;
			// Objects a host builds get Awake at the next frame, once their fields are set, as a
			// loaded scene does; a script's AddComponent wakes the new script at once.
			if (depth > 0) Wake(b); else toWake.Add(b);
		}

		static void Wake(MonoBehaviour b)
		{
			if (b.engine.awoken || b.destroyed) return;
			b.engine.awoken = true;
			Call(b, "Awake", null);
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (!go.inWorld) return;
			foreach (GameObject g in Tree(go))
			{
				if (g != go && !g.active) continue;
				foreach (Component c in g.components.ToList())
				{
					if (!(c is MonoBehaviour b) || b.destroyed) continue;
					if (nowActive)
					{
						if (!b.engine.awoken) Wake(b);
						else if (b.enabled) Call(b, "OnEnable", null);
					}
					else if (b.engine.awoken)
					{
						if (b.enabled) Call(b, "OnDisable", null);
						b.StopAllCoroutines();
					}
				}
			}
		}

		internal static void EnabledChanged(MonoBehaviour b)
		{
			if (!b.engine.awoken || !b.gameObject.activeInHierarchy || !b.gameObject.inWorld) return;
			Call(b, b.enabled ? "OnEnable" : "OnDisable", null);
		}

		// ---- messages ----
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Find(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
			for (Type k = t; m == null && k != null && k != typeof(MonoBehaviour); k = k.BaseType)
				m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(t, name)] = m;
		}

		/// <summary>Calls a script's message by name; an IEnumerator result runs as a coroutine.</summary>
		internal static object Call(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = Find(b.GetType(), name);
			if (m == null || b.destroyed) return null;
			depth++;
			try
			{
				object r = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
				// Any message that returns an IEnumerator starts a coroutine here, Update and
				// FixedUpdate included; Unity runs only some messages, such as Start, as
				// coroutines.
				return r is IEnumerator e ? StartCoroutine(b, e) : r;
			}
			catch (TargetInvocationException ex) { Fail(ex.InnerException); return null; }
			finally { depth--; }
		}

		static void Fail(Exception ex)
		{
			errors.Add(ex);
			Console.Error.WriteLine(ex);
		}

		static void Send(GameObject go, string name, object arg)
		{
			if (go == null) return;
			foreach (Component c in go.components.ToList())
				if (c is MonoBehaviour b && b.engine.awoken) Call(b, name, arg);
		}

		// ---- coroutines and Invoke ----
		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator e)
		{
			Coroutine co = new Coroutine { owner = b };
			if (e == null) { co.done = true; return co; }
			if (!b.gameObject.activeInHierarchy) { Fail(new InvalidOperationException("Coroutine couldn't be started because " + b.name + " is inactive")); co.done = true; return co; }
			co.stack.Push(e);
			b.engine.coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			depth++;
			try
			{
				while (!co.done)
				{
					IEnumerator e = co.stack.Peek();
					if (!e.MoveNext())
					{
						co.stack.Pop();
						if (co.stack.Count == 0) { co.done = true; co.owner.engine.coroutines.Remove(co); }
						continue;
					}
					object y = e.Current;
					co.readyFrame = frame + 1;
					co.readyTime = 0;
					co.waitFor = null;
					if (y is WaitForSeconds w) co.readyTime = Time.time + (double)w.seconds - 1e-6;
					else if (y is Coroutine c) co.waitFor = c;
					else if (y is IEnumerator sub) { co.stack.Push(sub); continue; }
					return;
				}
			}
			catch (Exception ex) { co.done = true; co.owner.engine.coroutines.Remove(co); Fail(ex); }
			finally { depth--; }
		}

		internal static void AddInvoke(MonoBehaviour b, string method, float time, float repeat)
		{
			b.engine.invokes.Add(new Invocation { method = method, due = Time.time + (double)time - 1e-6, repeat = repeat });
		}

		// ---- destroy and load ----
		internal static void ScheduleDestroy(Object obj, float t) { toDestroy.Add(new Pending { obj = obj, due = Time.time + (double)t - 1e-6 }); }

		static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				foreach (GameObject g in Tree(go).Reverse())
					foreach (Component c in g.components.ToList()) DestroyComponent(c);
				go.transform.parent?.children.Remove(go.transform);
				MarkDestroyed(go);
			}
			else if (obj is Component c && !(c is Transform))
			{
				DestroyComponent(c);
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour b && b.engine.awoken && !b.destroyed && c.gameObject.inWorld)
			{
				if (b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable", null);
				Call(b, "OnDestroy", null);
				b.StopAllCoroutines();
			}
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (GameObject g in Tree(go).ToList())
			{
				foreach (Component c in g.components) c.destroyed = true;
				g.destroyed = true;
				g.inWorld = false;
				world.Remove(g);
			}
		}

		internal static void RequestLoad(string name) { levelToLoad = name; }

		static void LoadPending()
		{
			string name = levelToLoad;
			levelToLoad = null;
			foreach (GameObject go in world.ToList())
				if (!go.destroyed && go.transform.parent == null && !go.keep) DestroyNow(go);
			contacts.Clear();
			Application.loadedLevelName = name;
			loadedScenes.Add(name);
			Console.WriteLine("[scene] " + name);
			// A name with no registered builder still empties the world and becomes the loaded
			// scene with no objects, while Unity refuses a scene that is not in the build and
			// keeps the current one.
			if (scenes.TryGetValue(name, out Action build)) build();
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(src, null, map);
			copy.name = src.name + "(Clone)";
			copy.transform.position = src.transform.position;
			copy.transform.eulerAngles = src.transform.eulerAngles;
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Value is Component c && !(c is Transform)) { Remap(c, map); c.Cloned(); }
			if (copy.activeInHierarchy)
				foreach (GameObject g in Tree(copy))
					if (g.activeInHierarchy)
						foreach (Component c in g.components.ToList())
							if (c is MonoBehaviour b) Wake(b);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localEulerAngles = src.transform.localEulerAngles;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component k = (Component)c.Copy();
				if (k is MonoBehaviour b) b.engine = new BehaviourState();
				go.Attach(k);
				map[c] = k;
			}
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object to)) f.SetValue(c, to);
					else if (v is Array a && !(v is byte[]))
					{
						Array n = (Array)a.Clone();
						for (int i = 0; i < n.Length; i++)
							if (n.GetValue(i) is Object e && map.TryGetValue(e, out Object te)) n.SetValue(te, i);
						f.SetValue(c, n);
					}
					else if (v is IList l && v.GetType().IsGenericType)
					{
						IList n = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in l) n.Add(e is Object eo && map.TryGetValue(eo, out Object te) ? te : e);
						f.SetValue(c, n);
					}
				}
		}

		// ---- physics ----
		static Rigidbody2D BodyOf(Collider2D c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				Rigidbody2D rb = t.gameObject.GetComponent<Rigidbody2D>();
				if (rb != null) return rb;
			}
			return null;
		}

		internal static List<Collider2D> LiveColliders()
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (GameObject go in world)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider2D col && col.enabled && !col.destroyed) list.Add(col);
			return list;
		}

		static void Triggers()
		{
			List<Collider2D> cols = LiveColliders();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D a = cols[i], b = cols[j];
					// Layers are never checked, so every pair with a trigger and a body is tested;
					// Unity's 2D physics skips pairs whose layers are set not to collide in the
					// layer collision matrix.
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
					Rigidbody2D ra = BodyOf(a), rb = BodyOf(b);
					if (ra == null && rb == null || ra == rb) continue;
					if (a.Overlaps(b)) now.Add((a, b));
				}
			foreach ((Collider2D a, Collider2D b) in now.OrderBy(p => p.Item1.id).ThenBy(p => p.Item2.id))
			{
				string msg = contacts.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				if (a.destroyed || b.destroyed) continue;
				Send(a.gameObject, msg, b);
				if (a.destroyed || b.destroyed) continue;
				Send(b.gameObject, msg, a);
			}
			foreach ((Collider2D a, Collider2D b) in contacts.Where(p => !now.Contains(p)).ToList())
			{
				if (a.destroyed || b.destroyed) continue;
				Send(a.gameObject, "OnTriggerExit2D", b);
				if (!a.destroyed && !b.destroyed) Send(b.gameObject, "OnTriggerExit2D", a);
			}
			contacts = now;
		}

		/// <summary>The enabled collider at a world point: nearest the camera, then the newest.</summary>
		internal static Collider2D Hit(Vector2 p, float radius)
		{
			return LiveColliders().Where(c => c.Contains(p, radius))
				.OrderBy(c => c.transform.position.z).ThenByDescending(c => c.id).FirstOrDefault();
		}

		// ---- the frame ----
		static void Frame(float dt)
		{
			frame++;
			foreach (MonoBehaviour b in toWake.ToList())
				if (b.gameObject.inWorld && b.gameObject.activeInHierarchy) Wake(b);
			toWake.Clear();

			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;

			Starts();
			// Fixed steps catch up with no limit on how many run in one frame, where Unity caps
			// the time caught up by Time.maximumDeltaTime.
			while (fixedDue + Time.fixedDeltaTime <= Time.time + 1e-6)
			{
				fixedDue += Time.fixedDeltaTime;
				float keep = Time.deltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour b in Running()) Call(b, "FixedUpdate", null);
				Triggers();
				Time.deltaTime = keep;
			}

			Mouse();
			Starts();
			foreach (MonoBehaviour b in Running()) Call(b, "Update", null);
			Invokes();
			Coroutines();
			guiLabels.Clear();
			// OnGUI runs once per frame here; Unity calls it several times a frame, once for each
			// GUI event such as layout and repaint.
			foreach (MonoBehaviour b in Running()) Call(b, "OnGUI", null);
			guiClick = null;

			foreach (Pending p in toDestroy.ToList())
				if (p.due <= Time.time) { toDestroy.Remove(p); DestroyNow(p.obj); }
			keysDown.Clear();
			for (int i = touches.Count - 1; i >= 0; i--)
				if (touches[i].phase == TouchPhase.Ended) touches.RemoveAt(i);
				else touches[i] = new Touch { position = touches[i].position, phase = TouchPhase.Stationary };
			if (levelToLoad != null) LoadPending();
		}

		static void Starts()
		{
			foreach (MonoBehaviour b in Running())
				if (!b.engine.started && !b.destroyed && b.enabled) { b.engine.started = true; Call(b, "Start", null); }
		}

		static void Mouse()
		{
			if (touches.Count == 0 || Camera.main == null) return;
			Touch t = touches[0];
			Vector3 p = Camera.main.ScreenToWorldPoint(t.position);
			if (t.phase == TouchPhase.Began)
			{
				// Layers are ignored, so any enabled collider under the point can be hit; Unity
				// sends no OnMouse messages to objects on the Ignore Raycast layer.
				Collider2D hit = Hit(p, 0f);
				mouseTarget = hit == null ? null : hit.gameObject;
				Send(mouseTarget, "OnMouseDown", null);
			}
			else if (mouseTarget == null) return;
			else if (t.phase == TouchPhase.Ended)
			{
				GameObject target = mouseTarget;
				mouseTarget = null;
				Send(target, "OnMouseUp", null);
				Collider2D hit = Hit(p, 0f);
				if (hit != null && hit.gameObject == target) Send(target, "OnMouseUpAsButton", null);
			}
			else Send(mouseTarget, "OnMouseDrag", null);
		}

		static void Invokes()
		{
			foreach (MonoBehaviour b in world.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
				foreach (Invocation i in b.engine.invokes.ToList())
				{
					if (i.due > Time.time || !b.engine.invokes.Contains(i) || b.destroyed) continue;
					if (i.repeat > 0) i.due += i.repeat; else b.engine.invokes.Remove(i);
					Call(b, i.method, null);
				}
		}

		static void Coroutines()
		{
			foreach (MonoBehaviour b in world.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
				foreach (Coroutine co in b.engine.coroutines.ToList())
				{
					if (co.done || b.destroyed || co.readyFrame > frame || co.readyTime > Time.time) continue;
					if (co.waitFor != null && !co.waitFor.done) continue;
					Step(co);
				}
		}
	}
}
