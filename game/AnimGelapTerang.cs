using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Removes its own GameObject about one second after it starts, so a fade overlay is present only
/// for that second.
/// </summary>
public class AnimGelapTerang : MonoBehaviour {
    private float timeLeft = 1.0f;

    // Use this for initialization
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        if (timeLeft > 0) {
            timeLeft -= Time.deltaTime;
        } else {
            // Destroy is called once the countdown passes zero; timeLeft is not reset.
            Destroy(gameObject);
        }
    }
}
