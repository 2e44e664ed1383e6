using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Launches the player on the project's scenes and plays typed commands as the start does.</summary>
public class Game
{
	readonly StringWriter output = new StringWriter();
	internal static StringWriter printed = new StringWriter();

	/// <summary>A fresh device unless kept: the saved prefs are wiped first. The game's build, or the prototype's own.</summary>
	public Game(bool prototype = false, bool keepPrefs = false)
	{
		SceneSetup.Register(prototype);
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "boat-shooter-tests.txt"));
		if (!keepPrefs) PlayerPrefs.DeleteAll();
		ExternalInterfaceHandler.purchaseAnswer = "false";
		Console.SetOut(new Both(output));
		UnityPlayer.Launch(0);
	}

	/// <summary>Writes to this game's output and to everything printed during the test.</summary>
	class Both : StringWriter
	{
		readonly StringWriter mine;
		public Both(StringWriter mine) { this.mine = mine; }
		public override void Write(char value) { mine.Write(value); printed.Write(value); }
		public override void Write(string value) { mine.Write(value); printed.Write(value); }
	}

	public string Play(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string c in commands) Start.Run(c);
		return output.ToString().Substring(from);
	}

	public string All { get { return output.ToString(); } }

	public string Look() { return string.Join("\n", UnityPlayer.Look()); }

	/// <summary>From the main menu into a run, with or without the tutorial.</summary>
	public string StartRun(bool tutorial = false)
	{
		return Play("wait 1", "click Play", "wait 0.5", tutorial ? "click YesTutorial" : "click NoTutorial", "wait 3.2", "click TapToStart", "wait 0.5");
	}

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static Transform Boat { get { return GameObject.Find("PlayerBoat").transform; } }
	public static LevelManager Levels { get { return Get<LevelManager>("LevelManager"); } }
	public static int Health { get { return Get<HealthManaging>("HealthManager").CurrentHealth; } set { Get<HealthManaging>("HealthManager").CurrentHealth = value; } }
	public static int Bullets { get { return Get<GunControlling>("Guns").bulletsLeft; } set { Get<GunControlling>("Guns").bulletsLeft = value; } }

	/// <summary>Puts the boat just past the level manager's next mark until the level count moves on.</summary>
	public void FinishLevel()
	{
		int level = Levels.Levelcount;
		for (int i = 0; i < 20 && Levels.Levelcount == level; i++)
		{
			Boat.position = new Vector3(0, Boat.position.y, Levels.refPoint.z + 1);
			Play("frames 1");
		}
	}
}

/// <summary>Every test fails when a script threw while it played.</summary>
public abstract class PlayedTest : IDisposable
{
	protected PlayedTest() { Game.printed = new StringWriter(); }
	public void Dispose() { Assert.DoesNotContain("exception:", Game.printed.ToString()); }
}
