/*
 * Runs two enemy kinds chosen by object name. The LaserJet flies in, holds its place and pulses a
 * laser; any other name flies in to x 5, bounces vertically and fires bullets. Start launches both
 * coroutines for every plane, and each coroutine checks the name, so only the matching loop keeps
 * running.
 */
using UnityEngine;
using System.Collections;

public class LaserPlanesB : MonoBehaviour {

	bool MovingUpwards=true;
	bool MovingDownwards;
	GameObject LaserGameObject;

	public GameObject AircraftExplosion; 

	int MyHealth=3;
	int EnemyHealth=3;
	
	// Use this for initialization
	void Start() {
		StartCoroutine (Laser (3));
		StartCoroutine (fire (3));
	}

	
	// Update is called once per frame
	void Update() {
		if (Time.timeScale != 0) {
			if(gameObject.name=="LaserJet"){
				Vector3 temp = gameObject.transform.position;
				
				// Once x is at most 3 the LaserJet stops moving, so the off-screen check below
				// does not remove it.
				if(temp.x>3){
					gameObject.transform.position=new Vector3 (temp.x-0.1f, temp.y, temp.z);
				}
				
				
			}else{
				Vector3 temp = gameObject.transform.position;
				
				if(temp.x>5){
					gameObject.transform.position=new Vector3 (temp.x-0.1f, temp.y, temp.z);
				}else{
					// The bounce tests the position from before this frame's move, so on the turn
					// frame the plane moves the other way at once. It ranges over y 0 to 5.
					if(MovingUpwards && temp.y<5){
						gameObject.transform.position=new Vector3 (temp.x,0.025f+temp.y, temp.z);
					}else{
						MovingUpwards=false;
						MovingDownwards=true;
					}
					
					if(MovingDownwards && temp.y>0){
						gameObject.transform.position=new Vector3 (temp.x,temp.y-0.025f, temp.z);
					}else{
						MovingDownwards=false;
						MovingUpwards=true;
					}
					
				}
				
			}
			
			if(gameObject.transform.position.x<-10){
				Destroy(gameObject);
			} 
		}
		
		
	}
	
	
	/// <summary>
	/// For the LaserJet, this method and DestroyLaser call each other: a beam appears after 3 s,
	/// lasts 3 s, and the next one appears 3 s later. For other names it ends after its first wait.
	/// </summary>
	IEnumerator Laser(int seconds) {
		
		yield return new WaitForSeconds(seconds);
		if(gameObject.name=="LaserJet"){
			GameObject LaserObj=gameObject.transform.Find("Laser").gameObject;
			// The beam is parented to the Laser child so it moves with the plane.
			LaserGameObject = Instantiate(Resources.Load("Prefabs/Enemies/LaserPlanesA/Laser") as GameObject, LaserObj.transform.position, Quaternion.identity) as GameObject;
			LaserGameObject.transform.parent=LaserObj.transform;
			
			StartCoroutine (DestroyLaser (3));
		}
		
	}
	
	IEnumerator DestroyLaser(int seconds){
		yield return new WaitForSeconds(seconds);
		Destroy(LaserGameObject);
		StartCoroutine (Laser (3));
	}
	
	IEnumerator fire(float waitTime) {
		
		yield return new WaitForSeconds(waitTime);
		// Non-LaserJet planes fire every 2 s after a 3 s delay; for the LaserJet this coroutine
		// ends after its first wait.
		if(gameObject.name!="LaserJet"){
			Instantiate(Resources.Load("Prefabs/EnemyBullet") as GameObject, new Vector3(gameObject.transform.position.x-1.5f, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.identity);
			StartCoroutine (fire (2));
		}
		
	}
	
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="Player"){
			Destroy(other.gameObject);
			Destroy(gameObject);
		} else if(other.gameObject.name=="Bullet(Clone)" || other.gameObject.name=="Missile(Clone)"  ) {
            
			MenuManager myManager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuManager>();
			if (other.gameObject.name=="Bullet(Clone)") {
				
				// Damage is the selected fighter's saved gun or missile level, and a destroyed
				// plane explodes at its last position.
				int GunUpgradeVal = PlayerPrefs.GetInt (myManager.FighterNames [myManager.SelectedFighter - 8] + "Gun");
				
				EnemyHealth = EnemyHealth - GunUpgradeVal;

				
			} else if (other.gameObject.name == "Missile(Clone)") {
				
				int MissileUpgradeVal = PlayerPrefs.GetInt (myManager.FighterNames [myManager.SelectedFighter - 8] + "Missiles");
				
				EnemyHealth = EnemyHealth - MissileUpgradeVal;
				
			} 
			
			if (EnemyHealth <= 0) {
				
				Destroy(gameObject); 
				
				Instantiate(AircraftExplosion, gameObject.transform.position, Quaternion.identity);
				
			}		
			Destroy(other.gameObject);

		}
	}
}
