/*
 * Ground tank that rolls left 0.025 per frame and fires a TankBullet from its Gun child, with a
 * muzzle effect removed after two seconds. It fires once when it passes x = 6 and, for about half
 * of tanks, again at x = 0. It is destroyed when the game leaves the playing and paused states,
 * past x = -10, on player contact, or when damage from player projectiles brings its health to 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TanksScript : MonoBehaviour {

	// Use this for initialization
	bool FirstBulletFired = false;
	/// <summary>
	/// Each shot flag is set once, so each shot fires only on the first frame past its threshold.
	/// </summary>
	bool SecondBulletFired = false;
	public GameObject TankFireEffect;
	public GameObject AircraftExplosion;
	private int SecondFireAllowed = 0;
	private int EnemyHealth = 1;
	void Start () {
		// Integer Random.Range excludes its upper bound, so this is 1 or 2, and a value of 1 skips
		// the second shot.
		SecondFireAllowed = Random.Range(1,3);
	}
	
	// Update is called once per frame
	void Update () {

		// This runs before the timeScale check, so the tank is removed even while time is frozen
		// if the state changes.
		if(GameController.GetState() != GameController.States.GamePlaying && GameController.GetState() != GameController.States.Pause){
			Destroy(gameObject);
		}

		if(Time.timeScale != 0){
			Vector3 pos = gameObject.transform.position;
			gameObject.transform.position = new Vector3(pos.x - 0.025f,pos.y,pos.z);
			
			if(!FirstBulletFired){
				if(gameObject.transform.position.x < 6){
					Instantiate(Resources.Load("Prefabs/TankBullet") as GameObject, gameObject.transform.Find("Gun").position, Quaternion.identity);
				
					GameObject explosion = Instantiate(TankFireEffect, gameObject.transform.Find("Gun").position, Quaternion.identity) as GameObject;
					StartCoroutine(DestroyExplosion(explosion));
						
					FirstBulletFired = true;
				}
			}
			
			if(!SecondBulletFired && SecondFireAllowed != 1){
				if(gameObject.transform.position.x < 0){
					Instantiate(Resources.Load("Prefabs/TankBullet") as GameObject, gameObject.transform.Find("Gun").position, Quaternion.identity);
					GameObject explosion = Instantiate(TankFireEffect, gameObject.transform.Find("Gun").position, Quaternion.identity) as GameObject;
					StartCoroutine(DestroyExplosion(explosion));
						
					SecondBulletFired = true;
				}
			}
			
			
			
			if(gameObject.transform.position.x < -10)
			{
				Destroy(gameObject);
			}
		}

	}

		IEnumerator DestroyExplosion(GameObject explosion) {
		yield return new WaitForSeconds(2);
		Destroy (explosion);
	}
		
	void OnTriggerEnter2D(Collider2D other){
			
		if(other.gameObject.tag == "Player"){
			Destroy(other.gameObject);
			Destroy (gameObject);
		}
		else if(other.gameObject.name == "Bullet(Clone)" || other.gameObject.name == "Missile(Clone)"){
				
			// Only projectiles left of x = 6 deal damage; those further right are still destroyed
			// below, with no effect on health.
			if(other.gameObject.transform.position.x < 6){
				MenuManager menuManager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuManager>();
				
				if(other.gameObject.name == "Bullet(Clone)"){
					int Damage = PlayerPrefs.GetInt(menuManager.FighterNames[menuManager.SelectedFighter - 8]  + "Gun");
					EnemyHealth = EnemyHealth - Damage;
				}
				else if(other.gameObject.name == "Missile(Clone)"){
					int Damage = PlayerPrefs.GetInt(menuManager.FighterNames[menuManager.SelectedFighter - 8] + "Missiles");
					EnemyHealth = EnemyHealth - Damage;
				}
				
				if(EnemyHealth <= 0){
					Destroy(gameObject);
					Instantiate(AircraftExplosion, gameObject.transform.position, Quaternion.identity);
				}
			}
			Destroy (other.gameObject);
		}
		
		
	}
}
