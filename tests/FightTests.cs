using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class FightTests {

	static List<string> Names(GameObject parent) {
		List<string> names = new List<string>();
		foreach (Transform child in parent.transform)
			names.Add(child.name);
		return names;
	}

	static int Count(string name) {
		return Host.Scene().Count(g => g.name == name);
	}

	static GameObject Spawn(GameObject prefab, Vector3 position) {
		return (GameObject)Object.Instantiate(prefab, position, Quaternion.identity);
	}

	// How far a background has scrolled: its position, or its texture offset where it has a renderer.
	static float Scroll(GameObject background) {
		Renderer renderer = background.GetComponent<Renderer>();
		return renderer == null ? Mathf.Abs(background.transform.position.x) : renderer.material.mainTextureOffset.x;
	}

	static GameObject Load(string path) {
		return (GameObject)Resources.Load(path);
	}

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
		string[] scrolled = { "Sky", "Dunes0", "Stars", "Hills0", "Snow" };
		for (int level = 1; level <= 5; level++) {
			Game.Play(level);
			GameObject background = GameObject.Find(scrolled[level - 1]);
			float before = Scroll(background);
			Game.Run("wait 0.5");
			Assert.True(Scroll(background) > before, "Level" + level);
		}
	}

	[Fact]
	public void EnemyControllerSpawnsWavesInOrderThenTheBossAndReplaysAfterClearing() {
		MenuManager menu = Game.Play(5);
		EnemyController controller = menu.EnemyController.GetComponent<EnemyController>();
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
		controller.startTime = Time.time;
		Game.Run("wait 0.1");
		Assert.Equal(new List<string> { "CircullarEnemy(Clone)" }, Names(menu.EnemyController));
	}

	[Fact]
	public void TheJoystickFliesTheFighter() {
		Game.Play(1);
		float start = Game.Player().transform.position.x;
		Game.Run("touch 200 150", "touch 300 150", "wait 1");
		Game.Run("release");
		float moved = Game.Player().transform.position.x;
		Assert.True(moved > start + 4f);
		Game.Run("wait 0.5");
		Assert.Equal(moved, Game.Player().transform.position.x, 1);
	}

	[Fact]
	public void HoldingFireShootsEveryHalfSecondUntilReleased() {
		Game.Play(1);
		float x = Game.Player().transform.position.x;
		Game.Run("press onPointerDown", "wait 0.02");
		GameObject bullet = GameObject.Find("Bullet(Clone)");
		Assert.Equal(x + 1.5f, bullet.transform.position.x, 1);
		Game.Run("wait 0.52");
		Assert.Equal(2, Count("Bullet(Clone)"));
		Game.Run("press onPointerUp", "wait 1");
		Assert.Equal(0, Count("Bullet(Clone)"));
	}

	[Fact]
	public void AirMissilesUseTheStockAndGroundMissilesNeedATank() {
		Game.Play(4);
		Game.Run("press fireMissile", "wait 0.02");
		Assert.Equal(4, PlayerPrefs.GetInt("TotalMissiles"));
		GameObject air = GameObject.Find("Missile(Clone)");
		PlayerPrefs.SetInt("TotalMissiles", 0);
		Game.Run("press fireMissile", "wait 0.02");
		Assert.Equal(1, Count("Missile(Clone)"));
		GameObject tank = GameObject.FindGameObjectWithTag("GroundEnemy");
		Game.Run("press SwitchBomb", "press fireMissile", "wait 0.02");
		GameObject ground = Host.Scene().Single(g => g.name == "Missile(Clone)" && g != air);
		float distance = Vector3.Distance(ground.transform.position, tank.transform.position);
		Game.Run("wait 0.5");
		Assert.True(Vector3.Distance(ground.transform.position, tank.transform.position) < distance - 1f);
		Object.Destroy(tank);
		Game.Run("wait 0.02", "press fireMissile", "wait 0.02");
		Assert.Equal(new List<GameObject> { air }, Host.Scene().Where(g => g.name == "Missile(Clone)").ToList());
	}
}
