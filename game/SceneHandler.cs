using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the "training1" scene 0.25 s after Check is set.
/// </summary>
public class SceneHandler : MonoBehaviour
{
    bool check;
    float timeLeft = 0.25f;
    public bool Check { set => check = value; }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (check)
        {
            // timeLeft is never reset, so an instance loads the scene only once.
            if (timeLeft > 0)
            {
                timeLeft -= Time.deltaTime;
                Debug.Log(timeLeft);
            }
            else
            {
                check = false;
                SceneManager.LoadScene("training1");

            }
        }
    }
}
