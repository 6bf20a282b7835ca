/*
 * Flies a laser plane in from the right, then runs a cycle chosen by the object's name. The cycle
 * is a vertical leg, then a beam spawned under the child named Laser, then a leftward drift that
 * removes the beam. The flags carry the phase across frames, so each vertical leg runs opposite to
 * the last. Player bullets or missiles cost health scaled by saved upgrade levels, and ramming the
 * player destroys both.
 */
using UnityEngine;
using System.Collections;

public class LaserPlanesA : MonoBehaviour {

	/// <summary>
	/// True during the drift while a beam is active; false during a vertical leg.
	/// </summary>
	bool MoveHorizontal;
	/// <summary>
	/// GoUpB1 and GoDownB1 steer LaserPlanesA1, which climbs first; GoDownB2 and GoUpB2 steer
	/// LaserPlanesA2, which descends first.
	/// </summary>
	bool GoUpB1=true;
	bool GoDownB1;
	bool GoDownB2=true;
	bool GoUpB2;
	/// <summary>
	/// The live beam, kept so that the end of the drift can destroy it.
	/// </summary>
	GameObject LaserGameObject;
	public GameObject AircraftExplosion;

	float horizontalLegLeft=2;

	int EnemyHealth=3;
	
	// Use this for initialization
	void Start() {

	}
	
	// Update is called once per frame
	void Update() {
		if (Time.timeScale != 0) {
			if(gameObject.name=="LaserPlanesA1"){
				Vector3 temp = gameObject.transform.position;
				
				// Entry flight at 0.1 per frame until x is at most 5.
				if(temp.x>5){
					gameObject.transform.position=new Vector3 (temp.x-0.1f, temp.y, temp.z);
				}else{
					if(!MoveHorizontal){
						if(GoUpB1){
							// A1 climbs to y 5 and sinks to y 3, firing a beam at each turn, so it
							// ranges over a band 2 units high.
							if(temp.y<5){
								gameObject.transform.position=new Vector3 (temp.x,0.025f+temp.y, temp.z);
							}else{
								GoUpB1=false;
								GoDownB1=true;
								MoveHorizontal=true;
								
								GameObject LaserObj=gameObject.transform.Find("Laser").gameObject;
								// The beam is parented to the Laser child so it follows the plane
								// during the drift.
								LaserGameObject = Instantiate(Resources.Load("Prefabs/Enemies/LaserPlanesA/Laser") as GameObject, LaserObj.transform.position, Quaternion.identity) as GameObject;
								LaserGameObject.transform.parent=LaserObj.transform;
							}
						}else if(GoDownB1){
							if(temp.y>3){
								gameObject.transform.position=new Vector3 (temp.x,temp.y-0.025f, temp.z);
							}else{
								GoDownB1=false;
								GoUpB1=true;
								MoveHorizontal=true;
								
								GameObject LaserObj=gameObject.transform.Find("Laser").gameObject;
								LaserGameObject = Instantiate(Resources.Load("Prefabs/Enemies/LaserPlanesA/Laser") as GameObject, LaserObj.transform.position, Quaternion.identity) as GameObject;
								LaserGameObject.transform.parent=LaserObj.transform;
							}
						}
					
					}else if(MoveHorizontal){
						// horizontalLegLeft counts down the drift: 2 units at 0.025 per frame,
						// about 80 frames, then it resets and the beam is removed.
						if(horizontalLegLeft>0){
							gameObject.transform.position=new Vector3 (temp.x-0.025f, temp.y, temp.z);
							horizontalLegLeft-=0.025f;
						}else{
							horizontalLegLeft=2;
							MoveHorizontal=false;
							Destroy(LaserGameObject);
						}
					}
				}
				
			}else if(gameObject.name=="LaserPlanesA2"){
				Vector3 temp = gameObject.transform.position;
				
				if(temp.x>5){
					gameObject.transform.position=new Vector3 (temp.x-0.1f, temp.y, temp.z);
				}else{
					if(!MoveHorizontal){
						if(GoDownB2){
							// A2 works the same way over y 0 to 2, but its first leg descends.
							if(temp.y>0){
								gameObject.transform.position=new Vector3 (temp.x, -0.025f+temp.y, temp.z);
							}else{
								GoDownB2=false;
								GoUpB2=true;
								MoveHorizontal=true;
								
								GameObject LaserObj=gameObject.transform.Find("Laser").gameObject;
								LaserGameObject = Instantiate(Resources.Load("Prefabs/Enemies/LaserPlanesA/Laser") as GameObject, LaserObj.transform.position, Quaternion.identity) as GameObject;
								LaserGameObject.transform.parent=LaserObj.transform;
							}
						}else if(GoUpB2){
							if(temp.y<2){
								gameObject.transform.position=new Vector3 (temp.x,temp.y+0.025f, temp.z);
							}else{
								GoUpB2=false;
								GoDownB2=true;
								MoveHorizontal=true;
								
								GameObject LaserObj=gameObject.transform.Find("Laser").gameObject;
								LaserGameObject = Instantiate(Resources.Load("Prefabs/Enemies/LaserPlanesA/Laser") as GameObject, LaserObj.transform.position, Quaternion.identity) as GameObject;
								LaserGameObject.transform.parent=LaserObj.transform;
							}
						}
						
					}else if(MoveHorizontal){
						if(horizontalLegLeft>0){
							gameObject.transform.position=new Vector3 (temp.x-0.025f, temp.y, temp.z);
							horizontalLegLeft-=0.025f;
						}else{
							horizontalLegLeft=2;
							MoveHorizontal=false;
							Destroy(LaserGameObject);
						}
					}
				}
			}
			
			// Planes with any other name never move here and only get this check; past x -10 the
			// plane is removed.
			if(gameObject.transform.position.x<-10){
				
				Destroy(gameObject);
			} 
		}
		
		
	}
	
	
	
	
	
	IEnumerator Laser(int seconds) {
		yield return new WaitForSeconds(seconds);
			GameObject LaserObj=gameObject.transform.Find("Laser").gameObject;
			LaserGameObject = Instantiate(Resources.Load("Prefabs/Enemies/LaserPlanesA/Laser") as GameObject, LaserObj.transform.position, Quaternion.identity) as GameObject;
			LaserGameObject.transform.parent=LaserObj.transform;
			
		StartCoroutine (DestroyLaser (3));
		
	}
	
	IEnumerator DestroyLaser(int seconds){
		yield return new WaitForSeconds(seconds);
		Destroy(LaserGameObject);
		StartCoroutine (Laser (3));
	}
	
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="Player"){
			Destroy(other.gameObject);
			Destroy(gameObject);
		} else if(other.gameObject.name=="Bullet(Clone)" || other.gameObject.name=="Missile(Clone)"  ) {
			MenuManager myManager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuManager>();
			if (other.gameObject.name=="Bullet(Clone)") {
				
				// The damage is the selected fighter's saved gun upgrade level; a missing key
				// reads as 0 and deals no damage.
				int GunUpgradeVal = PlayerPrefs.GetInt (myManager.FighterNames [myManager.SelectedFighter - 8] + "Gun");
				
				EnemyHealth = EnemyHealth - GunUpgradeVal;

				
			} else if (other.gameObject.name == "Missile(Clone)") {
				
				int MissileUpgradeVal = PlayerPrefs.GetInt (myManager.FighterNames [myManager.SelectedFighter - 8] + "Missiles");
				
				EnemyHealth = EnemyHealth - MissileUpgradeVal;
				
			} 
			
			if (EnemyHealth <= 0) {
				
				Destroy(gameObject); 
				
				// Destroy is deferred to the end of the frame, so the position used for the
				// explosion is still valid.
				Instantiate(AircraftExplosion, gameObject.transform.position, Quaternion.identity);
				
			}		
			// The projectile is consumed whether or not the plane survives.
			Destroy(other.gameObject);

		}
	}
	
}
