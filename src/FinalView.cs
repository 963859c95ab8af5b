/*
 * Builds the end-of-round screen. init shows and bounces in the crown and reports the score when
 * the round set a new best, fills the labels, slides the buttons in with staggered delays, and
 * dresses the frame as a screenshot preview that starts small and slides in. The crystal label
 * stays current through the CrystalBinding subscription made in onStart and removed in onDestroy.
 * tapScreenshot toggles the frame between small and big, and getScreenshotSize gives the
 * screen-pixel rect of its btnScreenshot collider.
 */
using UnityEngine;

public class FinalView : AbstractView
{
    public Transform frame;
    /// <summary>
    /// Set by smallScreen and bigScreen so tapScreenshot knows which one to call next.
    /// </summary>
    private bool isScreenSmall = false;
    public Transform crown;
    public Transform gift;

	override protected void onStart(){
		base.onStart ();
		gameModel.CrystalBinding += onChangeCrystal;
	}

	override protected void onDestroy(){
		base.onDestroy ();
		gameModel.CrystalBinding -= onChangeCrystal;
	}

	void onChangeCrystal (int v)
	{
		// The round's gain is appended only when nonzero: 120 total with 5 this round shows "120
		// (+5)".
		string s = gameModel.crystalsInRound == 0 ? string.Empty : " (+"+gameModel.crystalsInRound + ")";
		updateText("lblCrystal", gameModel.Crystals + s);
	}
	
	void showReward (LTEvent e)
	{
	}
	
	public void init()
	{
        if (gameModel.newBest)
        {
            LeanTween.moveLocalY(crown.gameObject, 1.38f, 0.25f).setEase(LeanTweenType.easeOutBounce);
            SoundManager.PlaySound(SoundManager.GameAudio.best);
            crown.gameObject.SetActive(true);
            GameService.reportScoreAchieve();
            GameService.ReportScore(gameModel.bestScore);
        }
        gift.gameObject.SetActive(gameModel.giftEnable);
        updateTextForTransform(transform.FindChild("lblBest"), "count", " " + gameModel.bestScore);

        string s = gameModel.crystalsInRound == 0 ? string.Empty : " (+" + gameModel.crystalsInRound + ")";
        updateText("lblCrystal", gameModel.Crystals + s);

        //texts
        Transform lblCrystal = transform.FindChild("lblCrystal");
        ScreenManager.alignTopRight(lblCrystal);
        Vector3 lP = lblCrystal.localPosition;
        // alignTopRight writes a world point into localPosition, so dividing by this view's scale
        // keeps the label at that corner; at scale 0.5, x 2.6 becomes 5.2.
        lP.x *= 1f / transform.localScale.x;
        lP.y *= 1f / transform.localScale.y;
        lblCrystal.localPosition = lP;
        LeanTween.moveLocalX(transform.FindChild("lblBest").gameObject, 0.5f, 0.5f).setEase(LeanTweenType.easeOutBack);

		//buttons
		float d = 0.7f;
		float d0 = 0.75f;
		LeanTween.moveLocalX(transform.FindChild("btnHome").gameObject,  1.8f, d).setEase(LeanTweenType.easeOutBack).setDelay(d0 - 0.2f);
		LeanTween.moveLocalX(transform.FindChild("btnRate").gameObject, -1.8f, d).setEase(LeanTweenType.easeOutBack).setDelay(d0);
		LeanTween.moveLocalX(transform.FindChild("btnShop").gameObject,  1.8f, d).setEase(LeanTweenType.easeOutBack).setDelay(d0);
		LeanTween.moveLocalX(transform.FindChild("btnScore").gameObject, -1.8f, d).setEase(LeanTweenType.easeOutBack).setDelay(d0 - 0.2f);

		//screen
		updateImageForTransform (frame, "char", "groot00" + (gameModel.skin + 1).ToString ().PadLeft (2, '0'));
        // Integer Random.Range excludes the top, so the roll is 1 to 3; skin 1 with roll 2 gives
        // "player0005".
        updateImageForTransform(frame, "ball", "player0" + (Random.Range (1, 4) + gameModel.skin * 3).ToString().PadLeft(3, '0'));
		updateTextForTransform (frame.FindChild ("lblScore"), "count", " " + gameModel.Score + "!");
		// Picks frame0001 or frame0002.
		updateImageForTransform (frame, "bg", "frame000" + Random.Range (1, 3));
		frame.gameObject.SetActive (true);
		smallScreen ();
		// smallScreen placed it at x 1.9; moving it to 6 lets it slide back to 1.9 after a
		// one-second delay.
		SpriteUtil.setX (frame, 6f);
        LeanTween.moveLocalX(frame.gameObject, 1.9f, 0.15f).setEase(LeanTweenType.easeInSine).setDelay(1f);
    }

	void tapScreenshot ()
	{
		if (isScreenSmall) {
			bigScreen ();
		} else {
			smallScreen ();
		}
	}

	public void smallScreen ()
	{
        SpriteUtil.enableUI (true, "btnScreenshot");        
		isScreenSmall = true;
		SpriteUtil.setScaleXY (frame, 0.4f, 0.4f);
		SpriteUtil.setXY (frame, 1.9f, 0.65f);
		frame.localRotation = Quaternion.Euler (new Vector3 (0, 0, -30));
	}

	public void bigScreen ()
	{
        SpriteUtil.enableUI (false, "btnScreenshot");
		isScreenSmall = false;
		SpriteUtil.setScaleXY (frame, 1.5f, 1.5f);
		SpriteUtil.setXY (frame, 0, 0);
		frame.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
	}

	public Rect getScreenshotSize(){
		Bounds b = frame.FindChild ("btnScreenshot").GetComponent <BoxCollider>().bounds;
		// The collider's min and max corners, with z forced to 0, become screen pixels; Unity's
		// screen origin is bottom left, so p1 is the lower-left corner.
		Vector3 p1 = Camera.main.WorldToScreenPoint (new Vector3(b.center.x - b.size.x * 0.5f, b.center.y - b.size.y*0.5f, 0));
		Vector3 p2 = Camera.main.WorldToScreenPoint (new Vector3(b.center.x + b.size.x * 0.5f, b.center.y + b.size.y*0.5f, 0));
        Rect r = new Rect(p1.x, p1.y, p2.x - p1.x, p2.y - p1.y);
		return r;
	}

}
