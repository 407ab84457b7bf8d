/*
 * Tests the main menu's PlayGame buttons and start-up, each reached through GameTest.FromMainMenu.
 * They cover the managers the menu creates once and keeps, and the story, arcade and quit flows
 * with their fades, popups and doors. They also cover the score checksum, which the menu, the end
 * menu and the arcade timer each check, setting both scores to "0" when it fails. Progress is held
 * in PlayerPrefs keys such as "Level1" and "Level4Stars", which the tests set directly to unlock
 * paths.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void StartCreatesTheKeptManagersOnceGreysArcadeAndKeepsCheckedScores()
    {
        // Both scores are saved together with a matching checksum, so start-up leaves them as they
        // are.
        PlayerPrefs.SetString(StaticVar.ScoreEnd, "40");
        PlayerPrefs.SetString(StaticVar.HighScoreKey, "90");
        Checksum.Save();

        PlayGame menu = FromMainMenu("mainMenu");

        GameObject music = GameObject.Find("SoundManager");
        // The kept SoundManager plays looping background music from the start.
        Assert.True(music.GetComponent<AudioSource>().loop && music.GetComponent<AudioSource>().isPlaying);
        GameObject effects = GameObject.Find("AudioTrueFalse"), services = GameObject.Find("GooglePlayHandler");
        Assert.NotNull(effects);
        Assert.NotNull(services);
        // The Arcade button starts greyed while Level4 is not set.
        Assert.Equal(Color.grey, menu.GetComponent<Button>().colors.normalColor);
        Assert.Equal("40", PlayerPrefs.GetString(StaticVar.ScoreEnd));
        Assert.Equal("90", PlayerPrefs.GetString(StaticVar.HighScoreKey));

        // A second menu is built in the reopened mainMenu. Its three prefabs are tagged "Second",
        // so any instance they produced would be found by that tag. None appears after two frames,
        // and the objects found by name are still the first menu's.
        Open("mainMenu");
        PlayGame again = MainMenuScene.Build();
        again.bgmPrefab.tag = again.sfxPrefab.tag = again.gphPrefab.tag = "Second";
        EngineHost.RunFrame();
        EngineHost.RunFrame();
        Assert.Empty(Tagged("Second"));
        Assert.Same(music, GameObject.Find("SoundManager"));
        Assert.Same(effects, GameObject.Find("AudioTrueFalse"));
        Assert.Same(services, GameObject.Find("GooglePlayHandler"));
    }

    [Fact]
    public void StoryFadesForASecondThenOpensTheConversationForANewPlayer()
    {
        PlayGame menu = FromMainMenu("mainMenu");
        // Story stores the play mode and starts a fade. The scene changes between 0.9 and 1.1 s,
        // and a player without Level1 goes to tempConversation rather than the map.
        menu.ButtonStoryClicked();
        Assert.Equal("Story", PlayerPrefs.GetString(StaticVar.CurrentPlayMode));
        Assert.NotNull(GameObject.Find("FadeOverlay(Clone)"));
        EngineHost.RunSeconds(0.9f);
        Assert.Equal("mainMenu", Scene);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal("tempConversation", Scene);
    }

    [Fact]
    public void ArcadeIsLockedWithATypedPopupThenOpensWithTheDoorsOnceLevel4IsCleared()
    {
        PlayGame menu = FromMainMenu("mainMenu");
        menu.ButtonArcadeOnClicked();
        GameObject popup = GameObject.Find("LockedPopup(Clone)");
        Text text = popup.GetComponent<PopupHandler>().goTextPopup.GetComponent<Text>();
        // The locked popup types its message: one letter at once, 9 to 12 after half a second, and
        // the whole sentence by 3.5 s.
        Assert.Equal("Y", text.text);
        EngineHost.RunSeconds(0.5f);
        Assert.InRange(text.text.Length, 9, 12);
        EngineHost.RunSeconds(3f);
        Assert.Equal("You need to complete Level 4 to unlock the Arcade mode.", text.text);
        popup.GetComponent<PopupHandler>().ButtonOKOnClicked();
        EngineHost.RunFrame();
        Assert.Null(GameObject.Find("LockedPopup(Clone)"));
        // Closing the popup leaves the doors shut.
        Assert.False(menu.left.active);

        // With Level4 and Level4Stars set, the same click opens both doors and stores Arcade as
        // the play mode.
        PlayerPrefs.SetInt("Level4", 1);
        PlayerPrefs.SetInt("Level4Stars", 1);
        menu.ButtonArcadeOnClicked();
        Assert.True(menu.left.active && menu.right.active);
        Assert.Equal("Arcade", PlayerPrefs.GetString(StaticVar.CurrentPlayMode));
        EngineHost.RunFrame();
        AudioSource music = GameObject.Find("SoundManager").GetComponent<AudioSource>();
        // One frame later SoundManager plays "door" once, without looping. training1 opens between
        // 0.2 and 0.3 s after that frame.
        Assert.Equal("door", music.clip.name);
        Assert.False(music.loop);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal("mainMenu", Scene);
        EngineHost.RunSeconds(0.1f);
        Assert.Equal("training1", Scene);
    }

    [Fact]
    public void QuitDialogCancelRemovesItAndOkAsksToQuit()
    {
        PlayGame menu = FromMainMenu("mainMenu");
        menu.ButtonQuitOnClicked();
        GameObject.Find("QuitDialog(Clone)").GetComponent<QuitMenuHandler>().ButtonCancelOnClicked();
        EngineHost.RunFrame();
        Assert.Null(GameObject.Find("QuitDialog(Clone)"));
        // Cancel only removes the dialog; OK is what sets Application.quitRequested.
        Assert.False(Application.quitRequested);

        menu.ButtonQuitOnClicked();
        GameObject.Find("QuitDialog(Clone)").GetComponent<QuitMenuHandler>().ButtonOKOnClicked();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void StoryOpensTheMapOnceLevel1Exists()
    {
        PlayerPrefs.SetInt("Level1", 1);
        FromMainMenu("mainMenu").ButtonStoryClicked();
        EngineHost.RunSeconds(1.1f);
        Assert.Equal("LevelSelector", Scene);
    }

    [Fact]
    public void ScoresEditedBehindTheChecksumAreResetByTheMenuTheEndMenuAndTheTimer()
    {
        // With no scores stored yet, nothing counts as edited. Writing the high score without
        // Checksum.Save does count as an edit.
        Assert.False(Checksum.HasBeenEdited());
        PlayerPrefs.SetString(StaticVar.HighScoreKey, "999");
        Assert.True(Checksum.HasBeenEdited());
        FromMainMenu("mainMenu");
        // The menu sets both scores to "0" and stores a new checksum, so they read as unedited
        // again.
        Assert.Equal(new[] { "0", "0" }, new[] { PlayerPrefs.GetString(StaticVar.ScoreEnd), PlayerPrefs.GetString(StaticVar.HighScoreKey) });
        Assert.False(Checksum.HasBeenEdited());

        // The end menu's scene handler is created first, under the name ButtonHandlerEnd looks up.
        Add<AnimasiTerangGelap>("SceneHandler");
        ButtonHandlerEnd end = Add<ButtonHandlerEnd>("ButtonHandler");
        end.animTerangGelap = Go("Fade");
        EngineHost.RunFrame();
        PlayerPrefs.SetString(StaticVar.ScoreEnd, "70");
        PlayerPrefs.SetString(StaticVar.HighScoreKey, "999");
        // The end menu's main-menu button runs the same check: with 70 and an unsaved 999 stored,
        // both scores become "0".
        end.MainMenuClicked();
        Assert.Equal(new[] { "0", "0" }, new[] { PlayerPrefs.GetString(StaticVar.ScoreEnd), PlayerPrefs.GetString(StaticVar.HighScoreKey) });

        ArcadeRound round = Arcade();
        EngineHost.RunSeconds(5.3f, 0.05f);
        round.Answer(CorrectCard());
        // The high score is edited mid-round. When the timer ends, the end menu opens with both
        // scores at "0" rather than the round's 10, and the checksum matches again.
        PlayerPrefs.SetString(StaticVar.HighScoreKey, "999");
        EngineHost.RunSeconds(30f, 0.05f);
        Assert.Equal("EndMenu", Scene);
        Assert.Equal(new[] { "0", "0" }, new[] { PlayerPrefs.GetString(StaticVar.ScoreEnd), PlayerPrefs.GetString(StaticVar.HighScoreKey) });
        Assert.False(Checksum.HasBeenEdited());
    }
}
