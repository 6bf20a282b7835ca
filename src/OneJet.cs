/*
 * Drives one enemy jet whose behaviour is chosen by its object name. SecondAttacker flies left to
 * x 7, then bobs between y -1 and 5 while shooting a bullet every second. FirstAttacker flies to x
 * 5, drops a boss missile to y 1, turns it along the line from the player and reloads after 8
 * seconds. Any other name flies to x 5, waits 8 seconds, then leaves left and is removed past x
 * -10; delayStarted and delayEnded carry these phases between Update and the coroutines.
 */
using UnityEngine;
using System.Collections;

public class OneJet : MonoBehaviour {
	bool delayStarted = true;
	bool delayEnded;	
	bool goingUpwards = true;
	bool goingBackDownwards;
	int EnemyHealth = 1;
	public GameObject AircraftExplosion;
	/// <summary>
	/// Each jet keeps its own flag, so another jet's Start leaves this jet's missile timing alone.
	/// </summary>
	public bool MissileLoaded = false;
	bool MissileFired;
	GameObject MissileGameObject;
	bool FireStarted;
	// Use this for initialization
	void Start () {
		MissileLoaded = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (Time.timeScale != 0) {
			Vector3 currentPos = gameObject.transform.position;	

			if (gameObject.name == "SecondAttacker") {
				if (currentPos.x > 7f) {
					gameObject.transform.position = new Vector3 (currentPos.x - 0.05f, currentPos.y, currentPos.z);
				} else {
					// Cleared every frame once the jet is in place, which opens the bobbing branch
					// further down.
					delayStarted = false;

					// FireStarted guards the self-restarting fire chain so that it starts only
					// once.
					if (!FireStarted) {
						FireStarted = true;
						StartCoroutine (fire ());
					}
				}
			} else {
				if (currentPos.x > 5) {
					gameObject.transform.position = new Vector3 (currentPos.x - 0.05f, currentPos.y, currentPos.z);
				} else {
					// For FirstAttacker, clearing delayStarted is what unlocks the missile branch;
					// the later GiveDelay result matters only to other names.
					if (delayStarted) {
						delayStarted = false;
						StartCoroutine (GiveDelay ());
					}
				}
			}

			if (gameObject.name != "FirstAttacker" && gameObject.name != "SecondAttacker") {
				if (delayEnded) {
					gameObject.transform.position = new Vector3 (currentPos.x - 0.05f, currentPos.y, currentPos.z);
					if (gameObject.transform.position.x < -10) {
						Destroy (gameObject);
					}
				}
			} else if (!delayStarted) {
				if (gameObject.name == "FirstAttacker") {
					if (!MissileFired) {
						MissileFired = true;
						GameObject missile = Resources.Load ("Prefabs/Enemies/Boss2/BossMissile") as GameObject;
						MissileGameObject = Instantiate (missile, gameObject.transform.position, Quaternion.identity) as GameObject;
					} else if (MissileLoaded == false) {

						Vector3 MissilePosition = MissileGameObject.transform.position;

						// The missile sinks 0.05 units per frame until it reaches y 1. It is then
						// aimed, and the 8-second reload starts.
						if (MissilePosition.y > 1) {
							MissileGameObject.transform.position = new Vector3 (MissilePosition.x, MissilePosition.y - 0.05f, MissilePosition.z);
						} else {
							MissileLoaded = true;
							StartCoroutine (SetNextMissile ());
							// With no player left, the missile keeps its rotation.
							Vector3 PlayerPosition = GameObject.FindGameObjectWithTag ("Player") != null ? GameObject.FindGameObjectWithTag ("Player").transform.position : MissileGameObject.transform.position;

							// dir runs from the player to the missile, so a missile at (3, 1) with
							// the player at (0, 1) gives angle 0; a zero vector leaves the
							// rotation untouched.
							Vector3 dir = MissileGameObject.transform.position - PlayerPosition;
							if (dir != Vector3.zero) {
								float angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
								MissileGameObject.transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
							}
						}
					}
				} else if (gameObject.name == "SecondAttacker") {
					Vector3 JetPosition = gameObject.transform.position;

					if (goingUpwards) {
						// The jet moves 0.025 units per frame, so a full climb from -1 to 5 takes
						// about 240 frames.
						if (JetPosition.y < 5f) {
							gameObject.transform.position = new Vector3 (JetPosition.x, JetPosition.y + 0.025f, JetPosition.z);
						} else {
							goingUpwards = false;
							goingBackDownwards = true;
						}
					} else if (goingBackDownwards) {
						if (JetPosition.y > -1) {
							gameObject.transform.position = new Vector3 (JetPosition.x, JetPosition.y - 0.025f, JetPosition.z);
						} else {
							goingUpwards = true;
							goingBackDownwards = false;
						}
					}
				}
			}
		}		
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

			if (EnemyHealth <= 0) {
				Destroy (gameObject);
				Instantiate (AircraftExplosion, gameObject.transform.position, Quaternion.identity);
				// A killed FirstAttacker takes its tracked missile with it.
				Destroy (MissileGameObject);
			}

			Destroy (other.gameObject);
		}
	}

	IEnumerator GiveDelay(){
		yield return new WaitForSeconds (8f);
		delayEnded = true;
	}

	IEnumerator SetNextMissile(){
		yield return new WaitForSeconds (8f);
		MissileFired = false;
		MissileLoaded = false;
	}
	IEnumerator fire(){
		yield return new WaitForSeconds (1f);
		Instantiate ((GameObject)Resources.Load ("Prefabs/EnemyBullet"), new Vector3 (gameObject.transform.position.x - 1.5f, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.identity);
		// Restarts itself, so a bullet spawns each second until the jet is destroyed, which stops
		// its coroutines.
		StartCoroutine (fire ());
	}
}
