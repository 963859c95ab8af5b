using UnityEngine;

public class GUIManager : AbstractView {

	public Transform mainView;
	public Transform finalView;
	public Transform world;
	public Transform no_crystals_popup;
	public Transform buyCrystalsView;
	public Transform shopView;
	public Transform creditsView;

	private static GUIManager instance = null;
	public static GUIManager Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<GUIManager>();
			}
			return instance;
		}
	}

	// The sound choices of an earlier game.
	protected override void onStart() {
		base.onStart();
		if (PrefsManager.getSound() == 0) SoundManager.setMuteSound(0);
		if (PrefsManager.getMusic() == 0) SoundManager.setMuteMusic(0);
	}

	// btnPlay: the main view goes and the round starts.
	private void play() {
		mainView.gameObject.SetActive(false);
		world.gameObject.SetActive(true);
	}

	private void showShop() {
		shopView.gameObject.SetActive(true);
	}

	private void showCredits() {
		creditsView.GetComponent<CreditsView>().show();
	}

	// btnSound: its OnOffButton has turned; effects and music follow it.
	private void clickSound() {
		int on = FindObjectOfType<OnOffButton>().State == OnOffButton.ON ? 1 : 0;
		SoundManager.setMuteSound(on);
		SoundManager.setMuteMusic(on);
	}

	public void showBuyCrystals() {
		buyCrystalsView.GetComponent<BuyCrystalsView>().show();
	}

	// A new round's state, and the scene again.
	public void restart() {
		gameModel.Score = 0;
		gameModel.crystalsInRound = 0;
		gameModel.newBest = false;
		ScreenManager.loadScene(ScreenManager.GAME);
	}

	public void loseGame() {
		if (gameModel.Score > gameModel.bestScore) {
			gameModel.bestScore = gameModel.Score;
			gameModel.newBest = true;
		}
		PrefsManager.saveGame();
		PrefsManager.savePlayingGame(gameModel.Score);
		finalView.gameObject.SetActive(true);
		finalView.GetComponent<FinalView>().init();
		gameModel.heyzapManager.showInterstitial();
	}
}
