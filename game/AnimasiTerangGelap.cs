/*
 * Waits until something sets IsChanged to true, then counts down one second of frame time and
 * loads the "mainMenu" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AnimasiTerangGelap : MonoBehaviour {
    private bool isChanged = false;
    private float timeLeft = 1.0f;

    public bool IsChanged {
        set {
            this.isChanged = value;
        }
    }

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update () {
        if (isChanged) {
            if (timeLeft > 0) {
                timeLeft -= Time.deltaTime;
            } else {
                // Clearing the flag first keeps later frames from calling LoadScene again.
                isChanged = false;
                SceneManager.LoadScene("mainMenu");
            }
        }
    }
}
