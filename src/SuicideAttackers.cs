/*
 * Single-hit enemy that moves 0.075 left each frame, not scaled by frame time, and is removed past
 * x = -10. Contact with the player destroys both, and player bullets or missiles deal damage.
 */
using UnityEngine;

public class SuicideAttackers : MonoBehaviour {

	// Use this for initialization
	public GameObject AircraftExplosion;
	private int EnemyHealth = 1;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Time.timeScale != 0){
			Vector3 pos = gameObject.transform.position;
			gameObject.transform.position = new Vector3(pos.x - 0.075f,pos.y,pos.z);
			
			if(gameObject.transform.position.x < -10)
			{
				Destroy(gameObject);
			}
		}
	
	}

	void OnTriggerEnter2D(Collider2D other){

		if(other.gameObject.tag == "Player"){
			Destroy(other.gameObject);
			Destroy (gameObject);
		}

		else if(other.gameObject.name == "Bullet(Clone)" || other.gameObject.name == "Missile(Clone)"){
		
			MenuManager menuManager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuManager>();
		
			if(other.gameObject.name == "Bullet(Clone)"){
				// Damage is the PlayerPrefs integer stored under the selected fighter's name plus
				// "Gun" (or "Missiles" below), where the name is FighterNames at SelectedFighter -
				// 8; a missing key reads as 0.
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
			Destroy (other.gameObject);
		}
	
		
	}

}
