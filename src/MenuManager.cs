/*
 * Runs every menu screen and the in-game flow of a jet shooter by switching canvases and
 * GameObjects on and off, and reports each screen change to GameController. Per-fighter stats live
 * in PlayerPrefs under keys built from a fighter name plus a suffix such as "Armor", "Gun" or
 * "Unlocked". Coin and medal balances live in StoreInventory. Two index schemes coexist:
 * SelectedFighter runs from 8 to 12 on the fighter selection and fighter upgrade screens, while
 * the upgrades and store screens use 0 to 4 for the same five jets. Update watches for the player
 * object to vanish and starts the game-over coroutine, and most button handlers branch on the
 * string their UI button passes in.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Soomla.Store;
using Heyzap;

/// <summary>
/// StoreMenuBuyFighters finds an instance of this class on the object tagged MainCamera, so it is
/// expected to sit on that object.
/// </summary>
public class MenuManager : MonoBehaviour {
	
	/*
	 * Public Variables
	 */
	//Gameobjects
	public GameObject[] Levels = new GameObject[5];
	/// <summary>
	/// Slots 8 to 12 are the five selectable fighters, indexed directly by SelectedFighter; slots 0
	/// to 7 are toggled in pairs by SelectFighter as the selection moves.
	/// </summary>
	public GameObject[] Fighters = new GameObject[13];
	public GameObject[] UpgradeMenuFighters = new GameObject[5];
	/// <summary>
	/// Sixteen pips laid out as four rows of four, rows ordered armor, missiles, health, gun, so
	/// row r and column c map to index r * 4 + c in LoadBars.
	/// </summary>
	public GameObject[] UpgradeMenuBars = new GameObject[16];
	/// <summary>
	/// Same 4 x 4 layout as UpgradeMenuBars, filled by LoadFighterBars for the fighter upgrade
	/// screen.
	/// </summary>
	public GameObject[] FighterUpgradeBars = new GameObject[16];
	/// <summary>
	/// Elements 0 to 5 form the upgrade offer: [1] holds the stat title, [2] the percentage, and
	/// [4] the price text that PopUpButtons parses back. [6] is shown when coins are short, and [7]
	/// is the confirmation.
	/// </summary>
	public GameObject[] PopUpGameObjects = new GameObject[8];
	/// <summary>
	/// Same layout and roles as PopUpGameObjects, used by the fighter upgrade screen and
	/// FighterUpgradePopUpButtons.
	/// </summary>
	public GameObject[] FighterPopUpGameObjects = new GameObject[8];
	/// <summary>
	/// Elements 0 to 5, 9 and 10 open with the store, and 5 to 8 are the four tab panels that
	/// StoreMenuTabButton switches between. Element 6 must have children named JetName, MedalsText
	/// and CoinsText.
	/// </summary>
	public GameObject[] StoreGameObjects = new GameObject[13];
	public GameObject[] StoreMenuFighters = new GameObject[5];
	/// <summary>
	/// All four are shown or hidden together, depending on whether the jet in view is still locked.
	/// </summary>
	public GameObject[] StoreMenuBuyButtons = new GameObject[4];
	public GameObject[] FighterUpgradesFighters = new GameObject[5];
	/// <summary>
	/// Hidden until LoadLevel and hidden again when returning to level selection.
	/// </summary>
	public CNJoystick cnJoyStick;
	public GameObject Movement;
	public GameObject MainMenuCanvas;
	public GameObject LogoScreenCanvas;
	public GameObject LevelSelectionCanvas;
	public GameObject FighterSelectionCanvas;
	public GameObject FighterUpgradeCanvas;
	public GameObject UpgradesCanvas;
	public GameObject GamePlayCanvas;
	public GameObject PauseMenuCanvas;
	public GameObject GameOverCanvas;
	public GameObject GameQuitCanvas;
	public GameObject TopBar;
	/// <summary>
	/// Must carry an EnemyController component; several handlers read and write its startTime and
	/// GamePhase and call DestroyAllChildren on it.
	/// </summary>
	public GameObject EnemyController;
	/// <summary>
	/// Level1 to Level5 are the gameplay roots that LoadLevel activates. The Levels array only
	/// holds what SelectLevel toggles on the level menu.
	/// </summary>
	public GameObject Level1;
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	/// <summary>
	/// Set to "Level1" through "Level5" by LoadLevel and read by LevelSelection to know which
	/// gameplay root to hide.
	/// </summary>
	public string LevelActive;
	/// <summary>
	/// Its active state is the lock flag for the fighter in view; LoadUpgrades refuses to open
	/// while it is active.
	/// </summary>
	public GameObject FighterSelectionLock;
	/// <summary>
	/// Its active state gates UpgradeMenuAdd, so a locked jet cannot open an upgrade popup.
	/// </summary>
	public GameObject UpgradesMenuLock;
	public GameObject UpgradesTransparentBackground;
	public GameObject FighterUpgradesTransparentBackground;
	public GameObject StoreTransparentBackground;

	/// <summary>
	/// Prefab spawned by each link of the fire coroutine.
	/// </summary>
	public GameObject UserBullet;
	public GameObject AircraftExplosion;

	//Index Selection
	public int SelectedFighter = 8;
	/// <summary>
	/// Level index 0 to 4, wrapped by SelectLevel; it picks the gameplay root, the map music and
	/// the fire sound.
	/// </summary>
	private int SelectedLevel;
	/// <summary>
	/// Jet index 0 to 4 on the upgrades screen, clamped rather than wrapped by
	/// UpgradeMenuJetSelection.
	/// </summary>
	private int UpgradeMenuSelectedJet;
	/// <summary>
	/// Jet index 0 to 4 in the store. Index 0 is the starter jet, so no buy buttons are shown for
	/// it.
	/// </summary>
	private int StoreMenuSelectedJet;
	
	//Level Menu Environments Screen
	private string[] EnvironmentNames;
	/// <summary>
	/// Text object showing the environment name from EnvironmentNames for the current
	/// SelectedLevel.
	/// </summary>
	public GameObject LevelName;
	public GameObject LevelNumber;
	
	//Fire Continuously
	private bool PointerIsDown;
	// The fire chain that runs now, stopped when a new press starts its own.
	private Coroutine FireRoutine;

	//Store JetNames
	public string[] FighterNames = new string[] {"Normandy", 
												"TerraFirma", 
												"StormTrooper", 
												"XGenAlien", 
												"XGenTranscendence"};

	//to load the position of last position of the player, if the player is destroyed
	private Vector3 PlayerLastPosition;
	/// <summary>
	/// Set when the game-over coroutine starts and cleared by GameOverMenu, so Update does not
	/// start a new coroutine every frame while the player is gone.
	/// </summary>
	private bool GameOverCalled;

	//Logo Screen timing
	private float timecount;
	/// <summary>
	/// Time at which Start ran; the logo screen timing counts from here.
	/// </summary>
	private float starttime;
	private float sec;

	//When game is started
	private void Awake() {
		// Time.timeScale is global, and PauseButton and GameOver set it to 0, so it is restored to
		// normal speed when this object wakes.
		Time.timeScale = 1f;
	}

	// Use this for initialization
	void Start () {
		// Starts the ad library with no option flags; the interstitial shown in GameOver relies on
		// this.
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		// Order matches SelectedLevel, so index 0 names the first level on the level menu.
		EnvironmentNames = new string[5] { "City", "Desert", "GalaxyNight", "GreenLand", "IceLand" };
		// The logo screen is the only screen shown at start; Update swaps it for the main menu
		// after a tap.
		LogoScreenCanvas.SetActive(true);
		LevelSelectionCanvas.SetActive(false);
		MainMenuCanvas.SetActive(false);

		EnemyController.SetActive(false);
		// The joystick is anchored bottom-left and stays hidden until a level starts.
		cnJoyStick.Anchor = CNAbstractController.Anchors.LeftBottom;
		cnJoyStick.gameObject.SetActive(false);

		starttime = Time.time;
		// PlayerPrefs.GetInt returns 0 for a missing key, so this block seeds defaults only on the
		// first run, then sets the flag to 1.
		int FirstRunApp = PlayerPrefs.GetInt("savedFirstRun");
		Debug.Log("firstrun  "+FirstRunApp);
		if(FirstRunApp == 0)	{
			PlayerPrefs.SetInt("savedFirstRun",1);
			PlayerPrefs.SetInt("SoundIsOn",1);
			PlayerPrefs.SetInt("TotalMedals",0);
			// TotalMissiles is one shared in-game missile counter. PauseMenu's home branch and
			// GameOver also reset it to 5.
			PlayerPrefs.SetInt("TotalMissiles",5);
			// Armor, Health, Gun and MissilesPercentage are upgrade levels from 0 to 4, each
			// lighting one pip row. Missiles is a count that grows by 5 with each missile upgrade.
			PlayerPrefs.SetInt("NormandyArmor",0);
			PlayerPrefs.SetInt("NormandyMissiles",5);
			PlayerPrefs.SetInt("NormandyMissilesPercentage",0);
			PlayerPrefs.SetInt("NormandyHealth",1);
			PlayerPrefs.SetInt("NormandyGun",1);
			// Only the starter jet is unlocked at first; the other four need StoreMenuBuyFighters
			// to set their flag to 1.
			PlayerPrefs.SetInt("NormandyUnlocked",1);
			PlayerPrefs.SetInt("TerraFirmaArmor",0);
			PlayerPrefs.SetInt("TerraFirmaMissiles",10);
			PlayerPrefs.SetInt("TerraFirmaMissilesPercentage",1);
			PlayerPrefs.SetInt("TerraFirmaHealth",1);
			PlayerPrefs.SetInt("TerraFirmaGun",2);
			PlayerPrefs.SetInt("TerraFirmaUnlocked",0);
			PlayerPrefs.SetInt("StormTrooperArmor",1);
			PlayerPrefs.SetInt("StormTrooperMissiles",10);
			PlayerPrefs.SetInt("StormTrooperMissilesPercentage",1);
			PlayerPrefs.SetInt("StormTrooperHealth",2);
			PlayerPrefs.SetInt("StormTrooperGun",2);
			PlayerPrefs.SetInt("StormTrooperUnlocked",0);
			PlayerPrefs.SetInt("XGenAlienArmor",2);
			PlayerPrefs.SetInt("XGenAlienMissiles",15);
			PlayerPrefs.SetInt("XGenAlienMissilesPercentage",2);
			PlayerPrefs.SetInt("XGenAlienHealth",2);
			PlayerPrefs.SetInt("XGenAlienGun",1);
			PlayerPrefs.SetInt("XGenAlienUnlocked",0);
			PlayerPrefs.SetInt("XGenTranscendenceArmor",2);
			PlayerPrefs.SetInt("XGenTranscendenceMissiles",20);
			PlayerPrefs.SetInt("XGenTranscendenceMissilesPercentage",3);
			PlayerPrefs.SetInt("XGenTranscendenceHealth",2);
			PlayerPrefs.SetInt("XGenTranscendenceGun",3);
			PlayerPrefs.SetInt("XGenTranscendenceUnlocked",0);
		}
	}

	void Update() {
		// The position is cached each frame while the player exists, so the explosion can be
		// placed where the player last was after it has been destroyed.
		if( GameObject.FindGameObjectWithTag("Player")!= null) {
			PlayerLastPosition = GameObject.FindGameObjectWithTag("Player").transform.position;
		}
		// Game over starts only during play, while the game-over canvas is hidden and no game-over
		// is already pending. A missing player while paused or in menus does not count, because
		// the state check fails.
		if( GameObject.FindGameObjectWithTag("Player") == null && (!GameOverCanvas.activeSelf) &&  GameController.GetState() == GameController.States.GamePlaying && !GameOverCalled) {
			StartCoroutine(GameOver());
			GameOverCalled = true;
			// The explosion appears at once, while the game-over screen waits 1.5 seconds inside
			// the coroutine.
			Instantiate(AircraftExplosion, PlayerLastPosition, Quaternion.identity);
		}
			
		//Logo Screen End
		timecount = (Time.time - starttime);
		// Elapsed time is taken modulo 60, so a tap is accepted only when sec exceeds 11. For
		// example, at 65 seconds sec is 5 and taps are ignored until 71 seconds.
		sec = timecount%60;
		if (sec>11 && GameController.GetState()==GameController.States.LogoScreen) {

			if (Input.GetMouseButtonDown(0)) {
			// Adding zero only refreshes the top bar texts from the inventory balances.
			UpdateCoins(0);
			UpdateMedals(0);
			LogoScreenCanvas.SetActive(false);
			MainMenuCanvas.SetActive(true);
			TopBar.SetActive(true);
			GameController.ChangeState(GameController.States.MainMenu);                         
			}
		}
	 }

	/// <summary>
	/// Opens an external store page for rating.
	/// </summary>
	public void onRateItPress()
	{
		Application.OpenURL("market://details?q=pname:com.jalletor.war2050/");
		
	}

	public void onSoundPress()
	{
		// Requires an object tagged MenuAudioSource with an AudioSourceGameObject component.
		AudioSourceGameObject aso = GameObject.FindGameObjectWithTag("MenuAudioSource").GetComponent<AudioSourceGameObject>();

		int soundIsOn = PlayerPrefs.GetInt("SoundIsOn");

		
		// Any stored value other than 1 counts as off, so the next press turns sound on. The flag
		// is written both to the component and to PlayerPrefs.
		if(soundIsOn == 1)
		{
			aso.SoundIsOn = 0;
			PlayerPrefs.SetInt("SoundIsOn",0);
		}
		else
		{
			aso.SoundIsOn = 1;
			PlayerPrefs.SetInt("SoundIsOn",1);
		}		
	}
	
	/// <summary>
	/// Reads the current coin balance, adds the delta locally only for display, and passes the
	/// delta to StoreInventory.GiveItem; negative values spend. For example, a balance of 1500 with
	/// -400 shows 1100. Passing 0 only refreshes the TopBar/TotalCoins text.
	/// </summary>
	public void UpdateCoins(int CoinsToAdd) {
		int coins = StoreInventory.GetItemBalance(GameAssets.CURRENCY_COIN_ITEM_ID);
		coins += CoinsToAdd;
		StoreInventory.GiveItem(GameAssets.CURRENCY_COIN_ITEM_ID, CoinsToAdd);
		Text totalcoins = GameObject.Find("TopBar").transform.Find("TotalCoins").GetComponent<Text>();
		totalcoins.text = (coins).ToString();
	}

	/// <summary>
	/// Works like UpdateCoins, but with the medal currency and the TopBar/TotalMedals text.
	/// </summary>
	public void UpdateMedals(int MedalsToAdd) {
		int medals = StoreInventory.GetItemBalance(GameAssets.CURRENCY_MEDAL_ITEM_ID);
		medals += MedalsToAdd;
		StoreInventory.GiveItem(GameAssets.CURRENCY_MEDAL_ITEM_ID, MedalsToAdd);
		Text totalmedals = GameObject.Find("TopBar").transform.Find("TotalMedals").GetComponent<Text>();
		totalmedals.text = (medals).ToString();
	}
	
	/// <summary>
	/// Each run waits gap seconds, fires one bullet if the player exists and the fire button is
	/// still held, then schedules the next link 0.5 seconds later. Releasing the button ends the
	/// chain at its next wake-up.
	/// </summary>
	IEnumerator fire(float gap) {
		
		// WaitForSeconds runs on scaled time, so while the game is paused with timeScale 0 the
		// chain does not advance.
		yield return new WaitForSeconds(gap);

		if(GameObject.FindGameObjectWithTag("Player") != null && PointerIsDown == true) {
			// The fire sound follows the level: levels 0 to 4 map to SoundFire through
			// SoundFireFive.
			if(SelectedLevel == 0)
				SoundManager.instance.PlayPointSound(SoundManager.SoundType.SoundFire);
			else if(SelectedLevel == 1)
				SoundManager.instance.PlayPointSound(SoundManager.SoundType.SoundFireTwo);
			else if(SelectedLevel == 2)
				SoundManager.instance.PlayPointSound(SoundManager.SoundType.SoundFireThree);
			else if(SelectedLevel == 3)
				SoundManager.instance.PlayPointSound(SoundManager.SoundType.SoundFireFour);
			else if(SelectedLevel == 4)
				SoundManager.instance.PlayPointSound(SoundManager.SoundType.SoundFireFive);


			GameObject player = GameObject.FindGameObjectWithTag("Player");
			// The bullet spawns 1.5 units ahead of the player on x, at the same y and z, with no
			// rotation.
			Instantiate(UserBullet, new Vector3(player.transform.position.x + 1.5f, player.transform.position.y,player.transform.position.z), Quaternion.identity);
			// FireRoutine is updated to each new link, so onPointerDown can stop whichever link is
			// pending.
			FireRoutine = StartCoroutine(fire(0.5f));
		}
	}

	//When Fire Button Pressed
	public void onPointerDown() {
		// The flag is set before the chain starts, because the first link checks it after a zero
		// wait.
		PointerIsDown = true;
		// Stopping the pending link keeps quick re-presses from running two chains. For example,
		// press, release and press again within 0.5 seconds: the old link would wake with
		// PointerIsDown true and double the fire rate.
		if(FireRoutine != null)
			StopCoroutine(FireRoutine);
		// A gap of 0 fires on the next frame instead of after half a second.
		FireRoutine = StartCoroutine(fire(0));
	}

	//When Fire Button Released
	public void onPointerUp() {
		// Only the flag changes; the pending link sees it and does not reschedule.
		PointerIsDown = false;
	}
	
	//When missile fire button pressed
	public void fireMissile() {
		// In air mode a missile needs at least one in TotalMissiles. Each launch takes one from
		// that shared count and plays the level's fire sound.
		if( GameObject.FindGameObjectWithTag("Player")!= null
			&& MissileScript.MissileType == "air" && PlayerPrefs.GetInt("TotalMissiles") > 0) {
			GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
			// The missile prefab is loaded from Resources/Prefabs/Missile on every launch and
			// placed 1.5 units ahead of the player, like bullets.
			Instantiate(Resources.Load("Prefabs/Missile") as GameObject, new Vector3(playerObj.transform.position.x + 1.5f, playerObj.transform.position.y, playerObj.transform.position.z), Quaternion.identity);
			int missiles = PlayerPrefs.GetInt("TotalMissiles");
			missiles -= 1;				
			PlayerPrefs.SetInt("TotalMissiles",missiles);
			if(SelectedLevel == 0)
				SoundManager.instance.PlayPointSound(SoundManager.SoundType.SoundFire);
			else if(SelectedLevel == 1)
				SoundManager.instance.PlayPointSound(SoundManager.SoundType.SoundFireTwo);
			else if(SelectedLevel == 2)
				SoundManager.instance.PlayPointSound(SoundManager.SoundType.SoundFireThree);
			else if(SelectedLevel == 3)
				SoundManager.instance.PlayPointSound(SoundManager.SoundType.SoundFireFour);
			else if(SelectedLevel == 4)
				SoundManager.instance.PlayPointSound(SoundManager.SoundType.SoundFireFive);
		}
		else if( GameObject.FindGameObjectWithTag("Player")!= null
		    	&& MissileScript.MissileType == "ground" && GameObject.FindGameObjectWithTag("GroundEnemy") != null) {
			GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
			// In ground mode the launch needs a GroundEnemy-tagged object in the scene. It neither
			// uses up TotalMissiles nor plays a sound.
			Instantiate(Resources.Load("Prefabs/Missile") as GameObject, new Vector3(playerObj.transform.position.x + 1.5f, playerObj.transform.position.y, playerObj.transform.position.z), Quaternion.identity);
		}
	}

	/// <summary>
	/// playerObj to playerObj5 are the player prefabs for SelectedFighter 8 to 12, in that order.
	/// </summary>
	[SerializeField]
	private GameObject playerObj;
	[SerializeField]
	private GameObject playerObj2;
	[SerializeField]
	private GameObject playerObj3;
	[SerializeField]
	private GameObject playerObj4;
	[SerializeField]
	private GameObject playerObj5;
	/// <summary>
	/// Holds the prefab chosen by the most recent Restart.
	/// </summary>
	private GameObject Player;

	//When Restart Pressed or the Player is Selected in Internal Game Scene
	public void Restart() {
		// Each spawn picks the prefab from SelectedFighter, places it at a fixed point and then
		// resets health through LoadHealthBar.
		float yRotation = 0.0f;
		if(SelectedFighter == 8) {
			Player = playerObj;
			// Only this fighter is spawned turned 180 degrees, about the y axis.
			yRotation = 180.0f;
		}
		else if(SelectedFighter == 9) {
			Player = playerObj2;
		}
		else if(SelectedFighter == 10) {
			Player = playerObj3;
		}
		else if(SelectedFighter == 11) {
			Player = playerObj4;
		}
		else if(SelectedFighter == 12) {
			Player = playerObj5;
		}

		Quaternion rotation = Quaternion.identity;
		// Setting eulerAngles on an identity quaternion yields a rotation of yRotation degrees
		// about y only, which is 180 for fighter 8 and 0 for the others.
		rotation.eulerAngles = new Vector3(0, yRotation, 0);

		// Every fighter spawns at (-3, 2, -5), whatever its last position was.
		GameObject playerAdd = Instantiate(Player, new Vector3(-3f, 2f, -5f), rotation) as GameObject;
		playerAdd.SetActive(true);
		// Health is reset on every spawn, so a retry starts with full health.
		LoadHealthBar();
	}

	//Switch Missile
	public void SwitchBomb() {
		
		// Any value other than "air" switches back to "air".
		if (MissileScript.MissileType == "air") {
			MissileScript.MissileType = "ground";
		}
		else {
			MissileScript.MissileType = "air";
		}
	}

	//Pause Button Clicked
	public void PauseButton() {
		// A timeScale of 0 freezes the scaled waits in fire and GameOver. The resume and home
		// branches of PauseMenu set it back to 1.
		Time.timeScale = 0;
		SoundManager.instance.StopMapSound();
		PauseMenuCanvas.SetActive(true);
	}
		
	//when upgrades button pressed in fighter selection screen
	public void LoadUpgrades() {
		// The fighter upgrade screen opens only when the lock overlay for the selected fighter is
		// hidden.
		if(!FighterSelectionLock.activeSelf) {




		// TopBar is hidden before and shown after the canvas swap, the same sequence used on every
		// menu switch in this class.
		TopBar.SetActive(false);
		FighterSelectionCanvas.SetActive(false);
		FighterUpgradeCanvas.SetActive(true);
		TopBar.SetActive(true);
		 

			LoadFighterUpgradeBars();
			// The walk starts at 8, the first fighter index, so every fighter preview gets set.
			SelectFighterUpgradesFighter(8);
			GameController.ChangeState(GameController.States.FighterUpgrades);
		}
	}

	/// <summary>
	/// Recurses from fighterNum up to 12, showing FighterUpgradesFighters[fighterNum - 8] only for
	/// the selected fighter. For example, with SelectedFighter 10 only index 2 is active.
	/// </summary>
	private void SelectFighterUpgradesFighter(int fighterNum) {
		if (fighterNum < 13) 	{
			if (fighterNum == SelectedFighter)
				FighterUpgradesFighters[fighterNum - 8].SetActive(true);
			else
				FighterUpgradesFighters[fighterNum - 8].SetActive(false);
			fighterNum++;
			SelectFighterUpgradesFighter(fighterNum);
		}
	}

	//When the selected level is started
	public void LoadLevel() {
		// Activates the gameplay root and music for SelectedLevel, then prepares enemies, HUD,
		// joystick and health, and finally spawns the player.
		if(SelectedLevel == 0) {
			Level1.SetActive(true);
			SoundManager.instance.PlayMapSound(SoundManager.SoundType.SoundMap1);
		}
		else if(SelectedLevel == 1) {
			Level2.SetActive(true);
			SoundManager.instance.PlayMapSound(SoundManager.SoundType.SoundMap2);
		}
		else if(SelectedLevel == 2) {
			Level3.SetActive(true);
			SoundManager.instance.PlayMapSound(SoundManager.SoundType.SoundMap3);
		}
		else if(SelectedLevel == 3) {
			Level4.SetActive(true);
			SoundManager.instance.PlayMapSound(SoundManager.SoundType.SoundMap4);
		}
		else if(SelectedLevel == 4) {
			Level5.SetActive(true);
			SoundManager.instance.PlayMapSound(SoundManager.SoundType.SoundMap5);
		}

		// Produces "Level1" to "Level5", the names that LevelSelection compares against.
		LevelActive = "Level" + (SelectedLevel + 1);
		FighterUpgradeCanvas.SetActive(false);
		// The enemy timer and phase are set before the controller is activated, so it starts from
		// a fresh clock in the "Attackers" phase.
		EnemyController.GetComponent<EnemyController>().startTime = Time.time;
		EnemyController.GetComponent<EnemyController>().GamePhase = "Attackers";
		EnemyController.SetActive(true);
		GamePlayCanvas.SetActive(true);
		LoadHealthBar();
		cnJoyStick.gameObject.SetActive(true); 
		// This adds 1 to the joystick's current z, so each call moves it one unit further along z.
		cnJoyStick.transform.position = new Vector3(cnJoyStick.transform.position.x, cnJoyStick.transform.position.y, cnJoyStick.transform.position.z + 1.0f);
		// The state changes to GamePlaying before Restart spawns the player, which is the
		// condition Update uses for game-over detection.
		GameController.ChangeState(GameController.States.GamePlaying);
		Restart();
	}

	//Load Health Bar When start fight button pressed in Fighter Selection Screen
	private void LoadHealthBar() {
		// Total health is the fighter's health level plus its armor level. For example,
		// StormTrooper's defaults give 2 + 1 = 3. Both the total and the current value are set,
		// and HealthIsUpdated is raised for GameController's readers.
		int FighterHealth = 0;
		int FighterArmor = 0;
		if (SelectedFighter == 8) {
			FighterHealth = PlayerPrefs.GetInt("NormandyHealth");
			FighterArmor = PlayerPrefs.GetInt("NormandyArmor");
		}
		else if (SelectedFighter == 9) {
			FighterHealth = PlayerPrefs.GetInt("TerraFirmaHealth");
			FighterArmor = PlayerPrefs.GetInt("TerraFirmaArmor");
		}
		else if (SelectedFighter == 10) {
			FighterHealth = PlayerPrefs.GetInt("StormTrooperHealth");
			FighterArmor = PlayerPrefs.GetInt("StormTrooperArmor");
		}
		else if (SelectedFighter == 11) {
			FighterHealth = PlayerPrefs.GetInt("XGenAlienHealth");
			FighterArmor = PlayerPrefs.GetInt("XGenAlienArmor");
		}
		else if (SelectedFighter == 12) {
			FighterHealth = PlayerPrefs.GetInt("XGenTranscendenceHealth");
			FighterArmor = PlayerPrefs.GetInt("XGenTranscendenceArmor");
		}

		// A SelectedFighter outside 8 to 12 leaves both values at 0, giving a total of 0.
		int TotalHealth = FighterHealth + FighterArmor;
		GameController.TotalHealth = TotalHealth;
		GameController.CurrentHealth = TotalHealth;
		GameController.HealthIsUpdated = true;
	}

	//called when home button pressed in fighter selection screen
	public void LevelSelection() {
		// This hides the gameplay root named in LevelActive, while the home branches of PauseMenu
		// and GameOverMenu go by SelectedLevel.
		if(LevelActive == "Level1")
			Level1.SetActive(false);
		else if(LevelActive == "Level2")
			Level2.SetActive(false);
		else if(LevelActive == "Level3")
			Level3.SetActive(false);
		else if(LevelActive == "Level4")
			Level4.SetActive(false);
		else if(LevelActive == "Level5")
			Level5.SetActive(false);

		// Enemies are cleared and LaserEnded is raised before the controller is deactivated.
		EnemyController.GetComponent<EnemyController>().DestroyAllChildren();
		GameController.LaserEnded = true;
		LevelSelectionCanvas.SetActive(true);
		EnemyController.SetActive(false);
		cnJoyStick.gameObject.SetActive(false);
		if( GameObject.FindGameObjectWithTag("Player")!= null) {
			Destroy(GameObject.FindGameObjectWithTag("Player"));
		}
		GameController.ChangeState(GameController.States.LevelSelection);
	}
	
	//Switch selected level in Level Menu
	public void SelectLevel(string buttonName) {
		// "Button1" steps back and any other name steps forward, with wrap-around at both ends.
		// For example, Button1 at level 0 goes to 4, showing "IceLand" and "Level 5".
		if(buttonName == "Button1") {
			if(SelectedLevel == 0) {
				Levels[SelectedLevel].SetActive(false);
				SelectedLevel = 4;
				Levels[SelectedLevel].SetActive(true);
			}
			else {
				Levels[SelectedLevel].SetActive(false);
				SelectedLevel--;
				Levels[SelectedLevel].SetActive(true);
			}
			Text levelname = LevelName.GetComponent<Text>();
			levelname.text = EnvironmentNames[SelectedLevel];

			levelname = LevelNumber.GetComponent<Text>();
			levelname.text = "Level " + (SelectedLevel + 1);
		}
		else {
			if(SelectedLevel == 4) {
				Levels[SelectedLevel].SetActive(false);
				SelectedLevel = 0;
				Levels[SelectedLevel].SetActive(true);
			}
			else {
				Levels[SelectedLevel].SetActive(false);
				SelectedLevel++;
				Levels[SelectedLevel].SetActive(true);
			}
				Text levelname = LevelName.GetComponent<Text>();
				levelname.text = EnvironmentNames[SelectedLevel];

				levelname = LevelNumber.GetComponent<Text>();
				levelname.text = "Level " + (SelectedLevel + 1);
		}
	}
	
	//Switch selected fighter in Fighter Selection Screen
	public void SelectFighter(string buttonName) {
		// Moving left from fighter n hides Fighters[n], shows Fighters[n-1], hides slot n-5 and
		// shows slot 12-n. Moving right to n shows slot n-5 and hides slot 12-n. For example, 8 to
		// 9 shows slot 4 and hides slot 3, and 9 to 8 reverses that.
		if(buttonName == "Button1" && SelectedFighter != 8) {
			Fighters[SelectedFighter].SetActive(false);
			Fighters[SelectedFighter - 1].SetActive(true);

			Fighters[SelectedFighter - 5].SetActive(false);
			int temp = 7 - (SelectedFighter - 5);
			SelectedFighter--;
			Fighters[temp].SetActive(true);
		}
		else if(buttonName == "Button2" && SelectedFighter != 12) {
			Fighters[SelectedFighter].SetActive(false);
			SelectedFighter++;
			Fighters[SelectedFighter].SetActive(true);

			Fighters[SelectedFighter - 5].SetActive(true);
			int temp = 7 - (SelectedFighter - 5);
			Fighters[temp].SetActive(false);

		}

		// Fighter 8 is the starter jet, so its lock overlay is hidden without reading PlayerPrefs.
		if (SelectedFighter != 8)
		{FighterSelectionApplyLock(SelectedFighter);}
		else {FighterSelectionLock.SetActive(false);}
	}
	
	/// <summary>
	/// Builds the key from the fighter index, for example 11 gives "XGenAlienUnlocked". Any stored
	/// value other than 1 shows the lock overlay. The parameter shadows the field of the same name.
	/// </summary>
	private void FighterSelectionApplyLock(int SelectedFighter) {
		string locked = string.Empty;
		if (SelectedFighter == 9)
		{locked = "TerraFirma";}
		if (SelectedFighter == 10)
		{locked = "StormTrooper";}
		if (SelectedFighter == 11)
		{locked = "XGenAlien";}
		if (SelectedFighter == 12)
		{locked = "XGenTranscendence";}
		locked += "Unlocked";

		int unlocked = PlayerPrefs.GetInt(locked);
		if (unlocked != 1)
		{FighterSelectionLock.SetActive(true);}
		else {FighterSelectionLock.SetActive(false);}
	}
	
	//Switch selected jet in Upgrade Screen
	public void UpgradeMenuJetSelection(string buttonName) {
		// Clamped at 0 and 4; the bars are reloaded only when the index actually moves.
		if(buttonName == "Button1" && UpgradeMenuSelectedJet != 0) {
			UpgradeMenuFighters[UpgradeMenuSelectedJet].SetActive(false);
			UpgradeMenuSelectedJet--;
			UpgradeMenuFighters[UpgradeMenuSelectedJet].SetActive(true);
			LoadUpgradeBars();
		}
		else if (buttonName == "Button2" && UpgradeMenuSelectedJet != 4) {
			UpgradeMenuFighters[UpgradeMenuSelectedJet].SetActive(false);
			UpgradeMenuSelectedJet++;
			UpgradeMenuFighters[UpgradeMenuSelectedJet].SetActive(true);
			LoadUpgradeBars();
		}

		// The lock is checked again on every call, including presses at either end.
		if (UpgradeMenuSelectedJet != 0)
		{UpgradeMenuApplyLock(UpgradeMenuSelectedJet);}
		else {UpgradesMenuLock.SetActive(false);}
	}
	
	/// <summary>
	/// Same key construction as FighterSelectionApplyLock, but for jet indices 1 to 4 of the
	/// upgrades screen.
	/// </summary>
	private void UpgradeMenuApplyLock(int SelectedFighter) {
		string locked = string.Empty;
		if (SelectedFighter == 1)
		{locked = "TerraFirma";}
		if (SelectedFighter == 2)
		{locked = "StormTrooper";}
		if (SelectedFighter == 3)
		{locked = "XGenAlien";}
		if (SelectedFighter == 4)
		{locked = "XGenTranscendence";}
		locked += "Unlocked";

		int unlocked = PlayerPrefs.GetInt(locked);
		if (unlocked != 1)
		{UpgradesMenuLock.SetActive(true);}
		else {UpgradesMenuLock.SetActive(false);}
	}
	
	//When buttons displayed in Main Menu pressed
	public void MainMenuSelection(string buttonName) {
		
		//When play button pressed in Main Menu
		if(buttonName == "PlayButton") {
			// The button names are distinct, so at most one of these independent ifs runs per
			// call.
			TopBar.SetActive(false);
			MainMenuCanvas.SetActive(false);
			LevelSelectionCanvas.SetActive(true);
			TopBar.SetActive(true);
			GameController.ChangeState(GameController.States.LevelSelection);
		}
		//When upgrades button pressed in Main Menu
		
		if(buttonName == "UpgradesButton") {
			TopBar.SetActive(false);
			MainMenuCanvas.SetActive(false);
			UpgradesCanvas.SetActive(true);
			// The bars are loaded for the jet left in view the last time the upgrades screen was
			// used.
			LoadUpgradeBars();
			TopBar.SetActive(true);
			GameController.ChangeState(GameController.States.Upgrades);
		}

		if(buttonName == "StoreButton") {
			TopBar.SetActive(false);
			// Element 5 is the Coins tab panel, so the store opens on that tab.
			StoreGameObjects[0].SetActive(true);
			StoreGameObjects[1].SetActive(true);
			StoreGameObjects[2].SetActive(true);
			StoreGameObjects[3].SetActive(true);
			StoreGameObjects[4].SetActive(true);
			StoreGameObjects[5].SetActive(true);
			StoreGameObjects[9].SetActive(true);
			StoreGameObjects[10].SetActive(true);
			TopBar.SetActive(true);
			GameController.ChangeState(GameController.States.Store);
		}
		//When quit button pressed in Main Menu
		if(buttonName == "QuitButton") {
			// Only shows the confirmation; GameQuit handles the answer.
			GameQuitCanvas.SetActive(true);
		}
	}
	
	//Pause Menu Selection
	public void PauseMenu(string buttonName) {
		
		//When home button pressed in Pause Menu
		if(buttonName == "HomeButton") {
			// Normal speed is restored first, because PauseButton left timeScale at 0.
			Time.timeScale = 1f;
			PauseMenuCanvas.SetActive(false);
			MainMenuCanvas.SetActive(true);
			EnemyController.GetComponent<EnemyController>().DestroyAllChildren();
			GameController.LaserEnded = true;
			EnemyController.SetActive(false);
			// Leaving a run through the pause menu resets the shared missile count to 5.
			PlayerPrefs.SetInt("TotalMissiles",5);
			if( GameObject.FindGameObjectWithTag("Player")!= null) {
				Destroy(GameObject.FindGameObjectWithTag("Player"));
			}
			// Hides the gameplay root by SelectedLevel.
			if(SelectedLevel == 0)
				Level1.SetActive(false);
			else if(SelectedLevel == 1)
				Level2.SetActive(false);
			else if(SelectedLevel == 2)
				Level3.SetActive(false);
			else if(SelectedLevel == 3)
				Level4.SetActive(false);
			else if(SelectedLevel == 4)
				Level5.SetActive(false);
			GameController.ChangeState(GameController.States.MainMenu);
		}
		
		//When resume button pressed in Pause Menu
		else if(buttonName == "ResumeButton") {
			Time.timeScale = 1f;
			PauseMenuCanvas.SetActive(false);
			// The map music restarts because PauseButton stopped it.
			if(SelectedLevel == 0)
				SoundManager.instance.PlayMapSound(SoundManager.SoundType.SoundMap1);
			else if(SelectedLevel == 1)
				SoundManager.instance.PlayMapSound(SoundManager.SoundType.SoundMap2);
			else if(SelectedLevel == 2)
				SoundManager.instance.PlayMapSound(SoundManager.SoundType.SoundMap3);
			else if(SelectedLevel == 3)
				SoundManager.instance.PlayMapSound(SoundManager.SoundType.SoundMap4);
			else if(SelectedLevel == 4)
				SoundManager.instance.PlayMapSound(SoundManager.SoundType.SoundMap5);

			GameController.ChangeState(GameController.States.GamePlaying);
		}
	}

	//When player is Destroyed, and Game is over
	private IEnumerator GameOver() {
		// Runs on scaled time, so the 1.5 second delay lets the explosion play before the screen
		// freezes.
		yield return new WaitForSeconds(1.5f);
		int GameOverNumber = PlayerPrefs.GetInt("GameOverNumber");
		// The counter cycles 0, 1, 2: the interstitial shows when it reads 2, then it resets to 0.
		// This shows an ad on every third game over, and the counter persists across sessions.
		if(GameOverNumber > 1)	{
			GameOverNumber = 0;
			HZInterstitialAd.Show();
		}
		else
			GameOverNumber++;
		PlayerPrefs.SetInt("GameOverNumber",GameOverNumber);
		SoundManager.instance.StopMapSound();
		SoundManager.instance.PlayPointSound(SoundManager.SoundType.SoundGameOver);
		GameOverCanvas.SetActive(true);

		// Freezing comes after the wait; with timeScale 0 before the yield, the WaitForSeconds
		// would never finish.
		Time.timeScale = 0;
		// The missile count is reset here, so both game-over menu choices start from 5.
		PlayerPrefs.SetInt("TotalMissiles",5);
	}

	//When Home button pressed in Game Over Screen
	public void GameOverMenu(string buttonName) {
		if(buttonName == "HomeButton") {
			Time.timeScale = 1f;
			GameOverCanvas.SetActive(false);
			MainMenuCanvas.SetActive(true);
			// Cleans up enemies and the player the same way as the pause menu's home branch.
			EnemyController.GetComponent<EnemyController>().DestroyAllChildren();
			GameController.LaserEnded = true;
			EnemyController.SetActive(false);
			if( GameObject.FindGameObjectWithTag("Player")!= null) {
				Destroy(GameObject.FindGameObjectWithTag("Player"));
			}
			if(SelectedLevel == 0)
				Level1.SetActive(false);
			else if(SelectedLevel == 1)
				Level2.SetActive(false);
			else if(SelectedLevel == 2)
				Level3.SetActive(false);
			else if(SelectedLevel == 3)
				Level4.SetActive(false);
			else if(SelectedLevel == 4)
				Level5.SetActive(false);

			GameController.ChangeState(GameController.States.MainMenu);
			// The flag is cleared last, when the player is already gone and the state is MainMenu,
			// so Update cannot start a new game over.
			GameOverCalled = false;
		}
		
		//When Retry button pressed in Game Over Screen
		else if(buttonName == "RestartButton") {
			Time.timeScale = 1f;
			//Level Restart
				EnemyController.GetComponent<EnemyController>().DestroyAllChildren();
				GameController.LaserEnded = true;
			// Restart spawns the player and resets health. The level root and the joystick stay as
			// they were from LoadLevel.
			Restart();
			GameOverCanvas.SetActive(false);
			if(SelectedLevel == 0)
				SoundManager.instance.PlayMapSound(SoundManager.SoundType.SoundMap1);
			else if(SelectedLevel == 1)
				SoundManager.instance.PlayMapSound(SoundManager.SoundType.SoundMap2);
			else if(SelectedLevel == 2)
				SoundManager.instance.PlayMapSound(SoundManager.SoundType.SoundMap3);
			else if(SelectedLevel == 3)
				SoundManager.instance.PlayMapSound(SoundManager.SoundType.SoundMap4);
			else if(SelectedLevel == 4)
				SoundManager.instance.PlayMapSound(SoundManager.SoundType.SoundMap5);
			// Enemy timing and phase restart as in LoadLevel.
			EnemyController.GetComponent<EnemyController>().startTime = Time.time;
			EnemyController.GetComponent<EnemyController>().GamePhase = "Attackers";
			GameController.ChangeState(GameController.States.GamePlaying);
			// The flag is cleared only after the new player exists and the state is GamePlaying,
			// so Update does not treat the gap as another death.
			GameOverCalled = false;
		}
	}

	//Called in Upgrade Menu Screen
	private void LoadUpgradeBars() {
		// Passes the missile level from MissilesPercentage, not the missile count, so the missile
		// row shows 0 to 4 pips.
		if (UpgradeMenuSelectedJet == 0) {
			LoadBars(PlayerPrefs.GetInt("NormandyArmor"), PlayerPrefs.GetInt("NormandyMissilesPercentage"), PlayerPrefs.GetInt("NormandyHealth"), PlayerPrefs.GetInt("NormandyGun"));
		}
		else if (UpgradeMenuSelectedJet == 1) {
			LoadBars(PlayerPrefs.GetInt("TerraFirmaArmor"), PlayerPrefs.GetInt("TerraFirmaMissilesPercentage"), PlayerPrefs.GetInt("TerraFirmaHealth"), PlayerPrefs.GetInt("TerraFirmaGun"));
		}
		else if (UpgradeMenuSelectedJet == 2) {
			LoadBars(PlayerPrefs.GetInt("StormTrooperArmor"), PlayerPrefs.GetInt("StormTrooperMissilesPercentage"), PlayerPrefs.GetInt("StormTrooperHealth"), PlayerPrefs.GetInt("StormTrooperGun"));
		}
		else if (UpgradeMenuSelectedJet == 3) {
			LoadBars(PlayerPrefs.GetInt("XGenAlienArmor"), PlayerPrefs.GetInt("XGenAlienMissilesPercentage"), PlayerPrefs.GetInt("XGenAlienHealth"), PlayerPrefs.GetInt("XGenAlienGun"));
		}
		else if (UpgradeMenuSelectedJet == 4) {
			LoadBars(PlayerPrefs.GetInt("XGenTranscendenceArmor"), PlayerPrefs.GetInt("XGenTranscendenceMissilesPercentage"), PlayerPrefs.GetInt("XGenTranscendenceHealth"), PlayerPrefs.GetInt("XGenTranscendenceGun"));
		}
	}
	
	//Called in Upgrade Menu Screen
	private void LoadBars(int FighterArmor, int FighterMissiles, int FighterHealth, int FighterGun) {
		// A pip in row i, column j is lit when j is below that row's level. For example, armor
		// level 2 lights pips 0 and 1 and hides pips 2 and 3. Levels of 4 or more light the whole
		// row.
		for (int i = 0; i<4; i++) {
			for (int j = 0; j<4; j++) {
				if (i == 0) {
					if (j < FighterArmor) {UpgradeMenuBars[(i * 4) + j].SetActive(true);}
					else {UpgradeMenuBars[(i * 4) + j].SetActive(false);}
				}
				if (i == 1) {
					if (j < FighterMissiles) {UpgradeMenuBars[(i * 4) + j].SetActive(true);}
					else {UpgradeMenuBars[(i * 4) + j].SetActive(false);}
				}
				if (i == 2) {
					if (j < FighterHealth) {UpgradeMenuBars[(i * 4) + j].SetActive(true);}
					else {UpgradeMenuBars[(i * 4) + j].SetActive(false);}
				}
				if (i == 3) {
					if (j < FighterGun) {UpgradeMenuBars[(i * 4) + j].SetActive(true);}
					else {UpgradeMenuBars[(i * 4) + j].SetActive(false);}
				}
			}
		}
	}

	//Called in Fighter Upgrade screen
	private void LoadFighterUpgradeBars() {
		// Same as LoadUpgradeBars, but keyed by SelectedFighter 8 to 12 for the fighter upgrade
		// screen.
		if (SelectedFighter == 8) {
			LoadFighterBars(PlayerPrefs.GetInt("NormandyArmor"), PlayerPrefs.GetInt("NormandyMissilesPercentage"), PlayerPrefs.GetInt("NormandyHealth"), PlayerPrefs.GetInt("NormandyGun"));
		}
		else if (SelectedFighter == 9) {
			LoadFighterBars(PlayerPrefs.GetInt("TerraFirmaArmor"), PlayerPrefs.GetInt("TerraFirmaMissilesPercentage"), PlayerPrefs.GetInt("TerraFirmaHealth"), PlayerPrefs.GetInt("TerraFirmaGun"));
		}
		else if (SelectedFighter == 10) {
			LoadFighterBars(PlayerPrefs.GetInt("StormTrooperArmor"), PlayerPrefs.GetInt("StormTrooperMissilesPercentage"), PlayerPrefs.GetInt("StormTrooperHealth"), PlayerPrefs.GetInt("StormTrooperGun"));
		}
		else if (SelectedFighter == 11) {
			LoadFighterBars(PlayerPrefs.GetInt("XGenAlienArmor"), PlayerPrefs.GetInt("XGenAlienMissilesPercentage"), PlayerPrefs.GetInt("XGenAlienHealth"), PlayerPrefs.GetInt("XGenAlienGun"));
		}
		else if (SelectedFighter == 12) {
			LoadFighterBars(PlayerPrefs.GetInt("XGenTranscendenceArmor"), PlayerPrefs.GetInt("XGenTranscendenceMissilesPercentage"), PlayerPrefs.GetInt("XGenTranscendenceHealth"), PlayerPrefs.GetInt("XGenTranscendenceGun"));
		}
	}

	//Called in Fighter Upgrade screen
	private void LoadFighterBars(int FighterArmor, int FighterMissiles, int FighterHealth, int FighterGun) {
		// Same pip rule as LoadBars, written to FighterUpgradeBars.
		for (int i = 0; i<4; i++) {
			for (int j = 0; j<4; j++) {
				if (i == 0) {
					if (j < FighterArmor) {FighterUpgradeBars[(i * 4) + j].SetActive(true);}
					else {FighterUpgradeBars[(i * 4) + j].SetActive(false);}
				}
				if (i == 1) {
					if (j < FighterMissiles) {FighterUpgradeBars[(i * 4) + j].SetActive(true);}
					else {FighterUpgradeBars[(i * 4) + j].SetActive(false);}
				}
				if (i == 2) {
					if (j < FighterHealth) {FighterUpgradeBars[(i * 4) + j].SetActive(true);}
					else {FighterUpgradeBars[(i * 4) + j].SetActive(false);}
				}
				if (i == 3) {
					if (j < FighterGun) {FighterUpgradeBars[(i * 4) + j].SetActive(true);}
					else {FighterUpgradeBars[(i * 4) + j].SetActive(false);}
				}
			}
		}
	}

	/// <summary>
	/// Remembers which stat popup is open ("Armor", "Missiles", "Health" or "Gun"), so the "Right"
	/// branch of PopUpButtons knows which key to raise. FighterAddButtonClicked plays the same role
	/// on the fighter upgrade screen.
	/// </summary>
	public string AddButtonClicked = string.Empty;
	public string FighterAddButtonClicked = string.Empty;
	//When Add Upgrade button pressed in Upgrade Screen
	public void UpgradeMenuAdd(string buttonName) {
		// Opens the offer popup for one stat of the jet in view, unless that stat is already at
		// level 4.
		string FighterName = string.Empty;
		if (UpgradeMenuSelectedJet == 0)
		{FighterName = "Normandy";}
		else if (UpgradeMenuSelectedJet == 1)
		{FighterName = "TerraFirma";}
		else if (UpgradeMenuSelectedJet == 2)
		{FighterName = "StormTrooper";}
		else if (UpgradeMenuSelectedJet == 3)
		{FighterName = "XGenAlien";}
		else if (UpgradeMenuSelectedJet == 4)
		{FighterName = "XGenTranscendence";}

		// No popup opens while the lock overlay for this jet is shown.
		if(!UpgradesMenuLock.activeSelf) {
			//When armor is added in addition Pop Up Buttons got to active state.
			if(buttonName == "AddArmor" && PlayerPrefs.GetInt(FighterName + "Armor") != 4) {
				PopUpGameObjects[0].SetActive(true);
				PopUpGameObjects[1].SetActive(true);
				PopUpGameObjects[2].SetActive(true);
				PopUpGameObjects[3].SetActive(true);
				PopUpGameObjects[4].SetActive(true);
				PopUpGameObjects[5].SetActive(true);
				AddButtonClicked = "Armor";
				UpgradesTransparentBackground.SetActive(true);
				Text popupText = PopUpGameObjects[1].GetComponent<Text>();
				popupText.text = "ARMOR";
				int level = PlayerPrefs.GetInt(FighterName + "Armor");
				popupText = PopUpGameObjects[2].GetComponent<Text>();
				// Integer addition runs before the string concatenation, so level 2 gives 75 and
				// then "75%". The price on the next lines is level * 200 + 200, which is 600 at
				// level 2.
				popupText.text = (level * 25) + 25 + "%";
				popupText = PopUpGameObjects[4].GetComponent<Text>();
				// This text is the only record of the price; PopUpButtons parses it back to decide
				// and to charge.
				popupText.text = ((level * 200) + 200).ToString();
			}
			else if(buttonName == "AddMissiles" && PlayerPrefs.GetInt(FighterName + "MissilesPercentage") != 4) {
				PopUpGameObjects[0].SetActive(true);
				PopUpGameObjects[1].SetActive(true);
				PopUpGameObjects[2].SetActive(true);
				PopUpGameObjects[3].SetActive(true);
				PopUpGameObjects[4].SetActive(true);
				PopUpGameObjects[5].SetActive(true);
				AddButtonClicked = "Missiles";
				UpgradesTransparentBackground.SetActive(true);

				Text popupText = PopUpGameObjects[1].GetComponent<Text>();
				popupText.text = "MISSILES";
				int level = PlayerPrefs.GetInt(FighterName + "MissilesPercentage");
				popupText = PopUpGameObjects[2].GetComponent<Text>();
				popupText.text = (level * 25) + 25 + "%";
				popupText = PopUpGameObjects[4].GetComponent<Text>();
				popupText.text = ((level * 200) + 200).ToString();
			}
			else if(buttonName == "AddHealth" && PlayerPrefs.GetInt(FighterName + "Health") != 4) {
				PopUpGameObjects[0].SetActive(true);
				PopUpGameObjects[1].SetActive(true);
				PopUpGameObjects[2].SetActive(true);
				PopUpGameObjects[3].SetActive(true);
				PopUpGameObjects[4].SetActive(true);
				PopUpGameObjects[5].SetActive(true);
				AddButtonClicked = "Health";
				UpgradesTransparentBackground.SetActive(true);

				Text popupText = PopUpGameObjects[1].GetComponent<Text>();
				popupText.text = "HEALTH";
				int level = PlayerPrefs.GetInt(FighterName + "Health");
				popupText = PopUpGameObjects[2].GetComponent<Text>();
				popupText.text = (level * 25) + 25 + "%";
				popupText = PopUpGameObjects[4].GetComponent<Text>();
				popupText.text = ((level * 200) + 200).ToString();
			}
			else if(buttonName == "AddGun" && PlayerPrefs.GetInt(FighterName + "Gun") != 4) {
				PopUpGameObjects[0].SetActive(true);
				PopUpGameObjects[1].SetActive(true);
				PopUpGameObjects[2].SetActive(true);
				PopUpGameObjects[3].SetActive(true);
				PopUpGameObjects[4].SetActive(true);
				PopUpGameObjects[5].SetActive(true);
				AddButtonClicked = "Gun";
				UpgradesTransparentBackground.SetActive(true);

				Text popupText = PopUpGameObjects[1].GetComponent<Text>();
				popupText.text = "GUN";
				int level = PlayerPrefs.GetInt(FighterName + "Gun");
				popupText = PopUpGameObjects[2].GetComponent<Text>();
				popupText.text = (level * 25) + 25 + "%";
				popupText = PopUpGameObjects[4].GetComponent<Text>();
				popupText.text = ((level * 200) + 200).ToString();
			}
		}
	}

	//When Add Upgrade button pressed in Fighter Upgrade Screen
	public void FighterUpgradeMenuAdd(string buttonName) {
		// Mirrors UpgradeMenuAdd for SelectedFighter 8 to 12. LoadUpgrades only opens this screen
		// for an unlocked fighter, so no lock check is made here.
		string FighterName = string.Empty;
		if (SelectedFighter == 8)
		{FighterName = "Normandy";}
		else if (SelectedFighter == 9)
		{FighterName = "TerraFirma";}
		else if (SelectedFighter == 10)
		{FighterName = "StormTrooper";}
		else if (SelectedFighter == 11)
		{FighterName = "XGenAlien";}
		else if (SelectedFighter == 12)
		{FighterName = "XGenTranscendence";}

		//When armor is added in addition Pop Up Buttons got to active state.
		if(buttonName == "AddArmor" && PlayerPrefs.GetInt(FighterName + "Armor") != 4) {
			FighterPopUpGameObjects[0].SetActive(true);
			FighterPopUpGameObjects[1].SetActive(true);
			FighterPopUpGameObjects[2].SetActive(true);
			FighterPopUpGameObjects[3].SetActive(true);
			FighterPopUpGameObjects[4].SetActive(true);
			FighterPopUpGameObjects[5].SetActive(true);
			FighterAddButtonClicked = "Armor";
			FighterUpgradesTransparentBackground.SetActive(true);
			Text popupText = FighterPopUpGameObjects[1].GetComponent<Text>();
			popupText.text = "ARMOR";
			int level = PlayerPrefs.GetInt(FighterName + "Armor");
			popupText = FighterPopUpGameObjects[2].GetComponent<Text>();
			// Same numbers as the upgrades screen, for example level 1 shows "50%" and 400 coins.
			popupText.text = (level * 25) + 25 + "%";
			popupText = FighterPopUpGameObjects[4].GetComponent<Text>();
			popupText.text = ((level * 200) + 200).ToString();
		}
		else if(buttonName == "AddMissiles" && PlayerPrefs.GetInt(FighterName + "MissilesPercentage") != 4) {
			FighterPopUpGameObjects[0].SetActive(true);
			FighterPopUpGameObjects[1].SetActive(true);
			FighterPopUpGameObjects[2].SetActive(true);
			FighterPopUpGameObjects[3].SetActive(true);
			FighterPopUpGameObjects[4].SetActive(true);
			FighterPopUpGameObjects[5].SetActive(true);
			FighterAddButtonClicked = "Missiles";
			FighterUpgradesTransparentBackground.SetActive(true);
			Text popupText = FighterPopUpGameObjects[1].GetComponent<Text>();
			popupText.text = "MISSILES";
			int level = PlayerPrefs.GetInt(FighterName + "MissilesPercentage");
			popupText = FighterPopUpGameObjects[2].GetComponent<Text>();
			popupText.text = (level * 25) + 25 + "%";
			popupText = FighterPopUpGameObjects[4].GetComponent<Text>();
			popupText.text = ((level * 200) + 200).ToString();
		}
		else if(buttonName == "AddHealth" && PlayerPrefs.GetInt(FighterName + "Health") != 4) {
			FighterPopUpGameObjects[0].SetActive(true);
			FighterPopUpGameObjects[1].SetActive(true);
			FighterPopUpGameObjects[2].SetActive(true);
			FighterPopUpGameObjects[3].SetActive(true);
			FighterPopUpGameObjects[4].SetActive(true);
			FighterPopUpGameObjects[5].SetActive(true);
			FighterAddButtonClicked = "Health";
			FighterUpgradesTransparentBackground.SetActive(true);
			Text popupText = FighterPopUpGameObjects[1].GetComponent<Text>();
			popupText.text = "HEALTH";
			int level = PlayerPrefs.GetInt(FighterName + "Health");
			popupText = FighterPopUpGameObjects[2].GetComponent<Text>();
			popupText.text = (level * 25) + 25 + "%";
			popupText = FighterPopUpGameObjects[4].GetComponent<Text>();
			popupText.text = ((level * 200) + 200).ToString();
		}
		else if(buttonName == "AddGun" && PlayerPrefs.GetInt(FighterName + "Gun") != 4) {
			FighterPopUpGameObjects[0].SetActive(true);
			FighterPopUpGameObjects[1].SetActive(true);
			FighterPopUpGameObjects[2].SetActive(true);
			FighterPopUpGameObjects[3].SetActive(true);
			FighterPopUpGameObjects[4].SetActive(true);
			FighterPopUpGameObjects[5].SetActive(true);
			FighterAddButtonClicked = "Gun";
			FighterUpgradesTransparentBackground.SetActive(true);
			Text popupText = FighterPopUpGameObjects[1].GetComponent<Text>();
			popupText.text = "GUN";
			int level = PlayerPrefs.GetInt(FighterName + "Gun");
			popupText = FighterPopUpGameObjects[2].GetComponent<Text>();
			popupText.text = (level * 25) + 25 + "%";
			popupText = FighterPopUpGameObjects[4].GetComponent<Text>();
			popupText.text = ((level * 200) + 200).ToString();
		}		
	}
	
	//Pop Up Buttons click in Upgrade Menu Screen
	public void PopUpButtons(string buttonName) {
		// Compares the coin balance with the parsed price and replaces the offer with either the
		// shortfall panel [6] or the confirmation [7]. No coins are spent in this step.
		if(buttonName == "CoinsButton") {
			Text UpgradeCost = PopUpGameObjects[4].GetComponent<Text>();

			int UpgradePrice =0;
			// If the text does not parse, TryParse leaves the price at 0.
			int.TryParse(UpgradeCost.text, out UpgradePrice);
			int coins = StoreInventory.GetItemBalance(GameAssets.CURRENCY_COIN_ITEM_ID);
			PopUpGameObjects[0].SetActive(false);
			PopUpGameObjects[1].SetActive(false);
			PopUpGameObjects[2].SetActive(false);
			PopUpGameObjects[3].SetActive(false);
			PopUpGameObjects[4].SetActive(false);
			PopUpGameObjects[5].SetActive(false);
			if (coins < UpgradePrice) {
				PopUpGameObjects[6].SetActive(true);
			}
			else {
				PopUpGameObjects[7].SetActive(true);
			}
		}
		else if(buttonName == "MedalsButton") {
			// The medal option does nothing on this screen.
			return;
		}
		else if(buttonName == "PopUpBackButton") {
			// Closes every popup element and the dimmed background, including panels 6 and 7.
			UpgradesTransparentBackground.SetActive(false);
			PopUpGameObjects[0].SetActive(false);
			PopUpGameObjects[1].SetActive(false);
			PopUpGameObjects[2].SetActive(false);
			PopUpGameObjects[3].SetActive(false);
			PopUpGameObjects[4].SetActive(false);
			PopUpGameObjects[5].SetActive(false);
			PopUpGameObjects[6].SetActive(false);
			PopUpGameObjects[7].SetActive(false);
		}
		else if(buttonName == "Right") {
			// The price is parsed again from text that was hidden but not changed. The
			// confirmation only appears when CoinsButton found enough coins.
			Text UpgradeCost = PopUpGameObjects[4].GetComponent<Text>();
			int UpgradePrice =0;
			int.TryParse(UpgradeCost.text, out UpgradePrice);
			UpgradesTransparentBackground.SetActive(false);
			PopUpGameObjects[7].SetActive(false);
			string FighterName = string.Empty;
			if (UpgradeMenuSelectedJet == 0)
				{FighterName = "Normandy";}
			else if (UpgradeMenuSelectedJet == 1)
				{FighterName = "TerraFirma";}
			else if (UpgradeMenuSelectedJet == 2)
				{FighterName = "StormTrooper";}
			else if (UpgradeMenuSelectedJet == 3)
				{FighterName = "XGenAlien";}
			else if (UpgradeMenuSelectedJet == 4)
				{FighterName = "XGenTranscendence";}

			if (AddButtonClicked == "Missiles") {
				// For missiles, the level key is FighterName + "Missiles" + "Percentage", and the
				// count key is FighterName + "Missiles".
				int missilesLevel = PlayerPrefs.GetInt(FighterName + AddButtonClicked + "Percentage");
				int missiles = PlayerPrefs.GetInt(FighterName + AddButtonClicked);
				// Raising the level adds 5 missiles. For example, TerraFirma at level 1 with 10
				// missiles becomes level 2 with 15, for 400 coins.
				if(missilesLevel != 4)  {
					PlayerPrefs.SetInt(FighterName + AddButtonClicked + "Percentage", missilesLevel + 1);
					PlayerPrefs.SetInt(FighterName + AddButtonClicked, missiles + 5);
					LoadUpgradeBars();
					// Coins are spent after the stat and its bars are updated, through UpdateCoins
					// with a negative amount.
					UpdateCoins(-1*UpgradePrice);
				}
			}
			else	{
				int level = PlayerPrefs.GetInt(FighterName + AddButtonClicked);
				// The level cap of 4 is checked again, so a stat at maximum is neither raised nor
				// charged.
				if(level != 4) {
					PlayerPrefs.SetInt(FighterName + AddButtonClicked, level + 1);
					LoadUpgradeBars();
					UpdateCoins(-1*UpgradePrice);
				}
			}
		}
		else if(buttonName == "Wrong") {
			// Declining only closes the confirmation; no stat or balance changes.
			UpgradesTransparentBackground.SetActive(false);
			PopUpGameObjects[7].SetActive(false);
		}
	}
	
	//Pop Up Buttons click in Fighter Upgrade Menu Screen
	public void FighterUpgradePopUpButtons(string buttonName) {
		// Mirrors PopUpButtons for the fighter upgrade screen, using FighterPopUpGameObjects,
		// FighterAddButtonClicked and SelectedFighter 8 to 12.
		if(buttonName == "CoinsButton") {
			Text UpgradeCost = FighterPopUpGameObjects[4].GetComponent<Text>();
			
			int UpgradePrice =0;
			int.TryParse(UpgradeCost.text, out UpgradePrice);
			int coins = StoreInventory.GetItemBalance(GameAssets.CURRENCY_COIN_ITEM_ID);
			FighterPopUpGameObjects[0].SetActive(false);
			FighterPopUpGameObjects[1].SetActive(false);
			FighterPopUpGameObjects[2].SetActive(false);
			FighterPopUpGameObjects[3].SetActive(false);
			FighterPopUpGameObjects[4].SetActive(false);
			FighterPopUpGameObjects[5].SetActive(false);
			if (coins < UpgradePrice) {
				FighterPopUpGameObjects[6].SetActive(true);
			}
			else {
				FighterPopUpGameObjects[7].SetActive(true);
			}
		}
		else if(buttonName == "MedalsButton") {
			return;
		}
		else if(buttonName == "PopUpBackButton") {
			FighterUpgradesTransparentBackground.SetActive(false);
			FighterPopUpGameObjects[0].SetActive(false);
			FighterPopUpGameObjects[1].SetActive(false);
			FighterPopUpGameObjects[2].SetActive(false);
			FighterPopUpGameObjects[3].SetActive(false);
			FighterPopUpGameObjects[4].SetActive(false);
			FighterPopUpGameObjects[5].SetActive(false);
			FighterPopUpGameObjects[6].SetActive(false);
			FighterPopUpGameObjects[7].SetActive(false);
		}
		else if(buttonName == "Right") {
			Text UpgradeCost = FighterPopUpGameObjects[4].GetComponent<Text>();
			int UpgradePrice =0;
			int.TryParse(UpgradeCost.text, out UpgradePrice);
			FighterUpgradesTransparentBackground.SetActive(false);
			FighterPopUpGameObjects[7].SetActive(false);
			string FighterName = string.Empty;
			if (SelectedFighter == 8)
			{FighterName = "Normandy";}
			else if (SelectedFighter == 9)
			{FighterName = "TerraFirma";}
			else if (SelectedFighter == 10)
			{FighterName = "StormTrooper";}
			else if (SelectedFighter == 11)
			{FighterName = "XGenAlien";}
			else if (SelectedFighter == 12)
			{FighterName = "XGenTranscendence";}
			
			if (FighterAddButtonClicked == "Missiles") {
				int missilesLevel = PlayerPrefs.GetInt(FighterName + FighterAddButtonClicked + "Percentage");
				int missiles = PlayerPrefs.GetInt(FighterName + FighterAddButtonClicked);
				// Same missile rule as the upgrades screen: one more level and 5 more missiles per
				// purchase.
				if(missilesLevel != 4)  {
					PlayerPrefs.SetInt(FighterName + FighterAddButtonClicked + "Percentage", missilesLevel + 1);
					PlayerPrefs.SetInt(FighterName + FighterAddButtonClicked, missiles + 5);
					LoadFighterUpgradeBars();
					UpdateCoins(-1*UpgradePrice);
				}
			}
			else	{
				int level = PlayerPrefs.GetInt(FighterName + FighterAddButtonClicked);
				if(level != 4) {
					PlayerPrefs.SetInt(FighterName + FighterAddButtonClicked, level + 1);
					LoadFighterUpgradeBars();
					// The bars refresh on the fighter upgrade screen before the coins are charged.
					UpdateCoins(-1*UpgradePrice);
				}
			}
		}
		else if(buttonName == "Wrong") {
			FighterUpgradesTransparentBackground.SetActive(false);
			FighterPopUpGameObjects[7].SetActive(false);
		}
	}

	//Called in Level Menu Screen when clicked on Next Button
	public void LevelMenuPlay() {
		// Moves from level selection to fighter selection; SelectedLevel stays as chosen.
		TopBar.SetActive(false);
		LevelSelectionCanvas.SetActive(false);
		FighterSelectionCanvas.SetActive(true);
		TopBar.SetActive(true);
		GameController.ChangeState(GameController.States.FighterSelection);
	}
	
	//When back button pressed in Level, Upgrade, Jet Upgrade and Store Menu
	public void BackButton(string currentScreen) {
		
		// Each screen name sends the player back one step and reports the matching state to
		// GameController.
		if(currentScreen == "LevelSelection") {
			TopBar.SetActive(false);
			MainMenuCanvas.SetActive(true);
			LevelSelectionCanvas.SetActive(false);
			TopBar.SetActive(true);
			GameController.ChangeState(GameController.States.MainMenu);
		}
		else if(currentScreen == "FighterSelection") {
			TopBar.SetActive(false);
			LevelSelectionCanvas.SetActive(true);
			FighterSelectionCanvas.SetActive(false);
			TopBar.SetActive(true);
			GameController.ChangeState(GameController.States.LevelSelection);
		}
		else if(currentScreen == "Upgrades") {
			TopBar.SetActive(false);
			MainMenuCanvas.SetActive(true);
			UpgradesCanvas.SetActive(false);
			TopBar.SetActive(true);
			GameController.ChangeState(GameController.States.MainMenu);
		}
		else if(currentScreen == "FighterUpgrades") {
			TopBar.SetActive(false);
			FighterSelectionCanvas.SetActive(true);
			FighterUpgradeCanvas.SetActive(false);
			TopBar.SetActive(true);
			GameController.ChangeState(GameController.States.FighterSelection);
		}
		else if (currentScreen == "Store") {
			// Hides store elements 0 to 10, which covers the tab panels 6 to 8 that the store
			// opened without.
			TopBar.SetActive(false);
			StoreGameObjects[0].SetActive(false);
			StoreGameObjects[1].SetActive(false);
			StoreGameObjects[2].SetActive(false);
			StoreGameObjects[3].SetActive(false);
			StoreGameObjects[4].SetActive(false);
			StoreGameObjects[5].SetActive(false);
			StoreGameObjects[6].SetActive(false);
			StoreGameObjects[7].SetActive(false);
			StoreGameObjects[8].SetActive(false);
			StoreGameObjects[9].SetActive(false);
			StoreGameObjects[10].SetActive(false);
			TopBar.SetActive(true);
			GameController.ChangeState(GameController.States.MainMenu);
		}
	}
	
	//Called when buttons pressed in Store Menu
	public void StoreMenuTabButton(string buttonName) {
		// Panels 5 to 8 are exclusive tabs, and each branch shows one and hides the other three.
		if(buttonName == "Coins") {
			StoreGameObjects[5].SetActive(true);
			StoreGameObjects[6].SetActive(false);
			StoreGameObjects[7].SetActive(false);
			StoreGameObjects[8].SetActive(false);
		}
		else if(buttonName == "Fighters") {
			StoreGameObjects[5].SetActive(false);
			StoreGameObjects[6].SetActive(true);
			Text FighterName = StoreGameObjects[6].transform.Find("JetName").gameObject.GetComponent<Text>();
			// The starter jet cannot be bought, so its buy buttons are hidden and only its name is
			// shown.
			if (StoreMenuSelectedJet == 0) {
				StoreMenuBuyButtons[0].SetActive(false);
				StoreMenuBuyButtons[1].SetActive(false);
				StoreMenuBuyButtons[2].SetActive(false);
				StoreMenuBuyButtons[3].SetActive(false);
				FighterName.text = "Normandy";
			}
			else {
				StoreMenuSetFighters(StoreMenuSelectedJet);
				Text MedalsBuyText = StoreGameObjects[6].transform.Find("MedalsText").gameObject.GetComponent<Text>();
				Text CoinsBuyText = StoreGameObjects[6].transform.Find("CoinsText").gameObject.GetComponent<Text>();
				// Displayed prices follow the jet index, with index medals and index * 1000 coins.
				// StoreMenuBuyFighters charges the same amounts.
				if (StoreMenuSelectedJet == 1)
				{FighterName.text = "TerraFirma"; MedalsBuyText.text = "1"; CoinsBuyText.text = "1000";}
				else if (StoreMenuSelectedJet == 2)
				{FighterName.text = "StormTrooper"; MedalsBuyText.text = "2"; CoinsBuyText.text = "2000";}
				else if (StoreMenuSelectedJet == 3)
				{FighterName.text = "XGenAlien"; MedalsBuyText.text = "3"; CoinsBuyText.text = "3000";}
				else if (StoreMenuSelectedJet == 4)
				{FighterName.text = "XGenTranscendence"; MedalsBuyText.text = "4"; CoinsBuyText.text = "4000";}
			} 

			StoreGameObjects[7].SetActive(false);
			StoreGameObjects[8].SetActive(false);
		}
		else if(buttonName == "PowerUps") {
			StoreGameObjects[5].SetActive(false);
			StoreGameObjects[6].SetActive(false);
			StoreGameObjects[7].SetActive(true);
			StoreGameObjects[8].SetActive(false);
		}
		else if(buttonName == "FreeBies") {
			StoreGameObjects[5].SetActive(false);
			StoreGameObjects[6].SetActive(false);
			StoreGameObjects[7].SetActive(false);
			StoreGameObjects[8].SetActive(true);
		}
	}

	//called when any jet name upgrade name is called in store menu screen
	public void StoreMenuJetSelection(string buttonName) {
		// Clamped at 0 and 4, like the upgrades screen; the name and prices refresh on every call.
		if(buttonName == "Button1" && StoreMenuSelectedJet != 0) {
			StoreMenuFighters[StoreMenuSelectedJet].SetActive(false);
			StoreMenuSelectedJet--;
			StoreMenuFighters[StoreMenuSelectedJet].SetActive(true);
		}
		else if (buttonName == "Button2" && StoreMenuSelectedJet != 4) {
			StoreMenuFighters[StoreMenuSelectedJet].SetActive(false);
			StoreMenuSelectedJet++;
			StoreMenuFighters[StoreMenuSelectedJet].SetActive(true);
		}
		Text FighterName = StoreGameObjects[6].transform.Find("JetName").gameObject.GetComponent<Text>();
		if (StoreMenuSelectedJet != 0) {
			StoreMenuSetFighters(StoreMenuSelectedJet);
			Text MedalsBuyText = StoreGameObjects[6].transform.Find("MedalsText").gameObject.GetComponent<Text>();
			Text CoinsBuyText = StoreGameObjects[6].transform.Find("CoinsText").gameObject.GetComponent<Text>();
			if (StoreMenuSelectedJet == 1)
			{FighterName.text = "TerraFirma"; MedalsBuyText.text = "1"; CoinsBuyText.text = "1000";}
			else if (StoreMenuSelectedJet == 2)
			{FighterName.text = "StormTrooper"; MedalsBuyText.text = "2"; CoinsBuyText.text = "2000";}
			else if (StoreMenuSelectedJet == 3)
			{FighterName.text = "XGenAlien"; MedalsBuyText.text = "3"; CoinsBuyText.text = "3000";}
			else if (StoreMenuSelectedJet == 4)
			{FighterName.text = "XGenTranscendence"; MedalsBuyText.text = "4"; CoinsBuyText.text = "4000";}
		}
		else {
			FighterName.text = "Normandy";
			StoreMenuBuyButtons[0].SetActive(false);
			StoreMenuBuyButtons[1].SetActive(false);
			StoreMenuBuyButtons[2].SetActive(false);
			StoreMenuBuyButtons[3].SetActive(false);
		}
	}

	//determines whether the selected jet in the store is purchased or not
	private void StoreMenuSetFighters(int SelectedFighter) {
		string locked = string.Empty;
		if (SelectedFighter == 1)
			{locked = "TerraFirma";}
		if (SelectedFighter == 2)
			{locked = "StormTrooper";}
		if (SelectedFighter == 3)
			{locked = "XGenAlien";}
		if (SelectedFighter == 4)
			{locked = "XGenTranscendence";}
		locked += "Unlocked";

		int unlocked = PlayerPrefs.GetInt(locked);
		if (unlocked != 1) {
			StoreMenuBuyButtons[0].SetActive(true);
			StoreMenuBuyButtons[1].SetActive(true);
			StoreMenuBuyButtons[2].SetActive(true);
			StoreMenuBuyButtons[3].SetActive(true);
		}
		else {
			StoreMenuBuyButtons[0].SetActive(false);
			StoreMenuBuyButtons[1].SetActive(false);
			StoreMenuBuyButtons[2].SetActive(false);
			StoreMenuBuyButtons[3].SetActive(false);
		}
	}

	//When Coins or Medals Selection Button pressed to buy jet
	public void StoreMenuBuyFighters(string BuyCurrency) {
		int Coins = 0;
		int Medals = 0;
		string product = string.Empty;
		// The MenuManager on the MainCamera-tagged object handles the currency update and top bar
		// refresh.
		MenuManager MM = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuManager>();
		// Prices match the store labels. For example, jet 3 costs 3000 coins or 3 medals and
		// unlocks "XGenAlienUnlocked".
		if (StoreMenuSelectedJet == 1) {Coins = 1000; Medals = 1; product = "TerraFirma";
		}
		if (StoreMenuSelectedJet == 2) {Coins = 2000; Medals = 2; product = "StormTrooper";
		}
		if (StoreMenuSelectedJet == 3) {Coins = 3000; Medals = 3; product = "XGenAlien";
		}
		if (StoreMenuSelectedJet == 4) {Coins = 4000; Medals = 4; product = "XGenTranscendence";
		}
		product += "Unlocked";		
		if(BuyCurrency == "Coins") {
			int coins = StoreInventory.GetItemBalance(GameAssets.CURRENCY_COIN_ITEM_ID);
			// A purchase goes through only when the balance covers the price, for example 3000
			// coins or more for jet 3. Otherwise nothing changes.
			if (Coins <= coins) {
				MM.UpdateCoins(-1*Coins);
				PlayerPrefs.SetInt (product, 1);
				// Refreshing the buy buttons right away hides them for the jet just bought.
				StoreMenuSetFighters(StoreMenuSelectedJet);
			}
		}
		else if(BuyCurrency == "Medals") {
			int medals = StoreInventory.GetItemBalance(GameAssets.CURRENCY_MEDAL_ITEM_ID); 
			if (Medals <= medals) {
				MM.UpdateMedals(-1*Medals);
				PlayerPrefs.SetInt (product, 1);
				StoreMenuSetFighters(StoreMenuSelectedJet);
			}
		}
	}

	/// <summary>
	/// Only "yes" and "no" are handled: "yes" asks the application to quit and "no" closes the
	/// confirmation.
	/// </summary>
	public void GameQuit(string buttonName) {
		if (buttonName == "yes") 
			Application.Quit();
		else if (buttonName == "no")
			GameQuitCanvas.SetActive(false);

	}
}
