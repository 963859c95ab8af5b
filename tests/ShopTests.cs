/*
 * Checks the shop reached from the final view: paying for characters with crystals, the popups
 * shown when crystals run short, paging by swipe and buttons, labels in the system language, and
 * the new-character offer after a round. Purchases are checked again after newModel to prove they
 * were saved. openShop is also used by ServiceTests.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class ShopTests : TestGame
{
	static Transform shop { get { return find("shopView"); } }

	/// <summary>
	/// Loses one round so the final view's shop button can be clicked; it does not reset the model,
	/// so crystals given beforehand stay.
	/// </summary>
	public static void openShop()
	{
		PrefsManager.finishTutorial();
		start();
		loseRound();
		click("btnShop");
	}

	[Fact]
	public void BuyingWithCrystalsPlaysAndSavesTheCharacter()
	{
		model.debitCrystals(130);
		openShop();
		click("btnRight");
		Assert.Equal("i`m groob", text(shop.FindChild("lblName")));
		// Clicking the cost label buys the character: 130 minus 100 leaves 30, and it becomes the
		// skin.
		click("lblCost");
		Assert.Equal(30, model.Crystals);
		Assert.Equal(1, model.skin);
		Assert.Equal(1, model.boughtchars[1]);
		Assert.Equal("30", text(shop.FindChild("moneyBar/lblCount")));
		Assert.True(active("shopView/lblSelect"));
		Player.Wait(1.5f);
		// About 1.5 seconds after the purchase, the bought character's cube is drawn.
		Assert.True(shop.FindChild("content/char1/cube1").GetComponent<Renderer>().enabled);
		newModel();
		Assert.Equal(1, model.skin);
		Assert.Equal(1, model.boughtchars[1]);
		Assert.Equal(30, model.Crystals);
	}

	[Fact]
	public void TooFewCrystalsOpenThePopupsAndClosingGivesTheSwipeBack()
	{
		openShop();
		click("btnRight");
		click("lblCost");
		Assert.True(active("noCrystalsView"));
		// While a popup is open, the shop's swipe is disabled; closing the popup, after a short
		// wait, enables it again.
		Assert.False(shop.GetComponent<SwipeBehaviour>().enabled);
		Assert.Equal(0, model.boughtchars[1]);
		click("noCrystalsView/btnClose");
		Player.Wait(0.5f);
		Assert.False(active("noCrystalsView"));
		Assert.True(shop.GetComponent<SwipeBehaviour>().enabled);

		click("lblCost");
		click("noCrystalsView/btnBuy");
		Assert.False(active("noCrystalsView"));
		Assert.True(active("buyCrystalsView"));
		// The crystal store shows the current balance, here 0.
		Assert.Equal("0", text(find("buyCrystalsView/gold/lblGold")));
		Assert.False(shop.GetComponent<SwipeBehaviour>().enabled);
		click("buyCrystalsView/btnClose");
		Player.Wait(0.5f);
		Assert.False(active("buyCrystalsView"));
		Assert.True(shop.GetComponent<SwipeBehaviour>().enabled);
	}

	[Fact]
	public void SwipePagesTheShop()
	{
		openShop();
		// On the first page there is no left button.
		Assert.False(active("shopView/btnLeft"));
		// A swipe of -200 pages to the next character, with content at x -5. A swipe of 50 is too
		// short to page back, while 200 returns to x 0.
		Player.Command("swipe -200");
		Player.Wait(0.5f);
		Assert.Equal(-5f, shop.FindChild("content").localPosition.x, 3);
		Assert.Equal("i`m groob", text(shop.FindChild("lblName")));
		Player.Command("swipe 50");
		Player.Wait(0.5f);
		Assert.Equal(-5f, shop.FindChild("content").localPosition.x, 3);
		Player.Command("swipe 200");
		Player.Wait(0.5f);
		Assert.Equal(0f, shop.FindChild("content").localPosition.x, 3);
	}

	[Fact]
	public void PagesOfTheFreeCharacters()
	{
		openShop();
		for (int i = 0; i < 5; i++) click("btnRight");
		// The free character on page five is taken with follow and costs no crystals.
		click("btnFollow");
		Assert.Equal(5, model.skin);
		Assert.Equal(1, model.boughtchars[5]);
		Assert.Equal(0, model.Crystals);
		for (int i = 5; i < ItemStatic.getPos((int)CHARACTER.Client); i++) click("btnRight");
		// The page before Client's shows the score needed, here 50.
		Assert.Equal("score 50", text(shop.FindChild("lblDescription2")));
		click("btnRight");
		click("btnRight");
		Assert.True(active("shopView/btnBuyReal"));
		// The last page has the real-money buy with the price from the NPSettings XML, and no
		// right button.
		Assert.Equal("$0.99", text(shop.FindChild("btnBuyReal/ButtonGraphic/Text")));
		Assert.False(active("shopView/btnRight"));
	}

	[Fact]
	public void LabelsTakeTheSystemLanguage()
	{
		CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
		newModel();
		// With Client as the skin, the page one step right shows the score label in German.
		model.skin = (int)CHARACTER.Client;
		openShop();
		click("btnRight");
		Assert.Equal("Punktzahl 300", text(shop.FindChild("lblDescription2")));
	}

	[Fact]
	public void NewCharacterAfterARound()
	{
		// A best of 60 and 150 crystals make the new-character offer appear. Taking it buys Client
		// for 100, leaving 50, and the purchase is saved.
		model.bestScore = 60;
		model.debitCrystals(150);
		PrefsManager.finishTutorial();
		start();
		loseRound();
		Assert.True(active("finalView/btnNewchar"));
		click("btnNewchar");
		Assert.True(active("finalView/charView"));
		Assert.Equal((int)CHARACTER.Client, model.skin);
		Assert.Equal(50, model.Crystals);
		newModel();
		Assert.Equal(1, model.boughtchars[(int)CHARACTER.Client]);

		click("btnRestart");
		loseRound();
		// With 50 crystals left, the offer is gone and the big restart button shows instead.
		Assert.False(active("finalView/btnNewchar"));
		Assert.True(active("finalView/btnRestartBig"));
	}
}
