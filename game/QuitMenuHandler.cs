using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitMenuHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    
    /// <summary>
    /// Cancel removes only this dialog. Application.Quit has no effect in the editor.
    /// </summary>
    public void ButtonCancelOnClicked()
    {
        Destroy(gameObject);
    }

    public void ButtonOKOnClicked()
    {
        Application.Quit();
    }
}
