// Stand-in for the engine's components and services (UnityEngine): camera, renderers and
// placeholder art (a sprite is a name and a size), 2D colliders and bodies, sound, text, time,
// input, saved settings, the log and the social platform hook.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>
		/// Finds the camera by the object name Main Camera, unlike Unity, which takes the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => GameObject.Find("Main Camera")?.GetComponent<Camera>();

		float halfWidth => orthographicSize * Screen.width / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / halfWidth / 2 + 0.5f, (p.y - c.y) / orthographicSize / 2 + 0.5f, p.z - c.z);
		}
	}

	public class Sprite : Object
	{
		public Bounds bounds;
		public Rect rect;

		public Sprite(string name, float width, float height)
		{
			this.name = name;
			bounds = new Bounds(Vector3.zero, new Vector3(width, height, 0));
			rect = new Rect(width * 100, height * 100);
		}
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		[NonSerialized] Material instance;
		public Material material => instance ??= new Material();

		internal Vector3 size
		{
			get
			{
				Vector3 s = GetComponent<SpriteRenderer>()?.sprite?.bounds.size ?? Vector3.one, k = transform.lossyScale;
				return new Vector3(Math.Abs(s.x * k.x), Math.Abs(s.y * k.y), 0);
			}
		}

		public Bounds bounds
		{
			get
			{
				float a = transform.rotation.eulerAngles.z / Mathf.Rad2Deg, c = Math.Abs((float)Math.Cos(a)), s = Math.Abs((float)Math.Sin(a));
				return new Bounds(transform.position, new Vector3(size.x * c + size.y * s, size.x * s + size.y * c, 0));
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Collider2D : Behaviour
	{
		// The corners of the sprite's box, scaled and turned with the object's z rotation.
		Vector3[] Corners()
		{
			Vector3 h = (GetComponent<Renderer>()?.size ?? Vector3.one) * 0.5f, c = transform.position;
			Quaternion r = Quaternion.Euler(0, 0, transform.rotation.eulerAngles.z);
			return new[] { c + r * new Vector3(-h.x, -h.y, 0), c + r * new Vector3(h.x, -h.y, 0), c + r * new Vector3(h.x, h.y, 0), c + r * new Vector3(-h.x, h.y, 0) };
		}

		static bool Separated(Vector3[] a, Vector3[] b, Vector3 edge)
		{
			Vector3 n = new Vector3(-edge.y, edge.x, 0);
			float aMin = float.MaxValue, aMax = float.MinValue, bMin = float.MaxValue, bMax = float.MinValue;
			foreach (Vector3 p in a) { float d = p.x * n.x + p.y * n.y; aMin = Math.Min(aMin, d); aMax = Math.Max(aMax, d); }
			foreach (Vector3 p in b) { float d = p.x * n.x + p.y * n.y; bMin = Math.Min(bMin, d); bMax = Math.Max(bMax, d); }
			return aMax < bMin || bMax < aMin;
		}

		// Boxes overlap unless one of their four edge directions separates them.
		internal bool Overlaps(Collider2D other) => Overlaps(other.Corners()) && other.Overlaps(Corners());
		internal bool Contains(Vector3 point) => Overlaps(new[] { point });

		bool Overlaps(Vector3[] b)
		{
			Vector3[] a = Corners();
			return !Separated(a, b, a[1] - a[0]) && !Separated(a, b, a[3] - a[0]);
		}
	}

	public class BoxCollider2D : Collider2D { }

	public class Rigidbody2D : Component
	{
		internal Vector3 velocity;
		/// <summary>
		/// Adds force times one frame's time to the velocity, with no mass and no gravity, unlike
		/// Unity, which divides by mass and applies gravity by default.
		/// </summary>
		public void AddForce(Vector2 force) => velocity = velocity + (Vector3)force * Engine.FrameTime;
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		internal float played;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			played = 0;
			isPlaying = true;
		}

		public void Stop() => isPlaying = false;
		public void Pause() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>
	/// Plays nothing, unlike Unity's Animator, which runs its controller.
	/// </summary>
	public class Animator : Behaviour { }

	public enum FontStyle { Normal, Bold }

	public class GUIText : Behaviour
	{
		public string text = "";
		public FontStyle fontStyle;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		internal static double now;
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float timeSinceLevelLoad => (float)now;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory until Engine.Reset, unlike Unity, which saves them between
		/// runs.
		/// </summary>
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int v) ? v : defaultValue;
		public static int GetInt(string key) => GetInt(key, 0);
		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed, unlike Unity, which reports the device's size.
		/// </summary>
		public static int width = 1080, height = 1920;
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static bool buttonDown, buttonUp;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		/// <summary>
		/// Ignores the button index, unlike Unity, which tells buttons apart.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => buttonDown;
		public static bool GetMouseButtonUp(int button) => buttonUp;

		internal static void EndFrame()
		{
			keys.Clear();
			buttonDown = buttonUp = false;
		}
	}

	public static class Social
	{
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}
}
