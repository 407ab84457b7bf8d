/*
 * Deals the five answer cards for story mode: one carries the question's sprite index and four are
 * random, distinct distractors, and the correct slot is then reported to RandomCardBack.
 * Distractors come only from the first currentLevel * 5 sprites, unless the stored level is 8,
 * which opens the whole deck. This matches the range RandomQuestionStory draws its question from.
 * Dealing starts from the answered flag: in Awake if it is already set, otherwise in Update after
 * the old cards are destroyed.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class RandomCardStory : MonoBehaviour
{

    private bool isAnswer;
    CardEventStory cardEvent;
    public GameObject shuffleCard;
    GameObject shuffleCardClone;
    GameObject question;
    RandomQuestionStory randomQuestion;
    GameObject goBack;
    RandomCardBack rcb;
    int answer;
    private bool flagIsTrue;
    private int currentLevel;
    private Sprite[] cardDecks;
    private Sprite[] cardDeck0;
    private Sprite[] cardDeck1;
    private Sprite[] cardDeck2;
    private Sprite[] cardDeck3;
    Sprite coba;

    private int[] indexKartu;


    public void setIsAnswered(bool _setIsAnswered)
    {
        isAnswer = _setIsAnswered;
    }
    public bool getFlagIsTrue()
    {
        return flagIsTrue;
    }

    void Awake()
    {
        cardDeck0 = Resources.LoadAll<Sprite>("card1-sheet0");
        cardDeck1 = Resources.LoadAll<Sprite>("card1-sheet1");
        cardDeck2 = Resources.LoadAll<Sprite>("card1-sheet2");
        cardDeck3 = Resources.LoadAll<Sprite>("card1-sheet3");
        // Sprite order follows the sheet order, so a syllable index from RandomQuestionStory is
        // also the index of its card here.
        cardDecks = cardDeck0.Concat(cardDeck1).Concat(cardDeck2).Concat(cardDeck3).ToArray();
        // The level is read once in Awake, so a later change in PlayerPrefs takes effect only when
        // this component is created again.
        currentLevel = PlayerPrefs.GetInt(StaticVar.CurrentLevel);
        question = GameObject.Find("Image");
        randomQuestion = question.GetComponent<RandomQuestionStory>();
        answer = randomQuestion.getIndexJawaban();
        if (isAnswer)
        {
            setAnswer(answer);
            isAnswer = false;
        }
    }
    void setAnswer(int answer)
    {
        indexKartu = new int[5];

        // Range(0, 5) excludes 5, so the correct card goes into slot 0 to 4.
        int randomJawaban = UnityEngine.Random.Range(0, 5);
        Debug.Log("Jawaban, index ke : " + randomJawaban);

        Debug.Log("Random Kartunya");

        for (int i = 0; i < 5; i++)
        {
            shuffleCardClone = Instantiate(shuffleCard);
            shuffleCardClone.transform.SetParent(gameObject.transform.parent, false);
            cardEvent = shuffleCardClone.GetComponent<CardEventStory>();

            int kartuSalah = 0;
            if (i == randomJawaban)
            {
                indexKartu[i] = answer;
                shuffleCardClone.GetComponent<Image>().sprite = cardDecks[answer];
                Debug.Log("Jawaban index di cardDeck : " + answer);
                cardEvent.setCheck(true);

            }
            else
            {
                do
                {
                    bool flagSame = true;

                    // Draws until no earlier slot holds the value. A match breaks out with
                    // flagSame true, and a full pass without a match leaves it false.
                    while (flagSame)
                    {
                        if (currentLevel==8)
                        {
                            kartuSalah = UnityEngine.Random.Range(0, cardDecks.Length);
                        }else
                        {
                            // At level 3, distractors come from indices 0 to 14, the same pool the
                            // question was drawn from. At level 1 only five indices exist, so the
                            // four distractors are exactly the four indices other than the answer.
                            kartuSalah = UnityEngine.Random.Range(0, currentLevel * 5);
                        }


                        for (int j = 0; j < i; j++)
                        {
                            if (indexKartu[j] == kartuSalah)
                            {
                                flagSame = true;
                                break;
                            }
                            else
                            {
                                flagSame = false;
                            }
                        }
                        // Slot 0 has no earlier slots, so the loop above never runs, and the flag
                        // must be cleared here to end the draw.
                        if(i == 0)
                        {
                            flagSame = false;
                        }
                    }
                   
                    indexKartu[i] = kartuSalah;


                } while (kartuSalah == answer);
                shuffleCardClone.GetComponent<Image>().sprite = cardDecks[kartuSalah];
                Debug.Log("Random jawaban salah di cardDeck index ke : " + kartuSalah);
                cardEvent.setCheck(false);
            }

        }
        Debug.Log("Random isi index");
        foreach (int i in indexKartu)
        {
            Debug.Log(i);
        }
        Array.Clear(indexKartu, 0, indexKartu.Length);

        goBack = GameObject.Find("ShuffleCardBack");
        rcb = goBack.GetComponent<RandomCardBack>();
        // The card-back handler is told which slot holds the correct card.
        rcb.setCardBack(randomJawaban);
    }

    void ResetDeck()
    {

    }

    public void destroyAll()
    {
        GameObject[] clones = GameObject.FindGameObjectsWithTag("Kartu");
        for (int i = 0; i < clones.Length; i++)
        {
            Destroy(clones[i]);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (isAnswer)
        {
            destroyAll();
            answer = randomQuestion.getIndexJawaban();
            setAnswer(answer);
            isAnswer = false;
        }
    }
}
