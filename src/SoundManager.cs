/*
 * Central audio helper, reached through a static instance property that finds and caches the
 * scene's SoundManager. GetClip maps each SoundType to a clip assigned in the inspector. The
 * PlayPointSound overloads create a throwaway GameObject with its own AudioSource and destroy it
 * after the clip's length. PlayPointSoundForLaser and PlayMapSound instead keep looping sources in
 * fields so they can be stopped later, and changeAudioSourceClip swaps the clip on the shared
 * audioSource. Update watches GameController's static laser flags to stop and clean up the laser
 * loop.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
		
	public AudioSource audioSource;
	/// <summary>
	/// Holds the most recent map source. Each PlayMapSound call replaces it, so StopMapSound
	/// reaches only the latest one.
	/// </summary>
	AudioSource MapAudioSource;
	AudioSource LaserAudioSource;
		
	public AudioClip MenuTrackClip;
	public AudioClip BlastClip;
	public AudioClip FireClip;
	public AudioClip FireTwoClip;
	public AudioClip FireThreeClip;
	public AudioClip FireFourClip;
	public AudioClip FireFiveClip;
	public AudioClip GameOverClip;
	public AudioClip LaserClip;  
	public AudioClip BossDeathClip;
	public AudioClip MedalCollectClip; 
	public AudioClip Map1Clip;
	public AudioClip Map2Clip;
	public AudioClip Map3Clip;
	public AudioClip Map4Clip;
	public AudioClip Map5Clip;
	
	GameObject LaserSoundObject;
	SoundManager.SoundType LaserSoundType;
	
	[HideInInspector]
	public SoundType sountType = SoundManager.SoundType.SoundMenuTrack;
	
	
	/// <summary>
	/// The switch has a case for each of the 16 SoundType values. It returns null only when the
	/// matching clip field is unassigned.
	/// </summary>
	AudioClip GetClip (SoundManager.SoundType type)
	{
		AudioClip tempClip = null;
		switch (type) 
		{
						case SoundManager.SoundType.SoundMenuTrack:
								tempClip = MenuTrackClip;
								break;

						case SoundManager.SoundType.SoundBlast:
								tempClip = BlastClip;
								break;

						case SoundManager.SoundType.SoundFire:
								tempClip = FireClip;
								break;
						
						case SoundManager.SoundType.SoundFireTwo:
								tempClip = FireTwoClip;
								break;
						
						case SoundManager.SoundType.SoundFireThree:
								tempClip = FireThreeClip;
								break;

						case SoundManager.SoundType.SoundFireFour:
								tempClip = FireFourClip;
								break;

						case SoundManager.SoundType.SoundFireFive:
								tempClip = FireFiveClip;
								break;

						case SoundManager.SoundType.SoundGameOver:
								tempClip = GameOverClip;
								break;
						case SoundManager.SoundType.SoundLaser:
								tempClip = LaserClip;
								break;
						case SoundManager.SoundType.SoundBossDeath:
								tempClip = BossDeathClip;
								break;
						case SoundManager.SoundType.SoundMedalCollect:
								tempClip = MedalCollectClip;
								break;
						case SoundManager.SoundType.SoundMap1:
								tempClip = Map1Clip;
								break;
						case SoundManager.SoundType.SoundMap2:
								tempClip = Map2Clip;
								break;
						case SoundManager.SoundType.SoundMap3:
								tempClip = Map3Clip;
								break;
						case SoundManager.SoundType.SoundMap4:
								tempClip = Map4Clip;
								break;
						case SoundManager.SoundType.SoundMap5:
								tempClip = Map5Clip;
								break;

				}
		return tempClip;

	}
	
	

	
	/// <summary>
	/// Positional variant: it places the sound object at pos and plays it without reading the
	/// SoundIsOn preference.
	/// </summary>
	public GameObject PlayPointSound(SoundManager.SoundType type, Vector3 pos)
    {

			AudioClip clip = GetClip(type);
			GameObject soundGameObject = new GameObject("audioclip");
			soundGameObject.transform.position = pos;

			AudioSource asrc = soundGameObject.AddComponent<AudioSource>();
			asrc.clip = clip;
			asrc.Play();

			// The object lives for the clip's length in seconds, so playback finishes before
			// removal.
			GameObject.DestroyObject(soundGameObject, clip.length);
			return soundGameObject;

		

	}
	
	public void changeAudioSourceClip(SoundManager.SoundType type)
	{
		
			audioSource.clip = GetClip(type);
			audioSource.Play();
		
		
	}
	
	
	/// <summary>
	/// Non-positional variant that plays only when SoundIsOn is 1; a missing key reads as 0, which
	/// keeps it silent. The object is still created and timed for destruction when muted.
	/// </summary>
	public GameObject PlayPointSound(SoundManager.SoundType type)
    {
		
		int soundIsOn = PlayerPrefs.GetInt("SoundIsOn");
		
				AudioClip clip = GetClip(type);
				GameObject soundGameObject = new GameObject("audioclip");
				AudioSource asrc = soundGameObject.AddComponent<AudioSource>();
				asrc.clip = clip;

				// Two fire clips get fixed volumes, 0.1 for FireTwoClip and 0.5 for FireClip.
				// Every other clip keeps the AudioSource default.
				if(asrc.clip == FireTwoClip)
				{	
						asrc.volume = 0.1f;
				}

				if(asrc.clip == FireClip)
				{	
						asrc.volume = 0.5f;
				}

				if(soundIsOn == 1)
				{
					asrc.Play();
				}	

				GameObject.DestroyObject(soundGameObject, clip.length);
				return soundGameObject;

		

	}
	
	/// <summary>
	/// Looping sound that Update stops once GameController flags the laser as ended.
	/// LaserSoundType is kept so Update can look up the clip length for cleanup.
	/// </summary>
	public GameObject PlayPointSoundForLaser(SoundManager.SoundType type)
	{
		
		int soundIsOn = PlayerPrefs.GetInt("SoundIsOn");
				LaserSoundType = type;
				AudioClip clip = GetClip(type);

				 // No timed destroy is set here; the looping object lives until Update sees the
				 // laser end. Each call overwrites the laser fields, so only the latest loop can
				 // be stopped.
				 LaserSoundObject = new GameObject("audioclip");
				
				// Kept apart from the public audioSource, so changeAudioSourceClip still plays on
				// the music source.
				LaserAudioSource = LaserSoundObject.AddComponent<AudioSource>();
				LaserAudioSource.clip = clip;
				LaserAudioSource.loop = true;
				
				
			   
				if(soundIsOn == 1)
				{
					LaserAudioSource.Play();
				}	

				
				return LaserSoundObject;
				
				
				
	
	}
	
	/// <summary>
	/// Music loops on its own object, which is not destroyed on a timer and plays only when
	/// SoundIsOn is 1.
	/// </summary>
	public GameObject PlayMapSound(SoundManager.SoundType type)
	{
		
		int soundIsOn = PlayerPrefs.GetInt("SoundIsOn");
				AudioClip clip = GetClip(type);
				GameObject soundGameObject = new GameObject("audioclip");
				MapAudioSource = soundGameObject.AddComponent<AudioSource>();
				MapAudioSource.clip = clip;
				MapAudioSource.loop = true;
				
				if(soundIsOn == 1)
				{
					MapAudioSource.Play();
				}	
				return soundGameObject;
		
		
	}
	
	/// <summary>
	/// Stops playback but leaves the map sound object in the scene.
	/// </summary>
	public void StopMapSound()
	{
		MapAudioSource.Stop();
	}
	
	public enum SoundType
		{
				SoundMenuTrack,
				SoundBlast,
				SoundFire,
				SoundFireTwo,
				SoundFireThree,
				SoundFireFour,
				SoundFireFive,
				SoundGameOver,
				SoundLaser,
				SoundBossDeath,
				SoundMedalCollect,
				SoundMap1,
				SoundMap2,
				SoundMap3,
				SoundMap4,
				SoundMap5
		}
		
	private static SoundManager _instance;

	/// <summary>
	/// On first access, or after the cached object is destroyed (a destroyed Unity object compares
	/// equal to null), this searches the scene again. It returns null if no SoundManager exists.
	/// </summary>
	public static SoundManager instance
	{
			get
			
			{
					if(_instance == null)
					{
							_instance = GameObject.FindObjectOfType<SoundManager>();
							
							return _instance;
					}

					return _instance;
			}
	}
	// Use this for initialization
	void Start () {
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		// Both flags must be set. Clearing them here keeps the block from running again next
		// frame. The source stops at once, and its object is destroyed one clip length later.
		if(GameController.LaserStarted &&  GameController.LaserEnded)
		{
				
				LaserAudioSource.Stop();
				AudioClip clip = GetClip(LaserSoundType);
				GameObject.DestroyObject(LaserSoundObject, clip.length);
				GameController.LaserStarted = false;
				GameController.LaserEnded = false;
				
		}
		
		 
		
		
	}
}
