/*
 * Enemy with two health points whose flight path is described on the class. Contact with the
 * player destroys both, and player bullets or missiles subtract damage read from PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// Flies left until x ≤ 1, then moves in y by 0.1 per frame toward 2.1 or 2.9. Once at or between
/// them, within half a step, it resumes flying left.
/// </summary>
public class SuicideAttackersA : MonoBehaviour {

	// Use this for initialization
	public GameObject AircraftExplosion;
	/// <summary>
	/// With EnemyHealth at 2, a fighter whose stored Gun damage is 1 needs two bullet hits, while a
	/// damage of 2 or more kills in one hit.
	/// </summary>
	private int EnemyHealth = 2; 
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Time.timeScale != 0){
			Vector3 pos = gameObject.transform.position;
			
			if(pos.x > 1){
				gameObject.transform.position = new Vector3(pos.x - 0.1f,pos.y,pos.z);
				if(gameObject.transform.position.x < -10)
				{
					Destroy(gameObject);
				}
			}
			else if(pos.y > 2.05f && pos.y < 2.95f){
				gameObject.transform.position = new Vector3(pos.x - 0.1f,pos.y,pos.z);
				if(gameObject.transform.position.x < -10)
				{
					Destroy(gameObject);
				}
			}
			else if(pos.y > 2.9f){
				gameObject.transform.position = new Vector3(pos.x ,pos.y - 0.1f ,pos.z);
				if(gameObject.transform.position.x < -10)
				{
					Destroy(gameObject);
				}
			}
			else if(pos.y < 2.1f){
				// Edge values fall through to a step: y = 2.95 is outside the band and steps down
				// to 2.85, and y = 2.05 steps up to 2.15.
				gameObject.transform.position = new Vector3(pos.x ,pos.y + 0.1f,pos.z);
				if(gameObject.transform.position.x < -10)
				{
					Destroy(gameObject);
				}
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
