// Stand-in for the Unity engine's components and services: rendering, colliders, camera and
// raycasts, sound, animation, input, time, logging, saves, scenes and web requests. Nothing is
// drawn or heard; each part keeps the state the scripts read back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public readonly float width, height;
		public Sprite(string name, float width = 100, float height = 100) { this.name = name; this.width = width; this.height = height; }
	}

	public class Renderer : Behaviour
	{
		public int sortingOrder;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public override Bounds bounds
		{
			// Size is the sprite's pixels at 100 per unit, centred on the position; Unity also
			// applies the transform's scale and the sprite's pivot.
			get { return new Bounds(transform.position, sprite == null ? Vector3.zero : new Vector3(sprite.width / Camera.PixelsPerUnit, sprite.height / Camera.PixelsPerUnit, 0)); }
		}
	}

	public class Collider : Behaviour
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
	}
	public class BoxCollider : Collider { }
	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D { public Vector2 size = new Vector2(1, 1); }

	public class Camera : Behaviour
	{
		public const float PixelsPerUnit = 100f;
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects.ToArray())
					if (go.activeInHierarchy && go.tag == "MainCamera" && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 cam = transform.position;
			// Maps pixels linearly at 100 per unit around the screen centre, where Unity uses the
			// camera's projection: with the camera at (0,0), screen (420,380) gives (1,-1).
			return new Vector3(cam.x + (p.x - Screen.width / 2f) / PixelsPerUnit, cam.y + (p.y - Screen.height / 2f) / PixelsPerUnit, cam.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 cam = transform.position;
			return new Vector3((p.x - cam.x) * PixelsPerUnit + Screen.width / 2f, (p.y - cam.y) * PixelsPerUnit + Screen.height / 2f, p.z - cam.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 o = ScreenToWorldPoint(new Vector3(p.x, p.y, 0));
			return new Ray(o, new Vector3(0, 0, 1));
		}
	}

	public static class Physics
	{
		// Hits the enabled collider on an active object under the ray's point, nearest the camera.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			Collider best = null;
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				Collider c = go.GetComponent<Collider>();
				if (c == null || !c.enabled) continue;
				Vector3 p = go.transform.position + c.center;
				// The ray's direction is ignored: a collider counts if it lies ahead in z and its
				// unscaled box holds the ray's x and y, unlike Unity's physics.
				if (p.z < ray.origin.z || p.z - ray.origin.z > maxDistance) continue;
				if (Math.Abs(ray.origin.x - p.x) > c.size.x / 2 || Math.Abs(ray.origin.y - p.y) > c.size.y / 2) continue;
				if (best == null || p.z <= best.transform.position.z + best.center.z) best = c;
			}
			if (best == null) return false;
			hit.collider = best;
			return true;
		}
	}

	public class AudioClip : Object
	{
		public readonly float length;
		public AudioClip(string name, float length = 1f) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		public float volume = 1f;
		public AudioClip clip;
		bool playing;
		float startedAt;
		public bool isPlaying { get { return playing && (loop || clip == null || Time.time - startedAt < clip.length); } }
		public void Play() { playing = true; startedAt = Time.time; }
		public void Stop() { playing = false; }
		/// <summary>
		/// Acts as Stop, whereas Unity keeps a paused source's place so UnPause can resume it.
		/// </summary>
		public void Pause() { playing = false; }
	}

	public class AnimationState
	{
		public float speed = 1f, time, length = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		public AnimationState this[string clip]
		{
			get
			{
				// Any name gets a state on first use; Unity returns null for a clip the Animation
				// lacks.
				if (!states.TryGetValue(clip, out AnimationState s)) states[clip] = s = new AnimationState();
				return s;
			}
		}
		public void Play(string clip) { playing = clip; }
		public void Stop(string clip) { if (playing == clip) playing = null; }
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public float startLifetime = 1f;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static int mouseDownFrame = -1;
		/// <summary>
		/// Only button 0 can report a press, unlike Unity, which also reports the other mouse
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDownFrame == Engine.frame; }
		public static Vector3 mousePosition { get { return Engine.MousePosition; } }
		public static int touchCount { get { return Engine.Touches.Count; } }
		public static Touch GetTouch(int index) { return Engine.Touches[index]; }
		public static Vector3 acceleration { get { return Engine.Acceleration; } }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 640 by 960 screen, where Unity reports the real one.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.DeltaTime; } }
		public static float time { get { return Engine.time; } }
		public static int frameCount { get { return Engine.frame; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log?.Invoke(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Log("Warning: " + message); }
		public static void LogError(object message) { Log("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		internal static void Load()
		{
			values.Clear();
			if (Engine.PrefsFile == null || !File.Exists(Engine.PrefsFile)) return;
			foreach (string line in File.ReadAllLines(Engine.PrefsFile))
			{
				string[] f = line.Split('\t');
				if (f.Length < 3) continue;
				values[f[1]] = f[0] == "i" ? int.Parse(f[2]) : f[0] == "f" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
			}
		}

		static void Set(string key, object value)
		{
			values[key] = value;
			if (Engine.PrefsFile == null) return;
			List<string> lines = new List<string>();
			foreach (var kv in values)
				lines.Add((kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(Engine.PrefsFile, lines);
		}

		static T Get<T>(string key, T def) { return values.TryGetValue(key, out object v) && v is T t ? t : def; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key, int def = 0) { return Get(key, def); }
		public static float GetFloat(string key, float def = 0f) { return Get(key, def); }
		public static string GetString(string key, string def = "") { return Get(key, def); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.SceneName; } }
		public static void LoadLevel(string name) { Engine.RequestScene(name); }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static string dataPath { get { Directory.CreateDirectory(Engine.DataPath); return Engine.DataPath; } }
		public static void CaptureScreenshot(string file)
		{
			// A blank 1x1 PNG: nothing is rendered.
			File.WriteAllBytes(file, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
			Debug.Log("Screenshot " + file);
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.Assets.TryGetValue(path, out Object o) ? o : null; }
	}

	public class WWWForm
	{
		public readonly Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string field, int value) { fields[field] = value.ToString(); }
		public void AddField(string field, string value) { fields[field] = value; }
	}

	public class WWW
	{
		readonly int doneFrame;
		public readonly string url;
		public string text { get; }
		public bool isDone { get { return Time.frameCount >= doneFrame; } }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			text = GameServer.Receive(url, form);
			doneFrame = Time.frameCount + 1;
		}
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	public class PropertyAttribute : Attribute { }
	public class SerializeField : Attribute { }
	public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
	public class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute(int minLines, int maxLines) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Engine.SceneName }; }
		public static void LoadScene(string name) { Engine.RequestScene(name); }
	}
}
