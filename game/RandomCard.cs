/*
 * Deals five answer cards for the current quiz question. The correct card's sprite comes from the
 * question's index, and the other four are random, distinct sprites from a deck joined from four
 * sprite sheets. Dealing runs when the answered flag is set: in Awake if it is already true,
 * otherwise in Update, which first destroys the previous cards. After dealing, the slot that holds
 * the correct card is passed to RandomCardBack.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class RandomCard : MonoBehaviour
{

    private bool isAnswer;
    CardEvent cardEvent;
    public GameObject shuffleCard;
    GameObject shuffleCardClone;
    GameObject question;
    RandomQuestion randomQuestion;
    GameObject goBack;
    RandomCardBack rcb;
    int answer;
    private bool flagIsTrue;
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
        // The concatenation order fixes sprite indices, with sheet0 sprites first, so an index
        // from RandomQuestion addresses this combined array directly.
        cardDecks = cardDeck0.Concat(cardDeck1).Concat(cardDeck2).Concat(cardDeck3).ToArray();
        question = GameObject.Find("Image");
        randomQuestion = question.GetComponent<RandomQuestion>();
        answer = randomQuestion.getIndexJawaban();
        // The flag is already set here when RandomQuestion's Awake has run first; otherwise Update
        // deals the cards once the flag arrives.
        if (isAnswer)
        {
            setAnswer(answer);
            isAnswer = false;
        }
    }
    void setAnswer(int answer)
    {
        indexKartu = new int[5];

        // Unity's integer Range excludes its upper bound, so the correct card lands in slot 0 to
        // 4.
        int randomJawaban = UnityEngine.Random.Range(0, 5);
        Debug.Log("Jawaban, index ke : " + randomJawaban);

        Debug.Log("Random Kartunya");

        for (int i = 0; i < 5; i++)
        {
            shuffleCardClone = Instantiate(shuffleCard);
            shuffleCardClone.transform.SetParent(gameObject.transform.parent, false);
            cardEvent = shuffleCardClone.GetComponent<CardEvent>();

            int kartuSalah = 0;
            if (i == randomJawaban)
            {
                indexKartu[i] = answer;
                Debug.Log(answer);
                shuffleCardClone.GetComponent<Image>().sprite = cardDecks[answer];
                cardEvent.setCheck(true);

            }
            else
            {
                // The outer loop rejects a draw equal to the answer, so with answer 7 a distractor
                // drawn as 7 is drawn again. The inner loop keeps each draw distinct from the
                // earlier slots, including the correct card's slot.
                do
                {
                     kartuSalah = UnityEngine.Random.Range(0, cardDecks.Length);

                    for (int j = 0; j < i; j++)
                    {
                        // A clash with any earlier slot draws again and rechecks from the first slot.
                        if (indexKartu[j] == kartuSalah)
                        {
                            kartuSalah = UnityEngine.Random.Range(0, cardDecks.Length);
                            j = -1;
                        }
                    }
                    indexKartu[i] = kartuSalah;


                } while (kartuSalah == answer);

                Debug.Log(kartuSalah);
                shuffleCardClone.GetComponent<Image>().sprite = cardDecks[kartuSalah];
                cardEvent.setCheck(false);
            }

        }
        Debug.Log("Random isi index");
        foreach(int i in indexKartu)
        {
            Debug.Log(i);
        }
        Array.Clear(indexKartu, 0, indexKartu.Length);

        goBack = GameObject.Find("ShuffleCardBack");
        rcb = goBack.GetComponent<RandomCardBack>();
        // Tells the card-back handler which of the five slots holds the correct card.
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
            // Destroy is deferred to the end of the frame, so the old "Kartu" cards still exist
            // while the new ones are created below.
            destroyAll();
            answer = randomQuestion.getIndexJawaban();
            setAnswer(answer);
            isAnswer = false;
        }
    }
}
