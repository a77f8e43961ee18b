// The start: does the engine player's part on the stand-in. It loads the menu, then reads one
// command a line from standard input and runs game time at 50 frames a second.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keys and axes are matched as plain strings, so a held name must be spelled exactly as the
/// scripts pass it to Input; a KeyCode is compared by its enum name, such as LeftShift.
/// </summary>
public static class Player {
	static readonly string[] keys = { "space", "LeftShift", "RightShift" };
	static readonly string[] axes = { "Horizontal", "Vertical" };

	public static void Main() {
		Run(Console.In);
	}

	public static void Run(TextReader input) {
		Levels.Load(0);
		// Each line is one command, read until the input ends; a failing command is reported on
		// standard error and the commands after it still run.
		for (string line; (line = input.ReadLine()) != null;) {
			try {
				if (line.Trim() != "") Command(line.Trim());
			} catch (Exception e) {
				Console.Error.WriteLine("skipped '" + line + "': " + e.Message);
			}
		}
	}

	static void Command(string line) {
		// Only the first space splits, so "type Ann Lee" gives the word type and the rest "Ann
		// Lee".
		var words = line.Split(' ', 2);
		var rest = words.Length > 1 ? words[1] : "";
		// Inputs last only for their own command, so a key held by one hold is let go at the next
		// command, and GetKeyUp reports that release in the next command's first frame.
		Input.held.Clear();
		Input.axes.Clear();
		switch (words[0]) {
		case "type":
			// Typed text and clicks last one frame, since Engine.Frame clears them after OnGUI.
			GUI.typed = rest;
			Frames(0.02f);
			break;
		case "click":
			GUI.click = rest;
			Frames(0.02f);
			break;
		case "hold":
			// The form is "hold Horizontal=1,LeftShift 0.5": comma-separated keys or axis=value
			// pairs, then the seconds to hold them.
			var parts = rest.Split(' ');
			var seconds = Number(parts[1]);
			foreach (var held in parts[0].Split(',')) {
				var axis = held.Split('=');
				if (axis.Length == 2 && axes.Contains(axis[0])) Input.axes[axis[0]] = Number(axis[1]);
				else if (keys.Contains(held)) Input.held.Add(held);
				else throw new FormatException("no such input: " + held);
			}
			Frames(seconds);
			break;
		case "wait":
			Frames(Number(rest));
			break;
		case "hit":
			var ball = Ball();
			// The first object in scene order whose name or tag matches; the collision is sent to
			// both sides, as the engine would.
			var other = Engine.objects.Find(g => g.name == rest || g.tag == rest) ?? throw new FormatException("no such object");
			Engine.Send(ball, "OnCollisionEnter", new Collision { gameObject = other });
			Engine.Send(other, "OnCollisionEnter", new Collision { gameObject = ball });
			break;
		case "hide":
			Engine.Send(Ball(), "OnBecameInvisible");
			break;
		case "show":
			foreach (var (kind, rect, text) in GUI.drawn) Console.WriteLine(kind + " " + rect + " " + text);
			foreach (var g in Engine.objects) {
				Console.WriteLine(g.name + " [" + g.tag + "] at " + g.transform.position + " angle " + g.transform.eulerAngles.z.ToString("0.##") + (g.renderer != null ? " material " + g.renderer.material.name : ""));
			}
			break;
		default:
			throw new FormatException("no such command");
		}
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	/// <summary>
	/// The newest ball; the prefab was removed from the scene, so it is never chosen.
	/// </summary>
	static GameObject Ball() => Engine.objects.LastOrDefault(g => g.tag == "sphere") ?? throw new InvalidOperationException("no ball in the scene");

	// A level that a script asks for is loaded once its frame ends.
	static void Frames(float seconds) {
		// Frames of 0.02 seconds, fifty to a second, so 1.5 seconds runs 75 frames.
		for (var i = 0; i < Math.Round(seconds * 50); i++) {
			Engine.Frame(0.02f);
			// Load sets loading back to -1, so the level is loaded once, and the command's
			// remaining frames run in the new level.
			if (Application.loading >= 0) Levels.Load(Application.loading);
		}
	}
}
