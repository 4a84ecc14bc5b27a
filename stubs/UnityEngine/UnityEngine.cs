// A plain stand-in for the Unity engine, which no registry serves: only the members that src/ calls,
// and the few, marked "for the player", that player/ needs to drive the scripts.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
		// For the player: set once the object has left the scene; it then compares equal to null.
		public bool destroyed;
		// For the player: what Destroy was called on; it leaves the scene at the end of the frame.
		public static readonly List<Object> destroying = new List<Object> ();

		static bool Dead (Object o)
		{
			return (object)o == null || o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			return Dead (a) || Dead (b) ? Dead (a) && Dead (b) : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return this == o as Object;
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		// Puts a copy of a GameObject into the scene.
		public static T Instantiate<T> (T original) where T : Object
		{
			if (original == null)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.transform.position = (original as GameObject).transform.position;
			Console.WriteLine ("instantiate " + copy.name);
			return copy as T;
		}

		public static void Destroy (Object obj)
		{
			destroying.Add (obj);
		}
	}

	public class GameObject : Object {
		// For the player: the live objects of the loaded scene, in the order they were made.
		public static readonly List<GameObject> scene = new List<GameObject> ();
		// For the player: the scripts attached.
		public readonly List<MonoBehaviour> components = new List<MonoBehaviour> ();
		readonly Transform place = new Transform ();
		// As in the engine, a destroyed object's transform can no longer be read.
		public Transform transform {
			get {
				if (destroyed)
					throw new InvalidOperationException ("The GameObject " + name + " has been destroyed but is still read.");
				return place;
			}
		}

		public GameObject (string name)
		{
			this.name = name;
			scene.Add (this);
		}

		public static GameObject Find (string name)
		{
			return scene.Find (g => g.name == name);
		}

		public T AddComponent<T> () where T : MonoBehaviour, new()
		{
			T script = new T ();
			script.gameObject = this;
			components.Add (script);
			return script;
		}
	}

	public class MonoBehaviour : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform {
		public Vector3 position { get; set; }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	// An orthographic camera at the origin that sees 20 world units from bottom to top.
	public class Camera {
		public static Camera main { get; } = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			float unit = 20f / Screen.height;
			return new Vector3 ((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, position.z);
		}
	}

	// Set by the player.
	public static class Input {
		public static Vector3 mousePosition { get; set; }
	}

	public static class Time {
		public static float deltaTime { get; set; }
	}

	public static class Screen {
		public static int width { get; set; }
		public static int height { get; set; }
	}

	// Records the request; the player carries it out at the end of the frame.
	public static class Application {
		// For the player: the build index asked for, or -1.
		public static int loading = -1;
		public static bool quitting;

		public static void LoadLevel (int index)
		{
			loading = index;
		}

		public static void Quit ()
		{
			quitting = true;
		}
	}

	public static class GUI {
		// For the player: the last box drawn.
		public static Rect boxRect;
		public static string boxText;

		public static void Box (Rect position, string text)
		{
			boxRect = position;
			boxText = text;
		}
	}

	public static class Debug {
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}
}
