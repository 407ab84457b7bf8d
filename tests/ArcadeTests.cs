/*
 * Drives one arcade round in scene training1, built by GameTest.Arcade, through the game's own
 * components: the five-second gate, the 30-second timer, card answers, combos, pausing and the end
 * of the round. Time moves only through EngineHost. Round.Answer clicks a card and then lets 1.5
 * seconds pass, so every timer or combo check adds those 1.5 seconds per answer to the time spent
 * at the gate. Scores are read two ways, from SetScore.getScore and from the shown "Score" text,
 * and the two update at different moments.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArcadeTests : GameTest
{
    /// <summary>
    /// Skips the first three characters of the Timer text and parses the rest as whole seconds; it
    /// throws if that rest is not an integer.
    /// </summary>
    static int TimerSeconds => int.Parse(TextOf("Timer").Substring(3));

    [Fact]
    public void RoundOpensAfterFiveSecondsThenScoresAnswersWithTheirSoundAndHourlyBackground()
    {
        ArcadeRound round = Arcade();
        // At 4.9 seconds the gate has not yet switched on either pack or the pause button; 0.2
        // seconds later, at 5.1, it has switched on all three.
        EngineHost.RunSeconds(4.9f);
        Assert.False(round.cardPack.active || round.questionPack.active || round.pauseButton.active);
        EngineHost.RunSeconds(0.2f);
        Assert.True(round.cardPack.active && round.questionPack.active && round.pauseButton.active);
        Assert.Equal(30, TimerSeconds);
        // Five dealt cards, each showing a different sprite.
        Assert.Equal(5, Tagged("Kartu").Select(c => c.GetComponent<Image>().sprite).Distinct().Count());
        AudioSource sound = GameObject.Find("AudioTrueFalse").GetComponent<AudioSource>();

        // A wrong answer on a zero score leaves the shown score at six zeros and plays the clip
        // named "thunder"; a correct one switches the clip to "click".
        round.Answer(WrongCard());
        Assert.Equal("000000", TextOf("Score"));
        Assert.Equal("thunder", sound.clip.name);
        round.Answer(CorrectCard());
        Assert.Equal("click", sound.clip.name);
        round.Answer(CorrectCard());
        // Two straight correct answers make 30. The first is worth 10, as the timer-end test
        // shows, so the second adds 20.
        Assert.Equal(30, Score.getScore());
        // getScore already returns 30, but the shown text changes only when the coin state's
        // OnStateExit runs. The text is padded to six digits, so 30 shows as "000030".
        new CoinStateManager().OnStateExit(null, default, 0);
        Assert.Equal("000030", TextOf("Score"));

        int hour = DateTime.Now.Hour;
        // Expected sprite set by local hour: 0–5 and 18–23 give "malam", 6–8 and 15–17 give
        // "pagisore", and 9–14 give "siang".
        string set = hour <= 5 || hour >= 18 ? "malam" : hour < 9 || hour >= 15 ? "pagisore" : "siang";
        // Layer i of ArcadeRound.layers must carry sprite i of that set; for example "Gerbang", at
        // index 4, shows the set name followed by "4".
        for (int i = 0; i < 8; i++)
            Assert.Equal(set + i, GameObject.Find(ArcadeRound.layers[i]).GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void EveryDealHasFiveDifferentCardsAndTheAskedOneOnce()
    {
        Arcade();
        // 5.3 seconds is just past the gate, so the first deal is already on the table.
        EngineHost.RunSeconds(5.3f, 0.05f);
        RandomQuestion question = GameObject.Find("Image").GetComponent<RandomQuestion>();
        for (int deal = 0; deal < 1000; deal++)
        {
            Assert.Equal(5, Tagged("Kartu").Select(c => c.GetComponent<Image>().sprite).Distinct().Count());
            // Called only for its check: Single throws unless the card for the asked syllable was
            // dealt exactly once.
            CorrectCard();
            // Marking the question answered and running two very short frames is enough to bring
            // the next deal, so a thousand deals need almost no simulated time.
            question.setIsAnswered(true);
            EngineHost.RunFrame(0.001f);
            EngineHost.RunFrame(0.001f);
        }
    }

    [Fact]
    public void EveryTenthStraightAnswerAddsFiveSecondsAndTheNextComboAnimation()
    {
        ArcadeRound round = Arcade();
        EngineHost.RunSeconds(5.3f, 0.05f);
        // Six straight answers have reached the second combo animation trigger.
        for (int i = 0; i < 6; i++) round.Answer(CorrectCard());
        Assert.Equal("Combo2", GameObject.Find("Combo").GetComponent<Animator>().triggers.Last());
        for (int i = 0; i < 4; i++) round.Answer(CorrectCard());
        // The tenth straight answer shows "10x", fires Combo3 and spawns a clone of the first
        // combo prefab, and the total score is 370.
        Assert.Equal("Combo\n10x", TextOf("Combo"));
        Assert.Equal("Combo3", GameObject.Find("Combo").GetComponent<Animator>().triggers.Last());
        Assert.NotNull(GameObject.Find("Combo1(Clone)"));
        Assert.Equal(370, Score.getScore());
        // The timer opened at 5 s, and 0.3 s plus 10 × 1.5 s have run since, leaving about 14.7.
        // The tenth straight answer adds 5, giving about 19.7, which is why the check allows 19 to
        // 21.
        Assert.InRange(TimerSeconds, 19, 21);

        // Ten more answers take 15 s, bringing the timer down to about 4.7. The twentieth straight
        // answer adds 5 again, giving about 9.7, and spawns the second combo prefab.
        for (int i = 0; i < 10; i++) round.Answer(CorrectCard());
        Assert.NotNull(GameObject.Find("Combo2(Clone)"));
        Assert.InRange(TimerSeconds, 9, 11);
    }

    [Fact]
    public void ComboResetsOnAWrongAnswerOrFiveSecondsWithoutOne()
    {
        ArcadeRound round = Arcade();
        EngineHost.RunSeconds(5.3f, 0.05f);
        round.Answer(CorrectCard());
        round.Answer(CorrectCard());
        // Two straight answers show "Combo\n2x" and fire Combo1.
        Assert.Equal("Combo\n2x", TextOf("Combo"));
        Assert.Equal("Combo1", GameObject.Find("Combo").GetComponent<Animator>().triggers.Last());
        // A wrong answer drops the combo to 0x at once.
        round.Answer(WrongCard());
        Assert.Equal("Combo\n0x", TextOf("Combo"));
        round.Answer(CorrectCard());
        Assert.Equal("Combo\n1x", TextOf("Combo"));
        // Answer already waited 1.5 s after its click, so 3.4 s more makes 4.9 s without an answer
        // and the combo holds. Another 0.2 s makes 5.1 s, and the combo drops to 0x.
        EngineHost.RunSeconds(3.4f, 0.05f);
        Assert.Equal("Combo\n1x", TextOf("Combo"));
        EngineHost.RunSeconds(0.2f, 0.05f);
        Assert.Equal("Combo\n0x", TextOf("Combo"));
        round.Answer(CorrectCard());
        Assert.Equal("Combo\n1x", TextOf("Combo"));
        // The first two answers give 30, as in the first test, so the wrong answer and the two
        // single-combo answers after it add 15 net.
        Assert.Equal(45, Score.getScore());
    }

    [Fact]
    public void TimerEndSavesTheScoreRaisesABeatenHighScoreAndOpensTheEndMenu()
    {
        PlayerPrefs.SetString(StaticVar.HighScoreKey, "5");
        ArcadeRound round = Arcade();
        EngineHost.RunSeconds(5.3f, 0.05f);
        round.Answer(CorrectCard());
        // The timer opened at 5 s. Another 0.3 + 1.5 + 27 s leaves it at about 1.2 s, so the scene
        // is still training1; 2 s more run the timer out and EndMenu opens.
        EngineHost.RunSeconds(27f, 0.05f);
        Assert.Equal("training1", Scene);
        EngineHost.RunSeconds(2f, 0.05f);
        Assert.Equal("EndMenu", Scene);
        // The round's 10 points are stored as both the end score and the high score, and the
        // checksum is updated to match, so the scores read as unedited.
        Assert.Equal("10", PlayerPrefs.GetString(StaticVar.ScoreEnd));
        Assert.Equal("10", PlayerPrefs.GetString(StaticVar.HighScoreKey));
        Assert.False(Checksum.HasBeenEdited());
    }

    [Fact]
    public void PauseButtonHidesThePacksAndStopsTheTimerAndComboUntilPressedAgain()
    {
        ArcadeRound round = Arcade();
        // Six seconds in: one second into the open round.
        EngineHost.RunSeconds(6f, 0.05f);
        PauseHandler pause = round.pauseButton.GetComponent<PauseHandler>();
        pause.buttonPauseClicked();
        Assert.False(round.cardPack.active || round.questionPack.active);
        Assert.True(round.pausePanel.active);
        // Pausing also stops the combo's countdown.
        Assert.False(GameObject.Find("Combo").GetComponent<SetCombo>().IsStartedOrNot);
        int paused = TimerSeconds;
        EngineHost.RunSeconds(3f, 0.05f);
        // Three paused seconds leave the shown seconds unchanged; after resuming, three seconds
        // take exactly 3 off.
        Assert.Equal(paused, TimerSeconds);

        pause.buttonPauseClicked();
        Assert.True(round.cardPack.active && round.questionPack.active && !round.pausePanel.active);
        EngineHost.RunSeconds(3f, 0.05f);
        Assert.Equal(paused - 3, TimerSeconds);
        // The pause button's home action opens mainMenu on the next frame.
        pause.buttonHomeClicked();
        EngineHost.RunFrame();
        Assert.Equal("mainMenu", Scene);
    }

    [Fact]
    public void EscapePausesTimeAndSoundAndItsCentredButtonsResumeRestartOrExit()
    {
        ArcadeRound round = Arcade();
        EngineHost.RunSeconds(5.3f, 0.05f);
        // Escape sets both the time scale and the listener volume to 0, hides both packs and greys
        // the pause button. A second Escape brings back time, the packs and the white button.
        EngineHost.PressKey("escape");
        EngineHost.RunFrame();
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(round.cardPack.active || round.questionPack.active);
        Assert.Equal(Color.grey, round.pauseButton.GetComponent<Image>().color);
        EngineHost.PressKey("escape");
        EngineHost.RunFrame();
        Assert.True(Time.timeScale == 1f && round.cardPack.active && round.questionPack.active);
        Assert.Equal(Color.white, round.pauseButton.GetComponent<Image>().color);

        EngineHost.PressKey("escape");
        EngineHost.RunFrame();
        // With the Escape menu open, a click at (960, 440) resumes. The restart at (960, 540) and
        // the exit at (960, 640) are checked below, and all three leave the time scale at 1.
        EngineHost.ClickScreen(960, 440);
        EngineHost.RunFrame();
        Assert.True(Time.timeScale == 1f && AudioListener.volume == 1f && round.cardPack.active);
        Assert.Equal(Color.white, round.pauseButton.GetComponent<Image>().color);

        // myFunction opens the same menu as Escape: time stops and the packs are hidden.
        round.pauseMenu.myFunction();
        Assert.True(Time.timeScale == 0f && !round.cardPack.active);
        EngineHost.ClickScreen(960, 540);
        EngineHost.RunFrame();
        Assert.Equal("training1", Scene);
        Assert.Null(GameObject.Find("PauseMenu"));
        Assert.Equal(1f, Time.timeScale);

        // After the restart reload, PauseMenu can no longer be found, so a new ArcadeRound is
        // built and run past its gate before the exit button is checked.
        round = new ArcadeRound();
        EngineHost.RunSeconds(5.3f, 0.05f);
        round.pauseMenu.myFunction();
        EngineHost.ClickScreen(960, 640);
        EngineHost.RunFrame();
        Assert.Equal("mainMenu", Scene);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
    }
}
