/*
 * Drives an enemy that drops straight down into view, then zigzags leftward while firing on a
 * timer. Update handles the descent, the bounce and removal off screen, the fire coroutine re-arms
 * itself, and OnTriggerEnter2D lowers health by the selected fighter's saved upgrade levels.
 */
using UnityEngine;
using System.Collections;

public class EnemyFromAbove : MonoBehaviour {

	private bool ReachedBottom;

	bool goingDownwards;
	bool goingUpwards;

	public GameObject AircraftExplosion;

	/// <summary>
	/// Remaining descent distance: at 0.05 per frame, the 8 units take 160 frames before the bounce
	/// starts.
	/// </summary>
	float offset=8;

	int EnemyHealth=2;

	// Use this for initialization
	void Start() {
	
		StartCoroutine (fire (2));
	}
	

	void Update() {
		if (Time.timeScale != 0) {
			Vector3 temp = gameObject.transform.position;
			if(!ReachedBottom){
				gameObject.transform.position=new Vector3 (temp.x, temp.y - 0.05f, temp.z); 
				offset=offset-0.05f;
                if(offset<0){
					ReachedBottom=true;
				}
			}else{

                // Both direction flags start false, so the first frame after the descent falls
                // through to the else and the plane climbs first. After that it bounces between y
                // -1 and 5 while drifting 0.025 left per frame.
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

				
			
			
			}
			
			if(gameObject.transform.position.x<-10){
				Destroy(gameObject);
			} 
			
		}
	}


	/// <summary>
	/// Waits 2 s on the first call, then fires every 1.5 s; the chain ends when the object is
	/// destroyed, since Unity stops a destroyed object's coroutines.
	/// </summary>
	IEnumerator fire(float waitTime) {
		yield return new WaitForSeconds(waitTime);
			Instantiate(Resources.Load("Prefabs/EnemyBullet") as GameObject, new Vector3(gameObject.transform.position.x-1.5f, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.identity);
		StartCoroutine (fire (1.5f));
	}


	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="Player"){
			Destroy(other.gameObject);
			Destroy(gameObject);
		} else if(other.gameObject.name=="Bullet(Clone)" || other.gameObject.name=="Missile(Clone)"  ) {
			
			MenuManager myManager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuManager>();
			if (other.gameObject.name=="Bullet(Clone)") {
				
				// The saved upgrade level is the damage; a missing key reads as 0, so that hit
				// does no damage.
				int GunUpgradeVal = PlayerPrefs.GetInt (myManager.FighterNames [myManager.SelectedFighter - 8] + "Gun");
			
				EnemyHealth = EnemyHealth - GunUpgradeVal;

			} else if (other.gameObject.name == "Missile(Clone)") {
				
				int MissileUpgradeVal = PlayerPrefs.GetInt (myManager.FighterNames [myManager.SelectedFighter - 8] + "Missiles");
				
				EnemyHealth = EnemyHealth - MissileUpgradeVal;
				
			} 
			
			if (EnemyHealth <= 0) {
					
					Destroy(gameObject); 
					
					// Destroy takes effect at the end of the frame, so the position is still
					// readable here.
					Instantiate(AircraftExplosion, gameObject.transform.position, Quaternion.identity);
					
				}		
			Destroy(other.gameObject);
		}
	}
}
