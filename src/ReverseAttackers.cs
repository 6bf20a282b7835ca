/*
 * Flies an enemy left to x 4, down about 2 units, then back right until it passes x 10. It fires
 * every 2 seconds and takes three points of damage before it explodes.
 */
using UnityEngine;
using System.Collections;

public class ReverseAttackers : MonoBehaviour {
	bool MoveReverse;
	bool MoveDown;
	/// <summary>
	/// The descent budget in world units is used up at 0.025 per frame, so the drop lasts about 80
	/// frames.
	/// </summary>
	float descentLeft = 2;
	public GameObject AircraftExplosion;
	int EnemyHealth = 3;
	// Use this for initialization
	void Start () {
		StartCoroutine (fire (2f));
	}
	// Update is called once per frame
	void Update () {
		if (Time.timeScale != 0) {
			if (!MoveDown && !MoveReverse) {
				Vector3 currentPos = gameObject.transform.position;
				gameObject.transform.position = new Vector3 (currentPos.x - 0.05f, currentPos.y, currentPos.z);
				// The check runs after the move, so the jet stops just under x 4.
				if (gameObject.transform.position.x < 4) {
					MoveDown = true;
				}
			} else if (MoveDown && !MoveReverse) {
				Vector3 currentPos = gameObject.transform.position;
				gameObject.transform.position = new Vector3 (currentPos.x, currentPos.y - 0.025f, currentPos.z);
				descentLeft -= 0.025f;
				if (descentLeft < 0) {
					MoveReverse = true;
				}
			}

			// This is a separate if, so the reverse move starts in the same frame the flag is set.
			if (MoveReverse) {
				Vector3 currentPos = gameObject.transform.position;
				gameObject.transform.position = new Vector3 (currentPos.x + 0.05f, currentPos.y, currentPos.z);
				// Checks the position from before this frame's move, so removal comes one frame
				// after crossing x 10.
				if (currentPos.x > 10f) {
					Destroy (gameObject);
				}
			}
		}
	}


	IEnumerator fire(float waitTime){
		yield return new WaitForSeconds (waitTime);
		Instantiate ((GameObject)Resources.Load ("Prefabs/EnemyBullet"), new Vector3 (gameObject.transform.position.x - 1.5f, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.identity);
		StartCoroutine (fire (2f));
	}

	void OnTriggerEnter2D (Collider2D other){
		if (other.gameObject.tag == "Player") {
			Destroy (other.gameObject);
			Destroy (gameObject);
		} else if (other.gameObject.name == "Bullet(Clone)" || other.gameObject.name == "Missile(Clone)") {
			MenuManager menuManager = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<MenuManager> ();

			if (other.gameObject.name == "Bullet(Clone)") {
				int BulletPower = PlayerPrefs.GetInt (menuManager.FighterNames [menuManager.SelectedFighter - 8] + "Gun");
				EnemyHealth -= BulletPower;
			} else if (other.gameObject.name == "Missile(Clone)") {
				int BulletPower = PlayerPrefs.GetInt (menuManager.FighterNames [menuManager.SelectedFighter - 8] + "Missiles");
				EnemyHealth -= BulletPower;
			}

			// With health 3, the damage values read from PlayerPrefs add up across hits until
			// health reaches zero or below.
			if (EnemyHealth <= 0) {
				Destroy (gameObject);
				Instantiate (AircraftExplosion, gameObject.transform.position, Quaternion.identity);
			}

			Destroy (other.gameObject);
		}
	}
}
