/*
 * Drives the end-of-game panel. init chooses which restart, video-reward and new-character buttons
 * are visible, and openNewChar unlocks the chosen character, charges crystals, saves, and plays
 * the reveal on charView. A VIDEO_REWARD listener, added in onStart and removed in onDestroy,
 * hides the video button's graphic and shrinks the button away.
 */
using UnityEngine;

public class BuySkinBehaviour : AbstractBehaviour {

	public Transform btnVideo;
	public Transform btnRestart;
	public Transform btnRestartBig;
	public Transform btnNewchar;
	public Transform charView;
	public ParticleSystem particles;

	private int randomChar;
	/// <summary>
	/// Static, so the count of video-button showings is shared by all instances and outlives any
	/// one panel.
	/// </summary>
	static private int VideoButtonCount = 0;


	protected override void onStart() { 
		base.onStart ();
		LeanTween.addListener(GameEvents.VIDEO_REWARD, showReward);
		init ();
		
	}

	protected override void onEnable(){
		base.onEnable ();
	}

	protected override void onDestroy(){
		base.onDestroy ();
		LeanTween.removeListener(GameEvents.VIDEO_REWARD, showReward);
	}

	private void showReward(LTEvent e){
		btnVideo.gameObject.SetActive(true);
		btnVideo.GetComponent<JumpAnimation> ().enabled = false;
		btnVideo.FindChild ("ButtonGraphic").GetComponent<Renderer> ().enabled = false;
		LeanTween.scale (btnVideo.gameObject, new Vector3 (0f, 0f, 1f), 1f).setDelay (1f).setEase (LeanTweenType.easeInElastic);
        
		SoundManager.PlaySound (SoundManager.GameAudio.videoReward);
	}

	private void setBtnVideo(bool flag){
		btnVideo.gameObject.SetActive(flag);
		if(flag){
			VideoButtonCount++;
			// Every fifth showing offers 30 crystals with a different sprite, and the rest offer
			// 20: showings 1–4 give 20, showing 5 gives 30.
			if(VideoButtonCount % 5 == 0){
				gameModel.heyzapManager.REWARD_CRYSTALS = 30;
				btnVideo.FindChild("ButtonGraphic").GetComponent<tk2dSlicedSprite>().SetSprite("video2");
			}else{
				gameModel.heyzapManager.REWARD_CRYSTALS = 20;
				btnVideo.FindChild("ButtonGraphic").GetComponent<tk2dSlicedSprite>().SetSprite("more0003");
			}
			btnVideo.FindChild("ButtonGraphic").FindChild("lblAmount").GetComponent <tk2dTextMesh>().text = gameModel.heyzapManager.REWARD_CRYSTALS+"";
			AnalyticManager.Instance.logEvent("video_button", "show reward", gameModel.heyzapManager.REWARD_CRYSTALS+"");
		}
	}

	/// <summary>
	/// Checks run in priority order. An available video reward beats any character offer. Next come
	/// the score-unlocked Client and then VideoGame characters, if not owned. Last is a random
	/// character, if crystals cover ItemStatic.COST and getRandomCharID does not return -1. If none
	/// applies, only the big restart button stays visible.
	/// </summary>
	private void init(){
		int price = gameModel.canBuy ();
		setBtnVideo (false);
		btnRestartBig.gameObject.SetActive (true);
		btnRestart.gameObject.SetActive (false);
		btnNewchar.gameObject.SetActive (false);
		if(gameModel.heyzapManager.isVideoRewardAvailable()){
			setBtnVideo(true);
			btnRestartBig.gameObject.SetActive (false);
			btnRestart.gameObject.SetActive (true);
		}else if(gameModel.bestScore > ItemStatic.SCORE_FOR_CHAR1 && gameModel.boughtchars[(int)CHARACTER.Client] == 0)
		{
			btnRestart.gameObject.SetActive (true);
			btnRestartBig.gameObject.SetActive (false);
			btnNewchar.gameObject.SetActive (true);
			// randomChar is set only in the branches that activate btnNewchar, so openNewChar
			// always has a chosen id.
			randomChar = (int)CHARACTER.Client;
		}else if(gameModel.bestScore > ItemStatic.SCORE_FOR_CHAR2 && gameModel.boughtchars[(int)CHARACTER.VideoGame] == 0)
		{
			btnRestart.gameObject.SetActive (true);
			btnRestartBig.gameObject.SetActive (false);
			btnNewchar.gameObject.SetActive (true);
			randomChar = (int)CHARACTER.VideoGame;
		}
		else if(gameModel.Crystals >= ItemStatic.COST && gameModel.getRandomCharID () != -1){
			btnRestart.gameObject.SetActive (true);
			btnRestartBig.gameObject.SetActive (false);
			btnNewchar.gameObject.SetActive (true);
			randomChar = gameModel.getRandomCharID();
		}
	}

	/// <summary>
	/// Slides the view off to x=-10 and deactivates it once the tween ends.
	/// </summary>
	private void closeChar() {
		LeanTween.moveLocalX (charView.gameObject, -10f, 0.5f).setOnComplete (delegate() {
			charView.gameObject.SetActive(false); });
	}

	/// <summary>
	/// visible(0) starts CharacterView's shake-and-assemble animation, and after 3 s the view
	/// slides out.
	/// </summary>
	private void showAnimation() {
		charView.GetComponent<CharacterView> ().visible (0f);
		LeanTween.delayedCall (3f, closeChar);
		SoundManager.PlaySound (SoundManager.GameAudio.newCharacter);
	}

	/// <summary>
	/// The reveal slides in after 0.5 s, but the skin, ownership, crystal charge and save happen
	/// immediately rather than after the animation.
	/// </summary>
	private void openNewChar() {
		btnNewchar.gameObject.SetActive (false);
		charView.gameObject.SetActive (true);
		int charid = randomChar;
		charView.FindChild ("lblName").GetComponent <LocalizedLabel>().setKey("char"+(charid+1));
		charView.GetComponent<CharacterView> ().init (charid);
		LeanTween.moveLocalX (charView.gameObject, 0, 0.5f).setDelay (0.5f).setOnComplete (showAnimation);
        gameModel.skin = charid;
		gameModel.boughtchars [charid] = 1;
		gameModel.creditCrystals (ItemStatic.COST);
		PrefsManager.saveGame ();
		AnalyticManager.Instance.logEvent("shop", "buy_character", "skin" + charid);
		particles.gameObject.SetActive(true);
        // game service acivement report
        GameService.reportCharAchieve(gameModel.getCharsCount());
	}

	void OnDisable() {
	}
}
