using UnityEngine;

/// <summary>
/// The purpose of a sound manager class is to have an easy place to put all of the sounds in your game.
/// That way PlaySingle and RandomizeSfx can be called from any script
/// and all of the sound clips being used are in one place, which makes it easy to organize and change things later
/// because it's all in one place instead of spread across lots of separate objects.
/// </summary>

//The SoundManager is a singleton, meaning there can only be one SoundManager active at a time.
//That way, whenever a script references "SoundManager.instance" it will always be the correct one automatically.
public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// The first SoundManager to run Awake becomes the instance, and any later one destroys its
	/// whole GameObject.
	/// </summary>
	public static SoundManager instance = null;		//Allows other scripts to call functions from SoundManager.				

	public AudioSource efxSource; //Drag a reference to the audio source which will play the sound effects.
	public AudioSource efxSource2; //Drag a reference to the audio source which will play the sound effects.
	public AudioSource efxEnemies; //Drag a reference to the audio source which will play the sound effects.
	public AudioSource efxAnimals; //Drag a reference to the audio source which will play the sound effects.
	public AudioSource musicSource; //Drag a reference to the audio source which will play the music.
	public AudioSource efxCollectables; //Drag a reference to the audio source which will play the sound effects.
	/// <summary>
	/// The float Random.Range includes both ends, so pitch varies by up to 5% around normal with
	/// these defaults.
	/// </summary>
	public float lowPitchRange = .95f;			//The lowest a sound effect will be randomly pitched.
	public float highPitchRange = 1.05f;		//The highest a sound effect will be randomly pitched.



	//Awake is always called before any Start functions
	void Awake ()
	{

		//Check if there is already an instance of SoundManager
		if (instance == null)
			//if not, set it to this.
			instance = this;
		//If instance already exists:
		else if (instance != null)
			//Destroy this, this enforces our singleton pattern so there can only be one instance of SoundManager.
			Destroy (gameObject);	
	}
	
	//Used to play single sound clips.
	public void PlaySingle(AudioClip clip)
	{
        	//Set the clip of our efxSource audio source to the clip passed in as a parameter.
			efxSource.clip = clip;
		
			//Play the clip.
			efxSource.Play ();
	}

	/// <summary>
	/// Play replaces whatever clip this source is playing. Rapid calls cut off the previous sound.
	/// </summary>
	public void PlaySingle2(AudioClip clip2)
	{
        	//Set the clip of our efxSource audio source to the clip passed in as a parameter.
			efxSource2.clip = clip2;
		
			//Play the clip.
			efxSource2.Play ();
	}

    public void PlaySingle3(AudioClip clip3)
	{
			efxEnemies.clip = clip3;

			efxEnemies.Play ();
	}

    //Used to play single sound clips.
	public void PlaySingle4(AudioClip clip4)
	{
        	//Set the clip of our efxSource audio source to the clip passed in as a parameter.
			efxAnimals.clip = clip4;
			// PlayOneShot plays the clip passed in whatever the source's clip is set to. Repeated
			// calls overlap instead of cutting each other off.
			efxAnimals.PlayOneShot(clip4);
	}

	public void PlaySingle5(AudioClip clip5)
	{
			efxCollectables.clip = clip5;
    	efxCollectables.PlayOneShot(clip5);
	}

	//RandomizeSfx chooses randomly between various audio clips and slightly changes their pitch.
	public void RandomizeSfx (params AudioClip[] clips)
	{
		//Generate a random number between 0 and the length of our array of clips passed in.
		int randomIndex = Random.Range(0, clips.Length);

		//Choose a random pitch to play back our clip at between our high and low pitch ranges.
		float randomPitch = Random.Range(lowPitchRange, highPitchRange);

		//Set the pitch of the audio source to the randomly chosen pitch.
		efxSource.pitch = randomPitch;
		
		//Set the chosen audio clip to the clip at our randomly chosen index.
		efxSource.clip = clips[randomIndex];
		
		//Play the clip.
		efxSource.Play();
	}

	public void RandomizeSfx2 (params AudioClip[] clips)
	{
		//Generate a random number between 0 and the length of our array of clips passed in.
		int randomIndex = Random.Range(0, clips.Length);

		//Choose a random pitch to play back our clip at between our high and low pitch ranges.
		float randomPitch = Random.Range(lowPitchRange, highPitchRange);

		//Set the pitch of the audio source to the randomly chosen pitch.
		efxSource2.pitch = randomPitch;
		
		//Set the chosen audio clip to the clip at our randomly chosen index.
		efxSource2.clip = clips[randomIndex];
		
		//Play the clip.
		efxSource2.Play();
	}


    public void RandomizeEnemies (params AudioClip[] clips)
	{
		//Generate a random number between 0 and the length of our array of clips passed in.
		int randomIndex = Random.Range(0, clips.Length);

		//Choose a random pitch to play back our clip at between our high and low pitch ranges.
		float randomPitch = Random.Range(lowPitchRange, highPitchRange);

		//Set the pitch of the audio source to the randomly chosen pitch.
		efxEnemies.pitch = randomPitch;
		
		//Set the chosen audio clip to the clip at our randomly chosen index.
		efxEnemies.clip = clips[randomIndex];
		
		//Play the clip.
		efxEnemies.Play();
	}

  
      public void RandomizeAnimals (params AudioClip[]  clips)
	{
		//Generate a random number between 0 and the length of our array of clips passed in.
		int randomIndex = Random.Range(0, clips.Length);

		//Choose a random pitch to play back our clip at between our high and low pitch ranges.
		float randomPitch = Random.Range(lowPitchRange, highPitchRange);


		//Set the pitch of the audio source to the randomly chosen pitch.
		efxAnimals.pitch = randomPitch;
		
		//Set the chosen audio clip to the clip at our randomly chosen index.
		efxAnimals.clip = clips[randomIndex];
		
		//Play the clip.
		efxAnimals.PlayOneShot(clips[randomIndex]);
	}


      public void RandomizeCollectables (params AudioClip[]  clips)
	{
		//Generate a random number between 0 and the length of our array of clips passed in.
		int randomIndex = Random.Range(0, clips.Length);

		//Choose a random pitch to play back our clip at between our high and low pitch ranges.
		float randomPitch = Random.Range(lowPitchRange, highPitchRange);


		//Set the pitch of the audio source to the randomly chosen pitch.
		efxCollectables.pitch = randomPitch;
		
		//Set the chosen audio clip to the clip at our randomly chosen index.
		efxCollectables.clip = clips[randomIndex];
		
		//Play the clip.
		efxCollectables.PlayOneShot(clips[randomIndex]);
	}
}
