/*
 * Keeps the combo count shown in this object's Text and passes each answer's result to the
 * SetScore on the "Score" object. A caller sets lastAnswer and then the answered flag. Update then
 * changes the combo, forwards the flag, correctness and combo to SetScore, and fires an animator
 * trigger. On every tenth combo it spawns a combo icon, and in Arcade mode it also adds time to
 * the timer. A countdown resets the combo to zero when no answer arrives in time.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SetCombo : MonoBehaviour
{
    private bool isStartedOrNot = true;
    float timeLimitCombo = 3f;
    public GameObject[] comboAnimationPrefab;
    private bool flagIsLostCombo;
    private int pointCombo;
    bool oldAnswer;
    int combo;
    bool lastAnswer;
    bool isAnswered;

    public bool IsStartedOrNot { get => isStartedOrNot; set => isStartedOrNot = value; }

    public void setLastAnswer(bool _lastAnswer)
    {
        lastAnswer = _lastAnswer;
    }
    public void setIsAnswered(bool _isAnswered)
    {
        isAnswered = _isAnswered;
    }



    // Start is called before the first frame update
    void Start()
    {
    }
    void SetComboAnimation()
    {
        Debug.Log("Point Combo : " + pointCombo);
        // pointCombo is 1 to 3 here, so the prefab array needs at least three entries. Combo 10
        // uses entry 0, combo 20 uses entry 1, and combo 30 and later use entry 2.
        GameObject IconCombo = Instantiate(comboAnimationPrefab[pointCombo - 1]);
        IconCombo.transform.SetParent(this.transform.parent, false);
        IconCombo.transform.SetSiblingIndex(10);
    }

    // Update is called once per frame
    void Update()
    {
        // The countdown stops once it falls below zero. The reset therefore runs once per timeout,
        // until the next answer restarts the countdown from StaticVar.TimeCombo.
        if (timeLimitCombo >= 0 && isStartedOrNot)
        {
            timeLimitCombo -= Time.deltaTime;
            if (timeLimitCombo < 0)
            {
                combo = 0;
                flagIsLostCombo = false;
                this.gameObject.GetComponent<Text>().text = "Combo\n" + combo + "x";
            }
        }

        if (isAnswered)
        {
            // The first correct answer gives combo 1 and sets the flag. Each further correct
            // answer takes the second branch, since oldAnswer is true, and a wrong answer resets
            // both.
            if (!flagIsLostCombo && lastAnswer)
            {
                combo++;
                flagIsLostCombo = true;
            }
            else if (lastAnswer && oldAnswer)
            {
                combo++;
            }
            else
            {
                combo = 0;
                flagIsLostCombo = false;
            }

            oldAnswer = lastAnswer;

            GameObject go = GameObject.Find("Score");
            SetScore ss = go.GetComponent<SetScore>();
            ss.setIsAnswered(true);
            ss.setIsCorrect(lastAnswer);

            ss.setCombo(combo);

            //COMBO ANIMASI
            if (lastAnswer)
            {
                // Correct answers at combo 1 to 5 fire Combo1, at 6 to 9 fire Combo2, and at 10 or
                // more fire Combo3.
                if (combo >= 10)
                {
                    this.gameObject.GetComponent<Animator>().SetTrigger("Combo3");
                    Debug.Log("masuk combo 10<x");

                }
                else if (combo > 5 && combo < 10)
                {
                    this.gameObject.GetComponent<Animator>().SetTrigger("Combo2");
                    Debug.Log("masuk combo 5-10");

                }
                else
                {
                    this.gameObject.GetComponent<Animator>().SetTrigger("Combo1");
                    Debug.Log("masuk combo 1-5");

                }
            }

            if (PlayerPrefs.GetString(StaticVar.CurrentPlayMode) == "Arcade")
            {
                if (combo % 10 == 0 && combo != 0)
                {
                    Timer t = GameObject.Find("Timer").GetComponent<Timer>();
                    t.addTimeLeft();

                    // As in the other modes, pointCombo grows to 3 at most before the animation.
                    if (pointCombo < 3)
                    {
                        pointCombo++;
                    }
                    SetComboAnimation();

                }

            }

            else
            {
                if (combo % 10 == 0 && combo != 0)
                {
                    if (pointCombo < 3)
                    {
                        pointCombo++;
                    }
                    SetComboAnimation();
                }
            }

            timeLimitCombo = StaticVar.TimeCombo;
            this.gameObject.GetComponent<Text>().text = "Combo\n" + combo + "x";
            isAnswered = false;
        }
    }
}
