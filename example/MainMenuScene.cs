/*
 * Build lays out the scene's objects under one root "Canvas", attaches PlayGame to the arcade
 * button and fills each of its prefab fields, and then returns that PlayGame for the host to
 * press. In-scene objects are parented with Child. Prefabs are flagged through EngineHost.Prefab,
 * so Find and the frame loop skip them until Instantiate copies them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds what the main menu scene holds, named as the scripts look it up, with the fields that
/// the inspector would set, and the prefabs PlayGame instantiates.
/// </summary>
public static class MainMenuScene
{
    public static PlayGame Build()
    {
        GameObject canvas = new GameObject("Canvas");
        GameObject arcade = Child("ButtonArcade", canvas);
        arcade.AddComponent<Image>();
        arcade.AddComponent<Button>();
        // PlayGame shares its object with the Button, so Program reads the button's colour through
        // the returned PlayGame.
        PlayGame playGame = arcade.AddComponent<PlayGame>();

        GameObject sceneHandler = Child("SceneHandler", canvas);
        sceneHandler.AddComponent<SceneHandler>();
        sceneHandler.AddComponent<AnimasiTerangGelap>();
        // The doors start inactive, so they get no Start or Update and Find misses them until
        // something activates them.
        playGame.left = Child("PintuKiri", canvas);
        playGame.right = Child("PintuKanan", canvas);
        playGame.left.SetActive(false);
        playGame.right.SetActive(false);

        playGame.lockedPopupPrefab = PopupPrefab("LockedPopup");

        // A prefab's copy is named with "(Clone)" appended, so Program looks for
        // "QuitDialog(Clone)" to see the dialog.
        playGame.quitPrefab = EngineHost.Prefab(new GameObject("QuitDialog"));
        playGame.quitPrefab.AddComponent<QuitMenuHandler>();

        playGame.bgmPrefab = EngineHost.Prefab(new GameObject("Music"));
        playGame.bgmPrefab.AddComponent<MainMenuSoundManager>().door = new AudioClip { name = "door" };
        // Nothing here adds an AudioSource, so this works only if AddComponent attached one
        // through a RequireComponent attribute on MainMenuSoundManager.
        playGame.bgmPrefab.GetComponent<AudioSource>().clip = new AudioClip { name = "menu music" };

        playGame.sfxPrefab = EngineHost.Prefab(new GameObject("Effects"));
        AudioTrueFalse effects = playGame.sfxPrefab.AddComponent<AudioTrueFalse>();
        effects.click = new AudioClip { name = "click" };
        effects.thunder = new AudioClip { name = "thunder" };

        playGame.gphPrefab = EngineHost.Prefab(new GameObject("GameServices"));
        playGame.gphPrefab.AddComponent<ShareToSocialMediaHandler>();

        playGame.animTerangGelapPrefab = EngineHost.Prefab(new GameObject("FadeOverlay"));
        playGame.animTerangGelapPrefab.AddComponent<AnimGelapTerang>();
        return playGame;
    }

    /// <summary>A popup prefab: PopupHandler and its text, typed a letter every 0.05 s.</summary>
    public static GameObject PopupPrefab(string name)
    {
        GameObject popup = EngineHost.Prefab(new GameObject(name));
        PopupHandler handler = popup.AddComponent<PopupHandler>();
        // At 0.05 s a letter, a 20-letter text takes 1 s, which is 60 frames at the default step.
        handler.letterPause = 0.05f;
        // The text child sits under the prefab, so Instantiate copies it and remaps goTextPopup to
        // the copy's own child.
        handler.goTextPopup = Child("TextPopup", popup);
        handler.goTextPopup.AddComponent<Text>();
        return popup;
    }

    public static GameObject Child(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        // A child is inactive whenever its parent is, and it is removed along with its root on a
        // scene load.
        go.transform.SetParent(parent.transform, false);
        return go;
    }
}
