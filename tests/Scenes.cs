/*
 * Base class for all game tests, plus builders for the scenes they play in. xUnit creates a new
 * test class instance per test, so the constructor resets the engine and the Play Games platform
 * before each one. The assembly attribute runs the tests one at a time, since that state is
 * static. FromMainMenu always passes through mainMenu first, Open loads a scene and runs one
 * frame, and Go, Add and Prefab create objects under the names and tags the game scripts look up.
 * Round builds what both modes share; ArcadeRound adds the timer, pause menu and background, and
 * StoryRound adds the hearts, health bar, ending menu, background and tutorial.
 */
using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh engine and does the host's part: builds what a scene holds, named as
/// the scripts look it up, sets what the inspector would set, and runs frames.
/// </summary>
public abstract class GameTest
{
    /// <summary>
    /// Runs before every test. The Play Games platform instance outlives the engine reset, so its
    /// sign-in, reported progress, posted scores and shown-board counts are cleared by hand to keep
    /// one test's calls out of the next.
    /// </summary>
    protected GameTest()
    {
        EngineHost.Reset();
        PlayGamesPlatform p = PlayGamesPlatform.Instance;
        p.SignOut();
        p.progress.Clear();
        p.scores.Clear();
        p.achievementsUIShown = p.leaderboardUIShown = 0;
    }

    /// <summary>Starts at the main menu, as the game does, then opens the scene to build.</summary>
    protected static PlayGame FromMainMenu(string scene)
    {
        // Always passes through mainMenu and runs two frames there, the start-up during which the
        // menu creates SoundManager, AudioTrueFalse and GooglePlayHandler, which other scenes
        // expect to find.
        Open("mainMenu");
        PlayGame menu = MainMenuScene.Build();
        EngineHost.RunFrame();
        EngineHost.RunFrame();
        // The menu is returned even after another scene opens, because tests reuse its prefabs,
        // such as gphPrefab and animTerangGelapPrefab.
        if (scene != "mainMenu") Open(scene);
        return menu;
    }

    /// <summary>The scores' checksum, as the game keeps it.</summary>
    protected static SavePlayerPrefs Checksum => new SavePlayerPrefs(StaticVar.MD5Key, new[] { StaticVar.ScoreEnd, StaticVar.HighScoreKey });

    protected static void Open(string scene)
    {
        // SceneManager applies a load on the following frame, so the one frame here makes every
        // scene-name check after Open read the new scene.
        SceneManager.LoadScene(scene);
        EngineHost.RunFrame();
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        // Without a parent the object is a root; with one it is created through
        // MainMenuScene.Child. GameObject.Find skips inactive objects, so building with active set
        // to false makes the name look absent until a script turns it on.
        GameObject go = parent == null ? new GameObject(name) : MainMenuScene.Child(name, parent);
        go.SetActive(active);
        return go;
    }

    protected static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Go(name, parent).AddComponent<T>();
    }

    protected static GameObject Prefab(string name, string tag = "Untagged")
    {
        // Registered with EngineHost as a prefab. Copies get the "(Clone)" suffix Unity gives
        // instantiated objects, which is how tests find them, as in "Combo1(Clone)".
        GameObject go = EngineHost.Prefab(new GameObject(name));
        go.tag = tag;
        return go;
    }

    protected static T Prefab<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        return Prefab(name, tag).AddComponent<T>();
    }

    protected static Sprite[] Sprites(string prefix, int count)
    {
        // Names are the prefix plus the index, so Sprites("malam", 8) gives "malam0" through
        // "malam7".
        return Enumerable.Range(0, count).Select(i => new Sprite { name = prefix + i }).ToArray();
    }

    protected static string TextOf(string name)
    {
        // If no active object has that name, Find returns null and this throws instead of
        // returning text.
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    protected static GameObject[] Tagged(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag);
    }

    /// <summary>The dealt card whose art is the asked syllable's ("05_KA" for "KA").</summary>
    protected static GameObject CorrectCard()
    {
        string asked = TextOf("Image");
        // Single throws when no dealt card matches or more than one does, so every answer given
        // through this also checks the deal.
        return Tagged("Kartu").Single(c => c.GetComponent<Image>().sprite.name.EndsWith("_" + asked));
    }

    protected static GameObject WrongCard()
    {
        // Re-reads the question for each card it tries, and takes the first card in tag-search
        // order that is not the correct one.
        return Tagged("Kartu").First(c => c != CorrectCard());
    }

    /// <summary>
    /// getScore here is the internal score, which can be ahead of the shown Score text.
    /// </summary>
    protected static SetScore Score => GameObject.Find("Score").GetComponent<SetScore>();

    /// <summary>What the arcade and story rounds share: the cards and their backs, the question,
    /// the enemy, the combo, the score and the pause button.</summary>
    protected class Round
    {
        /// <summary>
        /// enemyPrefab is shared by the cards' event scripts and, in story rounds, by the heart
        /// bar.
        /// </summary>
        public GameObject canvas, cardPack, questionPack, pauseButton, pausePanel, enemyPrefab;

        /// <summary>
        /// story picks the Story versions of the card event, the dealer and the question;
        /// everything else is built the same way for both modes.
        /// </summary>
        public Round(bool story)
        {
            canvas = Go("Canvas");
            // One Enemy already sits under "Enemy Spawner" with the "Enemy" tag, next to a prefab
            // with the same name and tag.
            Go("Enemy", Go("Enemy Spawner", canvas)).AddComponent<Animator>().gameObject.tag = "Enemy";
            enemyPrefab = Prefab<Animator>("Enemy", "Enemy").gameObject;
            // Tests find dealt faces by the tag "Kartu" and backs by "Kartu Belakang". A face's
            // Image sprite name ends in "_" plus its syllable, which CorrectCard relies on.
            GameObject cardPrefab = Prefab("Kartu", "Kartu");
            cardPrefab.AddComponent<Image>();
            cardPrefab.AddComponent<Animator>();
            GameObject backPrefab = Prefab("KartuBelakang", "Kartu Belakang");
            backPrefab.AddComponent<Animator>();
            backPrefab.AddComponent<CardBackEvent>();

            cardPack = Go("CardPack", canvas);
            GameObject shuffle = Go("ShuffleCard", cardPack);
            shuffle.AddComponent<CheckCardClicked>();
            Add<RandomCardBack>("ShuffleCardBack", cardPack).shuffleCardBack = backPrefab;
            questionPack = Go("QuestionPack", canvas);
            GameObject image = Go("Image", questionPack);
            // The question object is named "Image" but shows its syllable through a Text, which
            // CorrectCard reads.
            image.AddComponent<Text>();
            if (story)
            {
                cardPrefab.AddComponent<CardEventStory>().enemyPrefab = enemyPrefab;
                shuffle.AddComponent<RandomCardStory>().shuffleCard = cardPrefab;
                image.AddComponent<RandomQuestionStory>();
            }
            else
            {
                cardPrefab.AddComponent<CardEvent>().enemyPrefab = enemyPrefab;
                shuffle.AddComponent<RandomCard>().shuffleCard = cardPrefab;
                image.AddComponent<RandomQuestion>();
            }

            GameObject combo = Go("Combo", canvas);
            combo.AddComponent<Text>();
            combo.AddComponent<Animator>();
            // In the arcade tests, the tenth straight answer spawns a clone of the first of these
            // three prefabs and the twentieth a clone of the second.
            combo.AddComponent<SetCombo>().comboAnimationPrefab = new[] { Prefab("Combo1"), Prefab("Combo2"), Prefab("Combo3") };
            GameObject score = Go("Score", canvas);
            score.AddComponent<Text>();
            score.AddComponent<SetScore>();

            pauseButton = Go("ButtonPause", canvas);
            pauseButton.AddComponent<Image>();
            pauseButton.AddComponent<Button>();
            // The pause panel starts hidden; PauseHandler shows it and hides both packs.
            pausePanel = Go("PanelPause", canvas, false);
            PauseHandler pause = pauseButton.AddComponent<PauseHandler>();
            pause.cardRack = cardPack;
            pause.questionRack = questionPack;
            pause.pauseMenu = pausePanel;
        }

        /// <summary>Clicks a card, then lets the answer's animation and the next deal run.</summary>
        public void Answer(GameObject card, float seconds = 1.5f)
        {
            // The 1.5 s default covers the answer's animation and the next deal. The combo tests
            // count these seconds toward the timer and the five-second combo window.
            EngineHost.Click(card);
            EngineHost.RunSeconds(seconds, 0.05f);
        }
    }

    /// <summary>Scene training1: an arcade round, from the main menu.</summary>
    protected static ArcadeRound Arcade()
    {
        // The play mode is stored before the menu runs, and the round's objects are created only
        // after training1 has opened.
        PlayerPrefs.SetString(StaticVar.CurrentPlayMode, "Arcade");
        FromMainMenu("training1");
        return new ArcadeRound();
    }

    /// <summary>Scene training1: an arcade round.</summary>
    protected class ArcadeRound : Round
    {
        public Timer timer;
        public PauseMenu pauseMenu;
        public BackgroundTimeChanger background;
        /// <summary>
        /// Eight background layers, found by name. BackgroundTimeChanger gives layer i sprite i of
        /// the set chosen for the hour, which is why each set below holds eight sprites.
        /// </summary>
        public static readonly string[] layers = { "Awan Belakang 1", "Awan Belakang 2", "Awan Depan 1", "Awan Depan 2", "Gerbang", "Gunung Kiri", "Gunung Kanan", "Langit Siang" };

        public ArcadeRound() : base(false)
        {
            pauseMenu = Add<PauseMenu>("PauseMenu", canvas);
            pauseMenu.cardRack = cardPack;
            pauseMenu.questionRack = questionPack;
            // PauseMenu gets the pause button's Button; the Escape test sees that button greyed
            // while the menu is open.
            pauseMenu.MyButton = pauseButton.GetComponent<Button>();
            pauseMenu.pauseMenuFont = new Font();
            // The gate is what switches on both packs and the pause button five seconds into the
            // round.
            GateAndCountDown gate = Add<GateAndCountDown>("Gate", canvas);
            gate.setTrueCardPack = cardPack;
            gate.setTrueQuestion = questionPack;
            gate.placeholderButton = pauseButton;
            GameObject timerObject = Go("Timer", canvas);
            timerObject.AddComponent<Text>();
            timer = timerObject.AddComponent<Timer>();
            Add<CoinHandler>("Coin", canvas);

            GameObject layerParent = Go("Background", canvas);
            foreach (string layer in layers) Go(layer, layerParent).AddComponent<Image>();
            background = layerParent.AddComponent<BackgroundTimeChanger>();
            background.bkgMalam = Sprites("malam", 8);
            background.bkgPagiSore = Sprites("pagisore", 8);
            background.bkgSiang = Sprites("siang", 8);
        }
    }

    /// <summary>Scene StoryMode: a story round of this level, from the main menu.</summary>
    protected static StoryRound Story(int level)
    {
        PlayerPrefs.SetString(StaticVar.CurrentPlayMode, "Story");
        PlayerPrefs.SetInt(StaticVar.CurrentLevel, level);
        // Sets Level1 through the chosen level to 1, so Story(3), for example, opens Level1,
        // Level2 and Level3.
        for (int i = 1; i <= level; i++) PlayerPrefs.SetInt("Level" + i, 1);
        FromMainMenu("StoryMode");
        return new StoryRound();
    }

    /// <summary>Scene StoryMode: a story round of the saved CurrentLevel.</summary>
    protected class StoryRound : Round
    {
        public GateAndCownDownStory gate;
        public Animator door;
        public HeartBarStory hearts;
        public Image bar;
        public EndingStageMenuHandler ending;
        public SliderTutorialFirst tutorial;
        public BackgroundStoryChanger background;

        public StoryRound() : base(true)
        {
            door = Add<Animator>("DoorLeftOpenAndCountDown", canvas);
            gate = Add<GateAndCownDownStory>("Gate", canvas);
            gate.setTrueCardPack = cardPack;
            gate.setTrueQuestion = questionPack;
            gate.placeholderButton = pauseButton;

            GameObject panelHeart = Go("PanelHeart", canvas);
            // Four heart images, "Heart1" to "Heart4", with the empty-heart sprite named "kosong".
            for (int i = 1; i <= 4; i++) Go("Heart" + i, panelHeart).AddComponent<Image>();
            hearts = panelHeart.AddComponent<HeartBarStory>();
            hearts.enemyPrefab = enemyPrefab;
            hearts.heartKosong = new Sprite { name = "kosong" };
            GameObject health = Go("Health", canvas);
            bar = Go("BarPenuh", health).AddComponent<Image>();
            // ReduceHealth is given the full bar's Image as its cooldown.
            health.AddComponent<ReduceHealth>().cooldown = bar;

            GameObject menu = Go("EndingStageMenu", canvas);
            ending = menu.AddComponent<EndingStageMenuHandler>();
            // The ending panel, both scrolls and both star infos start hidden.
            ending.panelEnding = Go("PanelEnding", canvas, false);
            ending.scrollEndAtas = Go("ScrollEndAtas", canvas, false);
            ending.scrollEndBawah = Go("ScrollEndBawah", canvas, false);
            ending.starsInfoFailed = Go("StarsInfoFailed", menu, false);
            ending.starsInfoPassed = Go("StarsInfoPassed", menu, false);
            ending.starsInfoPassed.AddComponent<Image>();
            // Four star sprites for the passed info and five level-title prefabs.
            ending.starsInfoPassedSprite = Sprites("stars", 4);
            ending.buttonFailed = Prefab<ButtonPrefabHandler>("ButtonFailed").gameObject;
            ending.buttonPassed = Prefab<ButtonPrefabHandler>("ButtonPassed").gameObject;
            ending.logoLevelTitle = Enumerable.Range(0, 5).Select(i => Prefab("Title" + i)).ToArray();
            ending.unlockedPopupPrefab = MainMenuScene.PopupPrefab("UnlockedPopup");

            Go("Background Belakang", canvas).AddComponent<Image>();
            Go("Background Depan", canvas).AddComponent<Image>();
            background = Add<BackgroundStoryChanger>("BackgroundChanger", canvas);
            background.bkgStoryBelakang = Sprites("belakang", 8);
            background.bkgStoryDepan = Sprites("depan", 8);
            background.acStory = new AudioClip { name = "story" };
            background.AirTerjunStage4 = Prefab("AirTerjun");
            background.canvasAirTerjun = Go("CanvasAirTerjun", canvas).transform;
            background.awan1 = Prefab("Awan1");
            background.awan2 = Prefab("Awan2");
            // Two sky sprites, along with the waterfall and cloud prefabs and a story clip.
            background.imgLangitStage6And7 = Sprites("langit", 2);

            GameObject tutorialObject = Go("Tutorial", canvas);
            tutorial = tutorialObject.AddComponent<SliderTutorialFirst>();
            tutorial.speed = 2f;
            tutorial.sliderTutorial = Go("Slider Tutorial First", tutorialObject);
            tutorial.sliderTutorial.AddComponent<Slider>();
            tutorial.imageTutorial = Go("ImageTutorial", tutorialObject);
            tutorial.imageTutorialChild = Go("ImageTutorialChild", tutorial.imageTutorial);
            tutorial.imageTutorialChild.AddComponent<Image>();
            // Eight tutorial sprites for the slider's image.
            tutorial.bkgImageTutorial = Sprites("tutorial", 8);
            Go("ButtonNext", tutorialObject).AddComponent<Button>();
            Go("ButtonPrev", tutorialObject).AddComponent<Button>();
        }

        /// <summary>The gate's animation event after the first frame, then the first deal.</summary>
        public void Begin()
        {
            // The first frame runs the gate's start-up. setCountDown is then called as the gate's
            // animation event would call it, and 0.2 s lets the first deal happen.
            EngineHost.RunFrame();
            gate.setCountDown();
            EngineHost.RunSeconds(0.2f, 0.05f);
        }
    }
}
