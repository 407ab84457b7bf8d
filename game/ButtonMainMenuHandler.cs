using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonMainMenuHandler : MonoBehaviour {

	public void StoryButtonOnClicked(){
		SceneManager.LoadScene ("LevelSelector");
	}
	public void ArcadeButtonOnClicked(){
		PlayerPrefs.SetString (StaticVar.CurrentPlayMode, "Arcade");
		SceneManager.LoadScene ("training1");
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
