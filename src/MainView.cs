/*
 * Main menu view. onEnable writes the best score and PrefsManager.getPlayingGame into the labels
 * under "bg" and slides both to x=0.75. onStart shows bg unless the static firstRun flag is set;
 * in that case it clears the flag, hides bg and lowers the play button.
 */
using UnityEngine;

public class MainView : AbstractView {

	private static bool firstRun = false;
	public Transform bg;
	public Transform btnPlay;

	protected override void onStart() {
		base.onStart ();

		if(firstRun) {
			firstRun = false;
			bg.gameObject.SetActive (false);
			SpriteUtil.setY(btnPlay, -1.1f);
		} else {
			bg.gameObject.SetActive (true);
		}
	}

	protected override void onEnable () {
		base.onEnable ();
		// The leading space separates the number from the label's text.
		updateTextForTransform (transform.FindChild ("bg").FindChild("lblBest"), "count", " " +gameModel.bestScore);
		updateTextForTransform (transform.FindChild ("bg").FindChild("lblScore"), "count", " " + PrefsManager.getPlayingGame());

		LeanTween.moveLocalX (transform.FindChild ("bg").FindChild("lblBest").gameObject, 0.75f, 0.5f).setEase (LeanTweenType.easeOutBack);
		LeanTween.moveLocalX (transform.FindChild ("bg").FindChild("lblScore").gameObject, 0.75f, 0.5f).setEase (LeanTweenType.easeOutBack);
	}
}
