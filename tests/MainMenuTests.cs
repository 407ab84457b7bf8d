using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void StartCreatesTheKeptManagersOnceGreysArcadeAndKeepsCheckedScores()
    {
        PlayerPrefs.SetString(StaticVar.ScoreEnd, "40");
        PlayerPrefs.SetString(StaticVar.HighScoreKey, "90");
        new SavePlayerPrefs(StaticVar.MD5Key, new[] { StaticVar.ScoreEnd, StaticVar.HighScoreKey }).Save();

        PlayGame menu = FromMainMenu("mainMenu");
        EngineHost.RunFrame();

        GameObject music = GameObject.Find("SoundManager");
        Assert.True(music.GetComponent<AudioSource>().loop && music.GetComponent<AudioSource>().isPlaying);
        GameObject effects = GameObject.Find("AudioTrueFalse"), services = GameObject.Find("GooglePlayHandler");
        Assert.NotNull(effects);
        Assert.NotNull(services);
        Assert.Equal(Color.grey, menu.GetComponent<Button>().colors.normalColor);
        Assert.Equal("40", PlayerPrefs.GetString(StaticVar.ScoreEnd));
        Assert.Equal("90", PlayerPrefs.GetString(StaticVar.HighScoreKey));

        Open("mainMenu");
        MainMenuScene.Build();
        EngineHost.RunFrame();
        Assert.Same(music, GameObject.Find("SoundManager"));
        Assert.Same(effects, GameObject.Find("AudioTrueFalse"));
        Assert.Same(services, GameObject.Find("GooglePlayHandler"));
        Assert.Null(GameObject.Find("Music(Clone)"));
        Assert.Null(GameObject.Find("GameServices(Clone)"));
    }

    [Fact]
    public void StoryFadesForASecondThenOpensTheConversationForANewPlayer()
    {
        PlayGame menu = FromMainMenu("mainMenu");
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
        Assert.Equal("Y", text.text);
        EngineHost.RunSeconds(0.5f);
        Assert.InRange(text.text.Length, 9, 12);
        EngineHost.RunSeconds(3f);
        Assert.Equal("You need to complete Level 4 to unlock the Arcade mode.", text.text);
        popup.GetComponent<PopupHandler>().ButtonOKOnClicked();
        EngineHost.RunFrame();
        Assert.Null(GameObject.Find("LockedPopup(Clone)"));
        Assert.False(menu.left.active);

        PlayerPrefs.SetInt("Level4", 1);
        PlayerPrefs.SetInt("Level4Stars", 1);
        menu.ButtonArcadeOnClicked();
        Assert.True(menu.left.active && menu.right.active);
        Assert.Equal("Arcade", PlayerPrefs.GetString(StaticVar.CurrentPlayMode));
        EngineHost.RunFrame();
        AudioSource music = GameObject.Find("SoundManager").GetComponent<AudioSource>();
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
        Assert.False(Application.quitRequested);

        menu.ButtonQuitOnClicked();
        GameObject.Find("QuitDialog(Clone)").GetComponent<QuitMenuHandler>().ButtonOKOnClicked();
        Assert.True(Application.quitRequested);
    }
}
