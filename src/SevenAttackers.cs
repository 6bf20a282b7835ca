/*
 * Drives one enemy aircraft. Update slides it left 0.025 units per unpaused frame and destroys it
 * past x -10. A coroutine fires an enemy bullet after 2 seconds and then every 4 seconds. Trigger
 * contacts either destroy both it and the player, or subtract the player's stored gun or missile
 * damage from its health.
 */
using UnityEngine;
using System.Collections;
public class SevenAttackers : MonoBehaviour {
	
	public GameObject AircraftExplosion;
	/// <summary>
	/// With 2 health, a hit of 2 or more damage destroys it at once, and a damage of 1 takes two
	/// hits.
	/// </summary>
	int EnemyHealth = 2;	
	// Use this for initialization
	void Start () {
		StartCoroutine(fire(2f)); 
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Time.timeScale != 0)
		{
		
		var cp = gameObject.transform.position;           
		gameObject.transform.position = new Vector3(cp.x - 0.025f, cp.y, cp.z);
		
		if(gameObject.transform.position.x < -10){
		
		Destroy(gameObject);
		}
		
		
		}
	}
	
	
	/// <summary>
	/// Each run starts a fresh copy with a 4-second wait, so the 2f passed from Start only sets the
	/// first delay.
	/// </summary>
	IEnumerator fire (float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		Instantiate(Resources.Load("Prefabs/EnemyBullet") as GameObject, new Vector3(gameObject.transform.position.x - 1.5f, gameObject.transform.position.y,gameObject.transform.position.z), Quaternion.identity);
		StartCoroutine(fire(4));
	}
	
	void OnTriggerEnter2D(Collider2D other){
		
		
		if(other.gameObject.tag == "Player")
		{
			
			Destroy(other.gameObject);
			Destroy(gameObject);
			
		}
	else if(other.gameObject.name == "Bullet(Clone)" || other.gameObject.name == "Missile(Clone)")
		{
		
			MenuManager menuManager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuManager>();
			
			
			if(other.gameObject.name == "Bullet(Clone)")
			{
			    // Damage is read from PlayerPrefs under the fighter name at index SelectedFighter
			    // minus 8, plus "Gun". A missing key reads as 0 and leaves health unchanged.
			    int Damage = PlayerPrefs.GetInt(menuManager.FighterNames[menuManager.SelectedFighter - 8] + "Gun");
				EnemyHealth = EnemyHealth - Damage;
			}
			else if(other.gameObject.name == "Missile(Clone)")
			{
				int Damage = PlayerPrefs.GetInt(menuManager.FighterNames[menuManager.SelectedFighter - 8] + "Missiles");
				EnemyHealth = EnemyHealth - Damage;
			}		
			
			
			if(EnemyHealth <= 0)
			{
				// The position is still valid for the explosion, because Destroy only takes effect
				// at the end of the frame.
				Destroy(gameObject);
				Instantiate(AircraftExplosion, this.gameObject.transform.position, Quaternion.identity);
			}
			
			
			// The projectile is removed on every bullet or missile hit, lethal or not.
			Destroy(other.gameObject);
			
		}
	}
}
