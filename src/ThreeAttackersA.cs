using UnityEngine;
using System.Collections;

/// <summary>
/// Member of a three-aircraft formation, with its behaviour chosen by GameObject name. A1 and A3
/// veer once after passing x&lt;3, and A2 flies straight.
/// </summary>
public class ThreeAttackersA : MonoBehaviour {
	private int EnemyHealth=3;
	private bool SwitchStarted;
	private bool switched;
	public GameObject AircraftExplosion;

	// Use this for initialization
	void Start () 
	{	
		//Makes the "Universal Attackers" fire
		StartCoroutine(fire(2));		
	}
	
	// Update is called once per frame
	void Update () 
	{	
		// Steps are per frame and not scaled by deltaTime, so this check is what freezes the
		// aircraft while the game is paused.
		if (Time.timeScale != 0)
		{
			//Make Enemies describe paths
			if (gameObject.name == "ThreeAttackersA1" || gameObject.name == "ThreeAttackersA3")
			{
				if (!switched)
				{
					//Makes the enemies go out of center and prepare for describing a path
					if (gameObject.transform.position.x < 3)
						SwitchStarted = true;
					
					// A1 slides down-left until y<=0 and A3 slides up-left until y>=4, both at
					// 0.02 per frame on each axis.
					if(SwitchStarted)
					{
						if (gameObject.name == "ThreeAttackersA1")
						{
							Vector3 pos = gameObject.transform.position;
							if (pos.y > 0)
								gameObject.transform.position = new Vector3(pos.x-0.02f, pos.y-0.02f, pos.z);
							else
							{
								switched = true;
								SwitchStarted=false;
							}
						}else if(gameObject.name == "ThreeAttackersA3")
						{
							Vector3 pos = gameObject.transform.position;
							if (pos.y < 4)
								gameObject.transform.position = new Vector3(pos.x-0.02f, pos.y+0.02f, pos.z);
							else
							{
								switched = true;
								SwitchStarted=false;
							}
						}
						
					}
				}
			}
			//Moves the attacker
			if ((gameObject.name == "ThreeAttackersA2" || (!SwitchStarted)))
			{
				Vector3 pos = gameObject.transform.position;
				gameObject.transform.position = new Vector3(pos.x - 0.05f,pos.y,pos.z);
				if (gameObject.transform.position.x < -10)
					Destroy(gameObject);
			}
		}
	}
	//Function that lets the enemies aircrafts fire during the game
	IEnumerator fire(float waitTime)
	{
		// The first shot comes after 2 s and then one every 2 s. The bullet spawns 1.5 units ahead
		// of the nose, and the chain ends when the object is destroyed.
		yield return new WaitForSeconds(waitTime);
		Instantiate(Resources.Load("Prefabs/EnemyBullet") as GameObject , new Vector3(gameObject.transform.position.x-1.5f,gameObject.transform.position.y,gameObject.transform.position.z), Quaternion.identity);
		StartCoroutine(fire(2));
	}
	//Handles collisions and enemy health
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			Destroy(other.gameObject);
			Destroy(gameObject);
		}
		else if (other.gameObject.name=="Bullet(Clone)" || other.gameObject.name=="Missile(Clone)")
		{
			//Accesing Game attacks health for the player and subtracting it to the enemy's health
			MenuManager menuManager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuManager>();
			if (other.gameObject.name=="Bullet(Clone)")
			{
				// The PlayerPrefs key is the selected fighter's name plus "Gun". A missing key
				// yields 0 damage. With health 3, a gun value of 1 takes three hits.
				int fighterAttack = PlayerPrefs.GetInt(menuManager.FighterNames[menuManager.SelectedFighter-8] + "Gun");
					EnemyHealth = EnemyHealth - fighterAttack;
			} 
			else if (other.gameObject.name == "Missile(Clone)")
			{
				int fighterAttack = PlayerPrefs.GetInt(menuManager.FighterNames[menuManager.SelectedFighter-8] + "Missiles");
					EnemyHealth = EnemyHealth - fighterAttack;
			}
				
			if (EnemyHealth <= 0)
			{
				Destroy(gameObject);
				// Destroy is deferred to the end of the frame, so the position is still readable
				// for the explosion.
				Instantiate(AircraftExplosion, gameObject.transform.position, Quaternion.identity);
			}
			// Every bullet or missile is consumed on contact, whether or not it kills.
			Destroy(other.gameObject);
		}
	}
}
