/*
 * Types the teacher's story lines letter by letter, taking one set of lines from the message table
 * by currentLevel (one-based). Start chooses the set: levels 1 to 8 come from the saved current
 * level, while 9 and 10 are the opening speech and the map introduction shown before Level1 is
 * saved. Each tap goes through StopTypeText, which first completes the current line and then moves
 * to the next. After the last line, SkipConversation either unlocks level 1 on the map, loads the
 * level selector, or closes the doors.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TextTyper : MonoBehaviour {

	public GameObject settingMenu;
    public GameObject leftDoorClose;
    public GameObject rightDoorClose;
    private bool isFirst;
    public int currentLevel;
    private int pointerMessage;
    private bool breakTypeMessage;
    private bool switchButton;
    private Text textComp;
    /// <summary>
    /// Seconds between letters; at 0.2, a 38-letter line takes 7.6 seconds.
    /// </summary>
    public float letterPause = 0.2f;
    /// <summary>
    /// Rows 0 to 7 belong to levels 1 to 8, row 8 is the opening speech and row 9 is the map
    /// introduction.
    /// </summary>
    private string[][] message = new string[][]{ new string[] {"This is the shrine of Hiragana Forest.", "But our spirits have forgot their hiragana characters.", "You need to match the romaji with hiragana." },
                                                 new string[] {"I see you’re a good apprentice.", "Your next training is to save all wandering spirits in our garden.","Please do well."},
                                                 new string[] {"Now I can take you to the forest.", "There are some wild spirits here. Please take care of them."},
                                                 new string[] {"I used to meditate below this waterfall. But now the spirits are unsettling. You need to do a good job."},
                                                 new string[] {"The dark spirits presences are too strong in the cave. I can’t enter.","Please take care of yourself."},
                                                 new string[] {"It’s getting dark.", "We need to be quick because the spirits are more restless at night."},
                                                 new string[] {"We must pass this cliff to go to the sacred tree.", "Night is coming down. Be careful, my apprentice."},
                                                 new string[] {"The sacred tree... is dead.","Oh no... My power is gone...","Please save this forest and revive the sacred tree."},
                                                 new string[] {"Welcome.","So you’re the new apprentice. I’m glad you come at the right time.","Our forest spirits are infected by mysterious plague. They lost their names.","Without their names our forest is dying.","Please lend your hand to save the forest spirits."},
                                                 new string[] {"This is the map of our forest.","First, I’ll train you in the shrine. Tap the shrine icon on the map."}};
    GameObject buttonConversation;
    void Start()
    {
        // If ButtonLevel1 is not in the scene, the opening speech plays. On the map, the
        // introduction plays instead, the conversation button is hidden and level 1 becomes
        // current.
        if (!PlayerPrefs.HasKey("Level1"))
        {
            if (GameObject.Find("ButtonLevel1") == null)
            {
                Debug.Log("Masuk textTyper buttonlevel null");
                currentLevel = 9;
            }
            else
            {
                Debug.Log("Masuk textTyper else");
                currentLevel = 10;
                isFirst = true;
                buttonConversation = GameObject.Find("ButtonConv");
                buttonConversation.SetActive(false);
                PlayerPrefs.SetInt(StaticVar.CurrentLevel,1);

            }
        }
        else
        {
            currentLevel = PlayerPrefs.GetInt(StaticVar.CurrentLevel);
            Debug.Log("Masuk textTyper else currentLevel : " + currentLevel);
        }
        textComp = GetComponent<Text>();
        StartCoroutine(TypeText());
    }

    /// <summary>
    /// Sets switchButton only when the whole line has been typed. A tap stops this coroutine,
    /// which ends the typing early.
    /// </summary>
    IEnumerator TypeText(){
        foreach (char letter in message[currentLevel - 1][pointerMessage].ToCharArray()){
            if(breakTypeMessage == false){
            textComp.text += letter;
            yield return new WaitForSeconds(letterPause);
            }
            else{
                yield break;
            }
        }
         switchButton = true;
    }

    public void SkipConversation(){
        if (!PlayerPrefs.HasKey("Level1")){
            // This branch runs in the same case in which Start assigns buttonConversation, so that
            // field is set by the time it is used here.
            if (GameObject.Find("ButtonLevel1") != null){
                Debug.Log("Masuk ke if playerprefs di levelManager");
                // Saving Level1 with 0 stars means the map introduction will not play again on
                // later visits.
                PlayerPrefs.SetInt("Level1", 1);
                PlayerPrefs.SetInt("Level1Stars", 0);
                GameObject.Find("Map Background Fader").SetActive(false);
                GameObject.Find("Image Guru").SetActive(false);
                GameObject.Find("PanelTextConv").SetActive(false);
                buttonConversation.SetActive(true);
                GameObject.Find("GooglePlayHandler").GetComponent<ShareToSocialMediaHandler>().SetAchievementPerStage(0);
            }
            else{
                SceneManager.LoadScene("LevelSelector");
            }
        }
        else{
            GameObject leftDoorCloseClone = Instantiate(leftDoorClose);
            leftDoorCloseClone.transform.SetParent(transform.parent.parent, false);
            GameObject rightDoorCloseClone = Instantiate(rightDoorClose);
            rightDoorCloseClone.transform.SetParent(transform.parent.parent, false);
            // The door prefabs are parented to the grandparent with their local layout kept, and
            // the sound manager is flagged through Ischanged.
            GameObject.Find("SoundManager").GetComponent<MainMenuSoundManager>().Ischanged = true;
        }
    }

    public void StopTypeText(){
        // The first tap while typing stops the coroutine and shows the whole line at once.
        if(switchButton == false){
            StopAllCoroutines();
            breakTypeMessage = true;
            textComp.text = string.Empty;
            if(pointerMessage < message[currentLevel-1].Length){
                textComp.text = message[currentLevel-1][pointerMessage];
            }
        }
        else{
            // A tap after a full line moves on, and a tap past the last line ends the
            // conversation.
            pointerMessage += 1;
            if (pointerMessage < message[currentLevel-1].Length){
            textComp.text = string.Empty;
            breakTypeMessage = false;
            StartCoroutine(TypeText());
            }
            else{
                SkipConversation();
            }
        }
        // Flipping here keeps taps alternating. After advancing, it becomes false while the next
        // line types; after a line is cut short, it becomes true so the next tap advances. A line
        // that finishes by itself has already set it to true.
        switchButton = !switchButton;
    }

    public void SettingButtonOnClicked()
    {

        GameObject settingMenuClone = Instantiate(settingMenu);
        // The menu is parented to the grandparent with its local layout kept.
        settingMenuClone.transform.SetParent(transform.parent.parent, false);
    }
    // Update is called once per frame
    void Update () {
		
	}
}
