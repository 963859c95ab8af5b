/*
 * Tutorial overlay. It toggles the tap hint and reveals Done on the third showDone call.
 * hideTutorial pauses the game, hides the overlay, records completion and restarts through the
 * world GUI.
 */
using UnityEngine;

public class TutorialControl : AbstractView {
	private int gateCount = 0;
	public Transform lblTap;
	public Transform btnDone;
	
	protected override void onStart () {
		base.onStart();
	}
	
	
	private void hideTutorial() {
		gameModel.Pause = true;
		gameObject.SetActive(false);
		PrefsManager.finishTutorial();
		WorldBehaviour.Instance.gui.restart();
	}
	
	public void showTapMessage() {
		lblTap.gameObject.SetActive(true);
	}
	
	public void hideTapMessage() {
		lblTap.gameObject.SetActive(false);
	}
	
	public void showDone() {
		// Post-increment compares the old value, so only the third call sees 2.
		if(gateCount++ == 2) {
			btnDone.gameObject.SetActive(true);
		}
	}
}
