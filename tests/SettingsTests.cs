/*
 * Checks the settings menu: the sound switch turning off both sound and music, saved so that the
 * next start is muted, and the credits' tutorial button sending the next round through the
 * tutorial.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : TestGame
{
	[Fact]
	public void SoundOffIsSavedAndMutesTheNextStart()
	{
		start();
		click("btnSettings");
		// One button sets both the sound and the music preferences to 0.
		click("btnSound");
		Assert.Equal(0, PrefsManager.getSound());
		Assert.Equal(0, PrefsManager.getMusic());
		Assert.False(tk2dUIAudioManager.Instance.AudioSrc.enabled);

		newModel();
		start();
		// The saved off state is applied on the next start, before any click.
		Assert.False(tk2dUIAudioManager.Instance.AudioSrc.enabled);
		Assert.False(tk2dUIAudioManager.Instance.MusicAudioSrc.enabled);
		click("btnSettings");
		Assert.Equal(OnOffButton.OFF, find("mainView/btnSettings/btnSound").GetComponent<OnOffButton>().State);
		// Turning sound back on enables the music source and starts it playing.
		click("btnSound");
		Assert.True(tk2dUIAudioManager.Instance.MusicAudioSrc.enabled);
		Assert.True(tk2dUIAudioManager.Instance.MusicAudioSrc.isPlaying);
	}

	[Fact]
	public void CreditsSendTheNextRoundThroughTheTutorial()
	{
		PrefsManager.finishTutorial();
		start();
		click("btnSettings");
		click("btnCredits");
		// Resets the tutorial flag, so the next play shows the tutorial.
		click("btnTutorial");
		Assert.False(PrefsManager.tutorialShowed());
		click("btnPlay");
		Assert.True(GUIManager.Instance.world.FindChild("tutorial").gameObject.activeSelf);
	}
}
