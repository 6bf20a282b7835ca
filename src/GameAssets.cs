/*
 * Declares the store catalog given to the Soomla store library: a coin and a medal currency, four
 * coin packs sold through the platform market, and no goods, categories or non-consumables. Static
 * fields build each currency and pack once per type, and the IStoreAssets methods return new
 * arrays over those same objects. SoomlaStoreWindow passes a new instance to
 * SoomlaStore.Initialize and later picks packs from the store's list by position.
 */
using Soomla.Store;
using UnityEngine;

public class GameAssets : IStoreAssets {

    /// <summary>
    /// Static initializers run top to bottom, so these ids must stay declared above the currencies
    /// and packs that read them; if moved below, those objects would be built with null ids.
    /// </summary>
    public static string CURRENCY_COIN_ITEM_ID = "currency_coin";
    public static string CURRENCY_MEDAL_ITEM_ID = "currency_medal";

    /// <summary>
    /// All four packs below credit this coin currency; medals get no pack in this catalog.
    /// </summary>
    public static VirtualCurrency CURRENCY_COINS = new VirtualCurrency(
        "COIN","PREMIUM CURRENCY BUYABLE",CURRENCY_COIN_ITEM_ID);
    public static VirtualCurrency CURRENCY_MEDALS = new VirtualCurrency(
        "MEDALS","CURRENCY EARNED BY COMPLETING LEVELS",CURRENCY_MEDAL_ITEM_ID);

    /// <summary>
    /// Market product ids, which a purchase is matched against in the platform store, kept apart
    /// from the in-game item ids below; each pack pairs one of each.
    /// </summary>
    public static string ONE_THOUSAND_COINS_PRODUCT_ID = "com.jalletor.war2050.one_thousand_coins";
    public static string TWO_THOUSANDS_COINS_PRODUCT_ID = "com.jalletor.war2050.two_thousands_coins";
    public static string THREE_THOUSANDS_COINS_PRODUCT_ID = "com.jalletor.war2050.three_thousands_coins";
    public static string FOUR_THOUSANDS_COINS_PRODUCT_ID = "com.jalletor.war2050.four_thousands_coins";

    public static string ONE_THOUSAND_COINS_ITEM_ID = "item.one_thousand_coins";
    public static string TWO_THOUSANDS_COINS_ITEM_ID = "item.two_thousands_coins";
    public static string THREE_THOUSANDS_COINS_ITEM_ID = "item.three_thousands_coins";
    public static string FOUR_THOUSANDS_COINS_ITEM_ID = "item.four_thousands_coins";

    /// <summary>
    /// The pack credits its count, 1000 here, of the currency named by CURRENCY_COIN_ITEM_ID when
    /// its market purchase, priced 0.99, completes.
    /// </summary>
    public static VirtualCurrencyPack ONE_THOUSAND_COINS = new VirtualCurrencyPack(
        "One thousand Coins",                     // name
        "Contains 1000 Coins",                               // description
        ONE_THOUSAND_COINS_ITEM_ID,                            // item id
        1000,												 // number of currencies in the pack
        CURRENCY_COIN_ITEM_ID,                              // the currency associated with this pack
        new PurchaseWithMarket(new MarketItem(ONE_THOUSAND_COINS_PRODUCT_ID, 0.99)));

    public static VirtualCurrencyPack TWO_THOUSANDS_COINS = new VirtualCurrencyPack(
        "Two thousands Coins",                     // name
        "Contains 2000 Coins",                               // description
        TWO_THOUSANDS_COINS_ITEM_ID,                            // item id
        2000,												 // number of currencies in the pack
        CURRENCY_COIN_ITEM_ID,                              // the currency associated with this pack
        new PurchaseWithMarket(new MarketItem(TWO_THOUSANDS_COINS_PRODUCT_ID, 1.99)));

    public static VirtualCurrencyPack THREE_THOUSANDS_COINS = new VirtualCurrencyPack(
        "Three thousands Coins",                     // name
        "Contains 3000 Coins",                               // description
        THREE_THOUSANDS_COINS_ITEM_ID,                            // item id
        3000,												 // number of currencies in the pack
        CURRENCY_COIN_ITEM_ID,                              // the currency associated with this pack
        new PurchaseWithMarket(new MarketItem(THREE_THOUSANDS_COINS_PRODUCT_ID, 2.99)));

    public static VirtualCurrencyPack FOUR_THOUSANDS_COINS = new VirtualCurrencyPack(
        "Four thousands Coins",                     // name
        "Contains 4000 Coins",                               // description
        FOUR_THOUSANDS_COINS_ITEM_ID,                            // item id
        4000,												 // number of currencies in the pack
        CURRENCY_COIN_ITEM_ID,                              // the currency associated with this pack
        new PurchaseWithMarket(new MarketItem(FOUR_THOUSANDS_COINS_PRODUCT_ID, 3.99)));

    /** IStoreAssets **/

    public int GetVersion() {
        // Fixed at 2; nothing in this class changes it when the catalog is edited.
        return 2;
    }

    /// <summary>
    /// Coins are listed first; SoomlaStoreWindow logs the balance of the store's first listed
    /// currency after initialization.
    /// </summary>
    public VirtualCurrency[] GetCurrencies() {
        return new VirtualCurrency[]{CURRENCY_COINS, CURRENCY_MEDALS};
    }

    /// <summary>
    /// Empty arrays rather than null, so the store sees zero items of these kinds.
    /// </summary>
    public VirtualGood[] GetGoods() {
        return new VirtualGood[] {};
    }


    public VirtualCurrencyPack[] GetCurrencyPacks() {
        // SoomlaStoreWindow's buy methods read entries 0 to 3 of the store's pack list by
        // position, so they rely on four packs in this count and order.
        return new VirtualCurrencyPack[]{ONE_THOUSAND_COINS, TWO_THOUSANDS_COINS, THREE_THOUSANDS_COINS, FOUR_THOUSANDS_COINS};
    }

    public VirtualCategory[] GetCategories() {
        return new VirtualCategory[]{};
    }

	public LifetimeVG[] GetNonConsumableItems() {
        return new LifetimeVG[] { };
    }
}
