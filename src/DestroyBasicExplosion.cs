using UnityEngine;
using System.Collections;

public class DestroyBasicExplosion : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (DestroyGameObject ());
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Removes the explosion 3 seconds after it spawns. The wait pauses while timeScale is 0.
	/// </summary>
	IEnumerator DestroyGameObject ()
	{
		yield return new WaitForSeconds (3f);
		Destroy (gameObject);
	}

}
