using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>Plays the game through the host, as `dotnet run --project example` does, and returns what it printed.</summary>
static class Play
{
	public static string Game(params string[] commands) { return Game("es-ES", 480, 320, commands); }

	public static string Game(string culture, int width, int height, params string[] commands)
	{
		TextWriter console = System.Console.Out;
		CultureInfo ui = CultureInfo.CurrentUICulture;
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		try {
			CultureInfo.CurrentUICulture = new CultureInfo(culture);
			// A new process starts with these; the tests share one.
			GameControl.Instructions = true;
			GameControl.onLevel = 1;
			GameControl.nPlayers = 1;
			GameControl.collidersReady = true;
			GameControl.idxGamePlayInstText = 0;
			GameControl.initialBallPlaced = false;
			Host host = new Host(width, height);
			Host.Show();
			foreach (string c in commands) host.Run(c);
		} finally {
			System.Console.SetOut(console);
			CultureInfo.CurrentUICulture = ui;
		}
		return output.ToString();
	}

	/// <summary>Instructions off in the menu, Play Now, the ball placed on hole 1's tee and released; then the given commands.</summary>
	public static string[] Released(params string[] then)
	{
		string[] start = { "tap Instructions", "tap Inst-Toggle", "tap Back", "tap PlayNow", "wait 2.1", "tap Tee" };
		string[] all = new string[start.Length + then.Length];
		start.CopyTo(all, 0);
		then.CopyTo(all, start.Length);
		return all;
	}

	public static string[] Repeat(string command, int times)
	{
		string[] all = new string[times];
		for (int i = 0; i < times; i++) all[i] = command;
		return all;
	}

	/// <summary>The text of the last screen that `show` printed.</summary>
	public static string LastScreen(string output) { return output.Substring(output.LastIndexOf("== screen ==")); }

	public static GameControl Control() { return Camera.main.GetComponent<GameControl>(); }

	/// <summary>One frame with a touch dy pixels above the object on the screen, in the given phase.</summary>
	public static void Touch(GameObject go, float dy, TouchPhase phase)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		Host.Touch(new Vector2(p.x, p.y + dy), phase, null, null);
		Input.touches = new Touch[0];
	}

	public static GameObject Object(string name)
	{
		foreach (GameObject go in Scene.Objects()) if (go.name == name) return go;
		return null;
	}
}
