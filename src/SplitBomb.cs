/*
 * Bomb that drifts left at 2 units per second in its local frame. On contact it costs the player
 * one health point, or destroys the player when health is already 0, and it removes itself at any
 * boundary collider.
 */
using UnityEngine;

public class SplitBomb : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Time.timeScale != 0){
			transform.Translate(Vector3.left * Time.deltaTime * 2f);
		}

	}

	
	void OnTriggerEnter2D(Collider2D other){
	
		if(other.gameObject.tag == "Player"){
		
			if(GameController.CurrentHealth > 0){
			     GameController.CurrentHealth--;
			     GameController.HealthIsUpdated = true;
			}
			else
			{
				Destroy (other.gameObject);
			}
			
			Destroy(gameObject);
		}

		
		
		if(other.gameObject.name == "TopCollider" || other.gameObject.name == "BottomCollider" || other.gameObject.name == "RightCollider" || other.gameObject.name == "LeftCollider"){
			Destroy(gameObject);
		}
	
	}

}
