using UnityEngine;
using UnityEngine.SceneManagement;

public class SettingMenuHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Home loads the main menu by scene name. Resume only removes this overlay.
    /// </summary>
    public void HomeButtonOnClicked()
    {
        SceneManager.LoadScene("mainMenu");
    }

    public void ResumeButtonOnClicked()
    {
        Destroy(gameObject);
    }
}
