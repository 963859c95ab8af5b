using UnityEngine;

// The start: registers the game's scene with the player, loads it and hands over the commands.
public class GameStart {

	public static void Main(string[] args) {
		register();
		Player.Load(ScreenManager.GAME);
		Player.Run(System.Console.In);
	}

	public static void register() {
		Player.Register(ScreenManager.GAME, buildScene);
	}

	private static void buildScene() {
	}
}
