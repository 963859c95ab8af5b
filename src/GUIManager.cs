using UnityEngine;

public class GUIManager : AbstractView {

	public Transform mainView;
	public Transform finalView;
	public Transform world;
	public Transform no_crystals_popup;
	public Transform buyCrystalsView;

	private static GUIManager instance = null;
	public static GUIManager Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<GUIManager>();
			}
			return instance;
		}
	}

	// btnPlay: the main view goes and the round starts.
	private void play() {
		mainView.gameObject.SetActive(false);
		world.gameObject.SetActive(true);
	}

	public void showBuyCrystals() {
		buyCrystalsView.GetComponent<BuyCrystalsView>().show();
	}

	// A new round's state, and the scene again.
	public void restart() {
		gameModel.Score = 0;
		gameModel.crystalsInRound = 0;
		gameModel.newBest = false;
		gameModel.Pause = false;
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
