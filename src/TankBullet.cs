/*
 * Tank shell aimed once at the player's position when spawned, then flying straight at 2.5 units
 * per second. On contact it costs one health point, or destroys the player at 0 health, and it is
 * removed at any boundary.
 */
using UnityEngine;

public class TankBullet : MonoBehaviour {

	// Use this for initialization
	Vector3 _origPos ;
	void Start () {
		
		if(GameObject.FindGameObjectWithTag("Player") !=null){
			_origPos = GameObject.FindGameObjectWithTag("Player").transform.position;
			
			Vector3 diff = gameObject.transform.position - _origPos;
			
			// With no player at spawn the rotation stays as instantiated, so a shell spawned with
			// Quaternion.identity flies along world left.
			if( diff != Vector3.zero)
			{
				float ang = Mathf.Atan2(diff.y, diff.x)* 180 / Mathf.PI;
				transform.rotation = Quaternion.AngleAxis(ang, Vector3.forward);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(Time.timeScale != 0){
			transform.Translate(Vector3.left * Time.deltaTime * 2.5f);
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
