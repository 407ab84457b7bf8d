/*
 * Drives the main menu. Start checks the saved scores with SavePlayerPrefs and zeroes them if the
 * check fails. It greys the arcade button while arcade is locked, and creates the persistent
 * sound, sound-effect and Google Play handler objects if none exist. Button handlers either fade
 * out through setAnimTerangGelap and load a scene, or open popups under the same parent. Arcade
 * unlocks only when level 4 is unlocked with at least one star.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayGame : MonoBehaviour {
    public GameObject lockedPopupPrefab, gphPrefab, quitPrefab, bgmPrefab, sfxPrefab, left, right, animTerangGelapPrefab;
    public Transform t;
    private SavePlayerPrefs spp;

    /* This function is to showing animation when class is called */
    private IEnumerator setAnimTerangGelap(string LoadSceneName) {
      GameObject animTerangGelapClone = Instantiate(animTerangGelapPrefab);
      animTerangGelapClone.transform.SetParent(transform.parent, false);
      
      yield return new WaitForSeconds(1f);
      SceneManager.LoadScene(LoadSceneName);
    }

    /* This Function is to setup story mode, level pick, credit and guide when buttons with name is clicked */
    public void ButtonStoryClicked() {
        PlayerPrefs.SetString(StaticVar.CurrentPlayMode, "Story");
        // LevelManager uses the same "Level1" key to hide the intro conversation on the level map.
        if (!PlayerPrefs.HasKey("Level1")) {
            StartCoroutine(setAnimTerangGelap("tempConversation"));
        } else {
            StartCoroutine(setAnimTerangGelap("LevelSelector"));
        }
    }

    public void ButtonArcadeOnClicked() {
        // When arcade is unlocked, this plays the door sound, activates left and right, and sets
        // SceneHandler.Check. The play mode is stored in PlayerPrefs for the gameplay scene to
        // read.
        if (PlayerPrefs.GetInt("Level4") == 1 && PlayerPrefs.GetInt("Level4Stars") >= 1) {
            GameObject go = GameObject.Find("SoundManager");
            MainMenuSoundManager sd = go.GetComponent<MainMenuSoundManager>();
            sd.Ischanged = true;
            left.SetActive(true);
            right.SetActive(true);

            // Start the scene
            GameObject fader = GameObject.Find("SceneHandler");
            SceneHandler sh = fader.GetComponent<SceneHandler>();
            sh.Check = true;
            PlayerPrefs.SetString(StaticVar.CurrentPlayMode, "Arcade");
        } else {
            GameObject popup = Instantiate(lockedPopupPrefab);
            popup.transform.SetParent(gameObject.transform.parent, false);
            popup.GetComponent<PopupHandler>().InitializeTextTyper("You need to complete Level 4 to unlock the Arcade mode.");
        }
    }
    
    public void ButtonGuideOnClicked() {
        StartCoroutine(setAnimTerangGelap("GuideMenu"));
    }

    public void ButtonCreditOnClicked() {
        StartCoroutine(setAnimTerangGelap("CreditMenu"));
    }

    public void ButtonQuitOnClicked() {
        GameObject popup = Instantiate(quitPrefab);
        popup.transform.SetParent(transform.parent, false);
    }

    // Use this for initialization
    void Start() {
        spp = new SavePlayerPrefs(StaticVar.MD5Key, new string[] { StaticVar.ScoreEnd, StaticVar.HighScoreKey });
        if (spp.HasBeenEdited()) {
            Debug.Log("Ketauan ngecheat");
            PlayerPrefs.SetString(StaticVar.ScoreEnd, "0");
            PlayerPrefs.SetString(StaticVar.HighScoreKey, "0");
        }
        spp.Save();
        // Same unlock rule as ButtonArcadeOnClicked. Greying the normal colour marks the button as
        // locked, but it stays clickable so the locked popup can show.
        if(PlayerPrefs.GetInt("Level4") == 1 && PlayerPrefs.GetInt("Level4Stars") >= 1){
            //do nothing
        } else {
            Button btn = gameObject.GetComponent<Button>(); 
            ColorBlock cb = btn.colors;
            cb.normalColor = Color.grey;
            Debug.Log(cb.normalColor.r);
            btn.colors = cb;
            Debug.Log(btn.colors.normalColor.r);
        }
        
        // Lookup by name prevents a second copy when the menu reloads, since these objects persist
        // across scenes. The sound manager persists through its own Awake.
        if (GameObject.Find("SoundManager") == null) {
            GameObject bgmManager = Instantiate(bgmPrefab);
            bgmManager.name = "SoundManager";
        }

        if (GameObject.Find("AudioTrueFalse") == null) {
            GameObject goAudioManager = Instantiate(sfxPrefab);
            DontDestroyOnLoad(goAudioManager);
            goAudioManager.name = "AudioTrueFalse";
        }

        if (GameObject.Find("GooglePlayHandler") == null) {
            GameObject goGPH = Instantiate(gphPrefab);
            DontDestroyOnLoad(goGPH);
          goGPH.name = "GooglePlayHandler";
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
