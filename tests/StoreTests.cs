/*
 * Tests that drive the game's menus through Game.Run "press" commands and then check PlayerPrefs
 * keys, coin and medal balances, on-screen texts and which GameObjects are active. Every test
 * starts from Game.ToMainMenu(), and the expected numbers assume that start holds 100 coins and no
 * medals. They also assume that "press UpdateCoins n" and "press UpdateMedals n" add to the
 * balance. The static helpers read the medal balance, count active upgrade bars and check the
 * store tabs and buy buttons, so the tests can compare UI state in one line.
 */
using System.Linq;
using UnityEngine;
using Soomla.Store;
using Xunit;

public class StoreTests {

	/// <summary>
	/// Reads the medal currency straight from Soomla's StoreInventory, so medal checks do not
	/// depend on any on-screen text.
	/// </summary>
	static int Medals() {
		return StoreInventory.GetItemBalance(GameAssets.CURRENCY_MEDAL_ITEM_ID);
	}

	/// <summary>
	/// An upgrade level is drawn as a row of active bar objects, so counting active ones gives the
	/// total shown across all upgrades.
	/// </summary>
	static int Bars(GameObject[] bars) {
		return bars.Count(b => b.activeSelf);
	}

	/// <summary>
	/// Store tab panels sit at StoreGameObjects 5 to 8; for shown = 6 this asserts that 6 is active
	/// and 5, 7 and 8 are inactive.
	/// </summary>
	static void OnlyTab(MenuManager menu, int shown) {
		for (int i = 5; i <= 8; i++)
			Assert.Equal(i == shown, menu.StoreGameObjects[i].activeSelf);
	}

	/// <summary>
	/// Assert.All checks every buy button against the same flag; an empty array would pass.
	/// </summary>
	static void BuyButtons(MenuManager menu, bool shown) {
		Assert.All(menu.StoreMenuBuyButtons, b => Assert.Equal(shown, b.activeSelf));
	}

	[Fact]
	public void UpgradesScreenBuysHealthAndMissilesForUnlockedJetsOnly() {
		MenuManager menu = Game.ToMainMenu();
		Game.Run("press MainMenuSelection UpgradesButton");
		// The starting jet begins with exactly two active bars, 8 and 12.
		Assert.True(menu.UpgradeMenuBars[8].activeSelf && menu.UpgradeMenuBars[12].activeSelf);
		Assert.Equal(2, Bars(menu.UpgradeMenuBars));
		Game.Run("press UpgradeMenuAdd AddHealth");
		Assert.Equal("HEALTH", Game.Text("PopUp1"));
		Assert.Equal("50%", Game.Text("PopUp2"));
		Assert.Equal("400", Game.Text("PopUp4"));
		// With 100 coins against a price of 400, the short-of-coins object 6 opens instead of
		// confirm object 7.
		Game.Run("press PopUpButtons CoinsButton");
		Assert.True(menu.PopUpGameObjects[6].activeSelf);
		Assert.False(menu.PopUpGameObjects[7].activeSelf);
		// UpdateCoins adds 1000, giving 1100, so reopening the popup now reaches the confirm step.
		Game.Run("press PopUpButtons PopUpBackButton", "press UpdateCoins 1000", "press UpgradeMenuAdd AddHealth", "press PopUpButtons CoinsButton");
		Assert.True(menu.PopUpGameObjects[7].activeSelf);
		Game.Run("press PopUpButtons Right");
		Assert.Equal(2, PlayerPrefs.GetInt("NormandyHealth"));
		// 1100 minus the 400 health price leaves 700.
		Assert.Equal(700, Game.Coins());
		Assert.Equal("700", Game.Text("TotalCoins"));
		Assert.True(menu.UpgradeMenuBars[9].activeSelf);
		Assert.Equal(3, Bars(menu.UpgradeMenuBars));
		// Missiles cost 200, so 700 drops to 500.
		Game.Run("press UpgradeMenuAdd AddMissiles", "press PopUpButtons CoinsButton", "press PopUpButtons Right");
		Assert.Equal(10, PlayerPrefs.GetInt("NormandyMissiles"));
		Assert.Equal(1, PlayerPrefs.GetInt("NormandyMissilesPercentage"));
		Assert.Equal(500, Game.Coins());
		// The second jet is locked, so AddHealth shows the lock and opens no popup.
		Game.Run("press UpgradeMenuJetSelection Button2", "press UpgradeMenuAdd AddHealth");
		Assert.True(menu.UpgradesMenuLock.activeSelf);
		Assert.Equal(4, Bars(menu.UpgradeMenuBars));
		Assert.False(menu.PopUpGameObjects[0].activeSelf);
	}

	[Fact]
	public void FighterUpgradeScreenOpensForUnlockedFighterAndBuys() {
		MenuManager menu = Game.ToMainMenu();
		// Button2 picks a locked fighter, so LoadUpgrades is expected to leave the selection
		// canvas in place.
		Game.Run("press UpdateCoins 1000", "press MainMenuSelection PlayButton", "press LevelMenuPlay", "press SelectFighter Button2", "press LoadUpgrades");
		Assert.False(menu.FighterUpgradeCanvas.activeSelf);
		Assert.True(menu.FighterSelectionCanvas.activeSelf);
		Game.Run("press SelectFighter Button1", "press LoadUpgrades");
		Assert.True(menu.FighterUpgradeCanvas.activeSelf);
		Assert.NotNull(GameObject.Find("FighterUpgradeFighter0"));
		Assert.Null(GameObject.Find("FighterUpgradeFighter1"));
		Assert.Equal(2, Bars(menu.FighterUpgradeBars));
		Game.Run("press FighterUpgradeMenuAdd AddGun");
		Assert.Equal("GUN", Game.Text("FighterPopUp1"));
		Assert.Equal("400", Game.Text("FighterPopUp4"));
		Game.Run("press FighterUpgradePopUpButtons CoinsButton");
		Assert.True(menu.FighterPopUpGameObjects[7].activeSelf);
		Game.Run("press FighterUpgradePopUpButtons Right");
		Assert.Equal(2, PlayerPrefs.GetInt("NormandyGun"));
		Assert.Equal(700, Game.Coins());
		Assert.True(menu.FighterUpgradeBars[13].activeSelf);
		Assert.Equal(3, Bars(menu.FighterUpgradeBars));
	}

	[Fact]
	public void StoreFightersTabSellsTerraFirmaForCoins() {
		MenuManager menu = Game.ToMainMenu();
		Game.Run("press MainMenuSelection StoreButton");
		OnlyTab(menu, 5);
		Game.Run("press StoreMenuTabButton Fighters");
		OnlyTab(menu, 6);
		Game.Run("press StoreMenuTabButton PowerUps");
		OnlyTab(menu, 7);
		Game.Run("press StoreMenuTabButton FreeBies");
		OnlyTab(menu, 8);
		Game.Run("press StoreMenuTabButton Coins");
		OnlyTab(menu, 5);
		Game.Run("press StoreMenuTabButton Fighters", "press StoreMenuJetSelection Button2");
		Assert.Equal("TerraFirma", Game.Text("JetName"));
		Assert.Equal("1", Game.Text("MedalsText"));
		Assert.Equal("1000", Game.Text("CoinsText"));
		BuyButtons(menu, true);
		// 100 coins cannot cover the 1000 price, so the fighter stays locked and the buttons stay
		// visible.
		Game.Run("press StoreMenuBuyFighters Coins");
		Assert.Equal(0, PlayerPrefs.GetInt("TerraFirmaUnlocked"));
		Assert.Equal(100, Game.Coins());
		BuyButtons(menu, true);
		// 100 plus 1000 gives 1100; the purchase leaves 100 and hides the buy buttons.
		Game.Run("press UpdateCoins 1000", "press StoreMenuBuyFighters Coins");
		Assert.Equal(1, PlayerPrefs.GetInt("TerraFirmaUnlocked"));
		Assert.Equal(100, Game.Coins());
		Assert.Equal("100", Game.Text("TotalCoins"));
		BuyButtons(menu, false);
		Game.Run("press BackButton Store", "press MainMenuSelection PlayButton", "press LevelMenuPlay", "press SelectFighter Button2");
		Assert.True(menu.Fighters[9].activeSelf);
		Assert.False(menu.FighterSelectionLock.activeSelf);
	}

	[Fact]
	public void CoinPacksPayOnlyWhenTheMarketPays() {
		Game.ToMainMenu();
		// With the market not paying, the pack press leaves the 100 coins untouched.
		Game.Run("press MainMenuSelection StoreButton", "press buy1000Coins");
		Assert.Equal(100, Game.Coins());
		Assert.Equal("100", Game.Text("TotalCoins"));
		// Once the host's market pays, buy2000Coins credits 2000, so 100 becomes 2100.
		StoreTestHost.MarketPays = true;
		Game.Run("press buy2000Coins");
		Assert.Equal(2100, Game.Coins());
		Assert.Equal("2100", Game.Text("TotalCoins"));
	}

	[Fact]
	public void MedalsBuyCoinsAndCloseThePopUp() {
		Game.ToMainMenu();
		Game.Run("press MainMenuSelection StoreButton", "press UpdateMedals 3");
		// GameObject.Find skips inactive objects, so the hidden popup is reached through its
		// active parent's transform.
		GameObject popUp = GameObject.Find("StoreCanvas").transform.Find("BuyCoinsPopUp").gameObject;
		popUp.SetActive(true);
		// Two of the three medals buy 2000 coins: 100 becomes 2100 and one medal is left.
		Game.Run("press BuyCoinsUsingMedals 2");
		Assert.Equal(2100, Game.Coins());
		Assert.Equal(1, Medals());
		Assert.Equal("2100", Game.Text("TotalCoins"));
		Assert.Equal("1", Game.Text("TotalMedals"));
		Assert.False(popUp.activeSelf);
		popUp.SetActive(true);
		// One medal is short of the two needed, so balances stay unchanged and the popup stays
		// open.
		Game.Run("press BuyCoinsUsingMedals 2");
		Assert.Equal(2100, Game.Coins());
		Assert.Equal(1, Medals());
		Assert.True(popUp.activeSelf);
	}

	// Rules the jobs rest on.

	[Fact]
	public void StoreInventoryRejectsUnknownItems() {
		Game.ToMainMenu();
		// Each unknown item id throws, and the coin balance must still be 100 afterwards.
		Assert.Throws<VirtualItemNotFoundException>(() => StoreInventory.GetItemBalance("no_such_item"));
		Assert.Throws<VirtualItemNotFoundException>(() => StoreInventory.GiveItem("no_such_item", 5));
		Assert.Throws<VirtualItemNotFoundException>(() => StoreInventory.BuyItem("no_such_item"));
		Assert.Equal(100, Game.Coins());
	}

	[Fact]
	public void UpgradeStopsAtFourAndChargesNoMore() {
		MenuManager menu = Game.ToMainMenu();
		// Armor is set straight to 3 so that one purchase reaches the cap of 4.
		PlayerPrefs.SetInt("NormandyArmor", 3);
		Game.Run("press UpdateCoins 1000", "press MainMenuSelection UpgradesButton", "press UpgradeMenuAdd AddArmor");
		Assert.Equal("800", Game.Text("PopUp4"));
		// 100 plus 1000 gives 1100; the 800 armor step leaves 300.
		Game.Run("press PopUpButtons CoinsButton", "press PopUpButtons Right");
		Assert.Equal(4, PlayerPrefs.GetInt("NormandyArmor"));
		Assert.Equal(300, Game.Coins());
		// At level 4 AddArmor opens no popup, and a stray Right press must not charge or raise the
		// level.
		Game.Run("press UpgradeMenuAdd AddArmor");
		Assert.False(menu.PopUpGameObjects[0].activeSelf);
		Assert.False(menu.UpgradesTransparentBackground.activeSelf);
		Game.Run("press PopUpButtons Right");
		Assert.Equal(4, PlayerPrefs.GetInt("NormandyArmor"));
		Assert.Equal(300, Game.Coins());
	}

	[Fact]
	public void UpgradeWithExactlyEnoughCoinsConfirms() {
		MenuManager menu = Game.ToMainMenu();
		// 100 plus 300 gives exactly the gun price of 400, so confirm object 7 shows rather than
		// object 6.
		Game.Run("press UpdateCoins 300", "press MainMenuSelection UpgradesButton", "press UpgradeMenuAdd AddGun", "press PopUpButtons CoinsButton");
		Assert.True(menu.PopUpGameObjects[7].activeSelf);
		Assert.False(menu.PopUpGameObjects[6].activeSelf);
		Game.Run("press PopUpButtons Right");
		Assert.Equal(2, PlayerPrefs.GetInt("NormandyGun"));
		Assert.Equal(0, Game.Coins());
		Assert.Equal("0", Game.Text("TotalCoins"));
	}

	[Fact]
	public void StoreSellsFighterForMedalsOnlyWhenTheyCoverThePrice() {
		MenuManager menu = Game.ToMainMenu();
		// With no medals, the medal buy fails and the fighter stays locked.
		Game.Run("press MainMenuSelection StoreButton", "press StoreMenuTabButton Fighters", "press StoreMenuJetSelection Button2", "press StoreMenuBuyFighters Medals");
		Assert.Equal(0, PlayerPrefs.GetInt("TerraFirmaUnlocked"));
		BuyButtons(menu, true);
		// One medal covers the price of 1: the fighter unlocks, medals fall to 0 and coins stay at
		// 100.
		Game.Run("press UpdateMedals 1", "press StoreMenuBuyFighters Medals");
		Assert.Equal(1, PlayerPrefs.GetInt("TerraFirmaUnlocked"));
		Assert.Equal(0, Medals());
		Assert.Equal("0", Game.Text("TotalMedals"));
		Assert.Equal(100, Game.Coins());
		BuyButtons(menu, false);
	}
}
