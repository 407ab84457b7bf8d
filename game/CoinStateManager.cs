/*
 * When the attached animator state exits in Arcade mode, shows the current score zero-padded to
 * six digits, so 420 appears as 000420.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinStateManager : StateMachineBehaviour {

	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (PlayerPrefs.GetString (StaticVar.CurrentPlayMode) == "Arcade") {
			GameObject gameObject = GameObject.Find ("Score");
			SetScore setScore = gameObject.GetComponent<SetScore> ();
			gameObject.GetComponent<Text> ().text = setScore.getScore ().ToString ().PadLeft (6, '0');
		}
	
	}
}
