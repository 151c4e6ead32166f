// The example host: it builds the level scene's objects as the scene file would hold them, plays the
// engine's part on the Unity stand-in (a 2048x1536 screen, frames of a fixed length) and feeds the
// scene taps, shots, keys and time from typed commands, one a line.
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Host
{
	public const string LevelScene = "Level";
	/// <summary>
	/// Each frame counts as this many seconds, so wait 1 runs Math.Ceiling(1 / 0.125) = 8 frames.
	/// </summary>
	const float FrameLength = 0.125f;
	/// <summary>
	/// Pigeons per level, Level1 to Level6 at index n - 1; of Level5's eight, only the first four
	/// start active.
	/// </summary>
	static readonly int[] Targets = { 1, 2, 2, 4, 8, 20 };

	public static void Main ()
	{
		Host host = new Host ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// A missing word overruns words, and a bad number or an unknown command throws
			// FormatException; both print the usage, and reading goes on.
			try {
				Console.WriteLine (host.Run (line));
			} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
				Console.WriteLine ("commands: pref KEY VALUE, prefs, load, click NAME, shoot NAME, key NAME, wait SECONDS, objects");
			}
		}
	}

	public Host ()
	{
		Screen.width = 2048;
		Screen.height = 1536;
		// The level scene is index 2 here, and Load sets Application.loadedLevel from it.
		Application.levels = new string[] { "Menu", "Levels", LevelScene };
	}

	// Runs one command; returns what it says, what the last frame drew and what happened since.
	public string Run (string line)
	{
		string[] words = line.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		StringBuilder said = new StringBuilder ();
		switch (words.Length == 0 ? "" : words [0]) {
		case "pref":
			PlayerPrefs.SetInt (words [1], int.Parse (words [2]));
			break;
		case "prefs":
			foreach (var pref in PlayerPrefs.stored) {
				said.AppendLine (pref.Key + " = " + pref.Value);
			}
			break;
		case "load":
			Load ();
			break;
		case "click":
			// Engine.drawn holds only the last frame's drawing, so only a button that frame drew
			// can be clicked.
			Drawn button = Engine.drawn.FindLast (d => d.what == "button " + words [1]);
			if (button == null) {
				said.AppendLine ("no button " + words [1] + " on screen");
				break;
			}
			// The tap is the button's centre in screen pixels: a rect (100, 200, 50, 40) gives
			// (125, 220), which the next frame's GUI.Button calls test.
			Engine.tap = new Vector3 (button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2, 0);
			Frame ();
			break;
		case "shoot":
			// Find sees only active objects, so a pigeon of a hidden level, or one not yet shown,
			// counts as missed.
			GameObject target = GameObject.Find (words [1]);
			Collider collider = target == null ? null : target.GetComponent<Collider> ();
			if (collider == null || !collider.enabled) {
				said.AppendLine ("the shot missed");
				break;
			}
			RaycastHit hit = new RaycastHit { collider = collider, point = target.transform.position };
			target.GetComponent<AS_BulletHiter> ().OnHit (hit, new AS_Bullet ());
			Frame ();
			break;
		case "key":
			Engine.key = (KeyCode)Enum.Parse (typeof (KeyCode), words [1]);
			Frame ();
			break;
		case "wait":
			float seconds = float.Parse (words [1], CultureInfo.InvariantCulture);
			// The number of frames is the ceiling of seconds / 0.125: wait 0.1 runs 1, wait 35.875
			// runs 287, and wait 0 runs none.
			for (int frame = 0; frame < Math.Ceiling (seconds / FrameLength); frame++) {
				Frame ();
			}
			break;
		case "objects":
			foreach (GameObject gameObject in Engine.scene) {
				if (gameObject.activeInHierarchy) {
					said.AppendLine (gameObject.name + " " + gameObject.transform.position + " " + gameObject.transform.rotation);
				}
			}
			break;
		default:
			throw new FormatException ();
		}
		foreach (Drawn drawn in Engine.drawn) {
			said.AppendLine ("  " + drawn);
		}
		foreach (string happened in Engine.events) {
			said.AppendLine ("* " + happened);
		}
		// Cleared so that each command reports only what happened since the one before.
		Engine.events.Clear ();
		return said.ToString ();
	}

	// Runs a frame, then loads the scene that it asked for: the level scene afresh, or none.
	void Frame ()
	{
		Engine.Frame (FrameLength);
		// The request is cleared first because Load runs a frame of its own, which would otherwise
		// see the same request and reload without end.
		string asked = Application.requestedLevel;
		Application.requestedLevel = null;
		if (asked == LevelScene) {
			Load ();
		} else if (asked != null) {
			// Only the level scene is built here, so any other scene leaves an empty one that
			// draws nothing.
			Engine.Unload ();
		}
	}

	void Load ()
	{
		// Every GameObject adds itself to Engine.scene when it is made, so the old scene is
		// emptied first.
		Engine.Unload ();
		Application.loadedLevel = Array.IndexOf (Application.levels, LevelScene);
		Build ();
		Frame ();
	}

	static void Build ()
	{
		LevelController levels = new GameObject ("LevelController").AddComponent<LevelController> ();
		GameObject gui = new GameObject ("GUI");
		gui.AddComponent<AudioSource> ();
		Placeholders (gui.AddComponent<GUI_Controller> ());
		Placeholders (gui.AddComponent<Timer> ());
		gui.AddComponent<DeathCounter> ();
		gui.AddComponent<Score> ();

		levels.Player = new GameObject ("Player").transform;
		levels.LevelOnePos = Marker ("LevelOnePos", new Vector3 (10, 0, 5), Quaternion.identity);
		levels.LevelThreePos = Marker ("LevelThreePos", new Vector3 (-20, 3, 40), new Quaternion (0, 0.6f, 0, 0.8f));
		GameObject[] level = new GameObject[6];
		GameObject[] fifth = new GameObject[9];
		for (int n = 1; n <= 6; n++) {
			level [n - 1] = new GameObject ("Level" + n);
			for (int i = 1; i <= Targets [n - 1]; i++) {
				// Level5's pigeons are plain Pigeon1 to Pigeon8; the rest read like Level3Pigeon2.
				GameObject pigeon = Shootable ((n == 5 ? "" : "Level" + n) + "Pigeon" + i, new Vector3 (n * 10, 5, i));
				pigeon.tag = "Enemy";
				pigeon.transform.parent = level [n - 1].transform;
				if (n == 5) {
					// fifth is indexed from 1, so it has nine slots and slot 0 stays null; slots 5
					// to 8 go to LevelFiveController.
					fifth [i] = pigeon;
					pigeon.SetActive (i <= 4);
				}
			}
		}
		levels.Level1 = level [0];
		levels.Level2 = level [1];
		levels.Level3 = level [2];
		levels.Level4 = level [3];
		levels.Level5 = level [4];
		levels.Level6 = level [5];
		LevelFiveController five = level [4].AddComponent<LevelFiveController> ();
		five.Pigeon5 = fifth [5];
		five.Pigeon6 = fifth [6];
		five.Pigeon7 = fifth [7];
		five.Pigeon8 = fifth [8];
		Shootable ("Tree", new Vector3 (0, 0, 30));
	}

	static GameObject Shootable (string name, Vector3 position)
	{
		GameObject shootable = new GameObject (name);
		shootable.transform.position = position;
		shootable.AddComponent<Collider> ();
		shootable.AddComponent<Hit_Body> ();
		return shootable;
	}

	static Transform Marker (string name, Vector3 position, Quaternion rotation)
	{
		Transform marker = new GameObject (name).transform;
		marker.position = position;
		marker.rotation = rotation;
		return marker;
	}

	// Each texture, style and clip of a script: a blank placeholder named after its field.
	static void Placeholders (MonoBehaviour script)
	{
		// GetFields without arguments gives public fields only; private ones stay unset.
		foreach (FieldInfo field in script.GetType ().GetFields ()) {
			if (field.FieldType == typeof (GUIStyle)) {
				field.SetValue (script, new GUIStyle { name = field.Name });
			} else if (field.FieldType == typeof (Texture) || field.FieldType == typeof (AudioClip)) {
				// The blank carries the field's name, so logs read like texture star3 or sound
				// btnsound.
				UnityEngine.Object blank = (UnityEngine.Object)Activator.CreateInstance (field.FieldType);
				blank.name = field.Name;
				field.SetValue (script, blank);
			}
		}
	}
}
