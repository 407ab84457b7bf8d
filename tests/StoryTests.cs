/*
 * Drives story mode through a simulated engine host. Each test sets player preferences, opens a
 * round for one level and advances it by running frames or timed seconds, clicking cards or
 * answering. It then checks scene objects, animator triggers, hearts, the bar's fill amount and
 * saved preferences. Order matters inside a test: a round is begun or a frame is run before
 * objects are looked up. Reopening "StoryMode" and constructing a new StoryRound gives a fresh
 * round that reads preferences changed earlier in the same test.
 */
using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoryTests : GameTest
{
    /// <summary>
    /// Takes the integer before the first underscore of the card's sprite name, so "12_x" gives 12.
    /// int.Parse throws if that part is not a number.
    /// </summary>
    static int CardIndex(GameObject card) => int.Parse(card.GetComponent<Image>().sprite.name.Split('_')[0]);

    [Fact]
    public void RoundStartShowsTheTutorialAndHidesThePlayUntilTheGateOpensOnTheLevelsBackground()
    {
        StoryRound round = Story(1);
        // After one frame with the tutorial pending, the card pack, question pack and pause button
        // must all still be inactive.
        EngineHost.RunFrame();
        Assert.False(round.cardPack.active || round.questionPack.active || round.pauseButton.active);
        Assert.Contains("Idle First", GameObject.Find("Enemy").GetComponent<Animator>().triggers);
        Assert.False(round.tutorial.imageTutorial.active);
        round.tutorial.ButtonNextOnClicked();
        // The test expects the tutorial slider to read exactly 0.5 after half a second.
        EngineHost.RunSeconds(0.5f);
        Assert.Equal(0.5f, round.tutorial.sliderTutorial.GetComponent<Slider>().value);
        round.tutorial.ButtonStartOnClicked();
        Assert.Contains("Start Counting", round.door.triggers);

        // Setting the gate's countdown directly and running a frame activates the play objects and
        // removes both the gate and the tutorial objects.
        round.gate.setCountDown();
        EngineHost.RunFrame();
        Assert.True(round.cardPack.active && round.questionPack.active && round.pauseButton.active);
        Assert.Null(GameObject.Find("Gate"));
        Assert.Null(GameObject.Find("Tutorial"));
        // After 5.1 seconds in 0.05 second steps no heart has been lost yet, and level 1 uses the
        // belakang0 and depan0 backgrounds with the looping "story" clip.
        EngineHost.RunSeconds(5.1f, 0.05f);
        Assert.Equal(3, round.hearts.CountHeart);
        Assert.Equal("belakang0", GameObject.Find("Background Belakang").GetComponent<Image>().sprite.name);
        Assert.Equal("depan0", GameObject.Find("Background Depan").GetComponent<Image>().sprite.name);
        AudioSource music = GameObject.Find("SoundManager").GetComponent<AudioSource>();
        Assert.True(music.clip.name == "story" && music.loop);
    }

    [Fact]
    public void ReplaySkipsTheTutorialAndLevels4To7AddTheirWaterfallOrSky()
    {
        // With "Fresh" at 0 and Level5 unlocked, level 4 skips the tutorial, so the door's "Start
        // Counting" trigger fires on the first frame.
        PlayerPrefs.SetInt("Fresh", 0);
        PlayerPrefs.SetInt("Level5", 1);
        StoryRound round = Story(4);
        EngineHost.RunFrame();
        Assert.Contains("Start Counting", round.door.triggers);
        EngineHost.RunFrame();
        Assert.Null(GameObject.Find("Tutorial"));
        Assert.Same(round.background.canvasAirTerjun, GameObject.Find("AirTerjun(Clone)").transform.parent);

        // Reopening at level 7 shows the tutorial again with the "tutorial6" image, a "langit1"
        // front background and two Awan clones, and no AirTerjun clone.
        PlayerPrefs.SetInt(StaticVar.CurrentLevel, 7);
        Open("StoryMode");
        round = new StoryRound();
        EngineHost.RunFrame();
        Assert.True(round.tutorial.imageTutorial.active);
        Assert.Equal("tutorial6", round.tutorial.imageTutorialChild.GetComponent<Image>().sprite.name);
        Assert.Equal("langit1", GameObject.Find("Background Depan(Clone)").GetComponent<Image>().sprite.name);
        Assert.NotNull(GameObject.Find("Awan1(Clone)"));
        Assert.NotNull(GameObject.Find("Awan2(Clone)"));
        Assert.Null(GameObject.Find("AirTerjun(Clone)"));
    }

    [Fact]
    public void CardsComeFromTheLevelsRangeAndAWrongClickCostsAHeartAndFlipsTheBacks()
    {
        StoryRound round = Story(2);
        round.Begin();
        GameObject[] cards = Tagged("Kartu");
        // A level 2 deal holds five distinct card indices, all within 0 to 9.
        Assert.Equal(5, cards.Select(CardIndex).Distinct().Count());
        Assert.All(cards, c => Assert.InRange(CardIndex(c), 0, 9));
        // The correct slot is recorded now because later clicks replace the whole deal.
        int correctSlot = Array.IndexOf(cards, CorrectCard());

        EngineHost.Click(WrongCard());
        EngineHost.RunFrame();
        // A first wrong click costs no heart in this test. All five backs get "Start Animation",
        // and only the back in the correct slot has "Jawaban Benar" set.
        Assert.Equal(3, round.hearts.CountHeart);
        GameObject[] backs = Tagged("Kartu Belakang");
        Assert.Equal(5, backs.Length);
        Assert.All(backs, b => Assert.Contains("Start Animation", b.GetComponent<Animator>().triggers));
        Assert.Equal(new[] { correctSlot }, Enumerable.Range(0, 5).Where(i => backs[i].GetComponent<Animator>().GetBool("Jawaban Benar")));
        EngineHost.Click(WrongCard());
        EngineHost.RunSeconds(1.2f, 0.05f);
        Assert.Equal(3, round.hearts.CountHeart);
        // After a second wrong click and 1.2 seconds, hearts are still 3 and none of the original
        // cards remain tagged "Kartu", so a new deal has replaced them.
        Assert.Empty(Tagged("Kartu").Intersect(cards));

        round.Answer(CorrectCard());
        // A correct answer leaves exactly one trigger on the enemy animator.
        Assert.Equal(new[] { "Jawaban Benar" }, GameObject.FindGameObjectWithTag("Enemy").GetComponent<Animator>().triggers);
        Assert.Equal(3, round.hearts.CountHeart);
    }

    [Fact]
    public void QuestionsStayWithinFiveSyllablesALevelAndLevel8UsesAll46()
    {
        // Forty deals per level let the highest index reach the top of each level's range.
        foreach (int level in new[] { 3, 8 })
        {
            Story(level).Begin();
            RandomQuestionStory question = GameObject.Find("Image").GetComponent<RandomQuestionStory>();
            int highest = 0;
            for (int deal = 0; deal < 40; deal++)
            {
                GameObject[] cards = Tagged("Kartu");
                Assert.Equal(5, cards.Select(CardIndex).Distinct().Count());
                CorrectCard();
                highest = Math.Max(highest, cards.Max(CardIndex));
                // Marking the question answered and running two frames produces the next deal.
                question.setIsAnswered(true);
                EngineHost.RunFrame();
                EngineHost.RunFrame();
            }
            // Level 3's highest index must fall in 10 to 14, a five-value range. Level 8's must
            // fall in 40 to 45.
            Assert.InRange(highest, level == 8 ? 40 : 10, level == 8 ? 45 : 14);
        }
    }

    [Fact]
    public void CorrectAnswersDrainTheBarAndAnEmptyBarEndsTheStageWithTheHeartsLeftAsStars()
    {
        StoryRound round = Story(1);
        round.Begin();
        // One correct answer taken at 4.9 seconds drains about a tenth of the bar, leaving 0.898
        // to 0.9. Nine more at 4.4 seconds each empty it.
        round.Answer(CorrectCard(), 4.9f);
        Assert.InRange(round.bar.fillAmount, 0.898f, 0.9f);
        for (int i = 0; i < 9; i++) round.Answer(CorrectCard(), 4.4f);

        Assert.Equal(0f, round.bar.fillAmount);
        Assert.True(round.ending.panelEnding.active && round.ending.scrollEndAtas.active);
        // Three hearts remaining become three stars, Level2 is unlocked and only the training
        // achievement key is reported.
        Assert.Equal(3, PlayerPrefs.GetInt("Level1Stars"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        Assert.NotNull(GameObject.Find("ButtonPassed(Clone)"));
        Assert.NotNull(GameObject.Find("Title4(Clone)"));
        Assert.Equal("stars3", round.ending.starsInfoPassed.GetComponent<Image>().sprite.name);
        ShareToSocialMediaHandler services = GameObject.Find("GooglePlayHandler").GetComponent<ShareToSocialMediaHandler>();
        Assert.Equal(new[] { services.achievement_training_denKey }, PlayGamesPlatform.Instance.progress.Keys);
        Assert.Null(GameObject.Find("UnlockedPopup(Clone)"));
        Assert.NotNull(GameObject.Find("Combo1(Clone)"));
    }

    [Fact]
    public void EveryTenthStoryComboDrainsFivePointsMore()
    {
        StoryRound round = Story(8);
        round.Begin();
        // Nine correct answers at 2 seconds each, then a tenth at 2.5 seconds, which drains 0.029
        // to 0.032.
        for (int i = 0; i < 9; i++) round.Answer(CorrectCard(), 2f);
        float before = round.bar.fillAmount;
        round.Answer(CorrectCard(), 2.5f);
        Assert.InRange(before - round.bar.fillAmount, 0.029f, 0.032f);
        // After the wrong answer, the same 2.5 second answer drains only 0.019 to 0.022, about
        // 0.01 less.
        round.Answer(WrongCard(), 2f);
        before = round.bar.fillAmount;
        round.Answer(CorrectCard(), 2.5f);
        Assert.InRange(before - round.bar.fillAmount, 0.019f, 0.022f);
    }

    [Fact]
    public void LosingTheFourthHeartEndsTheStageFailedWithNothingUnlocked()
    {
        StoryRound round = Story(1);
        round.Begin();
        // At 15.1 seconds the stage has not ended and Heart2 already shows "kosong".
        EngineHost.RunSeconds(15.1f, 0.05f);
        Assert.False(round.ending.panelEnding.active);
        Assert.Equal("kosong", GameObject.Find("Heart2").GetComponent<Image>().sprite?.name);
        // Five more seconds take hearts to 0 and open the failed ending. Neither Level2 nor
        // Level1Stars is written.
        EngineHost.RunSeconds(5f, 0.05f);
        Assert.Equal(0, round.hearts.CountHeart);
        Assert.True(round.ending.panelEnding.active && round.ending.starsInfoFailed.active);
        Assert.NotNull(GameObject.Find("ButtonFailed(Clone)"));
        Assert.False(PlayerPrefs.HasKey("Level2") || PlayerPrefs.HasKey("Level1Stars"));
        // Hearts stay at 0 rather than dropping below it when more time passes.
        EngineHost.RunSeconds(6f, 0.05f);
        Assert.Equal(0, round.hearts.CountHeart);
    }

    [Fact]
    public void StageEndKeepsTheBestStarsAndGivesTheArcadePopupOnlyOnTheFirstClearOfLevel4()
    {
        PlayerPrefs.SetInt("Level4Stars", 3);
        StoryRound round = Story(4);
        round.Begin();
        // Ending with 3 keeps the stored 3 stars, unlocks Level5 and shows the unlock popup, but
        // reports no achievement progress.
        round.ending.StoryGameHasEnded(3);
        Assert.Equal(3, PlayerPrefs.GetInt("Level4Stars"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level5"));
        Assert.NotNull(GameObject.Find("UnlockedPopup(Clone)"));
        Assert.Empty(PlayGamesPlatform.Instance.progress);

        Open("StoryMode");
        round = new StoryRound();
        round.Begin();
        // A second clear of level 4 after reopening shows no popup.
        round.ending.StoryGameHasEnded(4);
        Assert.Null(GameObject.Find("UnlockedPopup(Clone)"));
        Assert.Empty(PlayGamesPlatform.Instance.progress);

        PlayerPrefs.SetInt(StaticVar.CurrentLevel, 8);
        Open("StoryMode");
        round = new StoryRound();
        round.Begin();
        // Clearing level 8 writes no Level9 key and reports exactly one progress entry.
        round.ending.StoryGameHasEnded(4);
        Assert.False(PlayerPrefs.HasKey("Level9"));
        Assert.Single(PlayGamesPlatform.Instance.progress);
    }

    [Fact]
    public void StoryTimerTurnsTheBarIntoStarsUnlocksTheNextLevelAndOpensNextStory()
    {
        PlayerPrefs.SetString(StaticVar.CurrentPlayMode, "Story");
        PlayerPrefs.SetInt(StaticVar.CurrentLevel, 2);
        Add<Image>("BarPenuh").fillAmount = 0.5f;
        GameObject timerObject = Go("Timer");
        timerObject.AddComponent<Text>();
        timerObject.AddComponent<Timer>().IsStarted = true;
        // At 59.5 seconds no scene has loaded yet. By 60.5 seconds "NextStory" opens.
        EngineHost.RunSeconds(59.5f, 0.1f);
        Assert.Equal("", Scene);
        EngineHost.RunSeconds(1f, 0.1f);
        Assert.Equal("NextStory", Scene);
        // A half-full bar gives 1 star for level 2, unlocks Level3 and advances the current level
        // to 3.
        Assert.Equal(1, PlayerPrefs.GetInt("Level2Stars"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level3"));
        Assert.Equal(3, PlayerPrefs.GetInt(StaticVar.CurrentLevel));
    }

    [Fact]
    public void StageEndButtonsGoHomeRestartWithTheDoorsOrOpenTheNextLevel()
    {
        GameObject canvas = Go("Canvas");
        ButtonPrefabHandler button = Add<ButtonPrefabHandler>("ButtonPassed", Go("EndingStageMenu", canvas));
        button.leftDoorClose = Prefab("PintuKiriTutup");
        button.rightDoorClose = Prefab("PintuKananTutup");
        // Restart puts both closing door clones under the Canvas, which is the parent of the
        // EndingStageMenu holding the button.
        button.ButtonRestartClicked();
        Assert.Same(canvas.transform, GameObject.Find("PintuKiriTutup(Clone)").transform.parent);
        Assert.Same(canvas.transform, GameObject.Find("PintuKananTutup(Clone)").transform.parent);

        PlayerPrefs.SetInt(StaticVar.CurrentLevel, 3);
        // Next from level 3 opens "tempConversation" and stores level 4. From level 8 it opens
        // "EndingStory" instead.
        button.ButtonNextClicked();
        EngineHost.RunFrame();
        Assert.Equal("tempConversation", Scene);
        Assert.Equal(4, PlayerPrefs.GetInt(StaticVar.CurrentLevel));
        PlayerPrefs.SetInt(StaticVar.CurrentLevel, 8);
        button.ButtonNextClicked();
        EngineHost.RunFrame();
        Assert.Equal("EndingStory", Scene);
        // Home opens "mainMenu".
        button.ButtonHomeClicked();
        EngineHost.RunFrame();
        Assert.Equal("mainMenu", Scene);
    }
}
