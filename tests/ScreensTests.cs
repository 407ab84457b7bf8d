/*
 * Tests the smaller screens: the conversation, the level map, the end menu, sharing, game
 * services, the guide, settings, the ending story and a few single-purpose scripts. Each is built
 * by hand on a Canvas after FromMainMenu opens its scene, so the kept SoundManager, AudioTrueFalse
 * and GooglePlayHandler are present. The tests drive the screens through their public button
 * methods, EngineHost clicks and timed frames. They read the results from the active scene,
 * PlayerPrefs, name lookups and the Play Games platform's recorded calls. Conversation and Tap are
 * shared by the two conversation tests.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreensTests : GameTest
{
    static TextTyper Conversation(bool onMap)
    {
        // Plain named objects that the conversation removes when it ends on the map.
        GameObject canvas = Go("Canvas");
        foreach (string name in new[] { "Map Background Fader", "Image Guru" }) Go(name, canvas);
        // On the map a "ButtonConv" sits under "ButtonLevel1". It is hidden while the conversation
        // runs and shown again once it ends.
        if (onMap) Go("ButtonConv", Go("ButtonLevel1", canvas));
        GameObject text = Go("TextConv", Go("PanelTextConv", canvas));
        text.AddComponent<Text>();
        TextTyper typer = text.AddComponent<TextTyper>();
        // One letter every 0.05 s; the typing checks below are timed to this rate.
        typer.letterPause = 0.05f;
        typer.settingMenu = Prefab<SettingMenuHandler>("SettingMenu").gameObject;
        typer.leftDoorClose = Prefab("PintuKiriTutup");
        typer.rightDoorClose = Prefab("PintuKananTutup");
        // The first frame starts typing, so the first letter is already shown when this returns.
        EngineHost.RunFrame();
        return typer;
    }

    /// <summary>Two taps a line: the first completes it, the second goes on.</summary>
    static void Tap(TextTyper typer, int lines)
    {
        // After a 0.1 s wait, each tap either completes the line being typed or, if it is already
        // whole, starts the next. Two taps therefore move on by one line.
        for (int i = 0; i < 2 * lines; i++)
        {
            EngineHost.RunSeconds(0.1f);
            typer.StopTypeText();
        }
    }

    [Fact]
    public void ConversationTypesLetterByLetterTapsCompleteAndAdvanceThenANewPlayerGoesToTheMap()
    {
        FromMainMenu("tempConversation");
        TextTyper typer = Conversation(false);
        Text text = typer.GetComponent<Text>();
        Assert.Equal("W", text.text);
        // At 0.05 s per letter, 0.2 s adds about four letters to the first one, hence 4 to 6.
        EngineHost.RunSeconds(0.2f);
        Assert.InRange(text.text.Length, 4, 6);
        // A tap mid-line shows the line whole; the next tap starts the second line from its first
        // letter.
        typer.StopTypeText();
        Assert.Equal("Welcome.", text.text);
        typer.StopTypeText();
        Assert.Equal("S", text.text);
        EngineHost.RunSeconds(0.1f);
        Assert.InRange(text.text.Length, 2, 4);
        // The arguments are the other way round from usual: this checks that the full line begins
        // with what has been typed so far.
        Assert.StartsWith(text.text, "So you’re the new apprentice.");
        typer.StopTypeText();
        Assert.Equal("So you’re the new apprentice. I’m glad you come at the right time.", text.text);
        // The settings overlay is placed under the text's grandparent, the Canvas.
        typer.SettingButtonOnClicked();
        Assert.Same(typer.transform.parent.parent, GameObject.Find("SettingMenu(Clone)").transform.parent);

        // Six taps, each after 0.1 s, go through three more lines and end on the fifth, shown
        // whole.
        Tap(typer, 3);
        Assert.Equal("Please lend your hand to save the forest spirits.", text.text);
        // One tap past the last line, plus a frame, takes a player without Level1 to the level
        // map.
        typer.StopTypeText();
        EngineHost.RunFrame();
        Assert.Equal("LevelSelector", Scene);
    }

    [Fact]
    public void OnTheMapANewPlayerGetsLevel1AndAReturningPlayerHearsItsLevelThenTheDoors()
    {
        FromMainMenu("LevelSelector");
        TextTyper typer = Conversation(true);
        Assert.Null(GameObject.Find("ButtonConv"));
        Tap(typer, 2);
        // The map conversation gives a new player Level1 with zero stars. HasKey is also checked
        // because GetInt returns 0 for a key that was never set.
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level1Stars"));
        Assert.True(PlayerPrefs.HasKey("Level1Stars"));
        // The ?? chain is null only when all three objects are gone.
        Assert.Null(GameObject.Find("PanelTextConv") ?? GameObject.Find("Image Guru") ?? GameObject.Find("Map Background Fader"));
        Assert.NotNull(GameObject.Find("ButtonConv"));
        ShareToSocialMediaHandler services = GameObject.Find("GooglePlayHandler").GetComponent<ShareToSocialMediaHandler>();
        // Exactly one achievement has been reported: the journey-start one.
        Assert.Equal(new[] { services.achievement_journey_startKey }, PlayGamesPlatform.Instance.progress.Keys);

        // A player at level 4 opening the conversation gets that level's lines. After one line,
        // both closing-door prefabs are spawned, and a frame later SoundManager plays "door".
        PlayerPrefs.SetInt(StaticVar.CurrentLevel, 4);
        Open("tempConversation");
        typer = Conversation(false);
        Tap(typer, 1);
        Assert.StartsWith("I used to meditate below this waterfall.", typer.GetComponent<Text>().text);
        Assert.NotNull(GameObject.Find("PintuKiriTutup(Clone)"));
        Assert.NotNull(GameObject.Find("PintuKananTutup(Clone)"));
        EngineHost.RunFrame();
        Assert.Equal("door", GameObject.Find("SoundManager").GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void LevelMapLocksUnopenedLevelsDrawsTheNewPathAndLoadsTheClickedLevel()
    {
        // Level1 has two stars and Level2 is open, while Level3 is not set.
        PlayerPrefs.SetInt("Level1", 1);
        PlayerPrefs.SetInt("Level1Stars", 2);
        PlayerPrefs.SetInt("Level2", 1);
        FromMainMenu("LevelSelector");
        GameObject canvas = Go("Canvas");
        foreach (string name in new[] { "PanelTextConv", "Image Guru", "Map Background Fader" }) Go(name, canvas);
        // Eight level buttons, each with its number text, three star objects under "LevelNStars"
        // and a path panel of eleven segments named like "Path1-2-1".
        for (int i = 1; i <= 8; i++)
        {
            GameObject button = Go("ButtonLevel" + i, canvas);
            button.AddComponent<Button>();
            LevelButton level = button.AddComponent<LevelButton>();
            level.LevelText = Add<Text>("Text", button);
            level.LevelText.text = i.ToString();
            GameObject stars = Go("Level" + i + "Stars", canvas);
            level.Star1 = Go("Level" + i + "Star1", stars);
            level.Star2 = Go("Level" + i + "Star2", stars);
            level.Star3 = Go("Level" + i + "Star3", stars);
            GameObject path = Go("PanelPath" + i + "-" + (i + 1), canvas);
            for (int k = 1; k <= 11; k++) Go("Path" + i + "-" + (i + 1) + "-" + k, path);
        }
        LoadingBarStory loading = Add<LoadingBarStory>("LoadingHandler", canvas);
        loading.loadingBar = Go("LoadingBar", canvas, false);
        loading.ProgressBar = Add<Image>("ProgressBar", loading.loadingBar);
        LevelManager map = Add<LevelManager>("LevelManager", canvas);
        map.TimePath = 3f;
        map.Background = Prefab("MapBackground");
        map.SettingPrefab = Prefab<SettingMenuHandler>("SettingMenu").gameObject;
        // The first frame spawns the map background and, since Level1 exists, removes the
        // conversation objects.
        EngineHost.RunFrame();

        Assert.NotNull(GameObject.Find("MapBackground(Clone)"));
        Assert.Null(GameObject.Find("PanelTextConv") ?? GameObject.Find("Image Guru") ?? GameObject.Find("Map Background Fader"));
        // The stars shown follow the stored count: with two stars, Star2 is present and Star3
        // hidden.
        Assert.NotNull(GameObject.Find("Level1Star2"));
        Assert.Null(GameObject.Find("Level1Star3"));
        Assert.False(GameObject.Find("ButtonLevel3").GetComponent<Button>().interactable);
        // Level 3 is not interactable, and both its stars and the path from level 2 to level 3 are
        // hidden.
        Assert.Null(GameObject.Find("Level3Stars") ?? GameObject.Find("PanelPath2-3"));
        Button level2 = GameObject.Find("ButtonLevel2").GetComponent<Button>();
        // Level 2's button stays off while its path is drawn. The first segment appears by 1.05 s
        // but not the second; by 3.05 s the third shows and the button is on.
        Assert.False(level2.interactable);
        Assert.Null(GameObject.Find("Path1-2-1"));
        EngineHost.RunSeconds(1.05f);
        Assert.NotNull(GameObject.Find("Path1-2-1"));
        Assert.Null(GameObject.Find("Path1-2-2"));
        EngineHost.RunSeconds(2f);
        Assert.NotNull(GameObject.Find("Path1-2-3"));
        Assert.True(level2.interactable);

        map.ButtonSettingClicked();
        Assert.NotNull(GameObject.Find("SettingMenu(Clone)"));
        // Clicking locked level 3 starts no loading. Level 2 stores CurrentLevel 2 and shows the
        // loading bar.
        EngineHost.Click(GameObject.Find("ButtonLevel3"));
        Assert.False(loading.loadingBar.active);
        EngineHost.Click(level2.gameObject);
        Assert.Equal(2, PlayerPrefs.GetInt(StaticVar.CurrentLevel));
        Assert.True(loading.loadingBar.active);
        EngineHost.RunFrame();
        EngineHost.RunFrame();
        // Two frames into the load, the bar is 0.3 to 0.5 full; StoryMode is active 0.1 s later.
        Assert.InRange(loading.ProgressBar.fillAmount, 0.3f, 0.5f);
        EngineHost.RunSeconds(0.1f);
        Assert.Equal("StoryMode", Scene);

        // ButtonLevelOnClick acts on its object's name. "ButtonStage3" leaves the scene as it is,
        // while "ButtonStage2" opens tempConversation; only Level1 and Level2 are set.
        Add<ButtonLevelOnClick>("ButtonStage3");
        EngineHost.Click(GameObject.Find("ButtonStage3"));
        EngineHost.RunFrame();
        Assert.Equal("StoryMode", Scene);
        Add<ButtonLevelOnClick>("ButtonStage2");
        EngineHost.Click(GameObject.Find("ButtonStage2"));
        EngineHost.RunFrame();
        Assert.Equal("tempConversation", Scene);
        map.ButtonHomeOnClicked();
        EngineHost.RunFrame();
        Assert.Equal("mainMenu", Scene);
    }

    [Fact]
    public void EndMenuCountsUpTheScoreShowsItsButtonsAndLeavesForTheMenuOrAnotherRound()
    {
        // End score and high score are both 400 with a matching checksum, in arcade mode.
        PlayerPrefs.SetString(StaticVar.ScoreEnd, "400");
        PlayerPrefs.SetString(StaticVar.HighScoreKey, "400");
        Checksum.Save();
        PlayerPrefs.SetString(StaticVar.CurrentPlayMode, "Arcade");
        FromMainMenu("EndMenu");
        GameObject canvas = Go("Canvas");
        // The scene handler is created before the end buttons, under the name they look up.
        Add<AnimasiTerangGelap>("SceneHandler", canvas);
        ScrollingHandler scroll = Add<ScrollingHandler>("Scrolling", canvas);
        scroll.scorePanel = Add<Text>("ScorePanel", canvas).gameObject;
        scroll.scoreText = Go("ScoreText", canvas);
        showButton show = Add<showButton>("ShowButton", canvas);
        show.buttonMainMenu = Go("ButtonMainMenu", canvas);
        show.buttonPlayAgain = Go("ButtonPlayAgain", canvas);
        show.Score = Go("ScoreBoard", canvas);
        ButtonHandlerEnd end = Add<ButtonHandlerEnd>("ButtonHandler", canvas);
        end.animTerangGelap = Go("Fade", canvas, false);
        end.sharePopupPrefab = Prefab<ShareScoreEndMenu>("SharePopup").gameObject;
        end.pintuL = Go("PintuL", canvas, false);
        end.pintuR = Go("PintuR", canvas, false);
        SetBackgroundEnd background = Add<Image>("Background", canvas).gameObject.AddComponent<SetBackgroundEnd>();
        background.bkgMalam = new Sprite { name = "malam" };
        background.bkgPagiSore = new Sprite { name = "pagisore" };
        background.bkgSiang = new Sprite { name = "siang" };
        EngineHost.RunFrame();

        // After the first frame the buttons and the score panel are hidden. By 0.55 s the buttons
        // and score board show, with the panel still hidden. By 1.15 s the panel has counted up to
        // between 100 and 300, and by 2.15 s it reads the full 400.
        Assert.False(show.buttonMainMenu.active || show.buttonPlayAgain.active || scroll.scorePanel.active);
        EngineHost.RunSeconds(0.55f);
        Assert.True(show.buttonMainMenu.active && show.buttonPlayAgain.active && show.Score.active);
        Assert.False(scroll.scorePanel.active);
        EngineHost.RunSeconds(0.6f);
        Assert.InRange(int.Parse(TextOf("ScorePanel")), 100, 300);
        EngineHost.RunSeconds(1f);
        Assert.Equal("400", TextOf("ScorePanel"));
        int hour = System.DateTime.Now.Hour;
        // The same hour split as the arcade background: 0–5 and 18–23, 6–8 and 15–17, then 9–14.
        Assert.Equal(hour <= 5 || hour >= 18 ? "malam" : hour < 9 || hour >= 15 ? "pagisore" : "siang", background.GetComponent<Image>().sprite.name);

        end.ButtonShareOnClicked();
        Assert.Same(canvas.transform, GameObject.Find("SharePopup(Clone)").transform.parent);
        // Play again opens both doors, and the main-menu button starts the fade.
        end.PlayAgainClicked();
        Assert.True(end.pintuL.active && end.pintuR.active);
        end.MainMenuClicked();
        Assert.True(end.animTerangGelap.active);
        // Leaving for the menu zeroes the end score, keeps the high score and updates the
        // checksum, so the scores still read as unedited.
        Assert.Equal("0", PlayerPrefs.GetString(StaticVar.ScoreEnd));
        Assert.Equal("400", PlayerPrefs.GetString(StaticVar.HighScoreKey));
        Assert.False(Checksum.HasBeenEdited());
        // The menu opens between 0.9 and 1.1 s after the click.
        EngineHost.RunSeconds(0.9f);
        Assert.Equal("EndMenu", Scene);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal("mainMenu", Scene);

        // The end-menu door state's exit opens training1 in arcade mode and StoryMode in story
        // mode.
        new DoorEndMenuStateManager().OnStateExit(null, default, 0);
        EngineHost.RunFrame();
        Assert.Equal("training1", Scene);
        PlayerPrefs.SetString(StaticVar.CurrentPlayMode, "Story");
        new DoorEndMenuStateManager().OnStateExit(null, default, 0);
        EngineHost.RunFrame();
        Assert.Equal("StoryMode", Scene);
    }

    [Fact]
    public void ShareOpensTwitterAndFacebookWithTheSavedScoreAndExitRemovesThePopup()
    {
        // The share popup reads the stored end score, 120 here.
        PlayerPrefs.SetString(StaticVar.ScoreEnd, "120");
        ShareScoreEndMenu share = Add<ShareScoreEndMenu>("SharePopup");
        EngineHost.RunFrame();
        share.ButtonShareTwitterOnClicked();
        // The Twitter link is form-encoded, with spaces as "+", and carries the score.
        Assert.StartsWith("http://twitter.com/intent/tweet?text=I+got+120+on+", Application.openedURL);
        // The hashtag is taken from the link itself, between the first "%23" and the next "%0A",
        // so only the text around it is pinned.
        Assert.EndsWith("%0AWhy+don%27t+you+beat+me%3F+%23" + Application.openedURL.Split("%23")[1].Split("%0A")[0] + "%0AGet+the+Game%3A%0Aplay.google.com%2Fapapun", Application.openedURL);
        share.ButtonShareFacebookOnClicked();
        // The Facebook link percent-encodes spaces as "%20", with the hashtag in its caption and
        // the score in its description.
        Assert.StartsWith("https://www.facebook.com/dialog/feed?app_id=", Application.openedURL);
        Assert.Contains("&caption=Why%20dont%20you%20beat%20me?%20%23", Application.openedURL);
        Assert.Contains("&description=I%20got%20120%20on%20", Application.openedURL);
        share.ButtonExitPopupOnClicked();
        EngineHost.RunFrame();
        // The exit button removes the popup object itself, found by its own name.
        Assert.Null(GameObject.Find("SharePopup"));
    }

    [Fact]
    public void ServicesSignInOnceThenPostTheHighScoreShowTheBoardsAndReportStages()
    {
        // High score 250 with a matching checksum, so the menu keeps it for the leaderboard.
        PlayerPrefs.SetString(StaticVar.HighScoreKey, "250");
        Checksum.Save();
        PlayGame menu = FromMainMenu("mainMenu");
        PlayGamesPlatform platform = PlayGamesPlatform.Instance;
        // Menu start-up has signed in and made the Play Games platform the active Social platform.
        Assert.True(platform.IsAuthenticated());
        Assert.Same(platform, Social.Active);
        ShareToSocialMediaHandler services = GameObject.Find("GooglePlayHandler").GetComponent<ShareToSocialMediaHandler>();
        // A second instance of the services prefab is gone after one frame.
        Object.Instantiate(menu.gphPrefab);
        EngineHost.RunFrame();
        Assert.Null(GameObject.Find("GameServices(Clone)"));

        Add<LeaderBoardHandler>("ButtonLeaderboard").ButtonLeaderBoardOnClicked();
        // The leaderboard button posts the stored 250 and opens the board once.
        Assert.Equal(250, platform.scores[services.leaderboardKey]);
        Assert.Equal(1, platform.leaderboardUIShown);
        services.ButtonAchievement();
        Assert.Equal(1, platform.achievementsUIShown);
        // Stage 9 reports nothing and stage 10 reports the sacred-tree achievement, the only key
        // recorded.
        services.SetAchievementPerStage(9);
        services.SetAchievementPerStage(10);
        Assert.Equal(new[] { services.achievement_sacred_tree_saviorKey }, platform.progress.Keys);
        services.LogOutGooglePlayService();
        Assert.False(platform.IsAuthenticated());
        // Once signed out, posting 300 no longer opens the board, so the count stays at 1.
        services.ButtonPostScoreGPOnClicked(300);
        Assert.Equal(1, platform.leaderboardUIShown);
        Object.Destroy(services.gameObject);
        EngineHost.RunFrame();
        // After the kept handler is destroyed, a new one named GooglePlayHandler is kept.
        Add<ShareToSocialMediaHandler>("GooglePlayHandler");
        EngineHost.RunFrame();
        Assert.NotNull(GameObject.Find("GooglePlayHandler"));
    }

    [Fact]
    public void GuideShowsTenCardsLockedUntilTheirLevelAndPagesThroughTheOpenOnes()
    {
        PlayerPrefs.SetInt("Level1", 1);
        PlayerPrefs.SetInt("Level2", 1);
        FromMainMenu("GuideMenu");
        GameObject canvas = Go("Canvas");
        GuideMenuHandler guide = Add<GuideMenuHandler>("GameObjectHandler", canvas);
        guide.ButtonHomeAtas = Go("ButtonHomeAtas", canvas);
        guide.ButtonSettingAtas = Go("ButtonSettingAtas", canvas);
        guide.SettingPrefab = Prefab<SettingMenuHandler>("SettingMenu").gameObject;
        guide.ButtonPanel = Go("ButtonPanel", canvas);
        guide.GuidePanel = Go("GuidePanel", canvas);
        // At speed 100, 0.05 s of sliding moves the slider value by about 5.
        guide.speed = 100f;
        Slider slider = Add<Slider>("Slider", guide.GuidePanel);
        Add<Button>("ButtonNext", guide.GuidePanel);
        Add<Button>("ButtonPrev", guide.GuidePanel);
        GameObject card = Prefab("GuideCard", "GuideCard");
        card.AddComponent<Image>();
        card.AddComponent<Button>();
        card.AddComponent<ButtonGuideFlag>();
        guide.ButtonPanel.AddComponent<GuideButton>().buttonGuidePrefab = card;
        EngineHost.RunFrame();

        GameObject[] cards = Tagged("GuideCard");
        // Ten cards, with sprite names running from "0_A" on the first to "9_WA" on the tenth.
        // Only the first two are interactable, with Level1 and Level2 set.
        Assert.Equal(new[] { "0_A", "9_WA" }, new[] { cards[0], cards[9] }.Select(c => c.GetComponent<Image>().sprite.name));
        Assert.Equal(new[] { true, true, false, false, false, false, false, false, false, false }, cards.Select(c => c.GetComponent<Button>().interactable));
        // Clicking the locked third card leaves the guide closed. The second card opens it and
        // hides the button panel and the home button.
        EngineHost.Click(cards[2]);
        Assert.False(guide.GuidePanel.active);
        EngineHost.Click(cards[1]);
        Assert.True(guide.GuidePanel.active && !guide.ButtonPanel.active && !guide.ButtonHomeAtas.active);
        Button next = GameObject.Find("ButtonNext").GetComponent<Button>(), prev = GameObject.Find("ButtonPrev").GetComponent<Button>();
        // Opening on the second card sets the slider to 11.111 and disables next, as no later card
        // is open.
        Assert.Equal(11.111f, slider.value);
        Assert.False(next.interactable);
        // Previous slides at speed 100. After 0.05 s the value is about 11.111 − 5 = 6.1, inside 5
        // to 10. By 0.25 s it reaches 0, which disables previous and enables next.
        guide.ButtonPrevOnClicked();
        EngineHost.RunSeconds(0.05f);
        Assert.InRange(slider.value, 5f, 10f);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal(0f, slider.value);
        Assert.True(next.interactable && !prev.interactable);
        // Next slides back, to the value 11.1111 checked here, and disables next again.
        guide.ButtonNextOnClicked();
        EngineHost.RunSeconds(0.25f);
        Assert.Equal(11.1111f, slider.value);
        Assert.False(next.interactable);

        // Back reopens the button panel and closes the guide; the setting button spawns the
        // settings overlay.
        guide.ButtonBackOnClicked();
        Assert.True(guide.ButtonPanel.active && !guide.GuidePanel.active);
        guide.ButtonSettingOnCicked();
        Assert.NotNull(GameObject.Find("SettingMenu(Clone)"));
    }

    [Fact]
    public void SettingsSlidersStartAtTheVolumesAndSetThemAndItsButtonsResumeOrGoHome()
    {
        FromMainMenu("CreditMenu");
        AudioSource music = GameObject.Find("SoundManager").GetComponent<AudioSource>();
        AudioSource effects = GameObject.Find("AudioTrueFalse").GetComponent<AudioSource>();
        // Music volume is set to 0.6 before the settings open; effects stay at the AudioSource
        // default of 1.
        music.volume = 0.6f;
        SceneCreditHandler credit = Add<SceneCreditHandler>("ButtonSetting", Go("Canvas"));
        credit.SettingPrefab = Prefab<SettingMenuHandler>("SettingMenu").gameObject;
        ButtonSoundHandler sound = credit.SettingPrefab.AddComponent<ButtonSoundHandler>();
        // The sliders are children of the prefab, so each SettingMenu clone carries its own
        // copies.
        sound.SliderBkgChanger = MainMenuScene.Child("SliderBkg", credit.SettingPrefab);
        sound.SliderBkgChanger.AddComponent<Slider>();
        sound.SliderSfxChanger = MainMenuScene.Child("SliderSfx", credit.SettingPrefab);
        sound.SliderSfxChanger.AddComponent<Slider>();

        credit.ButtonSettingOnClicked();
        EngineHost.RunFrame();
        GameObject overlay = GameObject.Find("SettingMenu(Clone)");
        Slider background = GameObject.Find("SliderBkg").GetComponent<Slider>(), sfx = GameObject.Find("SliderSfx").GetComponent<Slider>();
        // The sliders open at the current volumes.
        Assert.Equal(new[] { 0.6f, 1f }, new[] { background.value, sfx.value });
        background.value = 0.2f;
        // Each change handler copies its slider's value to its source: background to SoundManager,
        // effects to AudioTrueFalse.
        overlay.GetComponent<ButtonSoundHandler>().BackgroundSoundIsChanged();
        sfx.value = 0.3f;
        overlay.GetComponent<ButtonSoundHandler>().SfxSoundIsChanged();
        Assert.Equal(new[] { 0.2f, 0.3f }, new[] { music.volume, effects.volume });
        // Resume removes the overlay after a frame; Home opens mainMenu.
        overlay.GetComponent<SettingMenuHandler>().ResumeButtonOnClicked();
        EngineHost.RunFrame();
        Assert.Null(GameObject.Find("SettingMenu(Clone)"));

        credit.ButtonSettingOnClicked();
        GameObject.Find("SettingMenu(Clone)").GetComponent<SettingMenuHandler>().HomeButtonOnClicked();
        EngineHost.RunFrame();
        Assert.Equal("mainMenu", Scene);
    }

    [Fact]
    public void EndingStoryTypesEachLineWithTheMouthSpeakingAndEndsWithTheFinishTriggers()
    {
        // Found by the names "Image Guru" and "Image Mulut Guru".
        Animator mentor = Add<Animator>("Image Guru");
        Animator mouth = Add<Animator>("Image Mulut Guru");
        TextTyperEndingMenu typer = Add<TextTyperEndingMenu>("EndingTyper");
        typer.textCompGameObject = Go("TextEnding");
        Text text = typer.textCompGameObject.AddComponent<Text>();
        typer.letterPause = 0.05f;
        // The first frame types the first letter and turns on the mouth's "Set Speak"; completing
        // the line turns it off.
        EngineHost.RunFrame();
        Assert.Equal("C", text.text);
        Assert.True(mouth.GetBool("Set Speak"));
        typer.StopTypeText();
        Assert.Equal("Congratulation!!", text.text);
        Assert.False(mouth.GetBool("Set Speak"));
        // Starts from the second line, the first having been checked above. Each pass starts a
        // line with the mouth speaking, lets 0.1 s type a prefix, then completes it.
        for (int line = 1; line < StaticVar.EndingStory.Length; line++)
        {
            typer.StopTypeText();
            Assert.True(mouth.GetBool("Set Speak"));
            EngineHost.RunSeconds(0.1f);
            Assert.StartsWith(text.text, StaticVar.EndingStory[line]);
            typer.StopTypeText();
            Assert.Equal(StaticVar.EndingStory[line], text.text);
        }
        // One more tap after the last line fires "Set Selesai" on both animators, and the typer
        // object is gone by the next frame.
        EngineHost.RunSeconds(0.1f);
        typer.StopTypeText();
        Assert.Contains("Set Selesai", mentor.triggers);
        Assert.Contains("Set Selesai", mouth.triggers);
        EngineHost.RunFrame();
        Assert.Null(GameObject.Find("EndingTyper"));
    }

    [Fact]
    public void SmallSceneScriptsOpenTheirScenesSetTheCameraSlideTheFiguresAndPlayTheMusic()
    {
        PlayGame menu = FromMainMenu("tempConversation");
        // SetScreenRes gives the main camera a 16:9 aspect.
        Add<SetScreenRes>("Main Camera");
        EnemyConvScript enemy = Add<EnemyConvScript>("EnemyConv");
        enemy.speed = 100f;
        // The enemy figure starts at x 200 and the human at −200, both at speed 100. After 3 s
        // they are near 49 and −52, with isTrigger false on both.
        enemy.transform.position = new Vector3(200f, 0f, 0f);
        HumanStarScript human = Add<HumanStarScript>("HumanConv");
        human.speed = 100f;
        human.transform.position = new Vector3(-200f, 0f, 0f);
        EngineHost.RunSeconds(3f);
        Assert.Equal(16f / 9f, Camera.main.aspect);
        Assert.False(enemy.isTrigger || human.isTrigger);
        Assert.InRange(enemy.transform.position.x, 48f, 50f);
        Assert.InRange(human.transform.position.x, -53f, -51f);

        MainMenuSoundManager music = GameObject.Find("SoundManager").GetComponent<MainMenuSoundManager>();
        // Story music loops. Setting Ischanged makes the next frame switch to the "door" clip
        // without looping.
        music.SetSoundMusicBackgroundStory(new AudioClip { name = "story" });
        Assert.True(music.GetComponent<AudioSource>().loop);
        music.Ischanged = true;
        EngineHost.RunFrame();
        Assert.Equal("door", music.GetComponent<AudioSource>().clip.name);
        Assert.False(music.GetComponent<AudioSource>().loop);

        ButtonHomeHandler home = Add<ButtonHomeHandler>("ButtonHome", Go("Canvas"));
        // The home button reuses the menu's fade prefab, places the fade under Canvas, and opens
        // mainMenu between 0.9 and 1.1 s after the click.
        home.animTerangGelapPrefab = menu.animTerangGelapPrefab;
        home.ButtonHomeOnClicked();
        Assert.Same(GameObject.Find("Canvas").transform, GameObject.Find("FadeOverlay(Clone)").transform.parent);
        EngineHost.RunSeconds(0.9f);
        Assert.Equal("tempConversation", Scene);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal("mainMenu", Scene);

        // Created directly, without a GameObject. Story opens LevelSelector; Arcade opens
        // training1 and stores Arcade as the play mode.
        ButtonMainMenuHandler buttons = new ButtonMainMenuHandler();
        buttons.StoryButtonOnClicked();
        EngineHost.RunFrame();
        Assert.Equal("LevelSelector", Scene);
        buttons.ArcadeButtonOnClicked();
        EngineHost.RunFrame();
        Assert.Equal("training1", Scene);
        Assert.Equal("Arcade", PlayerPrefs.GetString(StaticVar.CurrentPlayMode));
        // The SScreenToMain state's enter opens mainMenu.
        new SScreenToMain().OnStateEnter(null, default, 0);
        EngineHost.RunFrame();
        Assert.Equal("mainMenu", Scene);
    }
}
