/*
 * Keeps one persistent sound player that survives scene loads, and exposes its clips through
 * static fields. It plays clips, stops them, mutes by setting the volume to zero, and can play a
 * clip at a random pitch.
 */
using System;
using UnityEngine;

public class MusicPlayer : MonoBehaviour {

	public AudioSource musicSource; //Drag a reference to the audio source which will play the music.

	public static MusicPlayer Instance {get{ return instance;}}
	private static MusicPlayer instance;

	private bool muted;
	
	public AudioClip button;
	public AudioClip addStat;

	public static AudioClip Button;
	public static AudioClip AddStat;

	public float lowPitchRange = .95f;
	public float highPitchRange = 1.05f;
    
	void Awake () {
        if (instance != null && instance != this)
        {
            // A duplicate destroys its own GameObject, so only the first player persists across
            // scenes.
            Destroy(this.gameObject);
            return;
        }
		
        instance = this;
		
		efxSource = GetComponent<AudioSource> ();
		Button = button;
		AddStat = addStat;
		DontDestroyOnLoad(gameObject);

	}
	
	public void PlaySingle (AudioClip clip) {
		// A clip that is already playing is not interrupted; the request is dropped.
		if (efxSource.isPlaying == false)
		{
			efxSource.clip = clip;
			efxSource.Play ();
		}
	}

	public void StopSong ()
	{
		efxSource.Stop();
	}

	public void mute() {
		// Muting toggles between volume 0 and 1, so each call reverses the previous one.
		muted = !muted;
		if (muted) { 
			efxSource.volume = 0;
		}
		else {
			efxSource.volume = 1;
		}
	}

	private static AudioSource efxSource = null;

	public void RandomizeSfx (AudioClip clip) {
		float randomPitch = UnityEngine.Random.Range (lowPitchRange, highPitchRange);
		
		// The random pitch stays on the source, so later PlaySingle calls also use it.
		efxSource.pitch = randomPitch;
		efxSource.clip = clip;
		efxSource.Play ();
	}
}
