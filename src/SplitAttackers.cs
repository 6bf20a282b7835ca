/*
 * Enemy aircraft that slides left to x ≤ 6, then flies straight toward an anchor object chosen by
 * its own name, firing an EnemyBullet 1.5 units to its left in world x every 1.5 seconds. Start
 * fixes the heading once, from the spawn position, and Update moves it along that heading. Bullet
 * and missile hits subtract damage read from PlayerPrefs. Touching the top or bottom boundary
 * removes the aircraft and both anchors three seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SplitAttackers : MonoBehaviour {

	public GameObject AircraftExplosion;
	private int EnemyHealth = 3; 
	// Use this for initialization
	private Vector3 _origPos;
	void Start () {
		
		// Any other object name leaves _origPos at Vector3.zero, so the heading is then taken from
		// the world origin.
		if(gameObject.name == "SplitAttackers1"){
			_origPos = GameObject.Find("UpperCenter").transform.position;
		}
		else if(gameObject.name == "SplitAttackers2"){
			_origPos = GameObject.Find("LowerCenter").transform.position;
		}

		Vector3 diff = gameObject.transform.position - _origPos;
		
		if( diff != Vector3.zero)
		{
				// This is the angle in degrees of the vector from the anchor to the aircraft, so
				// local +x points away from the anchor and local left points toward it; for
				// example, diff (3, 3) gives 45°.
				float ang = Mathf.Atan2(diff.y, diff.x)* 180 / Mathf.PI;
				transform.rotation = Quaternion.AngleAxis(ang, Vector3.forward);
		}

		StartCoroutine(fire(1.5f));
	}
	
	// Update is called once per frame
	void Update () {

		if(Time.timeScale != 0){
			Vector3 pos = gameObject.transform.position;
			if(pos.x > 6){
			gameObject.transform.position = new Vector3(pos.x - 0.05f,pos.y,pos.z);
			}
			else
			{
				// Translate works in local space, so after the rotation set in Start the aircraft
				// moves along its heading at 2.5 units per second.
				transform.Translate(Vector3.left * Time.deltaTime * 2.5f);
			}
		}


	
	}

	IEnumerator fire(float waitTime) {
	    yield return new WaitForSeconds(waitTime);
		Instantiate(Resources.Load("Prefabs/EnemyBullet") as GameObject, new Vector3(gameObject.transform.position.x - 1.5f, gameObject.transform.position.y,gameObject.transform.position.z), Quaternion.identity);
		StartCoroutine(fire(1.5f));

	}

	void OnTriggerEnter2D(Collider2D other){

		if(other.gameObject.tag == "Player"){
			Destroy (other.gameObject);
			Destroy(gameObject);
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

		if(other.gameObject.name == "TopCollider" || other.gameObject.name == "BottomCollider"){
			StartCoroutine(DestroyGameObject());
		}
	
	}

	IEnumerator DestroyGameObject(){
		yield return new WaitForSeconds(3f);
		// Destroy takes effect at the end of the frame, so the anchor lookups below still run.
		Destroy(gameObject);
		
		if(GameObject.Find("UpperCenter") != null){
			Destroy(GameObject.Find("UpperCenter"));
		}
		
		if(GameObject.Find("LowerCenter") != null){
			Destroy(GameObject.Find("LowerCenter"));
		}
	}
}
