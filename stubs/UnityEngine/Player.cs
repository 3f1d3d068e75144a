// Stand-in for the rest of the UnityEngine surface the game uses: time, screen, input set by the host,
// camera projection, application, PlayerPrefs, Resources, and plain-state audio, animator, particles,
// renderers, immediate-mode GUI, GUIText, Debug and a WWW that really downloads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The fixed step of every frame, set by the host (default 1/35 s, the game's frame rate).</summary>
		public static float deltaTime { get; set; } = 1f / 35f;
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; }
	}

	public static class SystemInfo
	{
		public static bool supportsAccelerometer { get; set; } = true;
	}

	public enum KeyCode { None, UpArrow, DownArrow, LeftArrow, RightArrow }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	/// <summary>Input as the host sets it for the coming frames.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Touch[] touches { get; set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 acceleration { get; set; }
		public static Vector3 mousePosition { get; set; }
		/// <summary>The mouse button held; pressing and releasing it sends OnMouseDown/OnMouseUp to the collider under it.</summary>
		public static bool mouseHeld { get; set; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static void SetKey(KeyCode key, bool held)
		{
			if (held) keys.Add(key);
			else keys.Remove(key);
		}
		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.Live<Camera>())
					if (c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}

		float Aspect { get { return Screen.width * rect.width / (Screen.height * rect.height); } }
		float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			// Always a perspective mapping where orthographicSize takes no part, whereas Unity
			// maps viewport points orthographically for an orthographic camera.
			float h = TanHalf * v.z;
			Vector3 local = new Vector3((v.x - 0.5f) * 2f * h * Aspect, (v.y - 0.5f) * 2f * h, v.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float z = local.z != 0 ? local.z : 1e-6f;
			float vx = local.x / (2f * TanHalf * z * Aspect) + 0.5f, vy = local.y / (2f * TanHalf * z) + 0.5f;
			return new Vector3((rect.x + vx * rect.width) * Screen.width, (rect.y + vy * rect.height) * Screen.height, local.z);
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			float vx = (s.x / Screen.width - rect.x) / rect.width, vy = (s.y / Screen.height - rect.y) / rect.height;
			Vector3 near = ViewportToWorldPoint(new Vector3(vx, vy, nearClipPlane));
			return new Ray(near, near - transform.position);
		}
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; }
		public static int loadedLevel { get { return Engine.activeScene.buildIndex; } }
		/// <summary>The last URL the game opened.</summary>
		public static string openedURL { get; set; }
		/// <summary>Set by Quit: the host's run ends.</summary>
		public static bool quitRequested { get; set; }
		public static void OpenURL(string url) { openedURL = url; }
		public static void Quit() { quitRequested = true; }
	}

	/// <summary>PlayerPrefs held for the whole run, across scene loads.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0)
		{
			int v;
			return ints.TryGetValue(key, out v) ? v : defaultValue;
		}
		public static void SetInt(string key, int value) { ints[key] = value; }
		/// <summary>
		/// Writes nothing, so values live only in memory for this process, unlike Unity, which
		/// saves them to disk.
		/// </summary>
		public static void Save() { }
		public static void DeleteAll() { ints.Clear(); }
	}

	/// <summary>Prefabs the host registered (Engine.Prefab); art is a blank placeholder named by its path.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Object> art = new Dictionary<string, Object>();

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance == typeof(GameObject))
			{
				GameObject go;
				return prefabs.TryGetValue(path, out go) ? go : null;
			}
			string key = systemTypeInstance.Name + ":" + path;
			Object o;
			// A path with no asset still gives a new blank object here, where Unity's
			// Resources.Load returns null.
			if (!art.TryGetValue(key, out o))
			{
				o = (Object)Activator.CreateInstance(systemTypeInstance);
				o.name = path;
				art[key] = o;
			}
			return o;
		}
	}

	public class AsyncOperation { }
	public class AudioClip : Object { }
	public class Font : Object { }
	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public byte[] bytes;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Texture mainTexture;
		public Vector2 mainTextureOffset
		{
			get { Vector2 v; return offsets.TryGetValue("_MainTex", out v) ? v : Vector2.zero; }
			set { offsets["_MainTex"] = value; }
		}
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		internal Material Copy()
		{
			Material m = new Material { mainTexture = mainTexture, name = name };
			foreach (KeyValuePair<string, Vector2> kv in offsets) m.offsets[kv.Key] = kv.Value;
			return m;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material material
		{
			get { return mat ?? (mat = new Material { name = name }); }
			set { mat = value; }
		}
		internal override Component CloneFor(GameObject target)
		{
			Renderer r = (Renderer)base.CloneFor(target);
			if (mat != null) r.mat = mat.Copy();
			return r;
		}
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }
		internal bool awoken;
		/// <summary>
		/// isPlaying stays true until Pause or Stop, whereas in Unity it turns false once a
		/// non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		// playOnAwake: the clip starts when the source wakes with its object or is enabled; disabling stops it.
		internal void Switched(bool on)
		{
			if (!on) Stop();
			else if (playOnAwake) Play();
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>The triggers set, in order.</summary>
		public readonly List<string> triggers = new List<string>();
		public float speed = 1f;
		public void SetTrigger(string name) { triggers.Add(name); }
		public void StopPlayback() { }
		internal override Component CloneFor(GameObject target)
		{
			Animator a = new Animator { speed = speed, go = target };
			a.enabled = enabled;
			return a;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
	}

	public class GUISkin
	{
		public Font font;
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI
	{
		/// <summary>What the last OnGUI pass drew: the buttons' texts.</summary>
		public static readonly List<string> drawn = new List<string>();
		public static Color color = Color.white;
		public static GUISkin skin { get; } = new GUISkin();
		public static bool Button(Rect position, string text)
		{
			drawn.Add(text);
			// Only records the label and never reports a click, where Unity's GUI.Button returns
			// true on the frame it is clicked.
			return false;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Draws nothing, whereas Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	/// <summary>Downloads for real (http, https, file); a coroutine that yields it resumes once it is done,
	/// however fast the frames run.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<byte[]> download;
		public WWW(string url)
		{
			download = url.StartsWith("file://") ? Task.Run(() => File.ReadAllBytes(new Uri(url).LocalPath)) : client.GetByteArrayAsync(url);
		}
		public bool isDone { get { return download.IsCompleted; } }
		internal void Finish() { ((IAsyncResult)download).AsyncWaitHandle.WaitOne(); }
		public byte[] bytes { get { return error == null ? download.Result : new byte[0]; } }
		public string error
		{
			get
			{
				try { download.Wait(); return null; }
				catch (AggregateException e) { return e.InnerException.Message; }
			}
		}
		public string text { get { return error == null ? System.Text.Encoding.UTF8.GetString(bytes) : ""; } }
		public Texture2D texture { get { return new Texture2D { bytes = bytes, name = "downloaded" }; } }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { }
	public class Image : Behaviour { }
}
