/*
 * Shows the crystal count in the assigned textField, updating through GameModel.CrystalBinding
 * between onStart and onDestroy.
 */
using UnityEngine;

public class MoneyBar : AbstractView {

	public Transform textField;

	protected override void onStart() {
		base.onStart ();
		gameModel.CrystalBinding += new GameModel.CrystalBindingDelegate (onChangeCrystal);
		onChangeCrystal (gameModel.Crystals);
	}

	private void onChangeCrystal(int v) {
		tk2dTextMesh crystalLabel = textField.GetComponent<tk2dTextMesh>();
		crystalLabel.text = v + "";
	}

	protected override void onDestroy() {
		base.onDestroy ();
		gameModel.CrystalBinding -= new GameModel.CrystalBindingDelegate (onChangeCrystal);
	}
}
