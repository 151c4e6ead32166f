// Stand-in for the Unity engine (assembly UnityEngine), which can't be had here: the types and
// members that the level scene's scripts and the example host call, no more. Engine is the engine's
// own part, which scripts never call: it holds the loaded scene, runs its player loop a frame at a
// time, and keeps what a frame drew and what was played, asked for and reported, for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> scene = new List<GameObject> ();
		public static readonly List<Drawn> drawn = new List<Drawn> ();
		public static readonly List<string> events = new List<string> ();
		// The tap (screen pixels, from the top left) and the key of the next frame.
		public static Vector3? tap;
		public static KeyCode? key;

		class Routine
		{
			public IEnumerator body;
			public float wait;
			public int frame;
		}

		static readonly List<Routine> routines = new List<Routine> ();
		static int frameCount;

		// Empties the scene; the objects made after it are the next scene's.
		public static void Unload ()
		{
			scene.Clear ();
			routines.Clear ();
			drawn.Clear ();
		}

		public static void Frame (float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			drawn.Clear ();
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject gameObject in scene) {
				foreach (Component component in gameObject.components) {
					if (component is MonoBehaviour) {
						behaviours.Add ((MonoBehaviour)component);
					}
				}
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				if (behaviour.gameObject.activeInHierarchy && !behaviour.awoken) {
					behaviour.awoken = true;
					// Awake and Start both wait for the next frame here; Unity calls Awake on an
					// active object while AddComponent runs.
					behaviour.Send ("Awake");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				if (behaviour.gameObject.activeInHierarchy && behaviour.awoken && !behaviour.started) {
					behaviour.started = true;
					behaviour.Send ("Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				if (behaviour.gameObject.activeInHierarchy && behaviour.started) {
					behaviour.Send ("Update");
				}
			}
			foreach (Routine routine in routines.ToArray ()) {
				if (routine.frame == frameCount || (routine.wait -= Time.deltaTime) > 0) {
					continue;
				}
				if (routine.body.MoveNext ()) {
					routine.wait = WaitOf (routine.body.Current);
				} else {
					routines.Remove (routine);
				}
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				if (behaviour.gameObject.activeInHierarchy && behaviour.started) {
					GUI.matrix = Matrix4x4.identity;
					// OnGUI is sent once a frame here, where Unity sends it for each GUI event, at
					// least for layout and for repaint.
					behaviour.Send ("OnGUI");
				}
			}
			tap = null;
			key = null;
		}

		internal static void StartCoroutine (IEnumerator body)
		{
			if (body.MoveNext ()) {
				routines.Add (new Routine { body = body, wait = WaitOf (body.Current), frame = frameCount });
			}
		}

		static float WaitOf (object yielded)
		{
			WaitForSeconds wait = yielded as WaitForSeconds;
			return wait == null ? 0 : wait.seconds;
		}

		// Keeps what the GUI drew, in screen pixels, and tells whether the frame's tap falls in it.
		internal static bool Draw (string what, Rect position)
		{
			Vector3 from = GUI.matrix.MultiplyPoint3x4 (new Vector3 (position.x, position.y, 0));
			Vector3 to = GUI.matrix.MultiplyPoint3x4 (new Vector3 (position.x + position.width, position.y + position.height, 0));
			Rect screen = new Rect (from.x, from.y, to.x - from.x, to.y - from.y);
			drawn.Add (new Drawn { what = what, rect = screen });
			return tap.HasValue && screen.Contains (tap.Value);
		}
	}

	public class Drawn
	{
		public string what;
		public Rect rect;

		public override string ToString ()
		{
			return what + " at " + rect;
		}
	}

	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}

		// The active object of that name, or null.
		public static GameObject Find (string name)
		{
			foreach (GameObject gameObject in Engine.scene) {
				if (gameObject.name == name && gameObject.activeInHierarchy) {
					return gameObject;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
	}

	// A ray passes a disabled collider.
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		public AudioSource audio {
			get { return gameObject.GetComponent<AudioSource> (); }
		}

		public void StartCoroutine (IEnumerator routine)
		{
			// These routines belong to no behaviour and end only on Unload; Unity stops a
			// behaviour's coroutines when its object is deactivated.
			Engine.StartCoroutine (routine);
		}

		internal void Send (string message)
		{
			// A Start written as an IEnumerator is only called here and its enumerator dropped,
			// where Unity runs it as a coroutine.
			MethodInfo method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method != null) {
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	// A clip plays until the source is stopped: placeholders have no length.
	public class AudioSource : Component
	{
		bool playing;

		public void PlayOneShot (AudioClip clip)
		{
			playing = true;
			Debug.Log ("sound " + clip.name);
		}

		public void Stop ()
		{
			if (playing) {
				Debug.Log ("audio stopped");
			}
			playing = false;
		}
	}

	// Blank placeholders: they have a name and nothing else.
	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class GUIStyle
	{
		public string name;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void DrawTexture (Rect position, Texture image)
		{
			Engine.Draw ("texture " + image.name, position);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Engine.Draw ("label \"" + text.Replace ("\n", "\\n") + "\" " + style.normal.textColor, position);
		}

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			bool clicked = Engine.Draw ("button " + style.name, position);
			if (clicked) {
				Engine.tap = null;   // the click is used: no later button takes it
			}
			return clicked;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			// Messages only join Engine.events for the host to print; Unity writes them to its
			// console.
			Engine.events.Add (message.ToString ());
		}
	}

	public static class PlayerPrefs
	{
		// In memory only; the host lists it.
		public static readonly SortedDictionary<string, int> stored = new SortedDictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			return stored.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			stored [key] = value;
		}
	}

	public static class Application
	{
		// The scenes of the build, by index; the host loads the one asked for.
		public static string[] levels = new string[0];
		/// <summary>
		/// Settable here; Unity's loadedLevel is read-only.
		/// </summary>
		public static int loadedLevel;
		public static string requestedLevel;

		public static void LoadLevel (int index)
		{
			LoadLevel (levels [index]);
		}

		public static void LoadLevel (string name)
		{
			requestedLevel = name;
			Debug.Log ("scene " + name + " asked for");
		}

		public static void OpenURL (string url)
		{
			// Only logged; Unity opens the address.
			Debug.Log ("open " + url);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// Settable here; Unity's Screen.width and height are read-only.
		/// </summary>
		public static int width;
		public static int height;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.key == key;
		}
	}

	public static class Mathf
	{
		public static int CeilToInt (float f)
		{
			return (int)Math.Ceiling (f);
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public struct Vector3
	{
		public static readonly Vector3 zero = new Vector3 (0, 0, 0);
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString ()
		{
			// Components are printed in full, where Unity rounds them to a fixed number of
			// decimals; the tests' expected text follows this form.
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion (0, 0, 0, 1);
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ", " + z + ", " + w + ")";
		}
	}

	public struct Matrix4x4
	{
		public static readonly Matrix4x4 identity = TRS (Vector3.zero, Quaternion.identity, new Vector3 (1, 1, 1));
		float[] m;   // the top three rows, four columns each; the last row is 0 0 0 1

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s)
		{
			float x = q.x, y = q.y, z = q.z, w = q.w;
			return new Matrix4x4 { m = new float[] {
				(1 - 2 * (y * y + z * z)) * s.x, 2 * (x * y - z * w) * s.y, 2 * (x * z + y * w) * s.z, pos.x,
				2 * (x * y + z * w) * s.x, (1 - 2 * (x * x + z * z)) * s.y, 2 * (y * z - x * w) * s.z, pos.y,
				2 * (x * z - y * w) * s.x, 2 * (y * z + x * w) * s.y, (1 - 2 * (x * x + y * y)) * s.z, pos.z } };
		}

		public Vector3 MultiplyPoint3x4 (Vector3 p)
		{
			return new Vector3 (m [0] * p.x + m [1] * p.y + m [2] * p.z + m [3],
				m [4] * p.x + m [5] * p.y + m [6] * p.z + m [7],
				m [8] * p.x + m [9] * p.y + m [10] * p.z + m [11]);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public struct Color
	{
		public static readonly Color black = new Color (0, 0, 0, 1);
		public static readonly Color red = new Color (1, 0, 0, 1);
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString ()
		{
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}
}
