/*
 * A panel that slides in from x 8 to 0 while UI and swiping are disabled. It slides out to -8
 * before re-enabling them. clickBuy closes it at once and opens the crystal shop.
 */
using UnityEngine;

public class NoCrystalsView : AbstractView {

	public void show() {
		SpriteUtil.enableUI(false);
		gameObject.SetActive(true);		
		x = 8;
		LeanTween.moveLocalX(gameObject, 0, 0.25f);
		FindObjectOfType<SwipeBehaviour>().enabled = false;
	}
	
	private void hide() {
		LeanTween.moveLocalX(gameObject, -8, 0.25f).setOnComplete(disableView);
	}
	
	private void disableView() {
		SpriteUtil.enableUI(true);
		gameObject.SetActive(false);
		FindObjectOfType<SwipeBehaviour>().enabled = true;
	}
	
	private void clickBuy() {
		disableView();
		FindObjectOfType<GUIManager>().showBuyCrystals();
	}
}
