/*
 * Handles the clicks of the menu, settings and final views: each private method shows or hides a
 * view, or passes the request to the ad, billing, leaderboard, store page or sharing code. The
 * instance is found in the scene on first use and kept in a static field. Starting applies the
 * saved sound choices and subscribes to the screenshot event, and destroying removes that
 * subscription. loseGame and restart are the public steps that end a round and begin the next one.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class GUIManager : AbstractView {

	public Transform mainView;
	public Transform finalView;
	public Transform world;
	public Transform no_crystals_popup;
	public Transform buyCrystalsView;
	public Transform shopView;
	public Transform creditsView;

	public const string STORE_URL = "https://play.google.com/store/apps/details?id=com.examplestudio.trio";
	private MyShareSheet shareSheet;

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
		// Only a saved 0 is acted on; PrefsManager returns 1 when nothing was saved, so on a first
		// run both are left as they are.
		if (PrefsManager.getSound() == 0) SoundManager.setMuteSound(0);
		if (PrefsManager.getMusic() == 0) SoundManager.setMuteMusic(0);
		// Paired with the removal in onDestroy, so the listener does not outlive this object.
		LeanTween.addListener(GameEvents.CREATE_SCRENSHOT, showShareSheet);
	}

	protected override void onDestroy() {
		base.onDestroy();
		LeanTween.removeListener(GameEvents.CREATE_SCRENSHOT, showShareSheet);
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
		// The first OnOffButton found in the scene; GameStart adds one, on btnSound. It gives 1 in
		// the ON state, else 0, and that value goes to both setters.
		int on = FindObjectOfType<OnOffButton>().State == OnOffButton.ON ? 1 : 0;
		SoundManager.setMuteSound(on);
		SoundManager.setMuteMusic(on);
	}

	private void showReward() {
		gameModel.heyzapManager.showReward();
	}

	private void buyNoads() {
		gameModel.billing.buyNoads();
	}

	private void restorePurchase() {
		gameModel.billing.RestoreCompletedTransactions();
	}

	private void showLeaderboard() {
		GameService.showLeaderboard();
	}

	private void rate() {
		Application.OpenURL(STORE_URL);
	}

	// btnShare: the framed picture is taken, and shared once it is encoded.
	private void share() {
		// showShareSheet reads this field, so a share must come before the CREATE_SCRENSHOT event;
		// a second share before that event replaces the sheet.
		shareSheet = new MyShareSheet();
		shareSheet.setSize(finalView.GetComponent<FinalView>().getScreenshotSize());
		GetComponent<ScreenCapture>().createScreenShot(shareSheet);
	}

	private void showShareSheet(LTEvent e) {
		NPBinding.Sharing.ShowView(shareSheet, null);
	}

	public void showBuyCrystals() {
		buyCrystalsView.GetComponent<BuyCrystalsView>().show();
	}

	// A new round's state, and the scene again.
	public void restart() {
		// Set through the property so that ScoreBinding subscribers see 0 before the scene
		// reloads.
		gameModel.Score = 0;
		gameModel.crystalsInRound = 0;
		gameModel.newBest = false;
		ScreenManager.loadScene(ScreenManager.GAME);
	}

	public void loseGame() {
		// Strictly greater: equalling the best score leaves newBest false.
		if (gameModel.Score > gameModel.bestScore) {
			gameModel.bestScore = gameModel.Score;
			gameModel.newBest = true;
		}
		// saveGame writes bestScore, so it comes after the update above; the round's own score is
		// stored apart under the playing key.
		PrefsManager.saveGame();
		PrefsManager.savePlayingGame(gameModel.Score);
		finalView.gameObject.SetActive(true);
		finalView.GetComponent<FinalView>().init();
		gameModel.heyzapManager.showInterstitial();
	}
}
