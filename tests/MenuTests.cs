/*
 * Checks the menu flow: logo, main menu, level and fighter selection, upgrades, store tabs, the
 * quit dialog and sound toggling, each from a fresh run via Game. Helpers turn the scene into
 * short strings. Shown lists which numbered objects exist, Level and Fighter add label text and
 * the lock, and Sounds finds audio sources by clip name. OnScreen checks that one canvas is found,
 * another is not, and GameController's state. Saved settings go into PlayerPrefs before the
 * commands that read them run.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using States = GameController.States;

public class MenuTests {

	/// <summary>
	/// A tap at 5 s stays on the logo, though the first-launch prefs are already set (sound on, 5
	/// missiles, TerraFirma locked); at 12 s a tap reaches the main menu with 100 coins and 0
	/// medals.
	/// </summary>
	[Fact]
	public void LaunchShowsLogoThenMainMenuWithFirstLaunchCoins() {
		Game.Start();
		Game.Run("wait 5", "tap 640 360");
		Assert.NotNull(GameObject.Find("LogoScreenCanvas"));
		Assert.Null(GameObject.Find("MainMenuCanvas"));
		Assert.Equal(1, PlayerPrefs.GetInt("SoundIsOn"));
		Assert.Equal(5, PlayerPrefs.GetInt("TotalMissiles"));
		Assert.Equal(0, PlayerPrefs.GetInt("TerraFirmaUnlocked"));
		Game.Run("wait 7", "tap 640 360");
		Assert.NotNull(GameObject.Find("MainMenuCanvas"));
		Assert.Null(GameObject.Find("LogoScreenCanvas"));
		Assert.Equal("100", Game.Text("TotalCoins"));
		Assert.Equal("0", Game.Text("TotalMedals"));
		Assert.Equal(GameController.States.MainMenu, GameController.GetState());
	}

	static string Shown(string prefix, int count, int from = 0) {
		// Checks indices from through count - 1, so Shown("Fighter", 13, 8) looks at Fighter8 to
		// Fighter12; GameObject.Find skips inactive objects, so hidden ones drop out.
		return string.Join(",", Enumerable.Range(from, count - from).Where(i => GameObject.Find(prefix + i) != null));
	}

	static string Level() {
		// For example "GalaxyNight Level 3 2": the name text, the number text and the index of the
		// visible LevelImage.
		return Game.Text("LevelName") + " " + Game.Text("LevelNumber") + " " + Shown("LevelImage", 5);
	}

	static string Fighter() {
		// For example "9 locked": the visible Fighter8 to Fighter12 index, plus " locked" while
		// the lock object is active.
		return Shown("Fighter", 13, 8) + (GameObject.Find("FighterSelectionLock") != null ? " locked" : "");
	}

	static AudioSource[] Sounds(string clip) {
		// The null-conditional access skips objects with no AudioSource or no clip.
		return Host.Scene().Select(g => g.GetComponent<AudioSource>()).Where(a => a?.clip?.name == clip).ToArray();
	}

	static bool Music() {
		return GameObject.Find("MenuAudioSource").GetComponent<AudioSource>().isPlaying;
	}

	static void OnScreen(string shown, string hidden, States state) {
		Assert.NotNull(GameObject.Find(shown));
		Assert.Null(GameObject.Find(hidden));
		Assert.Equal(state, GameController.GetState());
	}

	static string Printed(string command) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			Game.Run(command);
		}
		finally {
			Console.SetOut(console);
		}
		// Dropping carriage returns lets patterns match whatever line ending was printed.
		return output.ToString().Replace("\r", "");
	}

	static void PlayFirstLevel(params string[] before) {
		Game.ToMainMenu();
		Game.Run(before);
		Game.Run("press MainMenuSelection PlayButton", "press LevelMenuPlay", "press LoadLevel", "wait 0.1");
	}

	[Fact]
	public void MainMenuButtonsOpenTheirScreensAndBackReturns() {
		Game.ToMainMenu();
		Game.Run("press MainMenuSelection PlayButton");
		OnScreen("LevelSelectionCanvas", "MainMenuCanvas", States.LevelSelection);
		Game.Run("press BackButton LevelSelection");
		OnScreen("MainMenuCanvas", "LevelSelectionCanvas", States.MainMenu);
		Game.Run("press MainMenuSelection UpgradesButton");
		OnScreen("UpgradesCanvas", "MainMenuCanvas", States.Upgrades);
		Game.Run("press BackButton Upgrades");
		OnScreen("MainMenuCanvas", "UpgradesCanvas", States.MainMenu);
		Game.Run("press MainMenuSelection StoreButton");
		// Opening the store shows panels 0 to 5, 9 and 10; Back hides all of them.
		Assert.Equal("0,1,2,3,4,5,9,10", Shown("StorePanel", 13));
		Assert.Equal(States.Store, GameController.GetState());
		Game.Run("press BackButton Store");
		Assert.Equal("", Shown("StorePanel", 13));
		Assert.Equal(States.MainMenu, GameController.GetState());
	}

	[Fact]
	public void FighterScreensBackUpAsCoded() {
		Game.ToMainMenu();
		Game.Run("press MainMenuSelection PlayButton", "press LevelMenuPlay");
		OnScreen("FighterSelectionCanvas", "LevelSelectionCanvas", States.FighterSelection);
		Game.Run("press BackButton FighterSelection");
		OnScreen("LevelSelectionCanvas", "FighterSelectionCanvas", States.LevelSelection);
		Game.Run("press LevelMenuPlay", "press LoadUpgrades");
		OnScreen("FighterUpgradeCanvas", "FighterSelectionCanvas", States.FighterUpgrades);
		Game.Run("press BackButton FighterUpgrades");
		OnScreen("FighterSelectionCanvas", "FighterUpgradeCanvas", States.FighterSelection);
	}

	[Fact]
	public void LevelSelectionFromPlayClearsTheFightAndShowsTheLevels() {
		MenuManager menu = Game.Play(1);
		Game.Run("press LevelSelection", "wait 0.1");
		OnScreen("LevelSelectionCanvas", "LogoScreenCanvas", States.LevelSelection);
		Assert.False(menu.Level1.activeSelf);
		Assert.Null(Game.Player());
	}

	[Fact]
	public void LevelArrowsStepAndWrap() {
		Game.ToMainMenu();
		// Two steps right from level 1 give level 3 (image 2); one step left from level 1 wraps to
		// level 5 (image 4).
		Game.Run("press MainMenuSelection PlayButton", "press SelectLevel Button2", "press SelectLevel Button2");
		Assert.Equal("GalaxyNight Level 3 2", Level());
		Game.ToMainMenu();
		Game.Run("press MainMenuSelection PlayButton", "press SelectLevel Button1");
		Assert.Equal("IceLand Level 5 4", Level());
	}

	[Fact]
	public void FighterArrowsShowTheLockOnLockedFighters() {
		Game.ToMainMenu();
		// Right from Fighter8 shows 9 locked; left returns to 8 and a further left stays on 8
		// without changing the fighters shown; with TerraFirmaUnlocked set, 9 shows unlocked.
		Game.Run("press MainMenuSelection PlayButton", "press LevelMenuPlay", "press SelectFighter Button2");
		Assert.Equal("9 locked", Fighter());
		Game.Run("press SelectFighter Button1");
		string normandy = Shown("Fighter", 13);
		Assert.Equal("8", Fighter());
		Game.Run("press SelectFighter Button1");
		Assert.Equal("8", Fighter());
		Assert.Equal(normandy, Shown("Fighter", 13));
		PlayerPrefs.SetInt("TerraFirmaUnlocked", 1);
		Game.Run("press SelectFighter Button2");
		Assert.Equal("9", Fighter());
	}

	[Fact]
	public void SoundButtonStopsAndRestartsTheMenuMusic() {
		Game.ToMainMenu();
		Assert.True(Music());
		Game.Run("press onSoundPress", "wait 0.02");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundIsOn"));
		Assert.False(Music());
		Game.Run("press onSoundPress", "wait 0.02");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundIsOn"));
		Assert.True(Music());
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void MapMusicAndFireSoundPlayOnlyWhileSoundIsOn(bool on) {
		// With sound turned off at the main menu, both the map music and the fire sound exist but
		// are silent.
		PlayFirstLevel(on ? new string[0] : new[] { "press onSoundPress" });
		Game.Run("press onPointerDown", "wait 0.1");
		Assert.Equal(on, Sounds("Map1Clip").Single().isPlaying);
		Assert.Equal(on, Sounds("FireClip").Single().isPlaying);
	}

	[Theory]
	[InlineData(0, false)]
	[InlineData(-1, true)]
	public void MenuMusicStartsFromTheSavedSetting(int saved, bool playing) {
		Game.Start();
		PlayerPrefs.SetInt("savedFirstRun", 1);
		// Saved -1 leaves SoundIsOn unset after savedFirstRun is set, and music then plays; a
		// saved 0 keeps it off.
		if (saved >= 0)
			PlayerPrefs.SetInt("SoundIsOn", saved);
		Game.Run("wait 1");
		Assert.Equal(playing, Music());
	}

	[Fact]
	public void RateItPrintsTheMarketAndQuitAsksFirst() {
		Game.ToMainMenu();
		// The printed line must match the market URL pattern; Quit then asks first, "no" closes
		// the dialog and "yes" sets Host.QuitRequested.
		Assert.Matches("Application.OpenURL: market://.*com.jalletor.war2050", Printed("press onRateItPress"));
		Game.Run("press MainMenuSelection QuitButton");
		Assert.NotNull(GameObject.Find("GameQuitCanvas"));
		Game.Run("press GameQuit no");
		Assert.Null(GameObject.Find("GameQuitCanvas"));
		Game.Run("press MainMenuSelection QuitButton", "press GameQuit yes");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void StoreBackClosesTheOpenTabAndReopensOnCoins() {
		Game.ToMainMenu();
		Game.Run("press MainMenuSelection StoreButton", "press StoreMenuTabButton Fighters");
		// The Fighters tab shows panel 6 in place of 5, and reopening the store after Back starts
		// again on the coins layout.
		Assert.Equal("0,1,2,3,4,6,9,10", Shown("StorePanel", 13));
		Game.Run("press BackButton Store", "press MainMenuSelection StoreButton");
		Assert.Equal("0,1,2,3,4,5,9,10", Shown("StorePanel", 13));
	}

	[Fact]
	public void ChosenLevelSurvivesBackAndIsTheLevelPlayed() {
		Game.ToMainMenu();
		Game.Run("press MainMenuSelection PlayButton", "press SelectLevel Button1", "press LevelMenuPlay", "press BackButton FighterSelection");
		Assert.Equal("IceLand", Game.Text("LevelName"));
		Game.Run("press LevelMenuPlay", "press LoadLevel", "wait 0.1");
		// Level 5, chosen before going back from fighter selection, is the only active Level1 to
		// Level5 object, and its Map5Clip plays.
		Assert.Equal("5", Shown("Level", 6, 1));
		Assert.True(Sounds("Map5Clip").Single().isPlaying);
	}

	[Fact]
	public void EachFighterLockReadsItsOwnFlagAndTheRowEndsAtTwelve() {
		Game.ToMainMenu();
		PlayerPrefs.SetInt("StormTrooperUnlocked", 1);
		Game.Run("press MainMenuSelection PlayButton", "press LevelMenuPlay");
		// With only StormTrooperUnlocked set, steps show 9 locked, 10 unlocked, then 11 and 12
		// locked, and one more step stays on 12.
		foreach (string fighter in new[] { "9 locked", "10", "11 locked", "12 locked", "12 locked" }) {
			Game.Run("press SelectFighter Button2");
			Assert.Equal(fighter, Fighter());
		}
	}

	[Fact]
	public void FighterRowRoundTripRestoresTheScreen() {
		Game.ToMainMenu();
		Game.Run("press MainMenuSelection PlayButton", "press LevelMenuPlay");
		string start = Shown("Fighter", 13);
		Game.Run("press SelectFighter Button2", "press SelectFighter Button2", "press SelectFighter Button1", "press SelectFighter Button1");
		Assert.Equal(start, Shown("Fighter", 13));
	}

	[Fact]
	public void OddSavedSoundIsOffAndSoundTurnedOffInPauseHoldsOnResume() {
		Game.Start();
		PlayerPrefs.SetInt("savedFirstRun", 1);
		// A saved 2 counts as off, and one press turns the music on.
		PlayerPrefs.SetInt("SoundIsOn", 2);
		Game.Run("wait 1");
		Assert.False(Music());
		Game.Run("press onSoundPress", "wait 0.02");
		Assert.True(Music());
		PlayFirstLevel();
		// Sound turned off while paused stays off on resume: two Map1Clip sources exist and
		// neither plays.
		Game.Run("press PauseButton", "press onSoundPress", "press PauseMenu ResumeButton");
		Assert.Equal(2, Sounds("Map1Clip").Length);
		Assert.DoesNotContain(Sounds("Map1Clip"), a => a.isPlaying);
	}
}
