/*
 * Scene root for a round. On start it creates the ObstacleControl, points it at
 * gameContainer/blockContainer, generates the level, places the score near the top of the screen,
 * scales the game area and shows the tutorial on first run. It then plays an intro in which the
 * shadow and hero bounce in before obstacleControl.startGame unpauses play. Each update forwards
 * to obstacleControl.tick; lose pauses play, plays a sound, shakes the view and logs the round's
 * results.
 */
using UnityEngine;

public class WorldBehaviour : AbstractView {

	public Transform guiObj;
	public GUIManager gui;

	public ObstacleControl obstacleControl;

	private static WorldBehaviour instance;

	public static WorldBehaviour Instance {
		get {
			// Found lazily on first access; onDestroy clears it so a reloaded scene finds its new
			// instance.
			if(instance == null){
				instance = FindObjectOfType<WorldBehaviour>();
			}
			return instance;
		}
	}
	
	protected override void onStart(){
		base.onStart();
		// The ObstacleControl constructor reads WorldBehaviour.Instance.tutorial, so tutorial must
		// be assigned before onStart runs.
		obstacleControl = new ObstacleControl();
		obstacleControl.container = transform.FindChild("gameContainer").FindChild("blockContainer");
		obstacleControl.generateLevel();

		gui = guiObj.GetComponent<GUIManager>();
		gameModel.ScoreBinding += onChangeScore;

		Vector3 pos 					 = ScreenManager.getScreenTopLeft();		
		Vector3 p 						 = transform.FindChild("score").localPosition;
		p.y 							 = pos.y - 1.5f;
		transform.FindChild("score").localPosition = p;

		float scale = 1f * Screen.width / Screen.height;
		// Width over height; 768 by 1024 gives 0.75, which is at least 0.74 and lowers
		// gameContainer to y -1.78.
		if(scale >= 0.74f){
			SpriteUtil.setY(transform.FindChild("gameContainer"), -1.78f);
		}

		transform.FindChild("gameContainer").localScale = new Vector3(0.75f, 0.75f, 1f);

		SpriteUtil.setScaleXY(ballShadow, 0f, 0f);
		if(!PrefsManager.tutorialShowed()){
			tutorial.gameObject.SetActive(true);
			visible("score", false);
		}else{
			tutorial.gameObject.SetActive(false);
		}

		startGame();
	}

	public Transform tutorial;
	public Transform ballShadow;

	private void startGame(){
		LeanTween.scale(ballShadow.gameObject, new Vector3(1f, 1f, 1f), 1f).setEase(LeanTweenType.easeOutBounce).setOnComplete(()=> {
			ballShadow.gameObject.SetActive(false);
		});

		HeroBehaviour hero = HeroBehaviour.Instance;
		// setFrom(2) starts the hero at local y 2 and bounces it down to its placed y over one
		// second, and only then does startGame unpause play.
		LeanTween.moveLocalY(hero.gameObject, hero.transform.localPosition.y, 1f)
		.setEase(LeanTweenType.easeOutBounce).setOnComplete(obstacleControl.startGame).setFrom(2f);
	}
		
	protected override void onEnable(){
		base.onEnable();
	}
	
	private void onChangeScore(int v){
		updateText("score", v.ToString() );
	}


	protected override void onUpdate(){
		base.onUpdate();
		obstacleControl.tick();
	}

	public void lose(){

		// Range(0, 10) yields 0 to 9, so bad1 plays for 6 to 9, four times in ten, and bad2
		// otherwise.
		SoundManager.PlaySound(Random.Range(0, 10) > 5 ? SoundManager.GameAudio.bad1 : SoundManager.GameAudio.bad2);
		gameModel.Pause = true;
		GetComponent<ShakeAnimation>().play();
		AnalyticManager.Instance.logEvent("finish_level", "score", gameModel.Score);
		AnalyticManager.Instance.logEvent("finish_level", "crystal", gameModel.crystalsInRound);
		AnalyticManager.Instance.logEvent("finish_level", "crystalStr", "crystals " + gameModel.crystalsInRound );
	}

	private void finishShake(){
		float scale = 1.9f;
		GameObject cont = transform.FindChild("gameContainer").gameObject;
		// The zoom to scale 1.9 and y 0 takes 0.5 s, and the final screen is called at 0.7 s,
		// after both tweens have ended.
		LeanTween.scale(cont, new Vector3(scale, scale, 1f), 0.5f).setEase(LeanTweenType.easeInSine);
		LeanTween.moveLocalY(cont, 0f, 0.5f).setEase(LeanTweenType.easeInSine);
		LeanTween.delayedCall(0.7f, showFinalScreen);
	}

	private void showFinalScreen(){
		LeanTween.moveLocalY(transform.FindChild("score").gameObject, 2.2f, 0.1f);
		gui.loseGame();
	}

	protected override void onDestroy(){
		base.onDestroy();
		gameModel.ScoreBinding -= onChangeScore;
		instance = null;
	}

}
