/*
 * Enemy aircraft that moves left each frame and, once past x 4, also sinks until below y 0, firing
 * an enemy bullet every 2 seconds. Update drives movement, a self-restarting coroutine drives
 * firing, and OnTriggerEnter2D subtracts the selected fighter's stored attack from health.
 */
using UnityEngine;
using System.Collections;

public class ThreeAttackersB : MonoBehaviour {
	private int EnemyHealth=3;
	/// <summary>
	/// Set once y drops below 0; after that the enemy only moves left.
	/// </summary>
	private bool CameDown;
	public GameObject AircraftExplosion;
	
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(fire(2));		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Skips movement while time scale is zero; WaitForSeconds in the fire coroutine also
		// stalls then.
		if (Time.timeScale != 0)
		{
			//Makes the enemy move
			Vector3 pos = gameObject.transform.position;
			gameObject.transform.position = new Vector3(pos.x-0.025f, pos.y, pos.z);
			// Re-read so the checks below use the moved position.
			pos = gameObject.transform.position;
			if (gameObject.transform.position.x < -10)
				Destroy(gameObject);
			
			//Once the enemy has moved to an specific position, it goes down
			if (pos.x < 4 && !CameDown)
			{
				// The y test uses the position read before this step, so the descent ends one step
				// below 0.
				gameObject.transform.position = new Vector3(pos.x, pos.y-0.025f, pos.z);
				if (pos.y < 0)
					CameDown = true;
			}
		}
	}

	IEnumerator fire(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		Instantiate(Resources.Load("Prefabs/EnemyBullet") as GameObject , new Vector3(gameObject.transform.position.x-1.5f,gameObject.transform.position.y,gameObject.transform.position.z), Quaternion.identity);
		StartCoroutine(fire(2));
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
				// A missing PlayerPrefs key gives 0 and so no damage.
				int fighterAttack = PlayerPrefs.GetInt(menuManager.FighterNames[menuManager.SelectedFighter-8] + "Gun");
					EnemyHealth = EnemyHealth - fighterAttack;
			} 
			else if (other.gameObject.name == "Missile(Clone)")
			{
				int fighterAttack = PlayerPrefs.GetInt(menuManager.FighterNames[menuManager.SelectedFighter-8] + "Missiles");
					EnemyHealth = EnemyHealth - fighterAttack;
			}
				
			// Example: health 3 and a gun value of 2 leave 1 after one bullet and -1 after two,
			// which destroys the enemy.
			if (EnemyHealth <= 0)
			{
				Destroy(gameObject);
				Instantiate(AircraftExplosion, gameObject.transform.position, Quaternion.identity);
			}
			Destroy(other.gameObject);
		}
	}
}
