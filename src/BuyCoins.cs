/*
 * Trades medals for coins from the shop UI. If the Soomla medal balance covers the requested
 * count, MenuManager adds 1000 coins per medal for counts 1 to 4, deducts the medals, and hides
 * the popup and its backdrop.
 */
using UnityEngine;
using Soomla.Store;

public class BuyCoins : MonoBehaviour {

    public GameObject BuyCoinsPop;
    public GameObject TransparentLayer;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void BuyCoinsUsingMedals(int medals)
    {
        int Medals = StoreInventory.GetItemBalance(GameAssets.CURRENCY_MEDAL_ITEM_ID);
        // A request above the balance does nothing and leaves the popup open.
        if (medals <= Medals)
        {
            MenuManager Manager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuManager>();
            if (medals == 1)
            {
                Manager.UpdateCoins(1000);
            }
            else if (medals == 2)
            {
                Manager.UpdateCoins(2000);
            }
            else if (medals == 3)
            {
                Manager.UpdateCoins(3000);
            }
            else if (medals == 4)
            {
                Manager.UpdateCoins(4000);
            }
            Manager.UpdateMedals(-1 * medals);
            BuyCoinsPop.SetActive(false);
            TransparentLayer.SetActive(false);
        }

    }
}
