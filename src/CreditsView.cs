/*
 * Slides a panel to local x 0 with other UI disabled and back to -8 before deactivating it, and
 * handles buttons that reset the tutorial, restore purchases and open social pages in a browser.
 */
using UnityEngine;

public class CreditsView : AbstractView  {

	public void show(){
		SpriteUtil.enableUI (false);
		this.gameObject.SetActive (true);
		x = 8f;
		LeanTween.moveLocalX (this.gameObject, 0f, 0.25f);
	}

	void hide(){
		LeanTween.moveLocalX(this.gameObject, -8f, 0.25f).setOnComplete(disableView);
	}
	
	void disableView(){
		SpriteUtil.enableUI (true);
		this.gameObject.SetActive (false);
	}

	void resetTutorial(){
		PrefsManager.resetTutorial ();
		// The tutorial button is hidden before GUIManager restarts.
		transform.FindChild ("btnTutorial").gameObject.SetActive (false);
		GUIManager.Instance.restart ();
	}

	void restorePurchase ()
	{
		gameModel.billing.RestoreCompletedTransactions();
	}

	void openTwitter ()
	{
		Application.OpenURL ("http://twitter.com/examplestudio");
	}

	void openFacebook ()
	{
		Application.OpenURL ("https://www.facebook.com/examplestudio/");
	}
	
}
