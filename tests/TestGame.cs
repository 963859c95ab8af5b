using System;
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

	protected static void click(string name)
	{
		Player.Command("click " + name);
	}

	// Runs frames until the condition holds, for at most the seconds given.
	protected static void until(Func<bool> condition, float seconds = 10)
	{
		for (int i = 0; i < seconds * 60 && !condition(); i++) Player.Frame();
		Assert.True(condition());
	}

	protected static Transform find(string path)
	{
		return GUIManager.Instance.transform.FindChild(path);
	}

	protected static string text(Transform t)
	{
		return t.GetComponent<tk2dTextMesh>().text;
	}

	// As a new start of the program: the model is made again from what was saved.
	protected static void newModel()
	{
		typeof(GameModel).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
	}
}
