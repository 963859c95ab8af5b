/*
 * Shows a panel by tweening it to local x 0 with other UI and SwipeBehaviour disabled; hide tweens
 * it to -8, then disableView restores both.
 */
using UnityEngine;

public class BuyCrystalsView : AbstractView {
	public void show () {
		SpriteUtil.enableUI (false);
		this.gameObject.SetActive (true);
		x = 8f;
		LeanTween.moveLocalX (this.gameObject, 0f, 0.25f);
        GameObject.FindObjectOfType<SwipeBehaviour>().enabled = false;
    }

	void hide(){
		LeanTween.moveLocalX(this.gameObject, -8f, 0.25f).setOnComplete(disableView);
	}

	void disableView(){
		SpriteUtil.enableUI (true);
		this.gameObject.SetActive (false);
        GameObject.FindObjectOfType<SwipeBehaviour>().enabled = true;
    }

}
