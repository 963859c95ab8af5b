/*
 * Reads and writes saved values in Unity's PlayerPrefs under fixed keys. Crystals, skin, best
 * score and bought characters are saved and loaded as one group for the model; the last round's
 * score and the tutorial, no-ads, sound and music flags are handled one by one. Each write method
 * calls PlayerPrefs.Save at once.
 */
using UnityEngine;
using System;

public class PrefsManager {

	private const string CRYSTALS = "crystals";
	private const string SKIN = "skin";
	private const string BEST = "best";
	private const string BOUGHT = "bought";
	private const string PLAYING = "playing";
	private const string TUTORIAL = "tutorial";
	private const string NOADS = "noads";
	private const string SOUND = "sound";
	private const string MUSIC = "music";

	public static void saveGame() {
		GameModel model = GameModel.GetInstance();
		PlayerPrefs.SetInt(CRYSTALS, model.Crystals);
		PlayerPrefs.SetInt(SKIN, model.skin);
		PlayerPrefs.SetInt(BEST, model.bestScore);
		// loadGame splits this string on commas, so the two must agree on that form.
		PlayerPrefs.SetString(BOUGHT, ArrayUtil.IntToString(model.boughtchars));
		PlayerPrefs.Save();
	}

	// Fills a new model with the saved game, where there is one.
	public static void loadGame(GameModel model) {
		string[] bought = PlayerPrefs.GetString(BOUGHT, string.Empty).Split(',');
		// A saved list whose length differs from the current character count is ignored, and the
		// default flags stay.
		if (bought.Length == model.boughtchars.Length) {
			// Int32.Parse throws on any entry that is not a whole number.
			model.boughtchars = Array.ConvertAll(bought, Int32.Parse);
		}
		// The skin falls back to the constructor's default; best score and crystals fall back to
		// 0, and Crystals goes through its property, so CrystalBinding fires.
		model.skin = PlayerPrefs.GetInt(SKIN, model.skin);
		model.bestScore = PlayerPrefs.GetInt(BEST, 0);
		model.Crystals = PlayerPrefs.GetInt(CRYSTALS, 0);
	}

	public static int getPlayingGame() {
		return PlayerPrefs.GetInt(PLAYING, 0);
	}

	public static void savePlayingGame(int score) {
		PlayerPrefs.SetInt(PLAYING, score);
		PlayerPrefs.Save();
	}

	public static bool tutorialShowed() {
		return PlayerPrefs.GetInt(TUTORIAL, 0) == 1;
	}

	public static void finishTutorial() {
		PlayerPrefs.SetInt(TUTORIAL, 1);
		PlayerPrefs.Save();
	}

	public static void resetTutorial() {
		PlayerPrefs.SetInt(TUTORIAL, 0);
		PlayerPrefs.Save();
	}

	public static bool isNoAds() {
		return PlayerPrefs.GetInt(NOADS, 0) == 1;
	}

	public static void saveNoads() {
		PlayerPrefs.SetInt(NOADS, 1);
		PlayerPrefs.Save();
	}

	public static int getSound() {
		// Sound and music read as 1 when never saved.
		return PlayerPrefs.GetInt(SOUND, 1);
	}

	public static int getMusic() {
		return PlayerPrefs.GetInt(MUSIC, 1);
	}

	public static void saveSound(int v) {
		PlayerPrefs.SetInt(SOUND, v);
		PlayerPrefs.Save();
	}

	public static void saveMusic(int v) {
		PlayerPrefs.SetInt(MUSIC, v);
		PlayerPrefs.Save();
	}
}
