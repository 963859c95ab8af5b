/*
 * Plays whole rounds through the player's commands and frames: the tutorial, scored gates, the
 * final view after a wrong shape, and crystals on the road. Gates are found among the obstacle
 * blocks, and the ball's shape is changed by taps until it matches. Fixed random seeds keep the
 * gate order the same from run to run.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : TestGame
{
	static Transform world { get { return WorldBehaviour.Instance.transform; } }
	static HeroBehaviour hero { get { return HeroBehaviour.Instance; } }

	/// <summary>
	/// Runs frames until a gate block exists, then returns the first gate in the block list.
	/// </summary>
	static WayBlock nextGate()
	{
		until(() => WorldBehaviour.Instance.obstacleControl.blocks.Any(b => b.isGate));
		return WorldBehaviour.Instance.obstacleControl.blocks.First(b => b.isGate);
	}

	// Taps until the ball has the shape of the gate.
	static void tapTo(string shape)
	{
		// hero.shape is a 1-based index into TYPES. The loop stops after three taps even if no
		// match was reached.
		for (int i = 0; i < 3 && ItemStatic.TYPES[hero.shape - 1] != shape; i++) Player.Command("tap");
	}

	[Fact]
	public void TutorialWaitsForTheShapeAndEndsOnDone()
	{
		start();
		click("btnPlay");
		Assert.False(find("mainView").gameObject.activeSelf);
		until(() => world.FindChild("tutorial/lblTap").gameObject.activeSelf);
		foreach (string shape in new[] { "pyramid", "cube", "sphere" }) {
			Assert.Equal(shape, nextGate().gatetype);
			Player.Wait(3);
			// While the ball does not yet have the gate's shape, the tutorial holds the blocks
			// still: their position is the same one second later, and the done button stays
			// hidden.
			Vector3 waiting = world.FindChild("gameContainer/blockContainer").localPosition;
			Player.Wait(1);
			Assert.Equal(waiting, world.FindChild("gameContainer/blockContainer").localPosition);
			Assert.False(world.FindChild("tutorial/btnDone").gameObject.activeSelf);
			tapTo(shape);
		}
		until(() => world.FindChild("tutorial/btnDone").gameObject.activeSelf);
		// The tutorial's gates add no score.
		Assert.Equal(0, model.Score);
		click("btnDone");
		// Done records the tutorial as seen, shows the main view again and hides the world.
		Assert.True(PrefsManager.tutorialShowed());
		Assert.True(find("mainView").gameObject.activeInHierarchy);
		Assert.False(GUIManager.Instance.world.gameObject.activeSelf);
	}

	// Plays a round: the first gates matched, then a wrong shape at the next; the final view shows.
	static void round(int gates)
	{
		click("btnPlay");
		for (int i = 0; i < gates; i++) {
			tapTo(nextGate().gatetype);
			int score = model.Score;
			// Each matched gate adds exactly one point, and the score label on the world shows the
			// same number.
			until(() => model.Score == score + 1);
			Assert.Equal("" + model.Score, text(world.FindChild("score")));
		}
		string gate = nextGate().gatetype;
		while (ItemStatic.TYPES[hero.shape - 1] == gate) Player.Command("tap");
		until(() => find("finalView").gameObject.activeSelf);
	}

	[Fact]
	public void RoundScoresGatesAndEndsOnAWrongOne()
	{
		PrefsManager.finishTutorial();
		// Seed 3 fixes the sequence of gates the three matched gates go through.
		UnityEngine.Random.InitState(3);
		start();
		round(3);
		Assert.Equal(3, model.Score);
		Assert.Equal(" 3!", text(find("finalView/frame/lblScore/count")));
		Assert.Equal(" 3", text(find("finalView/lblBest/count")));
		// The crown shows for a new best score; the next round, which scores 1, shows no crown and
		// keeps best at 3.
		Assert.True(find("finalView/crown").gameObject.activeSelf);
		Player.Wait(2);
		// Two seconds after the final view opens, its tween has moved the home button to x 1.8.
		Assert.Equal(1.8f, find("finalView/btnHome").localPosition.x, 2);

		click("finalView/btnRestartBig");
		Assert.Equal(" 3", text(find("mainView/bg/lblBest/count")));
		Assert.Equal(" 3", text(find("mainView/bg/lblScore/count")));

		round(1);
		Assert.False(find("finalView/crown").gameObject.activeSelf);
		Assert.Equal(" 3", text(find("finalView/lblBest/count")));
		click("finalView/btnHome");
		Assert.Equal(" 1", text(find("mainView/bg/lblScore/count")));

		// Acts as a restart of the program: the best score comes from the save, and the finished
		// tutorial is not shown again.
		newModel();
		start();
		Assert.Equal(" 3", text(find("mainView/bg/lblBest/count")));
		click("btnPlay");
		Assert.False(world.FindChild("tutorial").gameObject.activeSelf);
	}

	[Fact]
	public void CrystalOnTheRoadIsCollected()
	{
		PrefsManager.finishTutorial();
		UnityEngine.Random.InitState(1);
		start();
		click("btnPlay");
		// Plays gates, up to 1200 tries, until a crystal is picked up; the block that held it
		// shows "+1".
		for (int i = 0; i < 1200 && model.crystalsInRound == 0; i++) {
			tapTo(nextGate().gatetype);
			Player.Frame();
		}
		Assert.Equal(1, model.crystalsInRound);
		Assert.Equal(1, model.Crystals);
		Assert.Contains(WorldBehaviour.Instance.obstacleControl.blocks, b => b.lblCrystals.gameObject.activeSelf && text(b.lblCrystals) == "+1");
	}
}
