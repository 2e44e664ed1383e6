// The start: registers the game's scenes (or, given "prototype", the prototype's own build) with the
// stand-in player, loads level 0 (or the level given as the argument) and plays the commands typed
// on standard input, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Start
{
	public static int Main(string[] args)
	{
		// Only an exact first argument "prototype" switches builds; any other first argument is
		// read as the level number, so "2" launches level 2 and no argument launches 0. A first
		// argument that is not a number makes int.Parse throw here, before any command is read.
		bool prototype = args.Length > 0 && args[0] == "prototype";
		SceneSetup.Register(prototype);
		UnityPlayer.Launch(args.Length > 0 && !prototype ? int.Parse(args[0]) : 0);
		string line;
		// Input stops at the end of standard input, once the player reports it has quit, or on a
		// "quit" line.
		while (!UnityPlayer.HasQuit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			Run(line);
		}
		return 0;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Plays one typed command.</summary>
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		// The trimmed text after the command word with its inner spacing kept, so click and where
		// can take a name that contains spaces.
		string rest = line.Trim().Substring(words[0].Length).Trim();
		try
		{
			switch (words[0])
			{
			case "frames": UnityPlayer.Frames(int.Parse(words[1])); break;
			// Seconds are turned into whole frames of Time.step; with a step of 0.02, "wait 1"
			// runs 50 frames.
			case "wait": UnityPlayer.Frames((int)Math.Round(Number(words[1]) / UnityEngine.Time.step)); break;
			case "click": UnityPlayer.Click(rest); break;
			case "key": UnityPlayer.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); break;
			case "mouse":
				// "down" presses and any other word releases; a position is passed only when both
				// x and y follow.
				UnityPlayer.Mouse(words[1] == "down", words.Length > 3 ? new Vector3(Number(words[2]), Number(words[3]), 0) : (Vector3?)null);
				break;
			case "axis": UnityPlayer.Axis(words[1], Number(words[2])); break;
			case "tilt": UnityPlayer.Tilt(Number(words[1])); break;
			case "send":
				// Tries the longest object name first: for "send Boat Fire 1 2" it tries object
				// "Boat Fire 1" with method "2", then "Boat Fire" with "1", then "Boat" with
				// "Fire" and arguments 1 2, and stops at the first that is not refused.
				int at = words.Length - 1;
				while (at > 1 && UnityPlayer.SendText(string.Join(" ", words.Skip(1).Take(at - 1)), words[at], words.Skip(at + 1).ToArray()) == false) at--;
				if (at == 1) Console.WriteLine("player: nothing took " + rest);
				break;
			case "look": foreach (string s in UnityPlayer.Look()) Console.WriteLine("  " + s); break;
			case "where": Console.WriteLine(UnityPlayer.Where(rest)); break;
			default: Console.WriteLine("player: unknown command " + words[0]); break;
			}
		}
		catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is ArgumentException)
		{
			// A malformed number, a missing word or an unknown key name is reported here, and the
			// session goes on.
			Console.WriteLine("player: cannot read '" + line.Trim() + "'");
		}
	}
}
