// Stand-in for the Unity player itself: the frame loop the host drives (Awake, OnEnable, Start,
// FixedUpdate, physics messages, Update, coroutines, Invoke, LateUpdate, OnGUI), Instantiate and Destroy,
// and scene switching by build index through SceneManager. Engine is this stand-in's own class: the host
// sets the build list, registers prefabs and runs the frames with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Scene names by build index, set by the host.</summary>
		public static string[] buildList = new string[0];
		/// <summary>Exceptions thrown by the scripts' messages: logged and passed over, as Unity does.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		internal static Scene activeScene;
		internal static int pendingScene = -1;
		static int building, frame;
		static GameObject mouseTarget;
		static bool mouseWasHeld;

		class Invocation
		{
			public MonoBehaviour owner;
			public string name;
			public float time, repeat;
		}

		/// <summary>Marks a built hierarchy as a prefab asset: out of the scene, never run, kept across
		/// scene loads; with a path, Resources.Load(path, typeof(GameObject)) returns it.</summary>
		public static GameObject Prefab(GameObject root, string resourcePath = null)
		{
			foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
			{
				t.gameObject.isAsset = true;
				objects.Remove(t.gameObject);
				foreach (Component c in t.gameObject.components)
					if (c is MonoBehaviour) scripts.Remove((MonoBehaviour)c);
			}
			if (resourcePath != null) Resources.prefabs[resourcePath] = root;
			return root;
		}

		/// <summary>Runs frames for the given seconds of game time.</summary>
		public static void Run(float seconds)
		{
			int n = (int)Math.Round(seconds / Time.deltaTime);
			for (int i = 0; i < n && !Application.quitRequested; i++) Frame();
		}

		/// <summary>One frame, in Unity's order.</summary>
		public static void Frame()
		{
			frame++;
			RunStarts();
			// FixedUpdate runs exactly once per frame here, followed by one physics step of
			// Time.deltaTime. Unity instead calls it zero or more times per frame, at its own
			// fixed timestep.
			CallAll("FixedUpdate");
			Physics.Step(Time.deltaTime);
			MouseEvents();
			CallAll("Update");
			RunRoutines(false);
			RunInvokes();
			CallAll("LateUpdate");
			GUI.drawn.Clear();
			CallAll("OnGUI");
			RunRoutines(true);
			RunDestroys();
			Time.time += Time.deltaTime;
			if (pendingScene >= 0)
			{
				int s = pendingScene;
				pendingScene = -1;
				Load(s);
			}
		}

		/// <summary>The host's start: loads a scene at once (the game's own loads switch at the end of a frame).</summary>
		public static void Load(int index)
		{
			pendingScene = -1;
			foreach (GameObject go in objects)
				if (!go.transform.root.gameObject.keep)
				{
					go.destroyed = true;
					foreach (Component c in go.components) c.destroyed = true;
				}
			doomed.Clear();
			Compact();
			activeScene = new Scene(index < buildList.Length ? buildList[index] : index.ToString(), index);
			building++;
			try
			{
				// The sceneLoaded handlers run before any Awake or OnEnable of the new scene's
				// objects; those messages are sent by the loop below. Unity sends Awake and
				// OnEnable first and raises sceneLoaded after them.
				SceneManager.RaiseLoaded(activeScene);
			}
			finally
			{
				building--;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy) AwakeObject(go);
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Added(Component c)
		{
			if (c.go.isAsset || !(c is MonoBehaviour)) return;
			MonoBehaviour m = (MonoBehaviour)c;
			scripts.Add(m);
			if (building == 0 && c.go.activeInHierarchy) Awaken(m);
		}

		static void AwakeObject(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && !m.awoken && !m.destroyed) Awaken(m);
				AudioSource a = c as AudioSource;
				if (a != null && !a.awoken)
				{
					a.awoken = true;
					if (a.enabled) a.Switched(true);
				}
			}
		}

		static void Awaken(MonoBehaviour m)
		{
			m.awoken = true;
			Call(m, "Awake");
			if (m.enabled && !m.destroyed && m.go.activeInHierarchy) Call(m, "OnEnable");
		}

		internal static void Enabled(MonoBehaviour m)
		{
			if (m.awoken && m.go.activeInHierarchy && !m.go.isAsset) Call(m, "OnEnable");
		}

		internal static void ActivityChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (go.isAsset || building > 0 || now == wasActive) return;
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
			{
				if (now && t.gameObject.activeInHierarchy)
				{
					foreach (Component c in t.gameObject.components.ToArray())
					{
						MonoBehaviour m = c as MonoBehaviour;
						if (m == null || m.destroyed) continue;
						if (!m.awoken) Awaken(m);
						else if (m.enabled) Call(m, "OnEnable");
					}
				}
				else if (!now)
				{
					// Going inactive only ends the coroutines of the objects that leave the
					// hierarchy here, and no OnDisable is sent; Unity sends OnDisable to their
					// enabled scripts.
					foreach (Coroutine r in routines)
						if (r.owner.go == t.gameObject) r.done = true;
				}
			}
		}

		// Instantiate: the whole hierarchy with its components' state; references into the original
		// hierarchy point at the clones.
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			building++;
			GameObject copy;
			try
			{
				copy = CloneTree(source, null, map);
			}
			finally
			{
				building--;
			}
			Func<object, object> remap = delegate(object o)
			{
				object r;
				return o != null && map.TryGetValue(o, out r) ? r : o;
			};
			foreach (object o in new List<object>(map.Values))
				if (o is Component) ((Component)o).Remap(remap);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (building == 0 && copy.activeInHierarchy)
				foreach (Transform t in copy.GetComponentsInChildren<Transform>()) AwakeObject(t.gameObject);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.transform.CopyLocal(source.transform);
			if (parent != null) copy.transform.SetParent(parent, false);
			if (!source.activeSelf) copy.SetActive(false);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component k = c.CloneFor(copy);
				copy.components.Add(k);
				map[c] = k;
				Added(k);
			}
			foreach (Transform child in source.transform) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		internal static void Destroy(Object obj)
		{
			if ((object)obj != null && !doomed.Contains(obj)) doomed.Add(obj);
		}

		/// <summary>
		/// Destroyed scripts get no OnDisable or OnDestroy here. Unity sends OnDestroy to them, and
		/// OnDisable to those that were enabled and active.
		/// </summary>
		static void RunDestroys()
		{
			if (doomed.Count == 0) return;
			foreach (Object o in doomed.ToArray())
			{
				if (o.destroyed) continue;
				GameObject go = o as GameObject;
				if (go != null)
				{
					go.transform.Detach();
					foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
					{
						t.gameObject.destroyed = true;
						foreach (Component c in t.gameObject.components) c.destroyed = true;
					}
				}
				else if (!(o is Transform))
				{
					o.destroyed = true;
					((Component)o).go.components.Remove((Component)o);
				}
			}
			doomed.Clear();
			Compact();
		}

		static void Compact()
		{
			objects.RemoveAll(g => g.destroyed);
			scripts.RemoveAll(m => m.destroyed);
			routines.RemoveAll(r => r.done || r.owner.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour m in scripts.ToArray())
				{
					if (m.started || !m.awoken || m.destroyed || !m.enabled || !m.go.activeInHierarchy) continue;
					m.started = true;
					any = true;
					Call(m, "Start");
				}
			}
		}

		static void CallAll(string message)
		{
			foreach (MonoBehaviour m in scripts.ToArray())
				if (m.started && !m.destroyed && m.enabled && m.go.activeInHierarchy) Call(m, message);
		}

		// Physics and mouse messages reach every script on the object, enabled or not.
		internal static void Message(GameObject go, string message, object arg)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && m.awoken && !m.destroyed) Call(m, message, arg);
			}
		}

		/// <summary>Calls a script's method by name, private ones too; an IEnumerator result runs as a coroutine.</summary>
		internal static object Call(MonoBehaviour m, string name, object arg = null)
		{
			MethodInfo mi = Lookup(m.GetType(), name, arg);
			if (mi == null) return null;
			object result = null;
			try
			{
				result = mi.Invoke(m, mi.GetParameters().Length == 1 ? new object[] { arg } : null);
			}
			catch (TargetInvocationException e)
			{
				Fail(e.InnerException, m.GetType().Name + "." + name);
			}
			if (result is IEnumerator) StartCoroutine(m, (IEnumerator)result);
			return result;
		}

		static MethodInfo Lookup(Type type, string name, object arg)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (mi.Name == name && mi.GetParameters().Length <= 1) list.Add(mi);
				methods[key] = found = list.ToArray();
			}
			MethodInfo none = null;
			foreach (MethodInfo mi in found)
			{
				ParameterInfo[] ps = mi.GetParameters();
				if (ps.Length == 0) { if (none == null) none = mi; }
				else if (arg != null && ps[0].ParameterType.IsInstanceOfType(arg)) return mi;
			}
			return none;
		}

		static void Fail(Exception e, string where)
		{
			errors.Add(e);
			Console.Error.WriteLine("Exception in " + where + ": " + e);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			routines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.steppedFrame = frame;
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				Fail(e, c.owner.GetType().Name + " coroutine");
				return;
			}
			c.wait = c.routine.Current;
			if (c.wait is WaitForSeconds) c.until = Time.time + ((WaitForSeconds)c.wait).seconds;
		}

		static void RunRoutines(bool endOfFrame)
		{
			foreach (Coroutine c in routines.ToArray())
			{
				if (c.done || c.owner.destroyed) continue;
				bool eof = c.wait is WaitForEndOfFrame;
				if (endOfFrame != eof || (!endOfFrame && c.steppedFrame == frame)) continue;
				if (c.wait is WaitForSeconds && Time.time < c.until) continue;
				if (c.wait is WWW) ((WWW)c.wait).Finish();
				if (c.wait is Coroutine && !((Coroutine)c.wait).done) continue;
				Step(c);
			}
			routines.RemoveAll(r => r.done);
		}

		internal static void Invoke(MonoBehaviour owner, string name, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, name = name, time = Time.time + time, repeat = repeat });
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.owner.destroyed || Time.time < i.time) continue;
				if (i.repeat < 0) invokes.Remove(i);
				else i.time += Math.Max(i.repeat, Time.deltaTime);
				Call(i.owner, i.name);
			}
		}

		/// <summary>
		/// Only OnMouseDown and OnMouseUp are sent, both to the object hit when the button went
		/// down. Unity also sends OnMouseEnter, OnMouseOver, OnMouseExit, OnMouseDrag and
		/// OnMouseUpAsButton.
		/// </summary>
		static void MouseEvents()
		{
			if (Input.mouseHeld && !mouseWasHeld && Camera.main != null)
			{
				RaycastHit hit;
				if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.MaxValue))
				{
					mouseTarget = hit.transform.gameObject;
					Message(mouseTarget, "OnMouseDown", null);
				}
			}
			if (!Input.mouseHeld && mouseWasHeld && mouseTarget != null)
			{
				Message(mouseTarget, "OnMouseUp", null);
				mouseTarget = null;
			}
			mouseWasHeld = Input.mouseHeld;
		}

		internal static IEnumerable<T> Live<T>() where T : Component
		{
			foreach (GameObject go in objects)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T && !c.destroyed) yield return (T)c;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; private set; }
		public int buildIndex { get; private set; }
		public Scene(string name, int buildIndex) : this()
		{
			this.name = name;
			this.buildIndex = buildIndex;
		}
	}

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		/// <summary>Raised after a scene's old objects are gone; the host builds the new scene here.</summary>
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() { return Engine.activeScene; }
		// A load never completes inside the call: the old scene runs on to the end of the frame.
		public static void LoadScene(int sceneBuildIndex) { Engine.pendingScene = sceneBuildIndex; }
		/// <summary>
		/// The returned AsyncOperation is not linked to the load, which switches at the end of this
		/// frame just as LoadScene does. Unity loads the scene in the background over several
		/// frames.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			Engine.pendingScene = sceneBuildIndex;
			return new AsyncOperation();
		}
		internal static void RaiseLoaded(Scene scene)
		{
			if (sceneLoaded != null) sceneLoaded(scene, LoadSceneMode.Single);
		}
	}
}
