/*
 * Pauses and resumes play by toggling the pauseEnabled flag, which freezes game time, mutes audio
 * and hides the card and question packs. The Escape key in Update and a call to myFunction both
 * flip the same flag. While the game is paused, OnGUI draws three centred buttons: Cancel resumes
 * play, and Restart and Exit load other scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


[System.Serializable]
public partial class PauseMenu : MonoBehaviour
{

    /// <summary>
    /// Does the same toggle as the Escape key, but leaves MyButton's tint unchanged.
    /// </summary>
    public virtual void myFunction()
    {
        if (pauseEnabled)
        {
            pauseEnabled = false;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Cursor.visible = true;
            cardRack.active = true;
            questionRack.active = true;
        }
        else if (!pauseEnabled)
        {
            // GameObject.Find only finds active objects, so the packs are looked up here, before
            // they are deactivated. Resuming then reuses these references, because the packs could
            // no longer be found by name once inactive.
            cardRack = GameObject.Find("CardPack");
            questionRack = GameObject.Find("QuestionPack");
            pauseEnabled = true;
            AudioListener.volume = 0;
            // A timeScale of 0 stops scaled time, but Update and OnGUI still run each frame, so
            // Escape and the buttons keep working while paused.
            Time.timeScale = 0;
            Cursor.visible = true;
            cardRack.active = false;
            questionRack.active = false;
        }
    }
    
    /// <summary>
    /// Start is called just before any of the
    /// Update methods is called the first time.
    /// </summary>
    public virtual void Start()
    {
        pauseEnabled = false;
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Cursor.visible = true;
        cardRack.active = true;
        questionRack.active = true;
        TextStyle.normal.textColor = Color.white;
    }
    
    /// <summary>
    /// Update is called every frame, if the
    /// MonoBehaviour is enabled.
    /// </summary>
    public virtual void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            if (pauseEnabled)
            {
                Debug.Log("HELLO");
                pauseEnabled = false;
                Time.timeScale = 1;
                AudioListener.volume = 1;
                Cursor.visible = true;
                cardRack.active = true;
                questionRack.active = true;
                // MyButton is tinted white while running and grey while paused.
                MyButton.image.color = Color.white;
            }
            else if (!pauseEnabled)
            {
                cardRack = GameObject.Find("CardPack");
                questionRack = GameObject.Find("QuestionPack");
                pauseEnabled = true;
                AudioListener.volume = 0;
                Time.timeScale = 0;
                Cursor.visible = true;
                cardRack.active = false;
                questionRack.active = false;
                MyButton.image.color = Color.grey;
            }
        }
    }
    
    public virtual void OnGUI()
    {
        GUI.skin.box.font = pauseMenuFont;
        GUI.skin.button.font = pauseMenuFont;
        if (pauseEnabled)
        {
            // Each button is 500 by 100 and starts 250 left of centre. Tops at centre -150, -50
            // and +50 stack the buttons without gaps; on 1920x1080 they sit at x 710 and y 390,
            // 490 and 590.
            if (GUI.Button(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 150, 500, 100), "<color=white><size=40>Cancel</size></color>"))
            {
                Debug.Log("PENCET PAUSE");
                pauseEnabled = false;
                Time.timeScale = 1;
                AudioListener.volume = 1;
                Cursor.visible = true;
                cardRack.active = true;
                questionRack.active = true;
                MyButton.image.color = Color.white;
            }
            if (GUI.Button(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 50, 500, 100), "<color=white><size=40>Restart</size></color>"))
            {
                SceneManager.LoadScene("training1");
                // timeScale is static and survives scene loads, so it is set back to 1 here;
                // otherwise the loaded scene would start frozen.
                Time.timeScale = 1;
            }
            if (GUI.Button(new Rect(Screen.width / 2 - 250, Screen.height / 2 + 50, 500, 100), "<color=white><size=40>Exit</size></color>"))
            {
                SceneManager.LoadScene("mainMenu");
                Time.timeScale = 1;
                AudioListener.volume = 1;
            }
        }
    }
    
    public PauseMenu()
    {
        // Creates TextStyle here so that Start can set its text colour.
        TextStyle = new GUIStyle();
    }
}
