/*
 * When the attached animator state exits, loads training1 in Arcade mode and StoryMode for any
 * other play mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DoorEndMenuStateManager : StateMachineBehaviour {

	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (PlayerPrefs.GetString (StaticVar.CurrentPlayMode) == "Arcade") {
			SceneManager.LoadScene ("training1");
		} else {
			SceneManager.LoadScene ("StoryMode");
		}
	
	}
}
