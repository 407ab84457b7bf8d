/*
 * Plays looping background music that survives scene loads. SetSoundMusicBackgroundStory swaps in
 * another looping clip. Setting Ischanged makes the next Update replace the music with one play of
 * the door clip.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(AudioSource))]
public class MainMenuSoundManager : MonoBehaviour {
    private bool ischanged = false;
    public AudioClip door;
    private AudioSource soundPlay;
    private void Awake ()
    {
        // PlayGame creates this object only when none named "SoundManager" exists, so the
        // persisting copy is not duplicated.
        DontDestroyOnLoad(gameObject);
    }

   //for startup
    void Start()
    {
        soundPlay = GetComponent<AudioSource>();
        soundPlay.loop = true;
        soundPlay.Play();
    }

    public bool Ischanged{
        set{
            this.ischanged = value;
        }
    }

    public void SetSoundMusicBackgroundStory(AudioClip soundNow) {
        soundPlay.clip = soundNow;
        soundPlay.loop = true;
        soundPlay.Play();
    }

    // Update is called once per frame
    void Update () {
        if (ischanged)
        {
            soundPlay.clip = door;
            soundPlay.loop = false;
            soundPlay.Play();
            ischanged = false;
        }
	}
}
