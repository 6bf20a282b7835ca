/*
 * Drives the fighting part of the game end to end. Each test starts a fresh run through Game.Play
 * or Game.ToMainMenu, then feeds it text commands such as wait, touch and press. Afterwards it
 * inspects scene objects, GameController statics and PlayerPrefs. The helpers at the top read the
 * scene (child names, counts by name, background scroll), spawn prefabs and capture console output
 * while commands run. Several tests remove the fighter's BoxCollider2D or refill its health so
 * that enemies can be watched for seconds. Others reach private members by reflection.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class FightTests {

	/// <summary>
	/// Returns only direct children, in sibling order, so list comparisons against it also check
	/// the order in which things were spawned.
	/// </summary>
	static List<string> Names(GameObject parent) {
		List<string> names = new List<string>();
		foreach (Transform child in parent.transform)
			names.Add(child.name);
		return names;
	}

	/// <summary>
	/// Matches the exact name, so instances must be looked up with their "(Clone)" suffix.
	/// </summary>
	static int Count(string name) {
		return Host.Scene().Count(g => g.name == name);
	}

	/// <summary>
	/// Instantiate returns Object, hence the cast; rotation is always identity.
	/// </summary>
	static GameObject Spawn(GameObject prefab, Vector3 position) {
		return (GameObject)Object.Instantiate(prefab, position, Quaternion.identity);
	}

	// How far a background has scrolled: its position, or its texture offset where it has a renderer.
	static float Scroll(GameObject background) {
		// With a renderer, only the texture offset x is read; without one, Abs makes a leftward
		// move count as a growing value, which is all EveryLevelScrollsItsBackground checks.
		Renderer renderer = background.GetComponent<Renderer>();
		return renderer == null ? Mathf.Abs(background.transform.position.x) : renderer.material.mainTextureOffset.x;
	}

	// How many objects of that name appear over the next frames.
	static int Spawned(string name, float seconds) {
		// Seeds the set with instances already present so that only new ones count; the set holds
		// each object once, however many frames it stays.
		HashSet<GameObject> seen = new HashSet<GameObject>(Host.Scene().Where(g => g.name == name));
		int before = seen.Count;
		// Treats each Host.Step as a 1/60 s frame, so seconds 1 gives 60 steps and seconds 3 gives
		// 180.
		for (int frame = 0; frame < seconds * 60; frame++) {
			Host.Step();
			seen.UnionWith(Host.Scene().Where(g => g.name == name));
		}
		// Destroyed objects stay in the set, so the result is the number of distinct new objects
		// seen at any sampled frame, not the number alive at the end.
		return seen.Count - before;
	}

	static GameObject Load(string path) {
		return (GameObject)Resources.Load(path);
	}

	/// <summary>
	/// Restores Console.Out in finally so that a throwing command cannot leave later output going
	/// into this buffer.
	/// </summary>
	static string Printed(params string[] commands) {
		TextWriter console = System.Console.Out;
		StringWriter printed = new StringWriter();
		System.Console.SetOut(printed);
		try {
			Game.Run(commands);
		}
		finally {
			System.Console.SetOut(console);
		}
		return printed.ToString();
	}

	/// <summary>
	/// Level 1 must show its level, enemies, gameplay canvas and joystick, play Map1Clip, and place
	/// the fighter at (-3, 2, -5) with TotalHealth 1.
	/// </summary>
	[Fact]
	public void LoadLevelShowsTheLevelAndSpawnsTheFighter() {
		MenuManager menu = Game.Play(1);
		Assert.True(menu.Level1.activeSelf);
		Assert.Equal("Level1", menu.LevelActive);
		Assert.True(menu.EnemyController.activeSelf);
		Assert.True(menu.GamePlayCanvas.activeSelf);
		Assert.True(menu.cnJoyStick.gameObject.activeSelf);
		Assert.Equal(GameController.States.GamePlaying, GameController.GetState());
		Assert.Contains(Host.Scene(), g => g.GetComponent<AudioSource>() != null && g.GetComponent<AudioSource>().isPlaying && g.GetComponent<AudioSource>().clip.name == "Map1Clip");
		GameObject player = Game.Player();
		Assert.Equal("Normandy(Clone)", player.name);
		Assert.Equal(new Vector3(-3f, 2f, -5f), player.transform.position);
		Assert.Equal(1f, GameController.TotalHealth);
	}

	[Fact]
	public void EveryLevelScrollsItsBackground() {
		// Background to watch per level, indexed by level - 1: level 1 uses Sky and level 5 uses
		// Snow.
		string[] scrolled = { "Sky", "Dunes0", "Stars", "Hills0", "Snow" };
		for (int level = 1; level <= 5; level++) {
			// Each Game.Play starts a fresh run, so one level's scrolling cannot carry into the
			// next check.
			Game.Play(level);
			GameObject background = GameObject.Find(scrolled[level - 1]);
			float before = Scroll(background);
			Game.Run("wait 0.5");
			Assert.True(Scroll(background) > before, "Level" + level);
		}
	}

	[Fact]
	public void GreenLandHillsKeepTheirSpacingWhenTheFirstWraps() {
		// Shifts every hill image 20.47 units left so that the first reaches its wrap point within
		// one short wait.
		ImageRepeatercities hills = Game.Play(4).Level4.GetComponent<ImageRepeatercities>();
		foreach (GameObject image in hills.images)
			image.transform.position = new Vector3(image.transform.position.x - 20.47f, 0f, 0f);
		Game.Run("wait 0.02");
		// After the wrap the list is rotated so Hills1 leads, and each neighbour must still be
		// 20.48 apart to three decimals.
		Assert.Equal("Hills1", hills.images[0].name);
		for (int i = 1; i < 4; i++)
			Assert.Equal(20.48f, hills.images[i].transform.position.x - hills.images[i - 1].transform.position.x, 3);
	}

	[Fact]
	public void EnemyControllerSpawnsWavesInOrderThenTheBossAndReplaysAfterClearing() {
		MenuManager menu = Game.Play(5);
		EnemyController controller = menu.EnemyController.GetComponent<EnemyController>();
		// With WaveGap 1, the second wave must not appear by 0.8 s but must be there at 1.0 s;
		// after 3 more seconds all five children are present, the boss last, and the phase is
		// "Boss".
		controller.WaveGap = 1f;
		Assert.Equal(new List<string> { "CircullarEnemy(Clone)" }, Names(menu.EnemyController));
		Game.Run("wait 0.8");
		Assert.Single(Names(menu.EnemyController));
		Game.Run("wait 0.2");
		Assert.Equal("MovingCircle(Clone)", Names(menu.EnemyController)[1]);
		Game.Run("wait 3");
		Assert.Equal(new List<string> { "CircullarEnemy(Clone)", "MovingCircle(Clone)", "LaserPlanesA(Clone)", "LaserPlanesB(Clone)", "Boss5(Clone)" }, Names(menu.EnemyController));
		Assert.Equal("Boss", controller.GamePhase);
		controller.DestroyAllChildren();
		controller.GamePhase = "Attackers";
		// Resetting startTime along with the phase and children makes the cycle restart, so 0.1 s
		// later only the first wave is there again.
		controller.startTime = Time.time;
		Game.Run("wait 0.1");
		Assert.Equal(new List<string> { "CircullarEnemy(Clone)" }, Names(menu.EnemyController));
	}

	[Fact]
	public void TheJoystickFliesTheFighter() {
		Game.Play(1);
		float start = Game.Player().transform.position.x;
		// Dragging from 200,150 to 300,150 pushes the stick right for a second, which must move
		// the fighter more than 4 units.
		Game.Run("touch 200 150", "touch 300 150", "wait 1");
		Game.Run("release");
		float moved = Game.Player().transform.position.x;
		Assert.True(moved > start + 4f);
		Game.Run("wait 0.5");
		// After release the fighter stops: 0.5 s later its x still equals the earlier x when both
		// are rounded to one decimal.
		Assert.Equal(moved, Game.Player().transform.position.x, 1);
	}

	[Fact]
	public void HoldingFireShootsEveryHalfSecondUntilReleased() {
		Game.Play(1);
		float x = Game.Player().transform.position.x;
		Game.Run("press onPointerDown", "wait 0.02");
		GameObject bullet = GameObject.Find("Bullet(Clone)");
		// The first bullet appears at once, 1.5 units ahead of the fighter's x; holding about half
		// a second more gives a second bullet.
		Assert.Equal(x + 1.5f, bullet.transform.position.x, 1);
		Game.Run("wait 0.52");
		Assert.Equal(2, Count("Bullet(Clone)"));
		// After release and a second of waiting, no bullet is left in the scene.
		Game.Run("press onPointerUp", "wait 1");
		Assert.Equal(0, Count("Bullet(Clone)"));
		// Bullets from these two quick presses already exist when Spawned starts, so the expected
		// 2 counts only shots fired during the following second of holding.
		Game.Run("press onPointerDown", "wait 0.1", "press onPointerUp", "press onPointerDown", "wait 0.1");
		Assert.Equal(2, Spawned("Bullet(Clone)", 1f));
	}

	[Fact]
	public void AirMissilesUseTheStockAndGroundMissilesNeedATank() {
		Game.Play(4);
		// The first air missile takes the stock from the first-launch 5 down to 4; with the stock
		// then set to 0, a further air press adds no missile.
		Game.Run("press fireMissile", "wait 0.02");
		Assert.Equal(4, PlayerPrefs.GetInt("TotalMissiles"));
		GameObject air = GameObject.Find("Missile(Clone)");
		PlayerPrefs.SetInt("TotalMissiles", 0);
		Game.Run("press fireMissile", "wait 0.02");
		Assert.Equal(1, Count("Missile(Clone)"));
		// Level 4 has an enemy tagged GroundEnemy for the ground missile to home on.
		GameObject tank = GameObject.FindGameObjectWithTag("GroundEnemy");
		Game.Run("press SwitchBomb", "press fireMissile", "wait 0.02");
		// Single throws if more than one new missile exists, so this also checks that exactly one
		// ground missile was launched despite a zero stock.
		GameObject ground = Host.Scene().Single(g => g.name == "Missile(Clone)" && g != air);
		float distance = Vector3.Distance(ground.transform.position, tank.transform.position);
		Game.Run("wait 0.5");
		// Within 0.5 s the ground missile must close on the tank by more than one unit.
		Assert.True(Vector3.Distance(ground.transform.position, tank.transform.position) < distance - 1f);
		Object.Destroy(tank);
		// With the tank destroyed, firing again adds nothing, leaving only the first air missile.
		Game.Run("wait 0.02", "press fireMissile", "wait 0.02");
		Assert.Equal(new List<GameObject> { air }, Host.Scene().Where(g => g.name == "Missile(Clone)").ToList());
	}

	[Fact]
	public void AnEnemyTakesTheGunLevelPerBulletAndExplodes() {
		MenuManager menu = Game.Play(1);
		GameObject enemy = GameObject.Find("SevenAttacker1");
		// A bullet spawned on the enemy hits at once; the first leaves SevenAttacker1 alive and is
		// itself removed.
		Spawn(menu.UserBullet, enemy.transform.position);
		Game.Run("wait 0.02");
		Assert.NotNull(GameObject.Find("SevenAttacker1"));
		Assert.Equal(0, Count("Bullet(Clone)"));
		Vector3 place = enemy.transform.position;
		Spawn(menu.UserBullet, place);
		Game.Run("wait 0.02");
		Assert.Null(GameObject.Find("SevenAttacker1"));
		GameObject explosion = GameObject.Find("AircraftExplosion(Clone)");
		// The explosion is placed at the destroyed enemy's x and stays between about 2.92 s and
		// 3.12 s after it appears.
		Assert.Equal(place.x, explosion.transform.position.x, 1);
		Game.Run("wait 2.9");
		Assert.NotNull(GameObject.Find("AircraftExplosion(Clone)"));
		Game.Run("wait 0.2");
		Assert.Null(GameObject.Find("AircraftExplosion(Clone)"));
		// A single missile is enough to destroy SevenAttacker2.
		Spawn(Load("Prefabs/Missile"), GameObject.Find("SevenAttacker2").transform.position);
		Game.Run("wait 0.02");
		Assert.Null(GameObject.Find("SevenAttacker2"));
	}

	[Fact]
	public void AnEnemyBulletTakesOneHealthAndShrinksTheBar() {
		Game.ToMainMenu();
		// The saved health is set between reaching the main menu and loading the level, so the
		// fighter enters with 3 health.
		PlayerPrefs.SetInt("NormandyHealth", 3);
		Game.Run("press MainMenuSelection PlayButton", "press LevelMenuPlay", "press LoadLevel", "wait 0.1");
		RectTransform bar = (RectTransform)GameObject.Find("SmallBox").transform;
		Spawn(Load("Prefabs/EnemyBullet"), Game.Player().transform.position);
		Game.Run("wait 0.02");
		Assert.Equal(2f, GameController.CurrentHealth);
		// The asserted width 175/3 ≈ 58.33 and x of -500 - 175/6 ≈ -529.17 differ from -500 by
		// half that width.
		Assert.Equal(175f / 3f, bar.sizeDelta.x, 2);
		Assert.Equal(-500f - 175f / 6f, bar.localPosition.x, 2);
		Assert.Equal(0, Count("EnemyBullet(Clone)"));
		// At 0 health the next enemy bullet destroys the fighter instead of lowering the value
		// further.
		GameController.CurrentHealth = 0;
		Spawn(Load("Prefabs/EnemyBullet"), Game.Player().transform.position);
		Game.Run("wait 0.02");
		Assert.Null(Game.Player());
	}

	[Theory]
	[InlineData("Prefabs/EnemyBullet")]
	[InlineData("Prefabs/TankBullet")]
	[InlineData("Prefabs/Enemies/Boss2/BossMissile")]
	[InlineData("SplitBomb")]
	public void EachEnemyShotHurtsTheFighterAndDestroysItAtNoHealth(string shot) {
		// SplitBomb has no prefab path of its own, so it comes from the SmallBomb field of Boss5
		// on the level 5 boss prefab.
		GameObject prefab = shot == "SplitBomb" ? Load("Prefabs/Waves/Level5/Boss").GetComponent<Boss5>().SmallBomb : Load(shot);
		Game.Play(1);
		// Health is set after Play, so each shot is checked going from 2 to 1, then from 0 to the
		// fighter's removal.
		GameController.TotalHealth = 3;
		GameController.CurrentHealth = 2;
		Spawn(prefab, Game.Player().transform.position);
		Game.Run("wait 0.02");
		Assert.Equal(1f, GameController.CurrentHealth);
		Assert.NotNull(Game.Player());
		GameController.CurrentHealth = 0;
		Spawn(prefab, Game.Player().transform.position);
		Game.Run("wait 0.02");
		Assert.Null(Game.Player());
	}

	/// <summary>
	/// For example, Wave(4, 5) spawns Prefabs/Waves/Level4/5 at the origin.
	/// </summary>
	static GameObject Wave(int level, int n) {
		return Spawn(Load("Prefabs/Waves/Level" + level + "/" + n), Vector3.zero);
	}

	[Fact]
	public void DronesHoldTheirPlaceOnceThePlayerIsLost() {
		Game.Play(4);
		// After 3 s the drone has settled; once the player is destroyed, the next 0.1 s must print
		// no exception.
		GameObject drone = Wave(4, 5).transform.Find("UpperDrones").Find("Drone").gameObject;
		Game.Run("wait 3");
		Object.Destroy(Game.Player());
		Assert.DoesNotContain("Exception", Printed("wait 0.1"));
		Vector3 held = drone.transform.position;
		Game.Run("wait 0.5");
		// Assert.Equal compares by Equals, so the drone must not move at all in the following 0.5
		// s.
		Assert.Equal(held, drone.transform.position);
	}

	[Fact]
	public void ShieldedAttackersBringTheNextPairWhenTheParkedOneWasShot() {
		MenuManager menu = Game.Play(4);
		GameObject wave = Wave(4, 3);
		Game.Run("wait 0.1");
		// Two bullets on ShieldedAttackersB are followed by destroying ShieldedAttackers1; the
		// wave must then run 0.1 s without an exception and end with exactly the listed children
		// in that order.
		Spawn(menu.UserBullet, wave.transform.Find("ShieldedAttackersB").position);
		Spawn(menu.UserBullet, wave.transform.Find("ShieldedAttackersB").position);
		Game.Run("wait 0.1");
		Object.Destroy(wave.transform.Find("ShieldedAttackers1").gameObject);
		Assert.DoesNotContain("Exception", Printed("wait 0.1"));
		Assert.Equal(new List<string> { "ShieldedAttackers2", "ShieldedAttackers1", "Shield", "ShieldedAttackersA", "ShieldedAttackersB" }, Names(wave));
	}

	[Fact]
	public void TheLowerSquadMemberHitFirstRisesToFiveWithOrWithoutItsPartner() {
		// PositionsSwapped is a private static that Game.Start does not reset, so it is cleared
		// here by reflection before the run.
		typeof(SpecialSquad).GetField("PositionsSwapped", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		MenuManager menu = Game.Play(2);
		// Removing the fighter's BoxCollider2D leaves it no 2D collider, so it stays while the
		// squad is watched.
		Object.Destroy(Game.Player().GetComponent<BoxCollider2D>());
		GameObject wave = Wave(2, 5);
		Game.Run("wait 2");
		Transform lower = wave.transform.Find("6(Clone)");
		Transform upper = wave.transform.Find("5(Clone)");
		// 31 bullets at the lower member (6(Clone)) must raise it above y 1 within a second while
		// the upper one (5(Clone)) stays below 3.5.
		for (int hit = 0; hit < 31; hit++)
			Spawn(menu.UserBullet, lower.position);
		Game.Run("wait 1");
		Assert.True(lower.position.y > 1f && upper.position.y < 3.5f);
		Object.Destroy(upper.gameObject);
		// With its partner destroyed, the lower member must still reach y 5 within 7 s without
		// exceptions, then hold there for another second.
		Assert.DoesNotContain("Exception", Printed("wait 7"));
		Assert.Equal(5f, lower.position.y, 1);
		Game.Run("wait 1");
		Assert.Equal(5f, lower.position.y, 1);
	}

	[Fact]
	public void SuicideAttackersTurnThenFlyLeftFromAnyHeight() {
		Game.Play(3);
		Object.Destroy(Game.Player().GetComponent<BoxCollider2D>());
		GameObject a = Wave(3, 2);
		GameObject c = Wave(3, 4);
		Game.Run("wait 2.2");
		List<Transform> attackers = new List<Transform> { a.transform.Find("SuicideAttackerA1"), a.transform.Find("SuicideAttackerA2"), c.transform.Find("SuicideAttackerC1"), c.transform.Find("SuicideAttackerC2") };
		// After 2.2 s, A1, A2, C1 and C2 sit at heights 2.9, 2.1, 5 and 0.5, checked after
		// rounding to one decimal.
		float[] lines = { 2.9f, 2.1f, 5f, 0.5f };
		for (int i = 0; i < 4; i++)
			Assert.Equal(lines[i], attackers[i].position.y, 1);
		// A1, C1 and C2 are moved to about mid-height. Within a second all four must move over a
		// unit left, and C1 and C2 must return to heights 5 and 0.5; A1's height is not checked.
		attackers[0].position = new Vector3(1f, 2.5f, 0f);
		attackers[2].position = new Vector3(1f, 2.6f, 0f);
		attackers[3].position = new Vector3(1f, 2.4f, 0f);
		float[] x = attackers.Select(t => t.position.x).ToArray();
		Game.Run("wait 1");
		for (int i = 0; i < 4; i++)
			Assert.True(attackers[i].position.x < x[i] - 1f, attackers[i].name);
		Assert.Equal(5f, attackers[2].position.y, 1);
		Assert.Equal(0.5f, attackers[3].position.y, 1);
	}

	[Fact]
	public void RammingAnEnemyDestroysBoth() {
		Game.Play(1);
		GameObject enemy = GameObject.Find("SevenAttacker4");
		// Placing the fighter on SevenAttacker4 must remove both within a single short wait.
		Game.Player().transform.position = enemy.transform.position;
		Game.Run("wait 0.02");
		Assert.Null(Game.Player());
		Assert.Null(GameObject.Find("SevenAttacker4"));
	}

	// Level 5's boss alone, at x on the fighter's height, with the waves cleared.
	static GameObject Boss(float x) {
		EnemyController controller = Game.Play(5).EnemyController.GetComponent<EnemyController>();
		// Waves are removed and the phase set to Boss before the boss is spawned by hand at y 2,
		// the fighter's starting height.
		controller.DestroyAllChildren();
		controller.GamePhase = "Boss";
		return Spawn(Load("Prefabs/Waves/Level5/Boss"), new Vector3(x, 2f, 0f));
	}

	static string Phase(GameObject boss) {
		// Reads Boss5's private BossState field by reflection; the cast assumes the field is a
		// string.
		return (string)typeof(Boss5).GetField("BossState", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(boss.GetComponent<Boss5>());
	}

	[Fact]
	public void TheBossCyclesItsPhases() {
		GameObject boss = Boss(14f);
		Object.Destroy(Game.Player().GetComponent<BoxCollider2D>());
		List<string> phases = new List<string> { "Fire" };
		// Up to 14400 waits of 0.02 s (288 s in all), recording each change of phase until six are
		// seen; health is refilled each round so the fighter survives the boss's attacks.
		for (int frame = 0; frame < 60 * 240 && phases.Count < 6; frame++) {
			GameController.CurrentHealth = GameController.TotalHealth = 100;
			Game.Run("wait 0.02");
			if (Phase(boss) != phases[phases.Count - 1])
				phases.Add(Phase(boss));
		}
		Assert.Equal(new List<string> { "Fire", "SplitMissile", "SplitBomb", "BigBomb", "Missile", "Fire" }, phases);
	}

	[Fact]
	public void TheBossFiresOncePerSecondAfterThePlayerComesBackInLine() {
		Boss(14f);
		GameObject player = Game.Player();
		Object.Destroy(player.GetComponent<BoxCollider2D>());
		Game.Run("wait 5");
		// Steps one frame at a time until a boss bullet appears, so the fighter's move below
		// starts right after a shot.
		while (Spawned("BossBullet(Clone)", 1f / 60f) == 0) {
		}
		player.transform.position += new Vector3(0f, 0.5f, 0f);
		Game.Run("wait 0.2");
		player.transform.position -= new Vector3(0f, 0.5f, 0f);
		Game.Run("wait 0.5");
		// Leaving the line for 0.2 s and returning must give exactly three shots in the next 3 s.
		Assert.Equal(3, Spawned("BossBullet(Clone)", 3f));
	}

	[Fact]
	public void HitsFlashAndBurnTheBossUntilItDiesLeavingAMedal() {
		GameObject boss = Boss(6f);
		GameObject bullet = Object.FindObjectOfType<MenuManager>().UserBullet;
		Game.Run("wait 0.02");
		Sprite normal = boss.GetComponent<SpriteRenderer>().sprite;
		Spawn(bullet, boss.transform.position);
		Game.Run("wait 0.02");
		// A hit swaps the sprite for about 0.2 s and sets the bar foreground's x scale to 1/1250.
		Assert.NotSame(normal, boss.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(1f / 1250f, boss.transform.Find("Bar").Find("HealthBarForeground").localScale.x, 5);
		Game.Run("wait 0.2");
		Assert.Same(normal, boss.GetComponent<SpriteRenderer>().sprite);
		for (int hit = 2; hit <= 1251; hit++) {
			GameController.CurrentHealth = GameController.TotalHealth = 100;
			Spawn(bullet, boss.transform.position);
			Game.Run("wait 0.02");
			if (hit < 1251)
				Assert.Equal(hit >= 5 ? 2 : 0, Names(boss).Count(name => name == "BossOnFire(Clone)"));
		}
		Assert.Null(GameObject.Find("Boss5(Clone)"));
		Assert.NotNull(GameObject.Find("BasicExplosion(Clone)"));
		// Touching the medal left behind removes it and raises the TotalMedals text from 0 to 1.
		GameObject medal = GameObject.Find("Medal(Clone)");
		Game.Player().transform.position = medal.transform.position;
		Game.Run("wait 0.02");
		Assert.Null(GameObject.Find("Medal(Clone)"));
		Assert.Equal("1", Game.Text("TotalMedals"));
	}

	static bool MapMusicPlays() {
		// Any playing AudioSource whose clip name starts with "Map" counts, whichever level's
		// music it is.
		return Host.Scene().Any(g => g.GetComponent<AudioSource>() != null && g.GetComponent<AudioSource>().isPlaying && g.GetComponent<AudioSource>().clip.name.StartsWith("Map"));
	}

	[Fact]
	public void PauseStopsTimeAndMusicUntilResumeAndHomeClearsTheFight() {
		MenuManager menu = Game.Play(1);
		// Pausing right after a missile press sets timeScale 0, shows the pause menu, stops map
		// music and freezes SevenAttacker4 for a second.
		Game.Run("press fireMissile", "press PauseButton");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(menu.PauseMenuCanvas.activeSelf);
		Assert.False(MapMusicPlays());
		Vector3 enemy = GameObject.Find("SevenAttacker4").transform.position;
		Game.Run("wait 1");
		Assert.Equal(enemy, GameObject.Find("SevenAttacker4").transform.position);
		// Resume restores timeScale 1 and the music, and the enemy moves left again.
		Game.Run("press PauseMenu ResumeButton", "wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(menu.PauseMenuCanvas.activeSelf);
		Assert.True(MapMusicPlays());
		Assert.True(GameObject.Find("SevenAttacker4").transform.position.x < enemy.x);
		// Home from pause must clear the level, the enemy children and the fighter, and leave
		// TotalMissiles at 5 though a missile was fired.
		Game.Run("press PauseButton", "press PauseMenu HomeButton", "wait 0.1");
		Assert.True(menu.MainMenuCanvas.activeSelf);
		Assert.False(menu.Level1.activeSelf);
		Assert.Equal(0, menu.EnemyController.transform.childCount);
		Assert.Null(Game.Player());
		Assert.Equal(5, PlayerPrefs.GetInt("TotalMissiles"));
		Assert.Equal(GameController.States.MainMenu, GameController.GetState());
	}

	[Fact]
	public void GameOverComesAfterTheFighterIsLostAndEveryThirdShowsAnAd() {
		MenuManager menu = Game.Play(1);
		// Three rounds each fire a missile and lose the fighter, then check the explosion at its
		// last position. The game-over canvas must be hidden at 1.4 s and shown by 1.6 s, with
		// time stopped and missiles back at 5.
		for (int round = 1; round <= 3; round++) {
			Vector3 last = Game.Player().transform.position;
			Game.Run("press fireMissile");
			Object.Destroy(Game.Player());
			Game.Run("wait 0.1");
			Assert.Contains(Host.Scene(), g => g.name == "AircraftExplosion(Clone)" && g.transform.position == last);
			Game.Run("wait 1.3");
			Assert.False(menu.GameOverCanvas.activeSelf);
			string printed = Printed("wait 0.2");
			Assert.True(menu.GameOverCanvas.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(5, PlayerPrefs.GetInt("TotalMissiles"));
			// Only the third round's output contains "interstitial".
			Assert.Equal(round == 3, printed.Contains("interstitial"));
			// Restart brings back a fighter and a single fresh SevenAttackers wave.
			Game.Run("press GameOverMenu RestartButton", "wait 0.1");
			Assert.NotNull(Game.Player());
			Assert.False(menu.GameOverCanvas.activeSelf);
			Assert.Equal(new List<string> { "SevenAttackers(Clone)" }, Names(menu.EnemyController));
		}
		Object.Destroy(Game.Player());
		Game.Run("wait 2", "press GameOverMenu HomeButton", "wait 0.1");
		Assert.True(menu.MainMenuCanvas.activeSelf);
		Assert.False(menu.GameOverCanvas.activeSelf);
		Assert.Equal(GameController.States.MainMenu, GameController.GetState());
	}

	[Fact]
	public void WallsStandJustOutsideTheViewAndRemoveProjectiles() {
		Game.Play(1);
		// Side walls sit at ±12.2; the top and bottom walls sit 5.7375 + 2 above and below y 2, at
		// 9.7375 and -5.7375.
		Assert.Equal(12.2f, GameObject.Find("RightCollider").transform.position.x, 2);
		Assert.Equal(-12.2f, GameObject.Find("LeftCollider").transform.position.x, 2);
		Assert.Equal(2f + 5.7375f + 2f, GameObject.Find("TopCollider").transform.position.y, 2);
		Assert.Equal(2f - 5.7375f - 2f, GameObject.Find("BottomCollider").transform.position.y, 2);
		// A tank bullet spawned at y 8 is gone within 0.05 s, and the only on-screen label is the
		// frame time.
		Spawn(Load("Prefabs/TankBullet"), new Vector3(0f, 8f, 0f));
		Game.Run("wait 0.05");
		Assert.Equal(0, Count("TankBullet(Clone)"));
		Assert.Equal(new List<string> { "16.7 ms (60 fps)" }, Host.Labels);
	}

	[Fact]
	public void AdsStartAndTheTestSuiteOpensFiveSecondsLater() {
		Game.Start();
		// The ads start line prints within 4.9 s of Start and the test suite only opens in the
		// next 0.2 s, so it opens between 4.9 s and 5.1 s.
		string printed = Printed("wait 4.9");
		Assert.Contains("HeyzapAds: started", printed);
		Assert.DoesNotContain("test suite", printed);
		Assert.Contains("test suite opened", Printed("wait 0.2"));
	}

	[Fact]
	public void MovementScriptSteersTowardsTouchesLeftOfTheMissileButton() {
		MenuManager menu = Game.Play(1);
		// The script is added by hand. A touch at 100,600 moves the fighter left and up; after
		// release, a touch at 1100,600 leaves x unchanged to one decimal.
		menu.GamePlayCanvas.AddComponent<MovementScript>();
		Game.Run("touch 100 600", "wait 0.5");
		Vector3 player = Game.Player().transform.position;
		Assert.True(player.x < -3f && player.y > 2f);
		Game.Run("release", "touch 1100 600", "wait 0.5");
		Assert.Equal(player.x, Game.Player().transform.position.x, 1);
	}

	[Fact]
	public void DragScriptFollowsTouchesOnTheLeftHalf() {
		Game.Play(1);
		GameObject player = Game.Player();
		player.AddComponent<DragScript>();
		Game.Run("wait 0.5");
		// With no touch, the fighter stays at its start for 0.5 s; touching 320,540 for a second
		// moves it left and up.
		Assert.Equal(new Vector3(-3f, 2f, -5f), player.transform.position);
		Game.Run("touch 320 540", "wait 1");
		Vector3 moved = player.transform.position;
		Assert.True(moved.x < -3f && moved.y > 2f);
		// After a tap at 1000,100 and 3 s of waiting, the fighter must be further left than where
		// the drag left it.
		Game.Run("release", "touch 1000 100", "release", "wait 3");
		Assert.True(player.transform.position.x < moved.x);
	}

	[Fact]
	public void FlameThrowerParticlesDestroyTheFighter() {
		Game.Play(1);
		GameObject flame = new GameObject("FlameThrower");
		FlameThrower thrower = flame.AddComponent<FlameThrower>();
		GameObject part = Game.Player().transform.Find("SuicideAttack").gameObject;
		// OnParticleCollision is private, so it is invoked by reflection, passing the fighter's
		// SuicideAttack child as the collided object.
		typeof(FlameThrower).GetMethod("OnParticleCollision", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(thrower, new object[] { part });
		Game.Run("wait 0.02");
		Assert.Null(Game.Player());
	}

	[Fact]
	public void TheLaserSoundLoopsUntilTheLaserHasStartedAndEnded() {
		Game.Play(1);
		GameObject laser = SoundManager.instance.PlayPointSoundForLaser(SoundManager.SoundType.SoundLaser);
		AudioSource sound = laser.GetComponent<AudioSource>();
		// The laser sound loops; it keeps playing while only LaserStarted is set and stops once
		// LaserEnded is also set, which clears both flags.
		Assert.True(sound.isPlaying && sound.loop);
		GameController.LaserStarted = true;
		Game.Run("wait 0.5");
		Assert.True(sound.isPlaying);
		GameController.LaserEnded = true;
		Game.Run("wait 0.02");
		Assert.False(sound.isPlaying);
		Assert.False(GameController.LaserStarted || GameController.LaserEnded);
		Game.Run("wait 1.1");
		// Unity's overloaded == is true for a destroyed object, so this checks that the laser
		// object is gone within 1.1 s.
		Assert.True(laser == null);
		// Changing the clip plays Map2Clip on the SoundManager object's own AudioSource.
		SoundManager.instance.changeAudioSourceClip(SoundManager.SoundType.SoundMap2);
		AudioSource music = SoundManager.instance.audioSource;
		Assert.True(music.gameObject.name == "SoundManager" && music.isPlaying && music.clip.name == "Map2Clip");
	}
}
