/*
 * Flies an enemy in a circle around its own spawned pivot while the pivot drifts left. The enemy
 * is removed on contact with the player or once enough player fire lands.
 */
using UnityEngine;

public class MovingCircle : MonoBehaviour {
	private Transform center;    // center of the aircraft movement
	private Vector3 v;
	public float degreesPerSecond = 65f;

	private Vector3 startingPos;
	private float timecount, starttime, sec;
	bool circleComplete;

	int EnemyHealth = 1;

	public GameObject AircraftExplosion;

	void Start () {
		GameObject CenterObject = Instantiate (Resources.Load ("Prefabs/Enemies/MovingCircle/CenterPoint")) as GameObject;
		center = CenterObject.transform;
		// The starting offset from the pivot fixes the orbit radius, and the rotation below keeps
		// that radius.
		v = transform.position - center.position;
	}

	void Update () {
		if (Time.timeScale != 0) {
			center.position = new Vector3 (center.position.x - 0.01f, center.position.y, center.position.z);
			// The angle step is doubled, so at the default 65 the enemy turns 130 degrees per
			// second while the pivot drifts 0.01 units per frame.
			v = Quaternion.AngleAxis (degreesPerSecond * Time.deltaTime * 2f, Vector3.back) * v;
			transform.position = center.position + v;

			if (gameObject.transform.position.x < -10) {
				Destroy (gameObject);
			}
		}
	}

	// The pivot goes with its enemy.
	void OnDestroy () {
		Destroy (center.gameObject);
	}

	void OnTriggerEnter2D (Collider2D other){
		if (other.gameObject.tag == "Player") {
			Destroy (other.gameObject);
			Destroy (gameObject);
		} else if (other.gameObject.name == "Bullet(Clone)" || other.gameObject.name == "Missile(Clone)") {
			MenuManager menuManager = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<MenuManager> ();

			if (other.gameObject.name == "Bullet(Clone)") {
				// Damage is the PlayerPrefs value stored under the selected fighter's name plus
				// Gun or Missiles, with FighterNames indexed at SelectedFighter minus 8, so
				// SelectedFighter 9 reads index 1; with health 1, any positive value destroys the
				// enemy.
				int BulletPower = PlayerPrefs.GetInt (menuManager.FighterNames [menuManager.SelectedFighter - 8] + "Gun");
				EnemyHealth -= BulletPower;
			} else if (other.gameObject.name == "Missile(Clone)") {
				int BulletPower = PlayerPrefs.GetInt (menuManager.FighterNames [menuManager.SelectedFighter - 8] + "Missiles");
				EnemyHealth -= BulletPower;
			}

			if (EnemyHealth <= 0) {
				Destroy (gameObject);
				Instantiate (AircraftExplosion, gameObject.transform.position, Quaternion.identity);
			}

			// The projectile is removed whether or not the enemy died.
			Destroy (other.gameObject);
		}
	}
}
