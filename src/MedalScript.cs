using UnityEngine;

public class MedalScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	
	/// <summary>
	/// On player contact, plays the medal sound, adds one medal through the MenuManager on the main
	/// camera, then removes the medal.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="Player"){
			SoundManager.instance.PlayPointSound(SoundManager.SoundType.SoundMedalCollect);
			MenuManager myManager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuManager>();
			myManager.UpdateMedals(1);
			Destroy(gameObject);
		}
	}
	
}
