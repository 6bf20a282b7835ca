using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;
using Xunit;

// The engine stand-in is one global world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts each test from a fresh run of the example's scene and drives it with the example's commands.
static class Game {

	public static MenuManager Start() {
		Host.Reset();
		StoreTestHost.Reset();
		GameController.state = GameController.States.LogoScreen;
		GameController.LaserStarted = false;
		GameController.LaserEnded = false;
		MissileScript.MissileType = "air";
		return Scene.Build();
	}

	public static void Run(params string[] commands) {
		foreach (string command in commands)
			Program.Run(command);
	}

	public static MenuManager ToMainMenu() {
		MenuManager menu = Start();
		Run("wait 12", "tap 640 360");
		return menu;
	}

	// Level n (from 1) with the selected fighter, a few frames in.
	public static MenuManager Play(int level) {
		MenuManager menu = ToMainMenu();
		Run("press MainMenuSelection PlayButton");
		for (int i = 1; i < level; i++)
			Run("press SelectLevel Button2");
		Run("press LevelMenuPlay", "press LoadLevel", "wait 0.1");
		return menu;
	}

	public static string Text(string name) {
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	public static GameObject Player() {
		return GameObject.FindGameObjectWithTag("Player");
	}

	public static int Coins() {
		return StoreInventory.GetItemBalance(GameAssets.CURRENCY_COIN_ITEM_ID);
	}
}
