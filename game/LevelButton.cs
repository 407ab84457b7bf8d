/*
 * Shows a level button's earned stars, and on click starts loading its level. Both read
 * PlayerPrefs keys built from the button's label text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class LevelButton : MonoBehaviour, IPointerClickHandler
{
    public Text LevelText;
    public int unlocked;
    public GameObject Star1, Star2, Star3;
    AsyncOperation async;

    public void setLevelScene()
    {
    }

    // Use this for initialization
    void Start () {
	// Stars show cumulatively. A stored count of 2 turns on Star1 and Star2, and only exactly 3
	// turns on Star3.
	if (PlayerPrefs.GetInt("Level"+LevelText.text+"Stars") > 0)
        {
            Debug.Log("masuk bintang1");
            Star1.SetActive(true);
            if(PlayerPrefs.GetInt("Level"+LevelText.text+"Stars") > 1)
            {
                Debug.Log("masuk bintang2");
                Star2.SetActive(true);
                if(PlayerPrefs.GetInt("Level"+LevelText.text+"Stars") == 3)
                {
                    Debug.Log("masuk bintang 3");
                    Star3.SetActive(true);
                }
            }
        }
	}
	
	// Update is called once per frame
	void Update()
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // The level is playable only when key "Level" + label holds 1. The label must parse as an
        // int; e.g. "4" stores 4 as the current level before LoadingBarStory takes over.
        unlocked = PlayerPrefs.GetInt("Level" + LevelText.text);
        if(unlocked == 1)
        {
            PlayerPrefs.SetInt(StaticVar.CurrentLevel, int.Parse(LevelText.text));
            Debug.Log("masuk pointerclick eventData");
            LoadingBarStory loadScreen = GameObject.Find("LoadingHandler").GetComponent<LoadingBarStory>();
            loadScreen.ButtonLevelClicked();
        }
    }
}
