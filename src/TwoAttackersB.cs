/*
 * Enemy pair that flies in until x 5 and then zigzags left: it alternates a vertical leg between
 * two heights with a horizontal leg of 1 unit, repeating until it passes x -10 and is destroyed.
 * TwoAttackersB1 swings between y 5 and y 3, starting upward; TwoAttackersB2 swings between y 0
 * and y 2, starting downward. The first shot comes after 2 seconds and later ones every 1.5, and
 * hits subtract the selected fighter's stored attack from health.
 */
using UnityEngine;
using System.Collections;

public class TwoAttackersB : MonoBehaviour 
{
	/// <summary>
	/// Used by both names: true while the 1-unit left leg runs, set whenever a vertical leg ends.
	/// </summary>
	private bool MoveHorizontal;
	private bool GoUpB1 = true;
	private bool GoDownB1;
	
	private bool GoDownB2 = true;
	private bool GoUpB2;
	
	/// <summary>
	/// Distance left on the current horizontal leg; at 0.05 per frame a full leg takes about 20
	/// frames.
	/// </summary>
	private float horizontalLegLeft = 1;
	private int EnemyHealth=3;
	public GameObject AircraftExplosion;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(fire(2));		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Time.timeScale != 0)
		{
			//Makes the enemy go up and down
			if (gameObject.name == "TwoAttackersB1")
			{
				
				Vector3 pos = gameObject.transform.position;
				// Until x is 5 or less, only this approach runs.
				if (pos.x > 5)
					gameObject.transform.position = new Vector3(pos.x - 0.05f,pos.y,pos.z);
				else
				{
					if (!MoveHorizontal)
					{
						if (GoUpB1)
						{
							if (pos.y < 5)
								gameObject.transform.position = new Vector3(pos.x, pos.y + 0.05f, pos.z);
							else
							{
								// Reaching the top reverses the vertical direction and starts a
								// horizontal leg, so the next vertical leg goes down.
								GoUpB1 = false;
								GoDownB1 = true;
								MoveHorizontal = true;
							}
						}
						else if (GoDownB1)
						{
							if (pos.y > 3)
								gameObject.transform.position = new Vector3(pos.x, pos.y - 0.05f, pos.z);
							else
							{
								GoDownB1 = false;
								GoUpB1 = true;
								MoveHorizontal = true;
							}
						}
					}
					else 
					{
						// The leg ends on the frame after the remaining length reaches zero or
						// below; that frame moves nothing, resets the length to 1 and clears
						// MoveHorizontal.
						if (horizontalLegLeft > 0)
						{
							gameObject.transform.position = new Vector3(pos.x - 0.05f, pos.y, pos.z);
							horizontalLegLeft -= 0.05f;
						}
						else
						{
							horizontalLegLeft = 1;
							MoveHorizontal = false;
						}
					}
				}
			}
			//Moves the second enemy
			else if (gameObject.name == "TwoAttackersB2")
			{
				Vector3 pos = gameObject.transform.position;
				if (pos.x > 5)
					gameObject.transform.position = new Vector3(pos.x - 0.05f,pos.y,pos.z);
				else
				{
					if(!MoveHorizontal)
					{
						if (GoDownB2)
						{
							// Example: starting at y 1, B2 descends 20 steps to y 0, moves 1 unit
							// left, then climbs to y 2.
							if (pos.y > 0)
								gameObject.transform.position = new Vector3(pos.x, pos.y - 0.05f, pos.z);
							else
							{
								GoDownB2 = false;
								GoUpB2 = true;
								MoveHorizontal = true;
							}
						}
						else if (GoUpB2)
						{
							if (pos.y < 2)
								gameObject.transform.position = new Vector3(pos.x, pos.y + 0.05f, pos.z);
							else
							{
								GoUpB2 = false;
								GoDownB2 = true;
								MoveHorizontal = true;
							}
						}
					}
					else if (MoveHorizontal)
					{
						if (horizontalLegLeft > 0)
						{
							gameObject.transform.position = new Vector3(pos.x - 0.05f, pos.y, pos.z);
							horizontalLegLeft -= 0.05f;
						}
						else
						{
							horizontalLegLeft = 1;
							MoveHorizontal = false;
						}
					}
				}
			}
			// Runs for both names every frame; each zigzag cycle gains 1 unit left, so the object
			// eventually passes x -10 and is removed here.
			if (gameObject.transform.position.x < -10)
				Destroy(gameObject);
		}
	}

	IEnumerator fire(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		Instantiate(Resources.Load("Prefabs/EnemyBullet") as GameObject , new Vector3(gameObject.transform.position.x-1.5f,gameObject.transform.position.y,gameObject.transform.position.z), Quaternion.identity);
		// Later shots come 1.5 seconds apart; only the first waits the 2 seconds passed from
		// Start.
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
				// Unity defers Destroy to the end of the frame, so the position read on the next
				// line is still the enemy's.
				Destroy(gameObject);
				Instantiate(AircraftExplosion, gameObject.transform.position, Quaternion.identity);
			}
			Destroy(other.gameObject);
		}
	}
}
