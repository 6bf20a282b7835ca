/*
 * Drives an enemy that zigzags leftwards, shoots at intervals and takes damage from player
 * projectiles. Update moves it each unpaused frame, the fire coroutine reschedules itself, and
 * OnTriggerEnter2D looks up per-fighter damage in PlayerPrefs through the camera's MenuManager and
 * subtracts it from a health of one.
 */
using UnityEngine;
using System.Collections;

public class CurvedAttackers : MonoBehaviour
{
	private bool goingUpwards;

	public GameObject AircraftExplosion;
	
	bool goingDownwards=true;

	int EnemyHealth = 1;


	// Use this for initialization
	void Start ()
	{
		StartCoroutine (fire (2f));
	}

	// Update is called once per frame
	void Update ()
	{
		if (Time.timeScale != 0) {

			// Steps are per frame and not scaled by Time.deltaTime, so the speed follows the frame
			// rate.
			float x = 0.025f;
			float y = 0.05f;


			Vector3 temp = gameObject.transform.position;
			if (gameObject.transform.position.y > -1f && goingDownwards) {
				gameObject.transform.position = new Vector3 (temp.x - x, temp.y - y, temp.z);

			} else {
				// Reaching y -1 switches to upward travel, and the check below already moves it up
				// in this same frame.
				goingDownwards = false;
				goingUpwards = true;
			}
			if (gameObject.transform.position.y < 5f && goingUpwards) {
				gameObject.transform.position = new Vector3 (temp.x - x, temp.y + y, temp.z);
			} else {
				goingDownwards = true;
				goingUpwards = false;
			}

			if (gameObject.transform.position.x < -10) {
				Destroy (gameObject);
			}
		}
	}


	IEnumerator fire (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		// Each shot spawns 1.5 units to the left, the first after 2 seconds and then one every 1.5
		// seconds.
		Instantiate (Resources.Load ("Prefabs/EnemyBullet") as GameObject, new    Vector3 (gameObject.transform.position.x - 1.5f, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.identity);
		StartCoroutine (fire (1.5f));
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag == "Player") {
			Destroy (other.gameObject);
			Destroy (gameObject);
		} else if (other.gameObject.name.Equals("Bullet(Clone)")||other.gameObject.name.Equals("Missile(Clone)")) {
			switch (other.gameObject.name) {
			case "Bullet(Clone)":
				MenuManager mgr = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<MenuManager> ();
				// The key is the selected fighter's name plus "Gun", with the list index taken as
				// SelectedFighter minus 8.
				int bulletDamage = PlayerPrefs.GetInt (mgr.FighterNames [mgr.SelectedFighter - 8] + "Gun");
				EnemyHealth = EnemyHealth - bulletDamage;
				break;
			case "Missile(Clone)":
				MenuManager mgr2 = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<MenuManager> ();
				int missileDamage = PlayerPrefs.GetInt (mgr2.FighterNames [mgr2.SelectedFighter - 8] + "Missiles");
				EnemyHealth = EnemyHealth - missileDamage;
				break;
			}
			if (EnemyHealth <= 0) {
				Destroy (gameObject);
				Instantiate (AircraftExplosion, gameObject.transform.position, Quaternion.identity);
			}
			Destroy (other.gameObject);
		}
	}
}
