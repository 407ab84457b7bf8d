/*
 * Picks a random syllable from a fixed table of 46 entries and shows it in this object's Text. It
 * then signals the RandomCard on the "ShuffleCard" object to deal cards whose correct sprite
 * shares that index. Whenever setIsAnswered(true) is called from outside, Update picks a new
 * syllable and raises the dealer's flag again.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RandomQuestion : MonoBehaviour, IPointerClickHandler
{
    int y = 0;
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
        ResetQuestion();
        GameObject go = GameObject.Find("ShuffleCard");
        RandomCard rc = go.GetComponent<RandomCard>();
        // The card dealer reads getIndexJawaban, so the question must be picked before this flag
        // is raised.
        rc.setIsAnswered(true);
        isAnswered = false;
    }

    void ResetQuestion()
    {
        Text myText = this.gameObject.GetComponent<Text>();
        Color c = myText.color;
        c.a = 255f;
        myText.color = c;
        // Range with integer bounds excludes jawaban.Length, so every index from 0 to 45 is
        // possible.
        indexJawaban = UnityEngine.Random.Range(0, jawaban.Length);
        this.gameObject.GetComponent<Text>().text = jawaban[indexJawaban];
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
            RandomCard rc = go.GetComponent<RandomCard>();
            rc.setIsAnswered(true);
            isAnswered = false;
        }

    }
    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("Coba tes");
    }
}
