using UnityEngine;

/// <summary>
/// Spawns the active level's waves as its own children, one every WaveGap seconds from startTime,
/// then the level's boss. The level is MenuManager.LevelActive on the MainCamera object.
/// </summary>
public class EnemyController : MonoBehaviour {

	public float startTime;
	public string GamePhase;
	public float WaveGap = 15f;
	private int NextWave = 1;

	// Update is called once per frame
	void Update () {
		if (Time.timeScale != 0 && GamePhase == "Attackers" && Time.time >= startTime + (NextWave - 1) * WaveGap) {
			string level = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuManager>().LevelActive;
			GameObject wave = Resources.Load("Prefabs/Waves/" + level + "/" + NextWave) as GameObject;
			if (wave == null) {
				// No next wave: the level's boss comes, where it has one.
				GamePhase = "Boss";
				wave = Resources.Load("Prefabs/Waves/" + level + "/Boss") as GameObject;
			}
			if (wave != null) {
				GameObject spawned = Instantiate(wave) as GameObject;
				spawned.transform.parent = gameObject.transform;
			}
			NextWave++;
		}
	}

	/// <summary>
	/// Clears every spawned wave and starts the count again, so a restart replays from wave 1.
	/// </summary>
	public void DestroyAllChildren() {
		foreach (Transform child in gameObject.transform) {
			Destroy(child.gameObject);
		}
		NextWave = 1;
	}
}
