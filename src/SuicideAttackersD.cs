/*
 * Enemy that flies left to x ≤ 1, then follows a vertical pattern: down to y = -1, up to 5, back
 * down to 2, and then left until it is removed past x = -10. It fires an EnemyBullet 1.5 units to
 * its left every second, starting one second after Start. Player contact destroys both, and player
 * bullets or missiles subtract damage read from PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SuicideAttackersD : MonoBehaviour {

	// Use this for initialization
	public GameObject AircraftExplosion;
	private int EnemyHealth = 2;
	/// <summary>
	/// The four flags form a state machine with exactly one flag true at a time, starting at
	/// goingDownwards; each switch happens on a frame in which the aircraft does not move.
	/// </summary>
	private bool goingUpwards = false;
	private bool goingDownwards = true;
	private bool goingBackDownwards = false;
	private bool movingForward = false;

	void Start () {
		StartCoroutine(fire(1f));
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Time.timeScale != 0){
			Vector3 pos = gameObject.transform.position;
			
			if(pos.x > 1){
				gameObject.transform.position = new Vector3(pos.x - 0.1f,pos.y,pos.z);
			}
			else
			{
				// Phases only advance while x ≤ 1, and movingForward keeps x decreasing, so the
				// pattern never restarts; for example, entering at y = 3 takes about 40 frames
				// down, 60 up and 30 down.
				if(goingDownwards){
					if(pos.y > -1){
						gameObject.transform.position = new Vector3(pos.x ,pos.y - 0.1f ,pos.z);
					}
					else
					{
						goingDownwards = false;
						goingUpwards = true;
					}
				}
				else if(goingUpwards){
					if(pos.y < 5){
						gameObject.transform.position = new Vector3(pos.x ,pos.y + 0.1f ,pos.z);
					}
					else
					{
						goingUpwards = false;
						goingBackDownwards = true;
					}
				}
				else if(goingBackDownwards){
					if(pos.y > 2){
						gameObject.transform.position = new Vector3(pos.x ,pos.y - 0.1f ,pos.z);
					}
					else
					{
						goingBackDownwards = false;
						movingForward = true;
					}
				}
				else if(movingForward){
					gameObject.transform.position = new Vector3(pos.x - 0.1f,pos.y,pos.z);
				}			
			}

			if(gameObject.transform.position.x < -10)
			{
				Destroy(gameObject);
			}
		}
	}

	IEnumerator fire(float waitTime) {
	    yield return new WaitForSeconds(waitTime);
		Instantiate(Resources.Load("Prefabs/EnemyBullet") as GameObject, new Vector3(gameObject.transform.position.x - 1.5f, gameObject.transform.position.y,gameObject.transform.position.z), Quaternion.identity);
		// Each round starts a fresh coroutine and lets the old one end, so shots continue until
		// the object is destroyed, which stops its coroutines.
		StartCoroutine(fire(1f));
	}

	void OnTriggerEnter2D(Collider2D other){
		
		if(other.gameObject.tag == "Player"){
			Destroy(other.gameObject);
			Destroy (gameObject);
		}
		else if(other.gameObject.name == "Bullet(Clone)" || other.gameObject.name == "Missile(Clone)"){
			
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
			Destroy (other.gameObject);
		}
		
		
	}
}
