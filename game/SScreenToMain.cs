/*
 * Loads the "mainMenu" scene as soon as the animator enters the state this behaviour is attached
 * to.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SScreenToMain : StateMachineBehaviour {
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        SceneManager.LoadScene("mainMenu");
    }
}
