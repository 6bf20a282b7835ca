/*
 * Moves a fired missile while the game is unpaused: an air missile flies right and is removed past
 * x 20.42, and any other missile homes on a ground enemy until that enemy is gone.
 */
using UnityEngine;

public class MissileScript : MonoBehaviour {

	private bool IsAirMissile;
	private GameObject enemy;
	/// <summary>
	/// Static and read only in Start, so a change affects only missiles spawned afterward, and it
	/// affects all of them.
	/// </summary>
	public static string MissileType = "air";

	void Start () {
		if (MissileType == "air") {
			IsAirMissile = true;
		} else {
			IsAirMissile = false;
		}

		enemy = GameObject.FindGameObjectWithTag ("GroundEnemy");
	}

	void Update () {
		if (Time.timeScale != 0) {
			if (IsAirMissile) {
				Vector3 currentPos = gameObject.transform.position;
				gameObject.transform.position = new Vector3 (currentPos.x + 0.08f, currentPos.y, currentPos.z);

				if (gameObject.transform.position.x > 20.42f) {
					Destroy (gameObject);
				}
			} else {
				float speed = 3f;
				float step = speed * Time.deltaTime;

				if (enemy != null) {
					transform.position = Vector3.MoveTowards (transform.position, enemy.transform.position, step);
				} else {
					Destroy (gameObject);
				}
			}
		}
	}
}
