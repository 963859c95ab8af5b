/*
 * Keeps the "lblCount" label, pinned to the top right, in sync with the crystal count. It
 * subscribes to GameModel.CrystalBinding in onStart, shows the current value at once, and
 * unsubscribes in onDestroy.
 */
using UnityEngine;

public class CrystalBar : AbstractView {

	protected override void onStart() {
		base.onStart ();
		
		gameModel.CrystalBinding += new GameModel.CrystalBindingDelegate (onChangeCrystal);
		ScreenManager.alignTopRight (transform);
		onChangeCrystal (gameModel.Crystals);
	}

	private void onChangeCrystal(int v) {
		updateText ("lblCount", v + "");
	}

	protected override void onDestroy() {
		base.onDestroy ();
		// Removing a new delegate instance works because delegates compare equal when their target
		// and method match.
		gameModel.CrystalBinding -= new GameModel.CrystalBindingDelegate (onChangeCrystal);
	}
}
