// Does the Unity host's part for the game: builds the scenes by build index from blank placeholder
// objects with the scripts of src/ attached, runs the frame loop and delivers the mouse from typed
// commands, one a line: "down X Y", "drag X Y", "up X Y" (screen pixels) and "frames N".
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Player {

	static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
	// The object that the button was pressed on, while it is held.
	static GameObject held;
	static string shown;

	static Player ()
	{
		Screen.width = 1334;
		Screen.height = 1000;
		Time.deltaTime = 1 / 60f;
	}

	public static void Main ()
	{
		Application.quitting = false;
		Load (0);
		string line;
		while (!Application.quitting && (line = Console.ReadLine ()) != null)
			Command (line);
	}

	public static void Command (string line)
	{
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0)
			return;
		if (word [0] == "frames") {
			for (int n = int.Parse (word [1]); n > 0 && !Application.quitting; n--)
				Frame ("OnMouseDrag");
			return;
		}
		Input.mousePosition = new Vector3 (float.Parse (word [1]), float.Parse (word [2]), 0);
		if (word [0] == "down") {
			held = Hit ();
			Frame ("OnMouseDown");
		} else if (word [0] == "drag") {
			Frame ("OnMouseDrag");
		} else if (word [0] == "up") {
			Frame ("OnMouseUp");
			held = null;
		}
	}

	// The top script-carrying object whose 1 by 1 square holds the pointer.
	static GameObject Hit ()
	{
		Vector3 p = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		return GameObject.scene.FindLast (g => g.components.Count > 0
			&& Math.Abs (g.transform.position.x - p.x) <= 0.5 && Math.Abs (g.transform.position.y - p.y) <= 0.5);
	}

	static void Frame (string mouse)
	{
		List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
		foreach (GameObject g in GameObject.scene)
			scripts.AddRange (g.components);
		foreach (MonoBehaviour s in scripts)
			if (started.Add (s))
				Send (s, "Start");
		if (held != null)
			foreach (MonoBehaviour s in held.components)
				Send (s, mouse);
		foreach (MonoBehaviour s in scripts)
			Send (s, "Update");
		foreach (MonoBehaviour s in scripts)
			Send (s, "OnGUI");
		if (GUI.boxText != shown) {
			shown = GUI.boxText;
			Rect r = GUI.boxRect;
			Console.WriteLine ("box " + r.x + "," + r.y + " " + r.width + "x" + r.height + ": " + shown);
		}

		// The end of the frame: Destroy, then a level load or Quit, take effect.
		foreach (GameObject g in GameObject.destroying)
			if (GameObject.scene.Remove (g)) {
				g.destroyed = true;
				Console.WriteLine ("destroy " + g.name);
			}
		GameObject.destroying.Clear ();
		if (Application.loading >= 0)
			Load (Application.loading);
		if (Application.quitting)
			Console.WriteLine ("quit");
	}

	// A message goes to the script's method of that name, private or not, where it has one. As in the
	// engine, an error that it throws is written out and the frame goes on.
	static void Send (MonoBehaviour script, string message)
	{
		MethodInfo method = script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		try {
			if (method != null)
				method.Invoke (script, null);
		} catch (TargetInvocationException e) {
			Console.WriteLine (e.InnerException.Message);
		}
	}

	// Replaces the whole scene with the one of this build index.
	public static void Load (int index)
	{
		GameObject.scene.Clear ();
		started.Clear ();
		held = null;
		GUI.boxText = shown = null;
		Application.loading = -1;
		Console.WriteLine ("level " + index);
		switch (index) {
		case 0:
			Place ("intro", 0, 0).AddComponent<intro> ().speed = -0.5f;
			break;
		case 1:
			Place ("start", 0, 2).AddComponent<startapp> ();
			Place ("exit", 0, -2).AddComponent<exitapp> ();
			break;
		case 2:
			// The slots, bottom left, where Gamecontroller keeps a released piece.
			Place ("container2a", -10, -4);
			Place ("container2b", -7, -4);
			Place ("container2c", -4, -4);
			Place ("container3a1", -10, -7);
			Place ("container3a2", -7, -7);
			Place ("container3a3", -4, -7);
			Place ("container3b", -1, -7);
			// The pieces, in a row at the top, share one blank prefab, which is not in the scene.
			GameObject mecc = new GameObject ("Mecc");
			GameObject.scene.Remove (mecc);
			string[] pieces = { "replacer1", "replacer2", "replacer3", "replacer5", "replacer6" };
			for (int i = 0; i < pieces.Length; i++)
				Place (pieces [i], -10 + 4 * i, 5).AddComponent<Gamecontroller> ().Mecc = mecc;
			Place ("timer", 12, 9).AddComponent<timercont> ();
			break;
		default:
			// 3 loss and 4 win.
			Place ("replay", 0, 2).AddComponent<replay> ();
			Place ("exit", 0, -2).AddComponent<exitapp> ();
			break;
		}
	}

	// A blank placeholder at a world position.
	static GameObject Place (string name, float x, float y)
	{
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, 0);
		return g;
	}
}
