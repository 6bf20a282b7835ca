/*
 * Steers a drone in two phases. It first flies to a helper point under its grandparent, Drone1 for
 * UpperDrone-tagged drones and Drone2 otherwise, and then homes in on the player. Contact with the
 * player or with a player projectile destroys both objects.
 */
using UnityEngine;

public class Drones : MonoBehaviour
{
	private bool SetToAttack;

	private bool straightened;


	public GameObject AircraftExplosion;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Time.timeScale != 0) {
			
			// At 3 units per second, a 60 fps frame moves the drone about 0.05 units.
			float droneSpeed = 3.0f;		
			float d = droneSpeed * Time.deltaTime;

			GameObject helper;

			if (gameObject.tag == "UpperDrone") {
				helper = gameObject.transform.parent.parent.Find ("Drone1").gameObject;
			} else {
				helper = gameObject.transform.parent.parent.Find ("Drone2").gameObject;
			}

			// Once the drone is within 0.1 units of the helper, SetToAttack latches and it never
			// returns to the helper.
			if (Vector3.Distance (transform.position, helper.transform.position) > .1f && !SetToAttack) {
				transform.position = Vector3.MoveTowards (transform.position, helper.transform.position, d);		
			} else {
				SetToAttack = true;
			}

			// With no player left, the drone holds its place.
			if (SetToAttack && GameObject.FindGameObjectWithTag ("Player") != null) {
				// The drone first reaches the player's SuicideAttack child. Then straightened
				// latches, and from then on it heads straight for the player.
				if (Vector3.Distance (transform.position, GameObject.FindGameObjectWithTag ("Player").transform.Find ("SuicideAttack").position) > .1f && !straightened) {
					transform.position = Vector3.MoveTowards (transform.position, GameObject.FindGameObjectWithTag ("Player").transform.Find ("SuicideAttack").position, d);
				} else {
					straightened = true;	
				}
				if (straightened) {
					transform.position = Vector3.MoveTowards (transform.position, GameObject.FindGameObjectWithTag ("Player").transform.position, d);
				}
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{

		if (other.gameObject.tag == "Player") {
			Destroy (other.gameObject);
			Destroy (gameObject);
		} else if (other.gameObject.name.Equals("Bullet(Clone)")||other.gameObject.name.Equals("Missile(Clone)")) {
			Instantiate (Resources.Load ("Prefabs/Explosion/AircraftExplosion"), gameObject.transform.position, Quaternion.identity);
			Destroy (gameObject);
			Destroy (other.gameObject);
		}
	}
}
