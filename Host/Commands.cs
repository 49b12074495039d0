/*
 * The commands that play the game: wait, click, hover, tap, drag, key, load, show, list and quit.
 * Each sets the engine's input for its frames and runs at least one frame; a name that matches no
 * active object is said so, and nothing else happens.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class Commands
{
	public static bool Ended => quit || Engine.QuitRequested;
	static bool quit;

	/// <summary>Sets the screen, loads the start scene and runs its first frame, which loads the main scene.</summary>
	public static void Start(int width, int height)
	{
		Engine.Reset();
		quit = false;
		Screen.width = width;
		Screen.height = height;
		Engine.SceneLoader = Scenes.Load;
		Engine.LoadLevel(Scenes.StartScene);
		Engine.Step();
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "wait":
				Frames(Seconds(arg));
				break;
			case "click":
			case "hover":
				Point(arg, p =>
				{
					Input.mousePosition = p;
					Input.mouseButtonDown = words[0] == "click";
					Frames(1);
					Input.mousePosition = new Vector3(-10000f, -10000f, 0f);
				});
				break;
			case "tap":
				Point(arg, p =>
				{
					Touch(p, TouchPhase.Began);
					Touch(p, TouchPhase.Ended);
				});
				break;
			case "drag":
				Point(arg, p =>
				{
					Touch(p, TouchPhase.Began);
					for (int i = 1; i < Seconds("0.3"); i++)
						Touch(p + new Vector3(i * 10f, 0f, 0f), TouchPhase.Moved);
					Touch(p + new Vector3(Seconds("0.3") * 10f, 0f, 0f), TouchPhase.Ended);
				});
				break;
			case "key":
				Input.keysDown.Add(arg.ToLowerInvariant());
				Frames(1);
				break;
			case "load":
				Application.LoadLevel(arg);
				Frames(1);
				break;
			case "show":
				foreach (GameObject go in Engine.Active())
				{
					TextMesh mesh = go.GetComponent<TextMesh>();
					GUIText gui = go.GetComponent<GUIText>();
					if (mesh != null || (gui != null && gui.enabled))
						Say(go.name + ": " + (mesh != null ? mesh.text : gui.text).Replace("\n", " | "));
				}
				Frames(1);
				break;
			case "list":
				foreach (GameObject go in Engine.Active())
					Say(go.name + " [" + go.tag + "] " + go.transform.position);
				Frames(1);
				break;
			case "quit":
				quit = true;
				break;
			default:
				Say("unknown command: " + words[0]);
				break;
		}
	}

	static int Seconds(string s) => Math.Max(1, (int)Math.Round(float.Parse(s, CultureInfo.InvariantCulture) / Engine.FixedStep));

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.QuitRequested; i++)
			Engine.Step();
	}

	static void Touch(Vector3 p, TouchPhase phase)
	{
		Input.touches = new[] { new UnityEngine.Touch { position = p, phase = phase } };
		Frames(1);
	}

	/// <summary>The screen point of the active object NAME (its collider's centre), found by name, else by tag.</summary>
	static void Point(string name, Action<Vector3> act)
	{
		GameObject go = GameObject.Find(name) ?? GameObject.FindWithTag(name);
		if (go == null)
		{
			Say("no active object " + name);
			return;
		}
		BoxCollider box = go.GetComponent<BoxCollider>();
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position + (box != null ? box.center : Vector3.zero));
		if (p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height)
		{
			Say(name + " is off screen");
			return;
		}
		act(new Vector3(p.x, p.y, 0f));
	}

	static void Say(string line) => Engine.Write(line);
}
