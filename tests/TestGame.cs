using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts each test from a new player: no saved game, a new model, and preferences in a folder of the tests.
public abstract class TestGame
{
	protected GameModel model { get { return GameModel.GetInstance(); } }

	protected TestGame()
	{
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "game-tests"));
		PlayerPrefs.DeleteAll();
		newModel();
	}

	// As a new start of the program: the model is made again from what was saved.
	protected static void newModel()
	{
		typeof(GameModel).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
	}
}
