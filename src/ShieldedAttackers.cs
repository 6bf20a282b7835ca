/*
 * One script serves both a shield object and the attackers around it, choosing its behaviour by
 * gameObject.name. While its parent has exactly three children, the object named "Shield" renames
 * parked "ShieldedAttackersA"/"B" to "ShieldedAttackers1"/"2" and spawns a new A/B pair at x 7.
 * The other objects slide in from the right. Attacker 1 then climbs to y 5 and attacker 2 drops to
 * y 0, each moves left to x 5, and both then zigzag leftward between those heights. Only renamed
 * attackers fire. Hits drain either the shield's own counter or an attacker's damage-based health.
 */
using UnityEngine;
using System.Collections;
public class ShieldedAttackers : MonoBehaviour {
	
	public GameObject AircraftExplosion;
	/// <summary>
	/// Each projectile takes one point, and the shield goes only once this drops below zero, so it
	/// absorbs 51 hits.
	/// </summary>
	int MyHealth = 50;
	int EnemyHealth = 2;	
	
	/// <summary>
	/// AllignToZigZag runs first. SetForZigZag takes over once the attacker reaches x 5 at its edge
	/// height, and the two Moving flags pick the zigzag direction, starting downward.
	/// </summary>
	bool AllignToZigZag = true;
	bool SetForZigZag = false;
	bool MovingUpwards = false;
	bool MovingDownwards = true;
	/// <summary>
	/// Ensures the fire coroutine started from Update begins only once per attacker.
	/// </summary>
	bool FireStarted = false;
	void Start () {
		
		// Objects with any of these four names do not start firing here. Attackers begin firing
		// from Update once they carry the name ShieldedAttackers1 or ShieldedAttackers2.
		if(this.gameObject.name != "Shield" && this.gameObject.name != "ShieldedAttackersA" && this.gameObject.name != "ShieldedAttackersB" && this.gameObject.name != "4(Clone)")
		{
		StartCoroutine(fire(1.5f)); 
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeScale != 0)
		{
		
		var cp = gameObject.transform.position;           
		
		
		
		if(gameObject.name == "Shield")
		{
		
			// Spawning keys on the parent having exactly three children. Each new pair adds two
			// more, so the check fails until the child count falls back to three.
			if(this.gameObject.transform.parent.childCount == 3)
			{
				if(this.transform.parent.Find("ShieldedAttackersA") != null)
				{
					// The parked pair is renamed before the replacements take the A/B names, so
					// later Find calls for A and B reach only the new pair.
					this.transform.parent.Find("ShieldedAttackersA").name = "ShieldedAttackers1";
					// ShieldedAttackersB may already have been shot down while parked.
					if(this.transform.parent.Find("ShieldedAttackersB") != null)
						this.transform.parent.Find("ShieldedAttackersB").name = "ShieldedAttackers2";
					
				}
				
				// At x 7 the entry slide no longer applies, and the A/B names match neither zigzag
				// branch, so the new pair stays parked until renamed.
				GameObject newEnemy1 = Instantiate(Resources.Load("Prefabs/Enemies/ShieldedAttackers/4") as GameObject, new Vector3(7f, 3f , -1f), Quaternion.identity) as GameObject;
				newEnemy1.transform.parent = this.gameObject.transform.parent;
				newEnemy1.name = "ShieldedAttackersA";
				
				
				GameObject newEnemy2 = Instantiate(Resources.Load("Prefabs/Enemies/ShieldedAttackers/4") as GameObject, new Vector3(7f, 2f , -1f), Quaternion.identity) as GameObject;
				newEnemy2.transform.parent = this.gameObject.transform.parent;
				newEnemy2.name = "ShieldedAttackersB";
				
				
				
				
			}
			
			
			
		}
		else
		{
			
		
			// Entry slide of 0.05 units per frame, until the object reaches x 7.
			if(gameObject.transform.position.x > 7f)
			{
				gameObject.transform.position = new Vector3(cp.x - 0.05f, cp.y, cp.z);
			}
			else
			{
				if(AllignToZigZag)
				{
					if(gameObject.name == "ShieldedAttackers1")
					{
							
							if(gameObject.transform.position.y < 5)
							{
								gameObject.transform.position = new Vector3(cp.x, cp.y+0.025f, cp.z);
							}
							else if(gameObject.transform.position.x > 5f)
							{
								gameObject.transform.position = new Vector3(cp.x - 0.025f, cp.y, cp.z);
							}
							else
							{
								AllignToZigZag = false;
								SetForZigZag = true;
							}
							
						
					}
					else if (gameObject.name == "ShieldedAttackers2")
					{
						
						if(gameObject.transform.position.y >0)
							{
								gameObject.transform.position = new Vector3(cp.x, cp.y-0.025f, cp.z);
							}
							else if(gameObject.transform.position.x > 5f)
							{
								gameObject.transform.position = new Vector3(cp.x - 0.025f, cp.y, cp.z);
							}
							else
							{
								AllignToZigZag = false;
								SetForZigZag = true;
							}
						
					}
					
					
					
				}
				else if(SetForZigZag)
				{
					
					// Each zigzag frame moves 0.0125 left and 0.025 vertically. A sweep between y
					// 0 and y 5 therefore takes 200 frames and covers 2.5 units of x.
					if(MovingDownwards)
					{
						if(gameObject.transform.position.y > 0f)
						{
							gameObject.transform.position = new Vector3(cp.x - 0.0125f, cp.y-0.025f, cp.z);
						}
						else
						{
							MovingDownwards = false;
							MovingUpwards = true;
						}
					}
					else if(MovingUpwards)
					{
						if(gameObject.transform.position.y < 5f)
						{
							gameObject.transform.position = new Vector3(cp.x - 0.0125f, cp.y+0.025f, cp.z);
						}
						else
						{
							MovingUpwards = false;
							MovingDownwards = true;
						}
					}
					
				}
				
				
			}
			
			// Firing starts on the first frame an attacker carries an active name, whatever
			// movement phase it is in.
			if (gameObject.name == "ShieldedAttackers1" || gameObject.name == "ShieldedAttackers2")
			{
				if(!FireStarted)
				{
					StartCoroutine(fire(1.5f));
					FireStarted = true;
				}
			}
		
			// Only attackers are removed off-screen; the shield branch never checks its position.
			if(gameObject.transform.position.x < -10){
			
			Destroy(gameObject);
			}
		
		}
		
		}
		
	}
	
	
	IEnumerator fire (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		Instantiate(Resources.Load("Prefabs/EnemyBullet") as GameObject, new Vector3(gameObject.transform.position.x - 1.5f, gameObject.transform.position.y,gameObject.transform.position.z), Quaternion.identity);
		// Each shot schedules the next with the same 1.5-second wait, for as long as the object
		// exists.
		StartCoroutine(fire(1.5f));
	}
	
	void OnTriggerEnter2D(Collider2D other){
		
		
		if(other.gameObject.tag == "Player")
		{
			
			Destroy(other.gameObject);
			Destroy(gameObject);
			
		}
	else if(other.gameObject.name == "Bullet(Clone)" || other.gameObject.name == "Missile(Clone)")
		{
		
			// The shield ignores weapon damage: every bullet or missile costs exactly one point.
			if(this.gameObject.name == "Shield")
			{
				
				MyHealth--;
				if(MyHealth < 0)
				{
					Destroy(gameObject);
					// The parent lookup still works after Destroy because destruction is deferred
					// to the end of the frame. This lets a breaking shield promote its parked pair
					// into active attackers.
					if(this.transform.parent.Find("ShieldedAttackersA") != null)
					{
						this.transform.parent.Find("ShieldedAttackersA").name = "ShieldedAttackers1";
						if(this.transform.parent.Find("ShieldedAttackersB") != null)
							this.transform.parent.Find("ShieldedAttackersB").name = "ShieldedAttackers2";
					}
				}
				
				
				
				
			}
			else
			{
			
			MenuManager menuManager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuManager>();
			
			if(other.gameObject.name == "Bullet(Clone)")
			{
			    // This is the same PlayerPrefs damage lookup as for other enemies: the fighter
			    // name at SelectedFighter minus 8, plus "Gun" or "Missiles".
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
				Destroy(gameObject);
				Instantiate(AircraftExplosion, this.gameObject.transform.position, Quaternion.identity);
			}
			
			}
			// The projectile is removed for shield and attacker hits alike.
			Destroy(other.gameObject);
			
		}
	}
}
