/*
 * Hides the main-menu button, play-again button and score at start. All three are shown together
 * once 0.5 seconds of frame time have passed, and clearing check then stops the countdown.
 */
using UnityEngine;

public class showButton : MonoBehaviour {

	public GameObject buttonMainMenu;
	public GameObject buttonPlayAgain;
	public GameObject Score;
	float timeLeft = 0.5f;
	bool check = true;

	// Use this for initialization
	void Start () {
		buttonMainMenu.SetActive(false);
		buttonPlayAgain.SetActive(false);
		Score.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (check) {
			if (timeLeft > 0f) {
				timeLeft -= Time.deltaTime;
			} else {
				buttonMainMenu.SetActive(true);
				buttonPlayAgain.SetActive(true);
				Score.SetActive(true);
				check = false;
			}
		}
	}
}
