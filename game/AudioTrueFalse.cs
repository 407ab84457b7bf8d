/*
 * Plays one answer sound per request. After IsStarted is set, the next Update plays the click clip
 * if Answer is true and the thunder clip if not.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioTrueFalse : MonoBehaviour {
    private bool isStarted = false;
    private bool answer;
    public AudioClip thunder;
    public AudioClip click;
    private AudioSource audioSound;

    public bool IsStarted {
        set {
            this.isStarted = value;
        }
    }

    public bool Answer {
        set {
            this.answer = value;
        }
    }

    // Use this for initialization
    void Start() {
        audioSound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update() {
        if (isStarted) {
            if (answer) {
                audioSound.clip = click;
                audioSound.Play();
            } else {
                audioSound.clip = thunder;
                audioSound.Play();
            }
            // Resetting here limits each request to one sound. Answer keeps its last value between
            // requests.
            isStarted = false;
        }
    }
}
