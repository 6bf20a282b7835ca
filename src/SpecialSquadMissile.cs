/*
 * Moves an enemy missile left along its own rotated axis at 3.5 units per second while unpaused.
 * On touching the player it takes one point of GameController health, or destroys the player once
 * that reaches 0. It removes itself on hitting the player or any of the four named edge colliders.
 */
using UnityEngine;
public class SpecialSquadMissile : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		if(Time.timeScale != 0)
		{
		transform.Translate(Vector3.left * Time.deltaTime * 3.5f);
		}
		
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		
		
		if(other.gameObject.tag == "Player")
		{
			
			// Health only goes down while it is above 0, so a hit at 0 destroys the player object
			// instead.
			if(GameController.CurrentHealth >0)
			{
				
				GameController.CurrentHealth --;
				GameController.HealthIsUpdated = true;
	
			}
			else
			{
				Destroy(other.gameObject);
				
			}
			
			Destroy(gameObject);
			
		}
		if(other.gameObject.name == "TopCollider" || other.gameObject.name == "BottomCollider" || other.gameObject.name == "RightCollider" || other.gameObject.name == "LeftCollider")
		{
			Destroy(gameObject);
		}
		
		
	}
}
