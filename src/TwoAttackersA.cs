/*
 * Enemy pair whose path depends on the object name: both fly in until x 3, then TwoAttackersA1
 * climbs to y 5, goes left to x 0, drops to y 3 and leaves left, while TwoAttackersA2 drops to y
 * 0, goes left to x 0, rises to y 2 and leaves left. Each leg is one flag, and the else-if chain
 * in Update moves the object only for the first true flag each frame. Firing starts after 1 second
 * and then repeats every 1.5, and hits subtract the selected fighter's stored attack from health.
 */
using UnityEngine;
using System.Collections;

public class TwoAttackersA : MonoBehaviour {
	/// <summary>
	/// Leg flags for A1, at most one true at a time; GoingUpA1 starts true, so the climb is the
	/// first leg after reaching x 3.
	/// </summary>
	private bool MovingLeftA1;
	private bool GoingUpA1 = true;
	private bool GoingDownA1;
	
	/// <summary>
	/// The A2 flags mirror A1 but start with the descent.
	/// </summary>
	private bool GoingDownA2 = true;
	private bool MovingLeftA2;
	private bool GoingUpA2;
	private int EnemyHealth=3;
	public GameObject AircraftExplosion;

	// Use this for initialization
	void Start () 
	{
		// First shot after 1 second; fire itself schedules later shots 1.5 seconds apart.
		StartCoroutine(fire(1));		
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale != 0)
		{
			if (gameObject.name == "TwoAttackersA1")
			{
				//Moves the enemy
				Vector3 pos = gameObject.transform.position;
				// The approach is tested before any flag, so while x is above 3 the object only
				// moves left.
				if (pos.x > 3)
					gameObject.transform.position = new Vector3(pos.x - 0.05f, pos.y, pos.z);
				else if (GoingUpA1)
				{
					if (pos.y < 5)
						gameObject.transform.position = new Vector3(pos.x, pos.y + 0.05f, pos.z);
					else
					{
						// Switching legs on the frame the bound is reached moves nothing that
						// frame.
						GoingUpA1 = false;
						MovingLeftA1 = true;
					}
				}
				else if (MovingLeftA1)
				{
					if (pos.x > 0)
						gameObject.transform.position = new Vector3(pos.x - 0.05f, pos.y, pos.z);
					else
					{
						MovingLeftA1 = false;
						GoingDownA1 = true;
					}
				}
				else if (GoingDownA1)
				{
					if (pos.y > 3)
						gameObject.transform.position = new Vector3(pos.x, pos.y - 0.05f, pos.z);
					else
						GoingDownA1 = false;
				}
				else if  (!GoingUpA1 && !MovingLeftA1 && !GoingDownA1)
				{
					// With every flag false, the object moves left 0.05 per frame and is destroyed
					// once x is at or below -10.
					if (pos.x > -10)
						gameObject.transform.position = new Vector3(pos.x - 0.05f, pos.y, pos.z);
					else
						Destroy (gameObject);
					
				}
			}
			//Moves the second enemy
			else if (gameObject.name == "TwoAttackersA2")
			{
				Vector3 pos = gameObject.transform.position;
				if (pos.x > 3)
				gameObject.transform.position = new Vector3(pos.x - 0.05f, pos.y, pos.z);
				else if (GoingDownA2)
				{
					if (pos.y > 0)
						gameObject.transform.position = new Vector3(pos.x, pos.y - 0.05f, pos.z);
					else
					{
						GoingDownA2 = false;
						MovingLeftA2 = true;
					}
				}
				else if (MovingLeftA2)
				{
					if (pos.x > 0)
						gameObject.transform.position = new Vector3(pos.x - 0.05f, pos.y, pos.z);
					else
					{
						MovingLeftA2 = false;
						GoingUpA2 = true;
					}
				}
				else if (GoingUpA2)
				{
					if (pos.y < 2)
						gameObject.transform.position = new Vector3(pos.x, pos.y + 0.05f, pos.z);
					else
						GoingUpA2 = false;
				}
				else if  (!GoingDownA2 && !MovingLeftA2 && !GoingUpA2)
				{
					if (pos.x > -10)
						gameObject.transform.position = new Vector3(pos.x - 0.05f, pos.y, pos.z);
					else
						Destroy (gameObject);
					
				}
			}
		}
	}
	/// <summary>
	/// Each call waits, spawns an EnemyBullet prefab 1.5 units left of the enemy, then starts a new
	/// copy of itself, so firing repeats until the object is destroyed.
	/// </summary>
	IEnumerator fire(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		Instantiate(Resources.Load("Prefabs/EnemyBullet") as GameObject , new Vector3(gameObject.transform.position.x-1.5f,gameObject.transform.position.y,gameObject.transform.position.z), Quaternion.identity);
		StartCoroutine(fire(1.5f));
	}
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
				// The fighter name comes from index SelectedFighter minus 8; a missing PlayerPrefs
				// key gives 0 damage.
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
				Instantiate(AircraftExplosion, gameObject.transform.position, Quaternion.identity);
			}
			// The player's projectile is destroyed on every hit, whether or not the enemy dies.
			Destroy(other.gameObject);
		}
	}
}
