using UnityEngine;

/// <summary>
/// Plays the menu track on this object's AudioSource while SoundIsOn is 1 and keeps it silent while
/// it is 0. It starts from the saved setting, on where nothing is saved yet.
/// </summary>
public class AudioSourceGameObject : MonoBehaviour {

	public int SoundIsOn = 1;
	private AudioSource MenuTrack;

	void Start () {
		MenuTrack = gameObject.GetComponent<AudioSource>();
		SoundIsOn = PlayerPrefs.GetInt("SoundIsOn", 1);
	}

	// Update is called once per frame
	void Update () {
		if (SoundIsOn == 1 && !MenuTrack.isPlaying)
			MenuTrack.Play();
		else if (SoundIsOn != 1 && MenuTrack.isPlaying)
			MenuTrack.Stop();
	}
}
