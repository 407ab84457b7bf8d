/*
 * Toggles pause. Each click first calls the arcade Timer or the story HeartBarStory. It then flips
 * pauseEnabled, sets SetCombo's running flag and swaps the card and question racks with the pause
 * menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseHandler : MonoBehaviour {
    public GameObject cardRack, questionRack, pauseMenu;
    bool pauseEnabled;
    SetCombo sc;

    public void buttonHomeClicked() {
        SceneManager.LoadScene("mainMenu");
    }

    public void buttonPauseClicked() {
        if(PlayerPrefs.GetString(StaticVar.CurrentPlayMode) == "Arcade"){
            Timer timer = GameObject.Find("Timer").GetComponent<Timer>();
            timer.ButtonPauseClicked();
        } else {
            GameObject.Find("PanelHeart").GetComponent<HeartBarStory>().SetIsStartedOrNot();
        }
        
        // pauseEnabled starts false, so the first click pauses and the next resumes.
        if(pauseEnabled) {
            pauseEnabled = false;
            sc.IsStartedOrNot = true;
            cardRack.SetActive(true);
            questionRack.SetActive(true);
            pauseMenu.SetActive(false);
        } else if(!pauseEnabled) {
            pauseEnabled = true;
            sc.IsStartedOrNot = false;
            cardRack.SetActive(false);
            questionRack.SetActive(false);
            pauseMenu.SetActive(true);
        }
    }

    // Use this for initialization
    void Start () {
        // buttonPauseClicked uses sc, so Start must run before the first click.
        sc = GameObject.Find("Combo").GetComponent<SetCombo>();
	}
	
	// Update is called once per frame
	void Update () { 

    }
}
