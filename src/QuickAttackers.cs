/*
 * Moves one of two quick attacker variants according to its object name and fires a bullet every 2
 * seconds. It takes two points of player damage to kill, and on contact with the player both are
 * removed.
 */
using UnityEngine;
using System.Collections;

public class QuickAttackers : MonoBehaviour {
	int EnemyHealth = 2;
	public GameObject AircraftExplosion;

	// Use this for initialization
	void Start () {
		// The first shot comes after 2 seconds; fire then restarts itself at the same interval for
		// as long as the object lives.
		StartCoroutine (fire (2f));
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale != 0) {
			Vector3 currentPos = gameObject.transform.position;	

			if (gameObject.name == "QuickAttackers1") {
				// QuickAttackers1 slides left to x 5, sinks to y 3, then dashes left at four times
				// the approach speed; QuickAttackers2 does the same but climbs to y 2.
				if (gameObject.transform.position.x > 5) {
					gameObject.transform.position = new Vector3 (currentPos.x - 0.025f, currentPos.y, currentPos.z);
				} else if (gameObject.transform.position.y > 3) {
					gameObject.transform.position = new Vector3 (currentPos.x, currentPos.y - 0.025f, currentPos.z);
				} else {
					gameObject.transform.position = new Vector3 (currentPos.x - 0.1f, currentPos.y, currentPos.z);
				}
			} else if (gameObject.name == "QuickAttackers2") {
				if (gameObject.transform.position.x > 5) {
					gameObject.transform.position = new Vector3 (currentPos.x - 0.025f, currentPos.y, currentPos.z);
				} else if (gameObject.transform.position.y < 2) {
					gameObject.transform.position = new Vector3 (currentPos.x, currentPos.y + 0.025f, currentPos.z);
				} else {
					gameObject.transform.position = new Vector3 (currentPos.x - 0.1f, currentPos.y, currentPos.z);
				}
			}
			// Objects with any other name do not move here but still fire.
			if (gameObject.transform.position.x < -10) {
				Destroy (gameObject);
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

			// Health starts at 2, so a damage value of 1 needs two hits and a value of 2 or more
			// needs one.
			if (EnemyHealth <= 0) {
				Destroy (gameObject);
				Instantiate (AircraftExplosion, gameObject.transform.position, Quaternion.identity);
			}

			Destroy (other.gameObject);
		}
	}
}
