/*
 * Checks the game model on its own: crystal credits and debits with the change callback, a save
 * through PrefsManager that a rebuilt model reads back, and the choice of a character still to
 * buy. Each test starts from the empty model that TestGame makes.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameModelTests : TestGame
{
	[Fact]
	public void DebitAddsCrystalsAndNotifies()
	{
		List<int> seen = new List<int>();
		// The callback gets the new total after each debit, not the amount, so two debits of 30
		// and 20 report 30, then 50.
		model.CrystalBinding += v => seen.Add(v);
		model.debitCrystals(30);
		model.debitCrystals(20);
		Assert.Equal(50, model.Crystals);
		Assert.Equal(new[] { 30, 50 }, seen);
	}

	[Fact]
	public void CreditSpendsOnlyWhatThereIs()
	{
		model.debitCrystals(150);
		// Spending succeeds only when the balance covers it: 150 minus 100 leaves 50, and a second
		// 100 is refused with the balance left at 50.
		Assert.True(model.creditCrystals(100));
		Assert.Equal(50, model.Crystals);
		Assert.False(model.creditCrystals(100));
		Assert.Equal(50, model.Crystals);
	}

	[Fact]
	public void SavedGameLoadsBack()
	{
		Assert.Equal(ItemStatic.getID(0), model.skin);
		Assert.Equal(1, model.getCharsCount());
		model.skin = 7;
		model.boughtchars[7] = 1;
		model.bestScore = 42;
		model.debitCrystals(120);
		PrefsManager.saveGame();
		// Drops the model instance so the next access rebuilds it from what saveGame stored.
		newModel();
		Assert.Equal(7, model.skin);
		Assert.Equal(120, model.Crystals);
		Assert.Equal(42, model.bestScore);
		Assert.Equal(1, model.boughtchars[7]);
		Assert.Equal(2, model.getCharsCount());
	}

	[Fact]
	public void RandomCharacterIsOneToBuy()
	{
		for (int pos = 0; pos < ItemStatic.charCount(); pos++) {
			// Marks every paid character except id 3 as bought, so 3 is the only one left to pick.
			// canBuy gives 0 with no crystals and 100 once 100 are held.
			if (ItemStatic.getCost(pos) > 0 && ItemStatic.getID(pos) != 3) model.boughtchars[ItemStatic.getID(pos)] = 1;
		}
		Assert.Equal(3, model.getRandomCharID());
		Assert.Equal(0, model.canBuy());
		model.debitCrystals(100);
		Assert.Equal(100, model.canBuy());
		model.boughtchars[3] = 1;
		Assert.Equal(-1, model.getRandomCharID());
	}
}
