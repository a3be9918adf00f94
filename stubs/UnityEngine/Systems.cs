// Stand-in for the Unity engine, not the engine: time, input, screen, prefs, resources, GUI, sound,
// physics and rendering, with only the members the game's scripts, the example and the tests call.
// Nothing is drawn or heard: the GUI records what each frame draws and each sound is printed.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time { get { return (float)Host.now; } }
		public static float timeSinceLevelLoad { get { return (float)(Host.now - Host.levelStart); } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>One finger and the keys, set by the host for the next frame; the finger also moves the mouse, as on a phone.</summary>
	public static class Input
	{
		static Touch? finger;
		static HashSet<string> keys = new HashSet<string>();
		public static Vector3 mousePosition;

		public static void SetTouch(TouchPhase phase, float x, float y)
		{
			finger = new Touch { position = new Vector2(x, y), phase = phase };
			mousePosition = new Vector3(x, y, 0);
		}
		public static void SetKey(string name) { keys.Add(name.ToLower()); }
		internal static void EndFrame()
		{
			keys.Clear();
			if (finger != null)
				finger = finger.Value.phase == TouchPhase.Ended ? (Touch?)null : new Touch { position = finger.Value.position, phase = TouchPhase.Stationary };
		}
		internal static bool Tapped(Rect r)
		{
			return finger != null && finger.Value.phase == TouchPhase.Ended && r.Contains(new Vector2(finger.Value.position.x, Screen.height - finger.Value.position.y));
		}

		public static int touchCount { get { return finger == null ? 0 : 1; } }
		public static Touch GetTouch(int index) { return finger.Value; }
		public static bool GetMouseButtonDown(int button) { return touchCount > 0 && finger.Value.phase == TouchPhase.Began; }
		public static bool GetMouseButton(int button) { return touchCount > 0 && finger.Value.phase != TouchPhase.Ended; }
		public static bool GetMouseButtonUp(int button) { return touchCount > 0 && finger.Value.phase == TouchPhase.Ended; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key.ToString().ToLower()); }
		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		public static bool GetKey(string name) { return keys.Contains(name); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
	}

	public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

	public static class Application
	{
		public static bool isEditor;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// <summary>At the end of the frame the scene is cleared and the level that the host registered under that name is built.</summary>
		public static void LoadLevel(string name) { Host.nextLevel = name; }
		public static void Quit() { Debug.Log("Application.Quit"); Host.quit = true; }
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Resources
	{
		/// <summary>A texture named after Resources/PATH.png in the output folder, with the PNG's size; null when there is no such file.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
				return null;
			byte[] png = File.ReadAllBytes(file);
			Func<int, int> word = i => png[i] << 24 | png[i + 1] << 16 | png[i + 2] << 8 | png[i + 3];
			return new Texture2D(word(16), word(20)) { name = Path.GetFileName(path) };
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUIStyle
	{
		public string name = "";
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public enum EventType { Repaint = 7 }

	/// <summary>The event OnGUI handles: the stand-in calls OnGUI once a frame, for its repaint.</summary>
	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	/// <summary>Records what each frame draws, as "KIND (x,y,width,height) WHAT" in screen pixels from the top left.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static int depth;

		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, "\"" + text + "\""); }
		public static void Box(Rect position, string text) { Draw("Box", position, "\"" + text + "\""); }
		public static void DrawTexture(Rect position, Texture image) { Draw("Texture", position, image == null ? "null" : image.name); }
		/// <summary>True on the frame a tap ends inside the button.</summary>
		public static bool Button(Rect position, string text, GUIStyle style) { return Draw("Button", position, style.name); }
		public static bool Button(Rect position, Texture image) { return Draw("Button", position, image.name); }

		static bool Draw(string kind, Rect position, string what)
		{
			Rect onScreen = matrix.Apply(position);
			Host.drawing.Add(kind + " " + onScreen + " " + what);
			return Input.Tapped(onScreen);
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Prints each sound it plays.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float volume = 1;
		public bool isPlaying;

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + (clip == null ? "null" : clip.name) + " on " + gameObject.name + (mute ? " (muted)" : ""));
		}
		public void Play()
		{
			isPlaying = true;
			PlayOneShot(clip);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		/// <summary>The engine's default force mode: the force acts for one physics step.</summary>
		public void AddForce(Vector3 force) { velocity += force * Host.step / mass; }
	}

	public class PhysicMaterial : Object
	{
		public float bounciness;
	}

	public class Collider : Component
	{
		public PhysicMaterial material = new PhysicMaterial();
	}

	/// <summary>Contacts are not computed: the host reports them.</summary>
	public class Collision
	{
		public Collider collider;
		public GameObject gameObject;
		public Transform transform;
		public Collision(GameObject other)
		{
			gameObject = other;
			transform = other.transform;
			collider = other.collider;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		/// <summary>Hits the ground plane y = 0, the only surface the stand-in knows.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			if (ray.direction.y >= 0 || ray.origin.y < 0)
				return false;
			hitInfo.point = ray.origin + ray.direction * (-ray.origin.y / ray.direction.y);
			return true;
		}
	}

	/// <summary>A plain perspective camera.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main { get { return Host.All<Camera>().Find(c => c.enabled && c.tag == "MainCamera"); } }
		public Ray ScreenPointToRay(Vector3 position)
		{
			float t = (float)Math.Tan(fieldOfView * Math.PI / 360);
			Vector3 d = new Vector3((2 * position.x / Screen.width - 1) * t * Screen.width / Screen.height, (2 * position.y / Screen.height - 1) * t, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	public class Material : Object
	{
		public Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
	}

	public class Renderer : Component
	{
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class LineRenderer : Renderer
	{
		public List<Vector3> positions = new List<Vector3>();
		public void SetVertexCount(int count)
		{
			while (positions.Count > count)
				positions.RemoveAt(positions.Count - 1);
			while (positions.Count < count)
				positions.Add(Vector3.zero);
		}
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetColors(Color start, Color end) { }
		public void SetWidth(float start, float end) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
