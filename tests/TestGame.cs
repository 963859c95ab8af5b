using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts each test from a new player: no saved game, a new model, and preferences in a folder of the tests.
public abstract class TestGame
{
	protected static GameModel model { get { return GameModel.GetInstance(); } }

	protected TestGame()
	{
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "game-tests"));
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		PlayerPrefs.DeleteAll();
		newModel();
	}

	// The program's start, and its first frame.
	protected static void start()
	{
		GameStart.register();
		Player.Load(ScreenManager.GAME);
		Player.Frame();
	}

	// A click, and the frame after it in which what it showed starts.
	protected static void click(string name)
	{
		Player.Command("click " + name);
		Player.Frame();
	}

	// Runs frames until the condition holds, for at most the seconds given.
	protected static void until(Func<bool> condition, float seconds = 10)
	{
		for (int i = 0; i < seconds * 60 && !condition(); i++) Player.Frame();
		Assert.True(condition());
	}

	// A round lost at its first gate: the ball turns to a pyramid before the sphere gate; the final view starts.
	protected static void loseRound()
	{
		click("btnPlay");
		for (int i = 0; i < 60 && HeroBehaviour.Instance.shape == 1; i++) Player.Command("tap");
		until(() => find("finalView").gameObject.activeSelf);
		Player.Frame();
	}

	// What the game prints while the action runs.
	protected static string printed(Action action)
	{
		StringWriter writer = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(writer);
		try { action(); } finally { Console.SetOut(console); }
		return writer.ToString();
	}

	protected static bool active(string path)
	{
		return find(path).gameObject.activeSelf;
	}

	protected static Transform find(string path)
	{
		return GUIManager.Instance.transform.FindChild(path);
	}

	protected static string text(Transform t)
	{
		return t.GetComponent<tk2dTextMesh>().text;
	}

	// As a new start of the program: the model is made again from what was saved, the counters start afresh.
	protected static void newModel()
	{
		typeof(GameModel).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		typeof(HeyzapManager).GetField("interstitialAdsCount", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
		typeof(HeyzapManager).GetField("videoRewardCount", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
		typeof(BuySkinBehaviour).GetField("VideoButtonCount", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
	}
}
