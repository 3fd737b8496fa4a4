// Stands in for the Unity engine, which no registry serves: a plain scene of live objects, the frames
// that call their scripts, and the part of Unity's API that the game's scripts and the example call.
// No physics and no renderer: the host reports touches and contacts, and velocities are only kept.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A copy of the object and of each component with its field values, in the scene.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = (GameObject)original, copy = new GameObject (from.name + "(Clone)");
			foreach (Component c in from.components.Where (c => !(c is Transform))) {
				Component part = (Component)c.MemberwiseClone ();
				part.gameObject = copy;
				copy.components.Add (part);
			}
			copy.transform.localScale = from.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// The object leaves the scene: no more Find and no more calls; it stays readable.
		public static void Destroy (Object obj)
		{
			GameObject.scene.Remove (obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = (Transform)AddComponent (typeof (Transform));
			scene.Add (this);
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent (typeof (T));
		}

		public static GameObject Find (string name)
		{
			return scene.FirstOrDefault (o => o.name == name);
		}

		// Calls the method, public or private, on each script of the object while the object is live.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
				if (scene.Contains (this))
					b.call (methodName, value);
		}

		// One frame: Start once on each script not yet started, then FixedUpdate, then Update.
		// Objects made during the frame begin in the next one.
		public static void frame ()
		{
			GameObject[] live = scene.ToArray ();
			foreach (GameObject o in live)
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().Where (b => !b.started).ToArray ()) {
					b.started = true;
					b.call ("Start", null);
				}
			foreach (GameObject o in live)
				o.SendMessage ("FixedUpdate");
			foreach (GameObject o in live)
				o.SendMessage ("Update");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		internal void call (string method, object value)
		{
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}

	// A child keeps its offset from its parent.
	public class Transform : Component
	{
		public Transform parent;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		Vector3 offset;

		public Vector3 position {
			get { return parent == null ? offset : parent.position + offset; }
			set { offset = parent == null ? value : value - parent.position; }
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Sprite
	{
		public Texture2D texture;

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot)
		{
			// Rect and pivot are ignored here, unlike Unity, which cuts the sprite from that
			// rectangle around the pivot.
			return new Sprite { texture = texture };
		}
	}

	public class Texture2D : Object
	{
	}

	public static class Resources
	{
		// There is no art: a blank placeholder texture named by its path.
		public static Object Load (string path)
		{
			// Any path gives a texture, unlike Unity, which gives null for a missing resource.
			return new Texture2D { name = path };
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString ()
		{
			return string.Format ("({0:0.###}, {1:0.###})", x, y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString ()
		{
			return string.Format ("({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
		}
	}

	// Kept as its Euler angles, in degrees.
	public struct Quaternion
	{
		/// <summary>
		/// Angles read back as set, so -90 stays -90; Unity stores a rotation and reads back 0 to
		/// 360, giving 270.
		/// </summary>
		public Vector3 eulerAngles;

		public static Quaternion identity {
			get { return new Quaternion (); }
		}
	}

	public struct Rect
	{
		public Rect (float x, float y, float width, float height)
		{
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white {
			get { return new Color (1, 1, 1, 1); }
		}

		public static Color grey {
			get { return new Color (0.5f, 0.5f, 0.5f, 1); }
		}

		public override string ToString ()
		{
			return string.Format ("RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI * 2 / 360;
		public const float Rad2Deg = 1 / Deg2Rad;

		public static float Abs (float f) { return Math.Abs (f); }
		public static float Atan (float f) { return (float)Math.Atan (f); }
		public static float Cos (float f) { return (float)Math.Cos (f); }
		public static float Sin (float f) { return (float)Math.Sin (f); }
		public static float Sqrt (float f) { return (float)Math.Sqrt (f); }
		public static float Ceil (float f) { return (float)Math.Ceiling (f); }
		public static float Floor (float f) { return (float)Math.Floor (f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		// From min up to max, max left out.
		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	// A phone held upright.
	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}

	public enum KeyCode
	{
		Escape
	}

	// Set by the host: where the touch is, and the keys pressed for the next frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static List<KeyCode> keys = new List<KeyCode> ();

		public static bool GetKeyDown (KeyCode key)
		{
			return keys.Contains (key);
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		// Set by LoadLevel; the host loads it at the end of the frame or message.
		public static int next_level = -1;
		public static bool quit;

		public static void LoadLevel (int level)
		{
			next_level = level;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open " + url);
		}

		public static void Quit ()
		{
			if (!quit)
				Console.WriteLine ("quit");
			quit = true;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}
}
