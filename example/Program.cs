// The start: does the host's part for the game's first screen, the main menu. It builds what the
// scene holds, runs frames, presses the menu buttons named on the command line in order (Story,
// Arcade, Guide, Credit, Quit) and prints the game's log and the scene that opens.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static int Main(string[] args)
    {
        PlayGame menu = OpenMainMenu();
        // Color.grey has r 0.5 and white has 1, so any red below 1 prints as grey.
        Console.WriteLine("Arcade button colour: " + (menu.GetComponent<Button>().colors.normalColor.r < 1f ? "grey" : "white"));
        // Find sees only active objects in the scene, so "created" means a script made such an
        // object during OpenMainMenu's half second.
        foreach (string name in new[] { "SoundManager", "AudioTrueFalse", "GooglePlayHandler" })
        {
            Console.WriteLine(name + ": " + (GameObject.Find(name) != null ? "created" : "missing"));
        }
        Console.WriteLine("Music playing: " + GameObject.Find("SoundManager").GetComponent<AudioSource>().isPlaying);

        // Holds the last popup text printed, so each longer prefix of the typed text prints once
        // as the letters appear.
        string typed = "";
        foreach (string button in args)
        {
            Console.WriteLine("> " + button);
            switch (button)
            {
                case "Story": menu.ButtonStoryClicked(); break;
                case "Arcade": menu.ButtonArcadeOnClicked(); break;
                case "Guide": menu.ButtonGuideOnClicked(); break;
                case "Credit": menu.ButtonCreditOnClicked(); break;
                case "Quit": menu.ButtonQuitOnClicked(); break;
                default:
                    Console.Error.WriteLine("Unknown button " + button + ": use Story, Arcade, Guide, Credit or Quit.");
                    // An unknown name ends the run, and any buttons after it are not pressed.
                    return 2;
            }
            // At most 180 frames, which is 3 s at 1/60 s each. The loop stops early once a load
            // has switched the active scene away from mainMenu.
            for (int frame = 0; frame < 180 && SceneManager.GetActiveScene().name == "mainMenu"; frame++)
            {
                EngineHost.RunFrame();
                GameObject popup = GameObject.Find("LockedPopup(Clone)");
                string text = popup == null ? "" : popup.GetComponent<PopupHandler>().goTextPopup.GetComponent<Text>().text;
                if (text != "" && text != typed) Console.WriteLine("Popup: " + (typed = text));
            }
            if (GameObject.Find("QuitDialog(Clone)") != null) Console.WriteLine("Quit dialog open");
            if (SceneManager.GetActiveScene().name != "mainMenu")
            {
                Console.WriteLine("Scene opened: " + SceneManager.GetActiveScene().name);
                // The load removed every object whose root is neither a prefab nor kept, so the
                // menu is rebuilt for the next button.
                menu = OpenMainMenu();
            }
        }
        return 0;
    }

    static PlayGame OpenMainMenu()
    {
        // LoadScene only queues the load. The next frame's end then removes unkept objects and
        // sets the name, so Build must come after that frame or its objects would be removed.
        SceneManager.LoadScene("mainMenu");
        EngineHost.RunFrame();
        PlayGame menu = MainMenuScene.Build();
        // 30 frames let the scripts run Awake and Start and begin their coroutines before any
        // button is pressed.
        EngineHost.RunSeconds(0.5f);
        return menu;
    }
}
