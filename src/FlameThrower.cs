using UnityEngine;

public class FlameThrower : MonoBehaviour {



	// Use this for initialization
	void Start() {
	
	}
	
	// Update is called once per frame
	void Update() {
	
	}

	/// <summary>
	/// Particles hit the player's child collider, so the tag is read from its parent; anything hit
	/// needs a parent.
	/// </summary>
	void OnParticleCollision(GameObject other){
			if(other.transform.parent.gameObject.tag=="Player"){
				Destroy(other.transform.parent.gameObject);
			}
	}
}
