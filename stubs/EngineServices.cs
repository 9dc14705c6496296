// Stand-in for the Unity engine's services and built-in components: Time, Screen, Input, Application,
// PlayerPrefs (kept in memory), Resources, Debug, the GUI layer (GUITexture, GUIText, GUI, GUIStyle),
// Camera, Physics.Raycast, colliders and collisions, Rigidbody and WheelCollider (plain values, no
// simulation), Renderer/Material/Texture, audio, Gizmos (draws nothing), and the device calls
// Handheld.Vibrate and AndroidJavaClass, which record and print what was asked.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android }
	public enum KeyCode { None, R, G, T, UpArrow, DownArrow, PageUp, PageDown }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
		public Touch(int fingerId, Vector2 position, TouchPhase phase) { this.fingerId = fingerId; this.position = position; this.phase = phase; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime { get { return Host.FrameTime; } }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; }
		public static int touchCount { get { return touches.Length; } }
		public static bool multiTouchEnabled;
		internal static bool mouseDown, mouseUp;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		/// <summary>
		/// Only button 0 is ever seen as pressed, while Unity also reports the right and middle
		/// buttons as 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && Host.mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKey(KeyCode key) { return Host.keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// Parses KeyCode names, ignoring case, so "r" works, but Unity's key name "up" throws
		/// here.
		/// </summary>
		public static bool GetKeyDown(string name) { return GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }
		/// <summary>
		/// An axis the host has not set gives 0, where Unity throws for an axis not set up in its
		/// input settings.
		/// </summary>
		public static float GetAxis(string name) { float v; return Host.axes.TryGetValue(name, out v) ? v : 0; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get { return Host.sceneNames.IndexOf(loadedLevelName); } }
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) { Host.pendingScene = name; }
		public static void LoadLevel(int index) { Host.pendingScene = Host.sceneNames[index]; }
		public static void OpenURL(string url) { Host.Urls.Add(url); Console.WriteLine("[url] " + url); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		// A key keeps the type it was stored with: read as another type it gives the default.
		public static int GetInt(string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		// A registered asset, else a blank texture named by its path, the same one each time.
		public static Object Load(string path)
		{
			Object o;
			// Unity gives null for a path with no asset, but here a missing path never gives null.
			if (Host.assets.TryGetValue(path, out o)) return o;
			if (!loaded.TryGetValue(path, out o)) loaded[path] = o = new Texture2D { name = path };
			return o;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string s = message == null ? "Null" : message.ToString();
			Host.Log.Add(s);
			Console.WriteLine(s);
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }

	public class Shader : Object
	{
		/// <summary>
		/// Always a new shader with the given name, where Unity's Shader.Find gives null when no
		/// such shader exists.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		Material m;
		public Material material { get { return m ?? (m = new Material()); } set { m = value; } }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// The transform's viewport position and localScale times the screen, plus pixelInset.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			return new Rect(p.x * Screen.width - w / 2 + pixelInset.x, p.y * Screen.height - h / 2 + pixelInset.y, w + pixelInset.width, h + pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUIText : Behaviour
	{
		public int fontSize;
	}

	public class GUIStyleState { public Color textColor; }

	public class RectOffset
	{
		public int left, right, top, bottom;
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset(0, 0, 0, 0);
	}

	// Immediate-mode GUI in GUI coordinates (y down from the top of the screen).
	public static class GUI
	{
		static bool Under(Rect r) { Vector3 m = Input.mousePosition; return r.Contains(new Vector2(m.x, Screen.height - m.y)); }

		// What is drawn off the screen is not seen.
		static bool OnScreen(Rect r) { return r.x < Screen.width && r.x + r.width > 0 && r.y < Screen.height && r.y + r.height > 0; }
		static void Draw(Texture image) { if (image != null) Host.Images.Add(image); }

		/// <summary>
		/// Reports a click on the frame the button is pressed, where Unity's GUI.Button returns
		/// true when the press is released over it.
		/// </summary>
		public static bool Button(Rect position, string text) { return Input.GetMouseButtonDown(0) && Under(position); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { Draw(image); return Input.GetMouseButtonDown(0) && Under(position); }
		public static bool RepeatButton(Rect position, Texture image, GUIStyle style) { Draw(image); return Input.GetMouseButton(0) && Under(position); }
		public static void Label(Rect position, string text) { if (OnScreen(position)) Host.Labels.Add(text); }
		public static void Label(Rect position, string text, GUIStyle style) { if (OnScreen(position)) Host.Labels.Add(text); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float farClipPlane = 1000;

		// The first active camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera != null) return go.camera;
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			float t = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 d = new Vector3((p.x / Screen.width * 2 - 1) * t * aspect, (p.y / Screen.height * 2 - 1) * t, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	public class Collider : Component
	{
		// The rigidbody on this object or the nearest parent.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody != null) return t.rigidbody;
				return null;
			}
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
		public Collision(GameObject other, params ContactPoint[] contacts) { gameObject = other; this.contacts = contacts; }
	}

	public static class Physics
	{
		// Tests the ray against the colliders of active objects, each a box at the transform's
		// position with the transform's scale as its size; the nearest hit within maxDistance wins.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			float best = maxDistance;
			foreach (GameObject go in Host.objects)
			{
				Collider c = go.GetComponent<Collider>();
				if (c == null || !go.activeInHierarchy) continue;
				Vector3 min = go.transform.position - go.transform.localScale / 2, max = go.transform.position + go.transform.localScale / 2;
				// With near starting at 0, a ray starting inside a box hits it at distance 0,
				// while Unity's Raycast skips colliders containing the origin.
				float near = 0, far = best;
				bool miss = false;
				for (int a = 0; a < 3 && !miss; a++)
				{
					float o = a == 0 ? ray.origin.x : a == 1 ? ray.origin.y : ray.origin.z;
					float d = a == 0 ? ray.direction.x : a == 1 ? ray.direction.y : ray.direction.z;
					float lo = a == 0 ? min.x : a == 1 ? min.y : min.z, hi = a == 0 ? max.x : a == 1 ? max.y : max.z;
					if (Math.Abs(d) < 1e-8f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					miss = near > far;
				}
				if (miss) continue;
				best = near;
				hit.collider = c;
				hit.distance = near;
				hit.point = ray.origin + ray.direction * near;
			}
			return hit.collider != null;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public bool isKinematic;
	}

	public class WheelCollider : Component
	{
		/// <summary>
		/// rpm is writable here and never moved by motorTorque, where in Unity it is read-only and
		/// set by the simulation.
		/// </summary>
		public float motorTorque, brakeTorque, steerAngle, rpm;
	}

	public class AudioSource : Behaviour
	{
		float playAt = -1;
		public void Play() { playAt = Time.time; }
		public void PlayDelayed(float delay) { playAt = Time.time + delay; }
		/// <summary>
		/// Once Time.time reaches the play time this stays true, with no clip to finish and no
		/// Stop, where Unity reports false when the clip ends.
		/// </summary>
		public bool isPlaying { get { return playAt >= 0 && Time.time >= playAt; } }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public static class Handheld
	{
		public static int vibrations;
		public static void Vibrate() { vibrations++; Console.WriteLine("[device] vibrate"); }
	}

	public class AndroidJavaClass
	{
		public static readonly List<string> calls = new List<string>();
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public void CallStatic(string methodName, params object[] args)
		{
			calls.Add(className + "." + methodName);
			Console.WriteLine("[android] " + className + "." + methodName);
		}
	}
}
