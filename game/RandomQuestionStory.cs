/*
 * Picks the story-mode question. The random syllable is limited to the first currentLevel * 5
 * table entries, or all 46 entries when the stored level is 8. The syllable is shown in this
 * object's Text, and the RandomCardStory on "ShuffleCard" is flagged to deal matching cards. An
 * external setIsAnswered(true) makes Update pick a new syllable and flag the dealer again.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class RandomQuestionStory : MonoBehaviour
{

    private int currentLevel;
    private bool isStarted;
    private static string[] jawaban = new string[]
{
    "A",
    "I",
    "U",
    "E",
    "O",
    "KA",
    "KI",
    "KU",
    "KE",
    "KO",
    "SA",
    "SHI",
    "SU",
    "SE",
    "SO",
    "TA",
    "CHI",
    "TSU",
    "TE",
    "TO",
    "NA",
    "NI",
    "NU",
    "NE",
    "NO",
    "HA",
    "HI",
    "FU",
    "HE",
    "HO",
    "MA",
    "MI",
    "MU",
    "ME",
    "MO",
    "RA",
    "RI",
    "RU",
    "RE",
    "RO",
    "YA",
    "YU",
    "YO",
    "WA",
    "WO",
    "N"
};

    private bool isAnswered;
    private int indexJawaban;
    Sprite[] question;
    Sprite[] question0;
    Sprite[] question1;
    Sprite[] question2;

    public void setIsAnswered(bool _setIsAnswered)
    {
        isAnswered = _setIsAnswered;
    }


    public bool IsStarted { set => isStarted = value; }

    void Awake()
    {
        // The level must be loaded before ResetQuestion, since it bounds the index range.
        currentLevel= PlayerPrefs.GetInt(StaticVar.CurrentLevel);
        ResetQuestion();
        GameObject go = GameObject.Find("ShuffleCard");
        RandomCardStory rc = go.GetComponent<RandomCardStory>();
        // The dealer reads getIndexJawaban when it deals, so the question is picked first.
        rc.setIsAnswered(true);
        isAnswered = false;
    }

    void ResetQuestion()
    {
        Text myText = this.gameObject.GetComponent<Text>();
        Color c = myText.color;
        c.a = 255f;
        myText.color = c;
        if (currentLevel == 8)
        {
            indexJawaban = UnityEngine.Random.Range(0, jawaban.Length);
        }else
        {
            // At level 2, the indices are 0 to 9, the first ten syllables, because the upper bound
            // is exclusive.
            indexJawaban = UnityEngine.Random.Range(0, currentLevel * 5);
        }
        
        this.gameObject.GetComponent<Text>().text = jawaban[indexJawaban];
        Debug.Log("Kartu : " + jawaban[indexJawaban]);
    }

    public int getIndexJawaban()
    {
        return indexJawaban;
    }

    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {
        if (isAnswered)
        {
            ResetQuestion();
            GameObject go = GameObject.Find("ShuffleCard");
            RandomCardStory rc = go.GetComponent<RandomCardStory>();
            rc.setIsAnswered(true);
            isAnswered = false;
        }

    }
}
