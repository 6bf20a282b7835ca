/*
 * Moves an enemy bullet left by a fixed step each unpaused frame. The bullet is removed
 * off-screen, or when the game is in neither its playing nor its paused state, and a player hit
 * costs one shared health point.
 */
using UnityEngine;

public class EnemyBulletScript : MonoBehaviour
{
	public float BulletSpeedFactor = 0.05f;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if (GameController.GetState () != GameController.States.GamePlaying && GameController.GetState () != GameController.States.Pause) {
			Destroy (gameObject);
		}		
		
		if (Time.timeScale != 0) {
			Vector3 temp = gameObject.transform.position;
			gameObject.transform.position = new Vector3 (temp.x - BulletSpeedFactor, temp.y, temp.z);
			if (gameObject.transform.position.x < -10) {
				Destroy (gameObject);
			}
		}
				
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag == "Player") {
			// With health already at 0, the hit destroys the player instead.
			if (GameController.CurrentHealth > 0) {
				GameController.CurrentHealth--;
				GameController.HealthIsUpdated = true;
			} else {
				Destroy (other.gameObject);

			}
			Destroy (gameObject);
		}
	}
}
