/*
 * Holds one shared game state, made lazily by GetInstance: the worn skin, bought-character flags,
 * best score, crystal balance and the ad, billing, notification and locale helpers it builds once.
 * Writing Score or Crystals through the property raises the matching binding event, so subscribers
 * redraw on every change. The crystal methods save through PrefsManager after each change, and the
 * constructor loads the saved game over its defaults before making the helpers.
 */
using UnityEngine;

public class GameModel {

	private static GameModel instance = null;

	public static GameModel GetInstance() {
		if (instance == null) {
			instance = new GameModel();
		}
		return instance;
	}

	public delegate void ScoreBindingDelegate(int v);
	public delegate void CrystalBindingDelegate(int v);
	public event ScoreBindingDelegate ScoreBinding;
	public event CrystalBindingDelegate CrystalBinding;

	public bool Pause = false;
	public int skin;
	public int[] boughtchars;
	public int bestScore;
	public int crystalsInRound;
	public bool newBest;
	public bool giftEnable;

	public HeyzapManager heyzapManager;
	public BillingManager billing;
	public NotificationsCenter notifications;
	public Locale locale;

	private int score;
	private int crystals;

	public int Score {
		get { return score; }
		set {
			score = value;
			if (ScoreBinding != null) ScoreBinding(score);
		}
	}

	public int Crystals {
		get { return crystals; }
		set {
			crystals = value;
			if (CrystalBinding != null) CrystalBinding(crystals);
		}
	}

	private GameModel() {
		// One slot per character, indexed by character ID and holding 1 once bought; IDs are used
		// as indexes, so each must be below charCount.
		boughtchars = new int[ItemStatic.charCount()];
		skin = ItemStatic.getID(0);
		boughtchars[skin] = 1;
		// Runs after the defaults above, so saved values win where loadGame accepts them.
		PrefsManager.loadGame(this);

		locale = new Locale();
		locale.init();
		heyzapManager = new HeyzapManager();
		billing = new BillingManager();
		notifications = new NotificationsCenter();
	}

	public void addScore(int v) {
		Score += v;
	}

	// Crystals picked up, given or rewarded.
	public void debitCrystals(int v) {
		// Adds v through the property, so CrystalBinding fires, and then saves.
		Crystals += v;
		PrefsManager.saveGame();
	}

	// Spends crystals; false, and nothing spent, when there are too few.
	public bool creditCrystals(int v) {
		// With 30 crystals, creditCrystals(50) returns false and leaves 30; creditCrystals(30)
		// leaves 0 and returns true.
		if (crystals < v) {
			return false;
		}
		Crystals -= v;
		PrefsManager.saveGame();
		return true;
	}

	// A character not bought yet that crystals can buy, or -1.
	public int getRandomCharID() {
		System.Collections.Generic.List<int> ids = new System.Collections.Generic.List<int>();
		for (int pos = 0; pos < ItemStatic.charCount(); pos++) {
			// Characters with a cost of 0 or less are left out even when unbought.
			if (boughtchars[ItemStatic.getID(pos)] == 0 && ItemStatic.getCost(pos) > 0) {
				ids.Add(ItemStatic.getID(pos));
			}
		}
		// Random.Range with int bounds excludes the upper one, so the index runs from 0 to Count -
		// 1.
		return ids.Count == 0 ? -1 : ids[Random.Range(0, ids.Count)];
	}

	// The cost of such a character when the crystals cover it, else 0.
	public int canBuy() {
		int id = getRandomCharID();
		if (id == -1) {
			return 0;
		}
		int cost = ItemStatic.getCost(ItemStatic.getPos(id));
		// A cost of 100 with 120 crystals gives 100, with 80 gives 0; the character is drawn anew
		// on each call, so two calls can price different ones.
		return crystals >= cost ? cost : 0;
	}

	public int getCharsCount() {
		int count = 0;
		// Sums the flags, which equals the number bought while every entry is 0 or 1.
		foreach (int bought in boughtchars) {
			count += bought;
		}
		return count;
	}
}
