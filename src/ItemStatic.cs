/*
 * Static item catalog. It holds the type-name constants, the three hero shape types, and a
 * character table in which a display position maps through ORDER to an ID. That ID indexes NAMES
 * and COSTS.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemStatic  {
	
	public const string WAY = "way";
	public const string DANGER = "danger";
	public const string STAR = "star";
	public const string TRAP = "trap";
	public const string BONUS = "bonus";
	public const string HERO = "hero";
	public const string PYRAMID = "pyramid";
	public const string CUBE = "cube";
	public const string BOTTOM = "bottom";
	public const string TOP = "top";
	public const string SPHERE = "sphere";
	
	/// <summary>
	/// Its length bounds HeroBehaviour's shape cycle.
	/// </summary>
	public static string[] TYPES = new string[] {SPHERE, PYRAMID, CUBE};
	public static  Dictionary<string, string> text;
	
	private static string[] NAMES = new string[] { 
		"snowguy", "i`m groob", "Sensei", "dog", "Flying Jobdone", "bigtwi", "veggie", "hipsta poseydon", "bad guy", "SandraUnlock",
		"JellyBelly", "YogaTrainer", "CandyGuy", "Dr. Mad", "fishy cook", "Leo Da Vinchi", "panda", "Drunk builder", "Arch Shwarz", "BloodLover",
		"Special Guy", "Le twitteri", "el mexi", "Bad tattoo", "CookieMan", "Eric"
	};
	
	/// <summary>
	/// Position k shows character ORDER[k]. Each ID from 0 to 25 appears exactly once.
	/// </summary>
	private static int[] ORDER = new int[] {
		23, 1, 2,
		3, 4, 5, 6, 7, 9, 10,
		11, 12, 14, 15, 16, 17, 18, 19, 21, 22,
		0, 24, 25, 13, 20, 8
	};
	/// <summary>
	/// Indexed by character ID, not by position; the zero-cost IDs are 5, 8, 13 and 20.
	/// </summary>
	private static int[] COSTS = new int[] {
		100, 100, 100, 
		100, 100, 0, 100, 100, 0, 100,
		100, 100, 100, 0, 100, 100, 100, 100, 100, 100,
		0, 100, 100, 100, 100, 100
	};
	
	public static int COST = 100;
	
	
	public static void initText() {
		text = new Dictionary<string, string>();
	}
	
	public static int SCORE_FOR_CHAR1 = 50;
	public static int SCORE_FOR_CHAR2 = 300;
	
	public static string getName(int pos){
		// Position 0 maps to ID 23, so this returns NAMES[23].
		return NAMES[ORDER[pos]];
	}
	
	public static int getCost(int pos) {
		return COSTS[ORDER[pos]];
	}
	
	public static int getID(int pos){
		return ORDER[pos];
	}
	
	public static int charCount() {
		return NAMES.Length;
	}
	
	public static int getPos(int skin){
		// The inverse of getID: a linear search that returns the position holding skin, or -1 if
		// absent. getPos(23) returns 0.
		for(int k = 0; k < ORDER.Length; k++){
			if(ORDER[k] == skin){
				return k;
			}
		}
		return -1;
	}
}
