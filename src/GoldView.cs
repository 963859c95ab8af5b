/*
 * Keeps lblGold showing gameModel.Crystals. It subscribes to CrystalBinding, writes the current
 * value immediately, and unsubscribes on destroy.
 */
using UnityEngine;

public class GoldView : AbstractView {

	protected override void onStart () {
		base.onStart();
		gameModel.CrystalBinding += onChangeGold;
		onChangeGold(gameModel.Crystals);
	}
	
	private void onChangeGold(int v) {
		updateText("lblGold", "" + v);
	}
	
	protected override void onDestroy() {
		base.onDestroy();
		gameModel.CrystalBinding -= onChangeGold;
	}
}
