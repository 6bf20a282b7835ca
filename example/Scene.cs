/*
 * Builds, in code, every object, prefab and field the game scripts look up. Build hands Make to
 * Host.Load. Make creates the tagged camera with its MenuManager and fills that manager's fields
 * with canvases, rows of UI objects, the five level backdrops and the five fighters. It then adds
 * sound and service objects, and finally calls Projectiles and Waves, which register prefabs under
 * resource paths. Node, Label, Row, PopUp and Body are small builders that every other method
 * chains through. The static explosion field must be set before any Enemy call, because Enemy
 * copies it into each enemy's AircraftExplosion field.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Builds in code the scene Unity would load: the objects, fields, tags and prefabs the scripts ask for, with blank art and silent sound.
public static class Scene {
	/// <summary>
	/// Set once at the start of Make and read by every Enemy call, so all enemies share this one
	/// explosion prefab; an enemy built before Make sets it would get null.
	/// </summary>
	static GameObject explosion;

	/// <summary>
	/// Make runs inside the delegate passed to Host.Load, so menu holds the built MenuManager only
	/// if Host.Load runs that delegate before returning; otherwise null comes back.
	/// </summary>
	public static MenuManager Build() {
		MenuManager menu = null;
		Host.Load(() => menu = Make());
		return menu;
	}

	/// <summary>
	/// localPosition is set after parenting, so x and y are relative to the parent, or world
	/// coordinates for a root object, and z is always 0. SetActive comes last, so an inactive
	/// object still gets its parent and position.
	/// </summary>
	static GameObject Node(string name, GameObject parent = null, bool active = true, float x = 0f, float y = 0f) {
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0f);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// The Text goes on the object made by Node, so an inactive label still carries its text for
	/// scripts to change later.
	/// </summary>
	static GameObject Label(string name, GameObject parent, string text = "", bool active = true) {
		GameObject g = Node(name, parent, active);
		g.AddComponent<Text>().text = text;
		return g;
	}

	// count objects named prefix0, prefix1, ...; those listed in shown start active.
	static GameObject[] Row(string prefix, GameObject parent, int count, params int[] shown) {
		// Example: Row("Fighter", canvas, 13, 0, 1, 2, 3, 8) makes Fighter0 to Fighter12 with only
		// those five indices active. With no shown indices, as for UpgradeBar, every object starts
		// inactive.
		GameObject[] row = new GameObject[count];
		for (int i = 0; i < count; i++)
			row[i] = Node(prefix + i, parent, Array.IndexOf(shown, i) >= 0);
		return row;
	}

	// The upgrade pop-up: title at 1, percentage at 2 and price at 4 carry Text.
	static GameObject[] PopUp(string prefix, GameObject parent) {
		// Example: PopUp("PopUp", canvas) makes PopUp0 to PopUp7, all inactive, where PopUp1,
		// PopUp2 and PopUp4 hold an empty Text and the rest are bare nodes.
		GameObject[] popUp = new GameObject[8];
		for (int i = 0; i < 8; i++)
			popUp[i] = i == 1 || i == 2 || i == 4 ? Label(prefix + i, parent, "", false) : Node(prefix + i, parent, false);
		return popUp;
	}

	/// <summary>
	/// Returns the same object so calls can chain, as in Body(Node(...), w, h).
	/// </summary>
	static GameObject Body(GameObject g, float width, float height) {
		g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return g;
	}

	/// <summary>
	/// The prefab is built at the scene root, active, with a 0.5 by 0.5 collider unless sizes are
	/// given and one T script. path is passed to Host.Register as it is, null included, as for the
	/// player's Bullet.
	/// </summary>
	static GameObject Prefab<T>(string path, string name, float width = 0.5f, float height = 0.5f) where T : MonoBehaviour {
		GameObject g = Body(Node(name), width, height);
		g.AddComponent<T>();
		return Host.Register(path, g);
	}

	/// <summary>
	/// Finds public or private instance fields by exact name, which is how Make fills playerObj to
	/// playerObj5. A wrong name makes GetField return null, and SetValue then throws
	/// NullReferenceException.
	/// </summary>
	static void Set(object target, string field, object value) {
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	// A silent clip a tenth of a second long.
	static AudioClip Clip(string name) {
		// AudioClip.Create takes length in samples, channels, frequency and a streaming flag: 4410
		// samples on one channel at 44100 Hz last 0.1 s.
		return AudioClip.Create(name, 4410, 1, 44100, false);
	}

	// An enemy with its script, a collider and the shared aircraft explosion.
	static GameObject Enemy<T>(GameObject parent, string name, float x, float y, float width = 1f, float height = 1f) where T : MonoBehaviour {
		// x and y are local to parent; with a null parent, as for the ShieldedAttackers/4 prefab,
		// they are world coordinates.
		GameObject g = Body(Node(name, parent, true, x, y), width, height);
		T script = g.AddComponent<T>();
		// GetField(string) finds only a public field named exactly AircraftExplosion; a script
		// without one is left as it is, with no error.
		FieldInfo field = typeof(T).GetField("AircraftExplosion");
		if (field != null)
			field.SetValue(script, explosion);
		return g;
	}

	// Wave n of a level: members given as name, x, y.
	static GameObject Wave<T>(int level, int n, string name, params object[] members) where T : MonoBehaviour {
		// The path is Prefabs/Waves/Level<level>/<n>, the form EnemyController.Update passes to
		// Resources.Load for wave n when LevelActive is Level<level>.
		GameObject wave = Host.Register("Prefabs/Waves/Level" + level + "/" + n, Node(name));
		// members is read in threes: name, then x, then y. Example: ("Tank", 12f, -2.5f) makes one
		// enemy Tank at local (12, -2.5). A count that is not a multiple of three throws
		// IndexOutOfRangeException on the last partial group.
		for (int i = 0; i < members.Length; i += 3)
			Enemy<T>(wave, (string)members[i], Convert.ToSingle(members[i + 1]), Convert.ToSingle(members[i + 2]));
		return wave;
	}

	static MenuManager Make() {
		// This comes first in Make because every Enemy call made later, in Projectiles and Waves,
		// reads explosion.
		explosion = Host.Register("Prefabs/Explosion/AircraftExplosion", Node("AircraftExplosion"));
		explosion.AddComponent<DestroyBasicExplosion>();

		GameObject camera = Node("Main Camera", null, true, 0f, 2f);
		// Node placed the camera at (0, 2, 0); this moves it back to z -10 and keeps x at 0 and y
		// at 2.
		camera.transform.position = new Vector3(0f, 2f, -10f);
		// EnemyController finds MenuManager through FindGameObjectWithTag("MainCamera"), so the
		// tag and the MenuManager added below must stay on this same object.
		camera.tag = "MainCamera";
		// 1280x720 pixels show x from -10.2 to 10.2.
		camera.AddComponent<Camera>().orthographicSize = 10.2f * 720f / 1280f;
		// The size set above is 10.2 × 720 / 1280 = 5.7375, half the visible height, so the view
		// spans y from -3.7375 to 7.7375 around the camera's y of 2.
		MenuManager m = camera.AddComponent<MenuManager>();

		m.LogoScreenCanvas = Node("LogoScreenCanvas");
		m.MainMenuCanvas = Node("MainMenuCanvas", null, false);
		m.LevelSelectionCanvas = Node("LevelSelectionCanvas", null, false);
		m.Levels = Row("LevelImage", m.LevelSelectionCanvas, 5, 0);
		m.LevelName = Label("LevelName", m.LevelSelectionCanvas, "City");
		m.LevelNumber = Label("LevelNumber", m.LevelSelectionCanvas, "Level 1");

		m.FighterSelectionCanvas = Node("FighterSelectionCanvas", null, false);
		// Thirteen fighters are made, and only Fighter0 to Fighter3 and Fighter8 start active.
		m.Fighters = Row("Fighter", m.FighterSelectionCanvas, 13, 0, 1, 2, 3, 8);
		m.FighterSelectionLock = Node("FighterSelectionLock", m.FighterSelectionCanvas, false);

		m.UpgradesCanvas = Node("UpgradesCanvas", null, false);
		m.UpgradeMenuFighters = Row("UpgradeFighter", m.UpgradesCanvas, 5, 0);
		m.UpgradeMenuBars = Row("UpgradeBar", m.UpgradesCanvas, 16);
		m.UpgradesMenuLock = Node("UpgradesMenuLock", m.UpgradesCanvas, false);
		m.UpgradesTransparentBackground = Node("UpgradesTransparentBackground", m.UpgradesCanvas, false);
		m.PopUpGameObjects = PopUp("PopUp", m.UpgradesCanvas);

		m.FighterUpgradeCanvas = Node("FighterUpgradeCanvas", null, false);
		m.FighterUpgradesFighters = Row("FighterUpgradeFighter", m.FighterUpgradeCanvas, 5);
		m.FighterUpgradeBars = Row("FighterUpgradeBar", m.FighterUpgradeCanvas, 16);
		m.FighterUpgradesTransparentBackground = Node("FighterUpgradesTransparentBackground", m.FighterUpgradeCanvas, false);
		m.FighterPopUpGameObjects = PopUp("FighterPopUp", m.FighterUpgradeCanvas);

		GameObject store = Node("StoreCanvas");
		m.StoreGameObjects = Row("StorePanel", store, 13);
		// JetName, MedalsText, CoinsText, the store fighters and the buy buttons all hang under
		// StorePanel6, the seventh of thirteen panels, which starts inactive like every panel in
		// the row.
		Label("JetName", m.StoreGameObjects[6], "Normandy");
		Label("MedalsText", m.StoreGameObjects[6]);
		Label("CoinsText", m.StoreGameObjects[6]);
		m.StoreMenuFighters = Row("StoreFighter", m.StoreGameObjects[6], 5, 0);
		m.StoreMenuBuyButtons = Row("BuyButton", m.StoreGameObjects[6], 4);
		m.StoreTransparentBackground = Node("StoreTransparentBackground", store, false);
		BuyCoins buyCoins = store.AddComponent<BuyCoins>();
		buyCoins.BuyCoinsPop = Node("BuyCoinsPopUp", store, false);
		// The same background object serves BuyCoins and MenuManager, so either one hiding or
		// showing it affects the other.
		buyCoins.TransparentLayer = m.StoreTransparentBackground;

		m.GamePlayCanvas = Node("GamePlayCanvas", null, false);
		m.GamePlayCanvas.AddComponent<GameController>();
		GameObject healthBar = Node("SmallBox", m.GamePlayCanvas);
		healthBar.AddComponent<RectTransform>().sizeDelta = new Vector2(0f, 20f);
		// This is set again after the RectTransform is added, placing the bar at (-500, 330) in
		// the canvas's units.
		healthBar.transform.localPosition = new Vector3(-500f, 330f, 0f);
		// A screen-space button: its position is in pixels.
		Node("MissileButton", m.GamePlayCanvas, true, 1180f, 100f);
		m.PauseMenuCanvas = Node("PauseMenuCanvas", null, false);
		m.GameOverCanvas = Node("GameOverCanvas", null, false);
		m.GameQuitCanvas = Node("GameQuitCanvas", null, false);
		m.TopBar = Node("TopBar");
		Label("TotalCoins", m.TopBar, "0");
		Label("TotalMedals", m.TopBar, "0");

		// The joystick is shared: cnJoyStick, Movement and each fighter's MovementJoystick below
		// all point at this one object.
		m.cnJoyStick = Node("Joystick").AddComponent<CNJoystick>();
		m.Movement = m.cnJoyStick.gameObject;
		m.EnemyController = Node("EnemyController", null, false);
		m.EnemyController.AddComponent<EnemyController>();
		// Each level backdrop is a root object named Level1 to Level5 and starts inactive.
		m.Level1 = City();
		m.Level2 = Desert();
		m.Level3 = GalaxyNight();
		m.Level4 = GreenLand();
		m.Level5 = IceLand();

		m.UserBullet = Prefab<BulletScript>(null, "Bullet", 0.3f, 0.1f);
		m.AircraftExplosion = explosion;
		for (int i = 0; i < 5; i++) {
			// The names come from m.FighterNames, so that array must already hold at least five
			// entries when Make runs. Every fighter starts inactive, tagged Player, with a 1.2 by
			// 0.5 collider and a Rigidbody2D.
			GameObject fighter = Body(Node(m.FighterNames[i], null, false), 1.2f, 0.5f);
			fighter.tag = "Player";
			fighter.AddComponent<Rigidbody2D>();
			PlayerScript pilot = fighter.AddComponent<PlayerScript>();
			pilot.MovementJoystick = m.cnJoyStick;
			pilot.MoveSpeed = 5f;
			Node("SuicideAttack", fighter, true, 3f, 0f);
			// i = 0 fills playerObj and i = 1 to 4 fill playerObj2 to playerObj5; for example, the
			// third fighter (i = 2) goes to playerObj3.
			Set(m, i == 0 ? "playerObj" : "playerObj" + (i + 1), fighter);
		}

		GameObject sound = Node("SoundManager");
		SoundManager sounds = sound.AddComponent<SoundManager>();
		sounds.audioSource = sound.AddComponent<AudioSource>();
		// Every public AudioClip field of SoundManager gets a silent clip named after the field,
		// so this loop must run before MenuTrackClip is read below.
		foreach (FieldInfo field in typeof(SoundManager).GetFields()) {
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(sounds, Clip(field.Name));
		}
		GameObject music = Node("MenuAudioSource");
		// The tag matches the string given to AudioSourceGameObject's object, whose script starts
		// and stops this looping track from SoundIsOn.
		music.tag = "MenuAudioSource";
		AudioSource track = music.AddComponent<AudioSource>();
		track.clip = sounds.MenuTrackClip;
		track.loop = true;
		music.AddComponent<AudioSourceGameObject>();
		Node("SoomlaStoreWindow").AddComponent<SoomlaStoreWindow>();
		Node("Heyzapcontroller").AddComponent<Heyzapcontroller>();
		Node("FPS").AddComponent<FPS>();
		Node("ScreenCollision").AddComponent<ScreenCollision>();

		// Projectiles must run before Waves, because the boss built in Waves loads the
		// Enemy/bosses/5 sprite that Projectiles registers.
		Projectiles();
		Waves();
		return m;
	}

	static GameObject City() {
		GameObject level = Node("Level1", null, false);
		Node("Sky", level).AddComponent<ImageRepeatercity>().speed = 0.01f;
		GameObject buildings = Node("Buildings", level);
		for (int i = 1; i <= 4; i++) {
			// (1 - i) * 20.48 places tiles 1 to 4 at x 0, -20.48, -40.96 and -61.44, each one tile
			// width further left.
			ImageRepeatercity tile = Node(i.ToString(), buildings, true, (1 - i) * 20.48f).AddComponent<ImageRepeatercity>();
			tile.speed = 0.03f;
			tile.layer = 2;
		}
		return level;
	}

	static GameObject Desert() {
		GameObject level = Node("Level2", null, false);
		for (int i = 0; i < 4; i++)
			Node("Dunes" + i, level, true, -i * 20.42f).AddComponent<ImageRepeater>().speed = 0.03f;
		return level;
	}

	static GameObject GalaxyNight() {
		GameObject level = Node("Level3", null, false);
		GameObject stars = Node("Stars", level);
		// The Renderer is added before ParallaxScript so the script finds it on the same object.
		stars.AddComponent<Renderer>();
		stars.AddComponent<ParallaxScript>().scrollSpeed = 0.05f;
		return level;
	}

	static GameObject GreenLand() {
		GameObject level = Node("Level4", null, false);
		ImageRepeatercities hills = level.AddComponent<ImageRepeatercities>();
		hills.speed = 0.03f;
		hills.images = new GameObject[4];
		for (int i = 0; i < 4; i++)
			hills.images[i] = Node("Hills" + i, level, true, i * 20.48f);
		return level;
	}

	static GameObject IceLand() {
		GameObject level = Node("Level5", null, false);
		ImageRepeatersnow snow = Node("Snow", level).AddComponent<ImageRepeatersnow>();
		snow.speed = 0.03f;
		// The start and last positions are 20.48 either side of 0, a span of 40.96.
		snow.startPosition = 20.48f;
		snow.lastPosition = -20.48f;
		return level;
	}

	static void Projectiles() {
		Prefab<EnemyBulletScript>("Prefabs/EnemyBullet", "EnemyBullet", 0.3f, 0.1f);
		Prefab<EnemyBulletScript>("Prefabs/EnemyBulletSS", "EnemyBulletSS", 0.3f, 0.1f);
		Prefab<EnemyBulletScript>("Prefabs/BossBullet", "BossBullet", 0.4f, 0.2f);
		Prefab<TankBullet>("Prefabs/TankBullet", "TankBullet", 0.3f, 0.3f);
		Prefab<MissileScript>("Prefabs/Missile", "Missile", 0.6f, 0.2f);
		Prefab<MedalScript>("Prefabs/Medal", "Medal");
		Prefab<DestroyBasicExplosion>("Prefabs/BasicExplosion", "BasicExplosion");
		Host.Register("Prefabs/Explosion/Smoke", Node("Smoke"));
		GameObject fire = Host.Register("Prefabs/Explosion/BossOnFire", Node("BossOnFire"));
		fire.AddComponent<ParticleSystem>();
		fire.AddComponent<ParticleSystemRenderer>();
		fire.AddComponent<BossFireLayer>();
		Prefab<SpecialSquadMissile>("Prefabs/Enemies/Boss2/BossMissile", "BossMissile", 0.6f, 0.2f);
		Prefab<Boss5SplitMissile>("Prefabs/Enemies/Boss5/SplitMissile", "SplitMissile", 0.6f, 0.3f);
		Host.Register("Prefabs/Enemies/Boss5/Splitting", Node("Splitting"));
		Prefab<BossColliderScript>("Prefabs/Enemies/Boss5/BlueExplosion", "BlueExplosion", 3f, 3f);
		Host.Register("Prefabs/Enemies/LaserPlanesA/Laser", Body(Node("Laser"), 6f, 0.2f));
		// The center point sits at (12, 2) in world coordinates because it has no parent.
		Host.Register("Prefabs/Enemies/MovingCircle/CenterPoint", Node("CenterPoint", null, true, 12f, 2f));
		// Built through Enemy with a null parent, so it stands at world (7, 2) and also gets the
		// shared explosion.
		Host.Register("Prefabs/Enemies/ShieldedAttackers/4", Enemy<ShieldedAttackers>(null, "4", 7f, 2f));
		// Waves loads this path for Boss5's sprite, which is why Projectiles runs first.
		Host.Register("Enemy/bosses/5", new Sprite());
		Host.Register("Enemy/bosses/5b", new Sprite());
	}

	/// <summary>
	/// Within a level, wave numbers must run from 1 with no gap, because EnemyController switches
	/// to the Boss path at the first number it cannot load. The first City wave forms a V pointing
	/// left: x goes 13.4, 12.6, 11.8, 11 and back out, while y climbs 0.9 per member from -0.7 to
	/// 4.7.
	/// </summary>
	static void Waves() {
		// Level 1, City.
		Wave<SevenAttackers>(1, 1, "SevenAttackers", "SevenAttacker1", 13.4f, -0.7f, "SevenAttacker2", 12.6f, 0.2f, "SevenAttacker3", 11.8f, 1.1f,
			"SevenAttacker4", 11f, 2f, "SevenAttacker5", 11.8f, 2.9f, "SevenAttacker6", 12.6f, 3.8f, "SevenAttacker7", 13.4f, 4.7f);
		Wave<QuickAttackers>(1, 2, "QuickAttackers", "QuickAttackers1", 12f, 4.5f, "QuickAttackers2", 12f, 0f);
		Wave<EnemyScript>(1, 3, "Enemies", "Enemy1", 11f, 4f, "Enemy2", 12f, 2f, "Enemy3", 13f, 0f);
		// At y 12 to 13 these start above the view, whose top is y 7.7375.
		Wave<EnemyFromAbove>(1, 4, "EnemiesFromAbove", "EnemyFromAbove1", 5f, 12f, "EnemyFromAbove2", 7f, 12.5f, "EnemyFromAbove3", 9f, 13f);
		Wave<CurvedAttackers>(1, 5, "CurvedAttackers", "CurvedAttacker1", 11f, 5f, "CurvedAttacker2", 12f, 5f, "CurvedAttacker3", 13f, 5f);
		Wave<TwoAttackersA>(1, 6, "TwoAttackersA", "TwoAttackersA1", 12f, 3f, "TwoAttackersA2", 12f, 1f);

		// Level 2, Desert; the special squad's members carry the clone names SpecialSquad reads there.
		Wave<TwoAttackersB>(2, 1, "TwoAttackersB", "TwoAttackersB1", 12f, 4f, "TwoAttackersB2", 12f, 1f);
		Wave<ThreeAttackersA>(2, 2, "ThreeAttackersA", "ThreeAttackersA1", 12f, 3f, "ThreeAttackersA2", 12f, 2f, "ThreeAttackersA3", 12f, 1f);
		Wave<ThreeAttackersB>(2, 3, "ThreeAttackersB", "ThreeAttackersB1", 12f, 4f, "ThreeAttackersB2", 13f, 4.5f, "ThreeAttackersB3", 14f, 5f);
		Wave<ReverseAttackers>(2, 4, "ReverseAttackers", "ReverseAttacker1", 12f, 4f, "ReverseAttacker2", 12.5f, 3f, "ReverseAttacker3", 13f, 2f);
		Wave<SpecialSquad>(2, 5, "SpecialSquad", "4(Clone)", 13f, 2f, "5(Clone)", 13.5f, 4f, "6(Clone)", 13.5f, 0.5f);

		// Level 3, GalaxyNight.
		Wave<SuicideAttackers>(3, 1, "SuicideAttackers", "SuicideAttacker1", 12f, 4f, "SuicideAttacker2", 13f, 2f, "SuicideAttacker3", 14f, 0f);
		Wave<SuicideAttackersA>(3, 2, "SuicideAttackersA", "SuicideAttackerA1", 12f, 3.5f, "SuicideAttackerA2", 12f, 1.5f);
		Wave<SuicideAttackersB>(3, 3, "SuicideAttackersB", "SuicideAttackerB1", 12f, 4f, "SuicideAttackerB2", 12f, 0f);
		Wave<SuicideAttackersC>(3, 4, "SuicideAttackersC", "SuicideAttackerC1", 12f, 3f, "SuicideAttackerC2", 12f, 2f);
		Wave<SuicideAttackersD>(3, 5, "SuicideAttackersD", "SuicideAttackerD1", 12f, 2f, "SuicideAttackerD2", 13f, 3f);

		// Level 4, GreenLand.
		GameObject tank = Wave<TanksScript>(4, 1, "Tanks", "Tank", 12f, -2.5f).transform.Find("Tank").gameObject;
		// The tank is found by name inside its wave, so the name passed to Wave must stay "Tank".
		tank.tag = "GroundEnemy";
		// The fire effect is registered with a null path and linked straight to the tank's script.
		tank.GetComponent<TanksScript>().TankFireEffect = Host.Register(null, Node("TankFire"));
		Node("Gun", tank, true, -0.6f, 0.4f);
		GameObject split = Wave<SplitAttackers>(4, 2, "SplitAttackers", "SplitAttackers1", 12f, 3f, "SplitAttackers2", 12f, 1f);
		// The two centers sit at local (-2, 5) and (-2, -1) in the wave, above and below the
		// attackers at y 3 and 1.
		Node("UpperCenter", split, true, -2f, 5f);
		Node("LowerCenter", split, true, -2f, -1f);
		GameObject shielded = Wave<ShieldedAttackers>(4, 3, "ShieldedAttackers", "ShieldedAttackers1", 12f, 3f, "ShieldedAttackers2", 12f, 2f,
			"ShieldedAttackersA", 13f, 3f, "ShieldedAttackersB", 13f, 2f);
		// The shield is a fifth member built by hand so it can take its own 1 by 4 collider; it
		// runs the same ShieldedAttackers script.
		Enemy<ShieldedAttackers>(shielded, "Shield", 11f, 2.5f, 1f, 4f);
		GameObject jets = Wave<OneJet>(4, 4, "OneJet", "FirstAttacker", 12f, 4.5f, "SecondAttacker", 12f, 0f, "OneJet", 13f, 2f);
		// The jet's wide sight: while the fighter is in it, the jet follows its height and fires.
		Body(Node("OneJetCollider", jets.transform.Find("OneJet").gameObject), 16f, 1.5f).AddComponent<OneJetCollider>();
		// Registered directly rather than through Wave because the drones are nested one level
		// deeper, under UpperDrones and LowerDrones.
		GameObject drones = Host.Register("Prefabs/Waves/Level4/5", Node("Drones"));
		Node("Drone1", drones, true, 4f, 4f);
		Node("Drone2", drones, true, 4f, 0f);
		GameObject upper = Node("UpperDrones", drones);
		GameObject lower = Node("LowerDrones", drones);
		// Only the two upper drones are tagged UpperDrone; all four share the name Drone.
		Enemy<Drones>(upper, "Drone", 12f, 4.5f).tag = "UpperDrone";
		Enemy<Drones>(upper, "Drone", 13f, 4.5f).tag = "UpperDrone";
		Enemy<Drones>(lower, "Drone", 12f, -0.5f);
		Enemy<Drones>(lower, "Drone", 13f, -0.5f);

		// Level 5, IceLand, and its boss.
		GameObject circle = Host.Register("Prefabs/Waves/Level5/1", Node("CircullarEnemy"));
		// The four enemies around this center start on a circle of radius 2: i = 0 gives (9, 2), i
		// = 1 about (7, 4), i = 2 (5, 2) and i = 3 about (7, 0). Each one gets this Center as its
		// center.
		Transform center = Node("Center", circle, true, 7f, 2f).transform;
		for (int i = 0; i < 4; i++)
			Enemy<CircullarEnemy>(circle, "CircullarEnemy" + i, 7f + 2f * (float)Math.Cos(i * Math.PI / 2), 2f + 2f * (float)Math.Sin(i * Math.PI / 2)).GetComponent<CircullarEnemy>().center = center;
		Wave<MovingCircle>(5, 2, "MovingCircle", "MovingCircle1", 12f, 4f, "MovingCircle2", 12f, 0f);
		GameObject lasersA = Wave<LaserPlanesA>(5, 3, "LaserPlanesA", "LaserPlanesA1", 12f, 4f, "LaserPlanesA2", 12f, 1f);
		GameObject lasersB = Wave<LaserPlanesB>(5, 4, "LaserPlanesB", "LaserJet", 12f, 2f, "LaserPlanesB1", 12f, 4f);
		// Every direct child of both waves, LaserJet included, gets a Laser node 4 units to its
		// left.
		foreach (GameObject wave in new GameObject[] { lasersA, lasersB }) {
			foreach (Transform plane in wave.transform)
				Node("Laser", plane.gameObject, true, -4f, 0f);
		}
		// The boss is the Level5 Boss path EnemyController loads once wave 5 is missing. It sits
		// at world (14, 2) with a 3 by 3 collider.
		GameObject boss = Body(Host.Register("Prefabs/Waves/Level5/Boss", Node("Boss5", null, true, 14f, 2f)), 3f, 3f);
		boss.AddComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("Enemy/bosses/5");
		Boss5 script = boss.AddComponent<Boss5>();
		// Both small prefabs are registered with null paths and reach the boss only through these
		// fields.
		script.SmallMissile = Prefab<Boss5SplitMissile>(null, "SplitMissileSmall", 0.4f, 0.2f);
		script.SmallBomb = Prefab<SplitBomb>(null, "SplitBomb", 0.4f, 0.4f);
		Node("LowerGun", boss, true, -1.5f, -1f);
		Node("SplitMissile", boss, true, -1f, 1f);
		Node("BossMissile", boss, true, 0f, 1.5f);
		Node("Fire1", boss, true, 0.5f, 0.5f);
		Node("Fire2", boss, true, -0.5f, 0f);
		// The foreground's local 4.39 cancels the bar's -4.39, so with unit scale it sits at
		// boss-local (0, 2.5), which is world (14, 4.5).
		Node("HealthBarForeground", Node("Bar", boss, true, -4.39f, 2.5f), true, 4.39f, 0f);
	}
}
