using UnityEngine;
using System.Collections;

public class OneJetCollider : MonoBehaviour {
	/// <summary>
	/// This flag keeps a single DelayedFire chain running while the player stays inside the
	/// trigger.
	/// </summary>
	bool triggerStay;
	// The DelayedFire chain that runs now, stopped when the player enters again.
	Coroutine FireRoutine;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "Player" && triggerStay == false) {
			if (FireRoutine != null)
				StopCoroutine (FireRoutine);
			FireRoutine = StartCoroutine (DelayedFire());
			triggerStay = true;
		}
	}

	void fire(){
		Instantiate ((GameObject)Resources.Load ("Prefabs/EnemyBullet"), new Vector3 (gameObject.transform.position.x - 1.5f, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.identity);
	}
	/// <summary>
	/// Fires at once, then once a second. After the player exits, the chain ends at the next check.
	/// </summary>
	IEnumerator DelayedFire(){
		fire ();
		yield return new WaitForSeconds (1);
        if(triggerStay == true)
		    FireRoutine = StartCoroutine (DelayedFire());
	}

	void OnTriggerExit2D(Collider2D other) {
		if (other.gameObject.tag == "Player" && triggerStay == true) {
			triggerStay = false;
		}
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player") {
			float speed = 3f;
			float step = speed * Time.deltaTime;
			Vector3 playerPos = GameObject.FindGameObjectWithTag ("Player").transform.position;
			// The parent is moved toward the player's y at 3 units per second with x unchanged.
			transform.parent.position = Vector3.MoveTowards(transform.parent.position, new Vector3(transform.parent.position.x, playerPos.y, transform.parent.position.z), step);
		}
	}
}
