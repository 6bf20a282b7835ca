/*
 * Moves a basic enemy in a leftward zigzag and fires a bullet every second after a two-second
 * delay. Any single player bullet or missile destroys it, with an explosion loaded from Resources.
 */
using UnityEngine;
using System.Collections;

public class EnemyScript : MonoBehaviour {

	
	/// <summary>
	/// Starting true makes the plane descend first. It then bounces between y -1 and 5 while
	/// drifting 0.025 left per frame.
	/// </summary>
	bool goingDownwards=true;
	bool goingUpwards;

	// Use this for initialization
	void Start() {
	
		StartCoroutine (fire (2));
	}
	
	// Update is called once per frame
	void Update() {
		if (Time.timeScale != 0) {
			Vector3 temp = gameObject.transform.position;
			
			if(gameObject.transform.position.y>-1 && goingDownwards){
				gameObject.transform.position=new Vector3 (temp.x-0.025f, temp.y - 0.05f, temp.z);
			}else{
				goingDownwards=false;
				goingUpwards=true;
			}
			
			if(gameObject.transform.position.y<5 && goingUpwards){
				gameObject.transform.position=new Vector3 (temp.x-0.025f, temp.y + 0.05f, temp.z);
			}else{
				goingDownwards=true;
				goingUpwards=false;
			}
			
			// Past x -10 the plane is off screen and removed, which also ends its firing chain.
			if(gameObject.transform.position.x<-10){
				Destroy(gameObject);
			} 
			
		}
	}

	IEnumerator fire(float waitTime) {
		yield return new WaitForSeconds(waitTime);
			Instantiate(Resources.Load("Prefabs/EnemyBullet") as GameObject, new Vector3(gameObject.transform.position.x-1.5f, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.identity);
		StartCoroutine (fire (1f));
	}

	void OnTriggerEnter2D(Collider2D other){
		// Ramming the player destroys both, without an explosion.
		if(other.gameObject.tag=="Player"){
			Destroy(other.gameObject);
			Destroy(gameObject);
		} else if(other.gameObject.name=="Bullet(Clone)" || other.gameObject.name=="Missile(Clone)"  ) {
			Instantiate(Resources.Load ("Prefabs/Explosion/AircraftExplosion"), gameObject.transform.position, Quaternion.identity);
			Destroy(other.gameObject);
			Destroy(gameObject);
		}
	}
}
