using UnityEngine;
using Soomla;
using Soomla.Store;
using System;
using System.Collections.Generic;

/// <summary>
/// Persistent single instance that starts the store once, grants the first-launch coins and backs
/// the buy buttons.
/// </summary>
public class SoomlaStoreWindow : MonoBehaviour {

    // Make sure there is only one instance of this object!!
    private static SoomlaStoreWindow instance = null;

	private Soomla.Reward firstLaunchReward;
    public static List<VirtualCurrencyPack> VirtualCurrencyPacks;

    void Awake() {
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(gameObject);
        } else {
            // Destroy(this) removes only the duplicate component and leaves its GameObject in the
            // scene.
            Destroy(this);
        }
    }

    void Start()
    {
        // Handlers are attached only on the first initialization, so a later Start never
        // subscribes them twice. Once the store is up, the inventory is only refreshed.
        if (!SoomlaStore.Initialized) {
            StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
            StoreEvents.OnItemPurchased += onItemPurchased;
            StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
            StoreEvents.OnUnexpectedStoreError += onUnexpectedStoreError;

            // define your first-launch reward here
            firstLaunchReward = new Soomla.VirtualItemReward("first-launch", "Give Coins at first launch", GameAssets.CURRENCY_COIN_ITEM_ID, 100);

            // This runs after the handlers are attached so that OnSoomlaStoreInitialized is not
            // missed.
            SoomlaStore.Initialize(new GameAssets());
        } else {
            // That is how to get user's Inventory balance
            SoomlaStore.RefreshInventory();
        }

    }

    public void onUnexpectedStoreError(int errorCode) {
        SoomlaUtils.LogError("ExampleEventHandler", "error with code: " + errorCode);
    }

    public void onSoomlaStoreInitialized() {
        //get packs
        VirtualCurrencyPacks = StoreInfo.CurrencyPacks;

        // when the SOOMLA services are initialized by the prefab
        // This item that defined as 'first launch' just gets Rewarded in this place
        if (StoreInfo.Currencies.Count > 0) {
            try
            {
				
                // Owned persists across launches, so the 100 coins are granted once per install,
                // not once per start.
                if (!firstLaunchReward.Owned)
                {
                    firstLaunchReward.Give();
                }

                SoomlaUtils.LogDebug("SOOMLA ExampleEventHandler", "Currency balance:" + StoreInventory.GetItemBalance(StoreInfo.Currencies[0].ItemId));
            }
            catch (VirtualItemNotFoundException e)
            {
                SoomlaUtils.LogError("SOOMLA SoomlaStoreWindow", e.Message);
            }
        }
    }

    public void onItemPurchased(PurchasableVirtualItem pvi, string payload) {
        Debug.Log("Purchase successful!");
        //scan the web and update player data
        StoreInventory.RefreshLocalInventory();
        SoomlaStore.RefreshInventory();
        //update coins and medals ammount
        UnityEngine.UI.Text myText = GameObject.Find("TopBar").transform.Find("TotalCoins").GetComponent<UnityEngine.UI.Text>();
        myText.text = StoreInventory.GetItemBalance(GameAssets.CURRENCY_COIN_ITEM_ID).ToString();
        myText = GameObject.Find("TopBar").transform.Find("TotalMedals").GetComponent<UnityEngine.UI.Text>();
        myText.text = StoreInventory.GetItemBalance(GameAssets.CURRENCY_MEDAL_ITEM_ID).ToString();
    }

    public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded) {
        Debug.Log("SOOMLA | Balance changed. " + virtualCurrency.Name + " = " + balance);
        //scan the web and update player data
        StoreInventory.RefreshLocalInventory();
        SoomlaStore.RefreshInventory();
    }

    // this is a list of int-vs-method. I need to define a specific method for every SKU
    //  You may remove the preset and add your own SKU
    public void buy1000Coins()
    {
        // Index 0 is the 1000-coin pack only while GetCurrencyPacks keeps its order. Purchase
        // errors are logged and nothing else.
        VirtualCurrencyPack p = VirtualCurrencyPacks[0];
        try {
            StoreInventory.BuyItem(p.ItemId);
        } catch (Exception e) {
            Debug.Log("SOOMLA MESSAGE: " + e.Message);
        }
        return;
    }
    public void buy2000Coins()
    {
        VirtualCurrencyPack p = VirtualCurrencyPacks[1];
        try {
            StoreInventory.BuyItem(p.ItemId);
        } catch (Exception e) {
            Debug.Log("SOOMLA MESSAGE: " + e.Message);
        }
        return;
    }
    public void buy3000Coins()
    {
        VirtualCurrencyPack p = VirtualCurrencyPacks[2];
        try {
            StoreInventory.BuyItem(p.ItemId);
        } catch (Exception e) {
            Debug.Log("SOOMLA MESSAGE: " + e.Message);
        }
        return;
    }
    public void buy4000Coins()
    {
        VirtualCurrencyPack p = VirtualCurrencyPacks[3];
        try {
            StoreInventory.BuyItem(p.ItemId);
        } catch (Exception e) {
            Debug.Log("SOOMLA MESSAGE: " + e.Message);
        }
        return;
    }
}
