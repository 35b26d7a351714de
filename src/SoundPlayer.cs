/*
 * Keeps one persistent sound-effects player and exposes its clips as static fields, so other
 * scripts can pass SoundPlayer.Buy and similar without holding a reference to this object. Muting
 * toggles the volume between 0 and 1 and swaps the sound button's icon through the image
 * controller.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SoundPlayer : MonoBehaviour {

	public AudioSource musicSource; //Drag a reference to the audio source which will play the music.

	public static SoundPlayer Instance {get{ return instance;}}
    private static SoundPlayer instance;

    private bool muted;
    public ImageController imageController;
    public Image Sound;

    public AudioClip free;
    public AudioClip buy;
    public AudioClip feed;
    public AudioClip tap;
    public AudioClip tapcat;
    public AudioClip work;

    public static AudioClip Free;
    public static AudioClip Buy;
    public static AudioClip Feed;
    public static AudioClip Tap;
    public static AudioClip Tapcat;
    public static AudioClip Work;

    public float lowPitchRange = .95f;
    public float highPitchRange = 1.05f;
    
    void Awake () {
        // Only the first instance is kept. Later copies destroy their own GameObject before
        // copying their clips.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
		
        instance = this;
		
		efxSource = GetComponent<AudioSource> ();

        // The static clips are filled only in Awake. Until this object wakes, they are null.
        Free = free;
        Buy = buy;
        Feed = feed;
        Tap = tap;
        Tapcat = tapcat;
        Work = work;

        DontDestroyOnLoad(gameObject);

    }
	
	/// <summary>
	/// Setting a new clip and calling Play cuts off any sound already playing.
	/// </summary>
	public void PlaySingle (AudioClip clip) {
        efxSource.clip = clip;
        efxSource.Play ();
	}

	public void StopSong ()
	{
		efxSource.Stop();
	}

	public void mute() {
		muted = !muted;
		GameValues.SoundOn = !muted;
		if (muted) { 
			efxSource.volume = 0;
		}
		else {
			efxSource.volume = 1;
		}
        // Updating the icon here keeps it matched to the muted state after every toggle.
        checkButtons();
	}

    public void checkButtons() {
        // checkButtons needs Sound and imageController to be assigned in the inspector.
        if (muted) {
            Sound.sprite = imageController.getSoundOff();
        }
        else {
            Sound.sprite = imageController.getSoundOn();
        }
    }
 
	/// <summary>
	/// The source is static and is set in Awake, so the play and mute methods only work after Awake
	/// has run.
	/// </summary>
	private static AudioSource efxSource = null;

	public void RandomizeSfx (AudioClip clip) {
		float randomPitch = UnityEngine.Random.Range (lowPitchRange, highPitchRange);
		
		// The random pitch stays on the source afterwards, so later PlaySingle calls keep it.
		efxSource.pitch = randomPitch;
		efxSource.clip = clip;
		efxSource.Play ();
	}
}
