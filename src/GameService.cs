/*
 * Static wrappers over Unity's Social API that report the best score and achievement progress and
 * open the leaderboard.
 */
using UnityEngine;

public class GameService {

	public const string LEADERBOARD = "best_score";
	public const string ACHIEVEMENT_SCORE = "score_";
	public const string ACHIEVEMENT_CHARS = "all_characters";

	public static void ReportScore(int score) {
		Social.ReportScore(score, LEADERBOARD, null);
	}

	public static void showLeaderboard() {
		Social.ShowLeaderboardUI();
	}

	// Progress towards each score that unlocks a character.
	public static void reportScoreAchieve() {
		int best = GameModel.GetInstance().bestScore;
		foreach (int score in new int[] {ItemStatic.SCORE_FOR_CHAR1, ItemStatic.SCORE_FOR_CHAR2}) {
			// Each ID is the prefix plus the threshold, and progress is capped at 100: a best of
			// 50 against 200 reports 25.
			Social.ReportProgress(ACHIEVEMENT_SCORE + score, System.Math.Min(100.0, 100.0 * best / score), null);
		}
	}

	public static void reportCharAchieve(int count) {
		Social.ReportProgress(ACHIEVEMENT_CHARS, 100.0 * count / ItemStatic.charCount(), null);
	}
}
