/*
 * Starts a level when its object is clicked, taking the level number from the last character of
 * the object's name.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ButtonLevelOnClick : MonoBehaviour, IPointerClickHandler {
    public void OnPointerClick(PointerEventData eventData) {
        string clickedName = gameObject.name;
        // Only one digit is read, e.g. "ButtonLevel3" gives '3', and the level loads only when key
        // "Level3" holds 1.
        char level = clickedName[clickedName.Length - 1];
        if (PlayerPrefs.GetInt("Level" + level) == 1) {
            PlayerPrefs.SetInt(StaticVar.CurrentLevel, int.Parse(level.ToString()));
            SceneManager.LoadScene("tempConversation");
        }
    }
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
