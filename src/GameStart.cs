/*
 * Builds the whole game scene in code and wires it together through fields and click messages.
 * buildScene makes the camera, the audio with one clip per public GameAudio field, the block
 * prefab, background and clouds, and then the GUIManager, whose view fields are filled from what
 * the view builders return. The small helpers nest inside each other, so every sprite, label and
 * button is made the same way, and most views start hidden. A button reaches code only by a method
 * name sent to its target object, so those names must match methods on that object.
 */
using UnityEngine;
using System.Reflection;

// The start: registers the game's scene with the player, loads it and hands over the commands.
// Building the scene makes the objects that the scripts find by name, by type or through their
// fields; the art is a sprite name and nothing more.
public class GameStart {

	public static void Main(string[] args) {
		// register comes first, so a builder exists under the name that Load is given.
		register();
		Player.Load(ScreenManager.GAME);
		Player.Run(System.Console.In);
	}

	public static void register() {
		Player.Register(ScreenManager.GAME, buildScene);
	}

	private static void buildScene() {
		// At z -10 the camera stands in front of the sprites, which are all made at z 0.
		node("Main Camera", null, 0, 0, -10).AddComponent<Camera>();
		GameAudio audio = node("GameAudio", null).AddComponent<GameAudio>();
		// GetFields lists public fields, and each gets a new clip named after it, so no clip field
		// is left null; a public field that is not an AudioClip would make SetValue throw.
		foreach (FieldInfo field in typeof(GameAudio).GetFields()) {
			field.SetValue(audio, new AudioClip { name = field.Name });
		}
		node("AnalyticManager", null).AddComponent<AnalyticManager>();
		// The prefab list holds a single block, the one wayBlock builds.
		node("PrefabsManager", null).AddComponent<PrefabsManager>().blocks = new Transform[] { wayBlock() };

		sprite("background", null, "bg1").AddComponent<BackgroundView>();
		for (int i = 1; i <= 3; i++) {
			// Three clouds at x -1, 0 and 1 and y 1, 2 and 3, all with the cloud1 sprite; init is
			// called as soon as the component is added.
			sprite("cloud" + i, null, "cloud1", i - 2, i).AddComponent<CloudView>().init();
		}

		GameObject gui = node("GUIManager", null);
		GUIManager manager = gui.AddComponent<GUIManager>();
		// On the same object as GUIManager, because GUIManager.share reaches it with GetComponent.
		gui.AddComponent<ScreenCapture>();
		// Each view builder parents its root under gui, except world, which has no parent.
		manager.mainView = mainView(gui).transform;
		manager.finalView = finalView(gui).transform;
		manager.world = world(gui).transform;
		manager.shopView = shopView(gui).transform;
		manager.creditsView = creditsView(gui).transform;
		manager.no_crystals_popup = noCrystalsView(gui).transform;
		manager.buyCrystalsView = buyCrystalsView(gui).transform;
	}

	private static GameObject node(string name, Transform parent, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject(name);
		// With a null parent the object stays at the root, and the position given is its world
		// position.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	private static GameObject sprite(string name, Transform parent, string spriteName, float x = 0, float y = 0) {
		GameObject go = node(name, parent, x, y);
		go.AddComponent<tk2dSprite>().SetSprite(spriteName);
		return go;
	}

	private static GameObject label(string name, Transform parent, string text, float x = 0, float y = 0) {
		GameObject go = node(name, parent, x, y);
		go.AddComponent<tk2dTextMesh>().text = text;
		return go;
	}

	// A label with its number in the child "count".
	private static GameObject counter(string name, Transform parent, string text, float x, float y) {
		GameObject go = label(name, parent, text, x, y);
		// The label keeps the caption text, and the child starts at 0.
		label("count", go.transform, "0");
		return go;
	}

	private static GameObject hidden(GameObject go) {
		// Returns the object it was given so that calls nest, as in hidden(button(...)).transform.
		go.SetActive(false);
		return go;
	}

	// A tk2d button: its item sends the message to the target (itself when none), its graphic is the child ButtonGraphic.
	private static GameObject button(string name, Transform parent, GameObject target, string method, float x = 0, float y = 0) {
		GameObject go = node(name, parent, x, y);
		// The collider keeps its default size unless the caller changes it, as btnScreenshot does.
		go.AddComponent<BoxCollider>();
		tk2dUIItem item = go.AddComponent<tk2dUIItem>();
		// A null target, as for btnSettings and btnGift, sends the click to the button's own
		// object, where the caller then adds the components that can receive it.
		item.sendMessageTarget = target ?? go;
		item.SendMessageOnClickMethodName = method;
		go.AddComponent<ButtonClick>();
		// The graphic's sprite is named after the button, and callers look the child up later by
		// the name ButtonGraphic.
		node("ButtonGraphic", go.transform).AddComponent<tk2dSlicedSprite>().SetSprite(name);
		return go;
	}

	private static Transform wayBlock() {
		// Made at the root and passed to Player.Prefab; what that returns is what PrefabsManager
		// gets.
		GameObject way = sprite("way", null, "way");
		WayBlock block = way.AddComponent<WayBlock>();
		// Every WayBlock field is a child of the way sprite, so the parts move with the block.
		block.gateTop = sprite("gateTop", way.transform, "sphere_top0001").transform;
		block.gateBottom = sprite("gateBottom", way.transform, "sphere_bottom0001").transform;
		block.best1 = sprite("best1", way.transform, "best1").transform;
		block.best2 = sprite("best2", way.transform, "best2").transform;
		block.crystal = sprite("crystal", way.transform, "crystal0001").transform;
		block.line = sprite("line", way.transform, "wayline").transform;
		block.lblCrystals = label("lblCrystals", way.transform, "").transform;
		return Player.Prefab(way).transform;
	}

	private static GameObject mainView(GameObject gui) {
		GameObject go = node("mainView", gui.transform);
		MainView view = go.AddComponent<MainView>();
		// The best and score counters hang under bg rather than under the view root.
		view.bg = sprite("bg", go.transform, "mainbg").transform;
		counter("lblBest", view.bg, "BEST", -4, 1);
		counter("lblScore", view.bg, "SCORE", -4, 0.5f);
		// The method name must match a method of GUIManager on gui, here play.
		view.btnPlay = button("btnPlay", go.transform, gui, "play", 0, -2).transform;
		sprite("title", go.transform, "title", 0, 3).AddComponent<AnimatedTitle>();
		GameObject ball = node("ball", go.transform, 0, 0.5f);
		ball.AddComponent<BallAnimation>();
		sprite("ball", ball.transform, "player0001");
		sprite("shadow", ball.transform, "shadow0001");

		GameObject crystalBar = node("crystalBar", go.transform);
		crystalBar.AddComponent<BoxCollider>();
		crystalBar.AddComponent<CrystalBar>();
		label("lblCount", crystalBar.transform, "0");
		// clickSettings goes to btnSettings itself, which gets its SettingButton on the next line.
		GameObject settings = button("btnSettings", go.transform, null, "clickSettings", 2.3f, -4);
		SettingButton setting = settings.AddComponent<SettingButton>();
		// Sound, credits and restore are children of btnSettings and start hidden; SettingButton
		// reaches them through its fields.
		setting.btnSound = hidden(button("btnSound", settings.transform, gui, "clickSound")).transform;
		OnOffButton onOff = setting.btnSound.gameObject.AddComponent<OnOffButton>();
		onOff.onSprite = "sound_on";
		onOff.offSprite = "sound_off";
		// btnSound thus carries the click item, OnOffButton and SoundButton; the click goes to
		// GUIManager.clickSound, which reads this OnOffButton's state.
		SoundButton sound = setting.btnSound.gameObject.AddComponent<SoundButton>();
		sound.isSound = true;
		sound.isMusic = true;
		setting.btnCredits = hidden(button("btnCredits", settings.transform, gui, "showCredits")).transform;
		// This restore button sends to gui, unlike the one in creditsView, which sends to that
		// view.
		setting.btnRestore = hidden(button("btnRestore", settings.transform, gui, "restorePurchase")).transform;
		button("btnNoAds", go.transform, gui, "buyNoads", -2.3f, -4).AddComponent<NoAdsButton>();

		GameObject giftButton = button("btnGift", go.transform, null, "claimGift", 0, -3.5f);
		GiftButton gift = giftButton.AddComponent<GiftButton>();
		// The reward label and crystal start hidden, while enot is shown.
		gift.reward = hidden(label("reward", giftButton.transform, "")).transform;
		gift.crystal = hidden(sprite("crystal", giftButton.transform, "crystal0001")).transform;
		gift.enot = sprite("enot", giftButton.transform, "enot").transform;
		label("lblTimer", giftButton.transform, "");
		// The jump animation sits on the gift's graphic but is disabled, so it does nothing until
		// some code enables it.
		giftButton.transform.FindChild("ButtonGraphic").gameObject.AddComponent<JumpAnimation>().enabled = false;
		return go;
	}

	// The character with its three shapes and their small copies that fly in on its reveal.
	private static GameObject character(string name, Transform parent) {
		GameObject go = node(name, parent);
		go.AddComponent<CharacterView>();
		sprite("body", go.transform, "groot0001");
		// For each shape, one sprite is placed at x -1, 0 or 1 and y -1.5, and a copy named with a
		// trailing 1 is left at the origin; all use player0001.
		string[] shapes = { "sphere", "pyramid", "cube" };
		for (int i = 0; i < shapes.Length; i++) {
			sprite(shapes[i], go.transform, "player0001", i - 1, -1.5f);
			sprite(shapes[i] + "1", go.transform, "player0001");
		}
		return go;
	}

	// A label that shows the sprite named by its key in Chinese.
	private static T localized<T>(string name, Transform parent, float x, float y) where T : LocalizedLabel, new() {
		// The label starts empty, and the Chinese sprite child is hidden with no sprite name set
		// here.
		GameObject go = label(name, parent, "", x, y);
		T localizedLabel = go.AddComponent<T>();
		localizedLabel.chineseText = hidden(sprite("chineseText", go.transform, "")).transform;
		// Returns the component rather than the object, so callers can fill fields only a subclass
		// has, as lblDescription2 does with chineseReplacedText.
		return localizedLabel;
	}

	private static GameObject shopView(GameObject gui) {
		// Starts hidden; GUIManager.showShop only activates it.
		GameObject go = hidden(node("shopView", gui.transform));
		ShopView view = go.AddComponent<ShopView>();
		go.AddComponent<SwipeBehaviour>();
		// A 6 by 10 BoxCollider2D covers the view next to the SwipeBehaviour.
		go.AddComponent<BoxCollider2D>().size = new Vector2(6, 10);
		node("content", go.transform);
		// The bg sprite is made inline as the parent of tiles, which carries AnimatedBg.
		sprite("tiles", sprite("bg", go.transform, "shopbg").transform, "tiles").AddComponent<AnimatedBg>();
		// This character has no parent and goes through Player.Prefab; view.character holds the
		// result rather than a child of the shop.
		view.character = Player.Prefab(character("character", null)).transform;
		localized<LocalizedLabel>("lblName", go.transform, 0, 2.5f);
		view.lblSelect = label("lblSelect", go.transform, "SELECTED", 0, -2.5f).transform;
		// The four buttons below share x 0, y -2.5 with lblSelect and all send buy to the shop
		// object; lblCost and btnBuyReal get text labels of their own.
		view.btnSelect = button("btnSelect", go.transform, go, "buy", 0, -2.5f).transform;
		view.lblCost = button("lblCost", go.transform, go, "buy", 0, -2.5f).transform;
		label("lblCost", view.lblCost, "");
		view.btnFollow = button("btnFollow", go.transform, go, "buy", 0, -2.5f).transform;
		view.btnBuy = button("btnBuyReal", go.transform, go, "buy", 0, -2.5f).transform;
		label("Text", view.btnBuy.FindChild("ButtonGraphic"), "");
		view.btnLeft = button("btnLeft", go.transform, go, "moveLeft", -2.5f, 0).transform;
		view.btnRight = button("btnRight", go.transform, go, "moveRight", 2.5f, 0).transform;
		view.lblDescription = label("lblDescription", go.transform, "IN-APP CHARACTER", 0, -1.8f).transform;
		LocalizedReplacedLabel description = localized<LocalizedReplacedLabel>("lblDescription2", go.transform, 0, -1.8f);
		// The replaced Chinese text is a hidden label under lblDescription2, beside its hidden
		// sprite.
		description.chineseReplacedText = hidden(label("chineseReplacedText", description.transform, "")).transform;
		view.lblDescription2 = description.transform;
		button("btnBack", go.transform, go, "close", -2.3f, 4.2f);
		GameObject money = node("moneyBar", go.transform, 2, 4.2f);
		// MoneyBar shows the count through the lblCount label it is given.
		money.AddComponent<MoneyBar>().textField = label("lblCount", money.transform, "0").transform;
		return go;
	}

	private static GameObject creditsView(GameObject gui) {
		// Starts hidden, and all its buttons send to the view itself; GUIManager.showCredits calls
		// CreditsView.show.
		GameObject go = hidden(node("creditsView", gui.transform));
		go.AddComponent<CreditsView>();
		button("btnBack", go.transform, go, "hide", -2.3f, 4.2f);
		button("btnTutorial", go.transform, go, "resetTutorial", 0, 1);
		button("btnRestore", go.transform, go, "restorePurchase", 0, 0);
		button("btnTwitter", go.transform, go, "openTwitter", -1, -1);
		button("btnFacebook", go.transform, go, "openFacebook", 1, -1);
		return go;
	}

	private static GameObject noCrystalsView(GameObject gui) {
		GameObject go = hidden(node("noCrystalsView", gui.transform));
		go.AddComponent<NoCrystalsView>();
		// Hidden at first; its buttons send clickBuy and hide to the view itself.
		label("lblMessage", go.transform, "NOT ENOUGH CRYSTALS", 0, 1);
		button("btnBuy", go.transform, go, "clickBuy", 0, -1);
		button("btnClose", go.transform, go, "hide", 2, 2);
		return go;
	}

	private static GameObject buyCrystalsView(GameObject gui) {
		GameObject go = hidden(node("buyCrystalsView", gui.transform));
		go.AddComponent<BuyCrystalsView>();
		GameObject gold = node("gold", go.transform, 0, 2);
		// GoldView sits on its own child object, and the lblGold label beneath it starts at 0.
		gold.AddComponent<GoldView>();
		label("lblGold", gold.transform, "0");
		button("btnClose", go.transform, go, "hide", 2, 3);
		return go;
	}

	private static GameObject finalView(GameObject gui) {
		GameObject go = hidden(node("finalView", gui.transform));
		FinalView view = go.AddComponent<FinalView>();
		// Background, character, ball, score and the screenshot button hang under frame, so they
		// move together.
		view.frame = node("frame", go.transform).transform;
		sprite("bg", view.frame, "frame0001");
		sprite("char", view.frame, "groot0001");
		sprite("ball", view.frame, "player0001");
		counter("lblScore", view.frame, "SCORE", 0, -1);
		// The collider that button() added is enlarged to 4 by 5 by 1 afterwards.
		button("btnScreenshot", view.frame, go, "tapScreenshot").GetComponent<BoxCollider>().size = new Vector3(4, 5, 1);
		view.crown = hidden(sprite("crown", go.transform, "crown", 0, 3)).transform;
		view.gift = hidden(sprite("gift", go.transform, "gifthint", 1.5f, -1)).transform;
		counter("lblBest", go.transform, "BEST", -4, 2.5f);
		label("lblCrystal", go.transform, "0").AddComponent<BoxCollider>();
		// btnHome and btnRestart both send restart to gui, which resets the round and loads the
		// scene again.
		button("btnHome", go.transform, gui, "restart", 6, -2);
		button("btnRate", go.transform, gui, "rate", -6, -2.8f);
		button("btnShop", go.transform, gui, "showShop", 6, -2.8f);
		button("btnScore", go.transform, gui, "showLeaderboard", -6, -2);
		button("btnShare", go.transform, gui, "share", 1.9f, -0.8f);

		// BuySkinBehaviour sits on the final view; its buttons are all at y -4, with btnVideo and
		// btnNewchar sharing x 1, btnRestart at -1 and btnRestartBig at 0.
		BuySkinBehaviour buySkin = go.AddComponent<BuySkinBehaviour>();
		buySkin.btnVideo = button("btnVideo", go.transform, gui, "showReward", 1, -4).transform;
		buySkin.btnVideo.gameObject.AddComponent<JumpAnimation>();
		buySkin.btnVideo.gameObject.AddComponent<VideoButton>();
		label("lblAmount", buySkin.btnVideo.FindChild("ButtonGraphic"), "+20");
		buySkin.btnRestart = button("btnRestart", go.transform, gui, "restart", -1, -4).transform;
		buySkin.btnRestartBig = button("btnRestartBig", go.transform, gui, "restart", 0, -4).transform;
		buySkin.btnNewchar = button("btnNewchar", go.transform, go, "openNewChar", 1, -4).transform;
		// Hidden and parented first, then set by position, so -10 is its world x.
		buySkin.charView = hidden(character("charView", go.transform)).transform;
		buySkin.charView.position = new Vector3(-10, 0, 0);
		localized<LocalizedLabel>("lblName", buySkin.charView, 0, 2);
		// The particle object is hidden and the ParticleSystem goes straight onto it.
		buySkin.particles = hidden(node("particles", go.transform)).AddComponent<ParticleSystem>();
		return go;
	}

	private static GameObject world(GameObject gui) {
		// The world has no parent and starts hidden; GUIManager.play activates it and hides
		// mainView.
		GameObject go = hidden(node("world", null));
		WorldBehaviour world = go.AddComponent<WorldBehaviour>();
		go.AddComponent<ShakeAnimation>();
		// guiObj gives the world a way back to the object that holds GUIManager.
		world.guiObj = gui.transform;
		GameObject gameContainer = node("gameContainer", go.transform);
		node("blockContainer", gameContainer.transform);
		GameObject hero = sprite("hero", gameContainer.transform, "player0001");
		HeroBehaviour heroBehaviour = hero.AddComponent<HeroBehaviour>();
		heroBehaviour.shadow = sprite("shadow", hero.transform, "shadow0001").transform;
		heroBehaviour.flag = sprite("flag", hero.transform, "flag").transform;
		// A second shadow under the world root, apart from the hero's own shadow child.
		world.ballShadow = sprite("ballShadow", go.transform, "shadow0001").transform;
		label("score", go.transform, "0");
		GameObject tutorial = node("tutorial", go.transform);
		TutorialControl control = tutorial.AddComponent<TutorialControl>();
		control.lblTap = hidden(label("lblTap", tutorial.transform, "TAP TO CHANGE THE SHAPE", 0, -3)).transform;
		// Both tutorial controls start hidden; btnDone sends hideTutorial to the tutorial object,
		// which holds TutorialControl.
		control.btnDone = hidden(button("btnDone", tutorial.transform, tutorial, "hideTutorial", 0, -4)).transform;
		world.tutorial = tutorial.transform;
		return go;
	}
}
