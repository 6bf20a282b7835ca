/*
 * Controls one member of a three-aircraft squad; each member's role comes from a clone name picked
 * per level in Start, e.g. Level2 uses "4(Clone)", "5(Clone)" and "6(Clone)". All members slide 5
 * units left on entry. After that, the first member spawns a sweeping BossMissile every 2 seconds
 * and the second shoots every 3 seconds. The third repeatedly lowers a missile to y -1, rotates it
 * by the angle from the player, and re-arms 8 seconds later. Below half health the second and
 * third trade heights once; at zero health a member trails smoke and sinks until it explodes below
 * y -2. The static flags are shared by all instances.
 */
using UnityEngine;
using System.Collections;
public class SpecialSquad : MonoBehaviour {
	
	int TotalHealth;
	int MyHealth = 60;
	/// <summary>
	/// Counts up from -5 by 0.05 each frame while the member moves left by the same step. The entry
	/// therefore lasts about 100 frames and covers 5 units.
	/// </summary>
	float entrySlide = -5f;

	string FirstClone = string.Empty;
	string SecondClone = string.Empty;
	string ThirdClone = string.Empty;
	
	bool BottomToTop = true;
	bool MissileFired = false;
	public static bool LaserMissileLoaded = false;
	GameObject MissileGameObject;
	
	bool ObjectDestroyed = false;
	
	GameObject explosion;
		
	/// <summary>
	/// Static: once any member finishes the swap, no member in this or any later squad swaps again,
	/// since this script never resets the flag.
	/// </summary>
	static bool PositionsSwapped = false;
	/// <summary>
	/// Static and shared. It is set when a missile reaches its drop height and cleared again by
	/// SetNextMissile 8 seconds later.
	/// </summary>
	public static bool MissileLoaded = false;
	// Use this for initialization
	void Start () {
		
		GameObject cam = GameObject.FindGameObjectWithTag("MainCamera");

		// If LevelActive matches none of the five levels, all three names stay empty and no member
		// takes a role.
		if(cam.GetComponent<MenuManager>().LevelActive == "Level1")
		{
			FirstClone = "1(Clone)";
			SecondClone = "2(Clone)";
			ThirdClone = "3(Clone)";
		}
		else if(cam.GetComponent<MenuManager>().LevelActive == "Level2")
		{
			FirstClone = "4(Clone)";
			SecondClone = "5(Clone)";
			ThirdClone = "6(Clone)";
		}
		else if(cam.GetComponent<MenuManager>().LevelActive == "Level3")
		{
			FirstClone = "7(Clone)";
			SecondClone = "8(Clone)";
			ThirdClone = "9(Clone)";
		}
		else if(cam.GetComponent<MenuManager>().LevelActive == "Level4")
		{
			FirstClone = "10(Clone)";
			SecondClone = "11(Clone)";
			ThirdClone = "12(Clone)";
		}
		else if(cam.GetComponent<MenuManager>().LevelActive == "Level5")
		{
			FirstClone = "13(Clone)";
			SecondClone = "14(Clone)";
			ThirdClone = "15(Clone)";
		}

		// Keeps the starting health for the half-health swap test.
		TotalHealth  = MyHealth;
		if(gameObject.name == FirstClone)
		{
			LaserMissileLoaded = true;
			StartCoroutine(Laser(2f, 30f));
		}
		if(gameObject.name == SecondClone)
		{
			StartCoroutine(fire(2f));
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {


		if(Time.timeScale != 0)
		{
		
		// During the entry slide the rest of this if-else chain is skipped, so the third member
		// cannot drop missiles yet.
		if(entrySlide < 0f)
		{
			var cp = gameObject.transform.position;           
			gameObject.transform.position = new Vector3(cp.x - 0.05f, cp.y, cp.z);
			entrySlide += 0.05f;
		}
	
		else if (gameObject.name == ThirdClone && !ObjectDestroyed)
		{
			
			// The first pass spawns the missile at the member's position. Later passes lower it
			// 0.05 per frame until it reaches y -1.
			if(!MissileFired)
			{
				MissileFired = true;
				MissileGameObject = Instantiate(Resources.Load("Prefabs/Enemies/Boss2/BossMissile") as GameObject, gameObject.transform.position, Quaternion.identity) as GameObject;
			}
			else if(!MissileLoaded)
			{
				var MissilePosition = MissileGameObject.transform.position;
			
				if(MissilePosition.y > -1)
				{
				MissileGameObject.transform.position = new Vector3(MissilePosition.x, MissilePosition.y - 0.05f, MissilePosition.z);
				}
				else
				{
					// Setting this stops further lowering, and SetNextMissile allows the next
					// spawn 8 seconds later. Aiming happens only on this one frame.
					MissileLoaded = true;
					StartCoroutine(SetNextMissile());
					
					// With no player left, the missile keeps its rotation.
					Vector3 PlayerPosition = GameObject.FindGameObjectWithTag("Player") != null ? GameObject.FindGameObjectWithTag("Player").transform.position : MissileGameObject.transform.position;
					// The difference points from the player to the missile, and Atan2 turns it
					// into degrees about z. For example, a player straight to the left gives a
					// positive x only, which yields an angle of 0.
					Vector3 difference = MissileGameObject.transform.position - PlayerPosition;
					
					 if(difference != Vector3.zero)
					{
				        float angle = Mathf.Atan2(difference.y,  difference.x) * Mathf.Rad2Deg;
				        MissileGameObject.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

					}
					
				}
			}
		}
		
		
		if(!PositionsSwapped)
		{
			
			if(gameObject.name == SecondClone || gameObject.name == ThirdClone)
			{
				// Integer division: 60/2 is 30, so this member moves only while its health is
				// below 30.
				if(MyHealth < (TotalHealth/2))
				{
					var cp = gameObject.transform.position;  
					
					 if(gameObject.name == SecondClone)
					{
						
						// Whichever member crossed the threshold moves itself and its partner by
						// 0.01 per frame. A partner already destroyed is left out.
						if(cp.y > 0f)
						{
							gameObject.transform.position = new Vector3(cp.x, cp.y - 0.01f, cp.z);
							
							if(gameObject.transform.parent.Find(ThirdClone) != null)
							{
								GameObject thirdClone = gameObject.transform.parent.Find(ThirdClone).gameObject;
								Vector3 temp = thirdClone.transform.position;
								thirdClone.transform.position = new Vector3(temp.x, temp.y + 0.01f, temp.z);
							}
							
						}
						else
						{
							PositionsSwapped = true;
						}
							
					}
					if(gameObject.name == ThirdClone)
					{
						
						// The lower member rises to y 5 as the upper one drops to y 0.
						if(cp.y < 5f)
						{
							gameObject.transform.position = new Vector3(cp.x, cp.y + 0.01f, cp.z);
							
							if(gameObject.transform.parent.Find(SecondClone) != null)
							{
								GameObject secondClone = gameObject.transform.parent.Find(SecondClone).gameObject;
								Vector3 temp = secondClone.transform.position;
								secondClone.transform.position = new Vector3(temp.x, temp.y - 0.01f, temp.z);
							}
							
						}
						else
						{
							PositionsSwapped = true;
						}
					}
					
				}
				
			}
			
			
		}
		
		
		
		// A downed member sinks diagonally by 0.01 per axis each frame; starting from y 5, it
		// falls 7 units in about 700 frames before exploding.
		if(ObjectDestroyed)
		{
			Vector3 position = gameObject.transform.position;
			gameObject.transform.position = new Vector3(position.x - 0.01f, position.y - 0.01f, position.z);
			if(position.y < -2f )
			{
				 Instantiate(Resources.Load("Prefabs/Explosion/AircraftExplosion"), gameObject.transform.position, Quaternion.identity);
				Destroy(gameObject);
			}
		}
		
		
		
		}
	}
	
	
	
	
	/// <summary>
	/// The next shot is scheduled 3 seconds later only while the member is still up. A wait already
	/// in progress still fires once after it is downed.
	/// </summary>
	IEnumerator fire (float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		
		Instantiate(Resources.Load("Prefabs/EnemyBulletSS") as GameObject, new Vector3(gameObject.transform.position.x - 1.5f, gameObject.transform.position.y,gameObject.transform.position.z), Quaternion.identity);
		
		if(!ObjectDestroyed)
		{
			StartCoroutine(fire(3f));
		}
		
	}
	
	/// <summary>
	/// Each run spawns a BossMissile, then rotates it by rotationFactor and steps the angle 5
	/// degrees. From 30 the angles run down to -25. At -30 one shot is left unrotated and the
	/// direction flips, so the angles run up from -30 to 25. Another unrotated shot at 30 flips the
	/// direction back.
	/// </summary>
	IEnumerator Laser(float waitTime, float rotationFactor)
	{
		yield return new WaitForSeconds(waitTime);
		
		GameObject LaserGameObject = Instantiate(Resources.Load("Prefabs/Enemies/Boss2/BossMissile") as GameObject, this.gameObject.transform.position, Quaternion.identity) as GameObject;
		if(BottomToTop)
		{
			if(rotationFactor > -30f)
			{
				LaserGameObject.transform.rotation = Quaternion.AngleAxis(rotationFactor, Vector3.forward);
				rotationFactor-=5f;
			}
			else
			{
				BottomToTop = false;
			}
			
		}
		else
		{
			if(rotationFactor <30f)
			{
				LaserGameObject.transform.rotation = Quaternion.AngleAxis(rotationFactor, Vector3.forward);
				rotationFactor+=5f;
			}
			else
			{
				BottomToTop = true;
			}
			
		}

		if(!ObjectDestroyed)
		{
			StartCoroutine(Laser(2f, rotationFactor));
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		
		
		if(other.gameObject.tag == "Player")
		{
			
			Destroy(other.gameObject);
			Destroy(gameObject);
			
		}
	else if(other.gameObject.name == "Bullet(Clone)" || other.gameObject.name == "Missile(Clone)")
		{
			
			
			// The projectile's name is still readable below, because Destroy is deferred to the
			// end of the frame.
			Destroy(other.gameObject);
			
			MenuManager menuManager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuManager>();
			
			if(other.gameObject.name == "Bullet(Clone)") 
			{
			    int Damage = PlayerPrefs.GetInt(menuManager.FighterNames[menuManager.SelectedFighter - 8] + "Gun");
				MyHealth = MyHealth - Damage;
			}
			else if(other.gameObject.name == "Missile(Clone)")
			{
				int Damage = PlayerPrefs.GetInt(menuManager.FighterNames[menuManager.SelectedFighter - 8] + "Missiles");
				MyHealth = MyHealth - Damage;
			}		
			
			
			// The member is not removed here: it gets a Smoke child and the ObjectDestroyed flag,
			// and Update handles the fall and the final explosion.
			if(MyHealth <= 0)
			{
				explosion = Instantiate(Resources.Load("Prefabs/Explosion/Smoke"), this.gameObject.transform.position, Quaternion.identity) as GameObject;
				explosion.transform.parent = this.gameObject.transform;
				
				
				ObjectDestroyed = true;
				
			}
			
			
		}
	}
	
	/// <summary>
	/// Clears both flags after 8 seconds, so the third member's next Update spawns a new missile.
	/// </summary>
	IEnumerator SetNextMissile()
	{
		yield return new WaitForSeconds(8f);
		MissileFired = false;
		MissileLoaded = false;
	}
}
