/*
 * Handles the end-of-stage buttons: Home loads the main menu, Restart spawns the two door-closing
 * prefabs, and Next either moves the stored level forward or goes to the ending.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonPrefabHandler : MonoBehaviour
{
    public GameObject leftDoorClose;
    public GameObject rightDoorClose;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ButtonHomeClicked(){
        SceneManager.LoadScene("mainMenu");
    }

    public void ButtonRestartClicked()
    {
        GameObject leftDoorCloseClone = Instantiate(leftDoorClose);
        // Parenting to the grandparent with worldPositionStays false keeps the prefab's own local
        // position and scale; the right door is placed the same way.
        leftDoorCloseClone.transform.SetParent(transform.parent.parent, false);
        GameObject rightDoorCloseClone = Instantiate(rightDoorClose);
        rightDoorCloseClone.transform.SetParent(transform.parent.parent, false);

    }

    public void ButtonNextClicked(){
        int currentLevel = PlayerPrefs.GetInt(StaticVar.CurrentLevel);
        // Level 8 is the last stage, so Next from it opens the ending. From any other level, for
        // example level 3, the value 4 is saved before the conversation scene loads.
        if (currentLevel == 8)
        {
            SceneManager.LoadScene("EndingStory");
        }
        else{
            PlayerPrefs.SetInt(StaticVar.CurrentLevel, currentLevel + 1);
            SceneManager.LoadScene("tempConversation");
        }
        
    }
}
