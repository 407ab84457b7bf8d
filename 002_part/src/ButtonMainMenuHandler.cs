using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonMainMenuHandler : MonoBehaviour {

	public void StoryButtonOnClicked(){
		SceneManager.LoadScene ("LevelSelector");
	}
	/// <summary>
	/// Has no body yet, so clicking it does nothing.
	/// </summary>
	public void ArcadeButtonOnClicked(){
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
