/*
 * Enemy that flies left until x ≤ 1, then homes in at 3 units per second, first on the player's
 * SuicideAttack child and then, once within 0.1 of it, on the player itself. The entered and
 * straightened flags each switch on once and never reset, so the phases run strictly in that
 * order. Contact with the player destroys both, and player projectiles subtract damage read from
 * PlayerPrefs.
 */
using UnityEngine;

public class SuicideAttackersB : MonoBehaviour {

	// Use this for initialization
	public GameObject AircraftExplosion;
	private int EnemyHealth = 2;
	private bool entered = false;
	private bool straightened = false;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if(Time.timeScale != 0){
			if(!entered){
				Vector3 pos = gameObject.transform.position;
				if(pos.x > 1){
					gameObject.transform.position = new Vector3(pos.x - 0.1f,pos.y,pos.z);
				}
				else
				{
					// The frame that switches phase does not move the aircraft.
					entered = true;
				}
			}
			else
			{
				float speed = 3.0f;
				float step = speed * Time.deltaTime;

				// With no object tagged Player the aircraft holds still; a player without a child
				// named SuicideAttack makes Transform.Find return null here.
				if(GameObject.FindGameObjectWithTag("Player") != null){
					if(Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.Find("SuicideAttack").position) > 0.1f && !straightened)
    				{
       				 	transform.position = Vector3.MoveTowards(transform.position, GameObject.FindGameObjectWithTag("Player").transform.Find("SuicideAttack").position, step);
    				}
					else
					{
						// This is set in the same frame that the check below runs, so switching to
						// chasing the player itself costs no extra frame.
						straightened = true;
					}

					if(straightened){
						transform.position = Vector3.MoveTowards(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position, step);
					}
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
