/*
 * Keeps the player's score and applies each answer once SetCombo has set the answered flag, the
 * correctness and the combo. In Story mode, a correct answer leaves the score unchanged and passes
 * a bonus to ReduceHealth on the "Health" object. Other modes add 10, plus five points per combo
 * step from combo 2 upward. A wrong answer subtracts 5 in every mode, and the result is checked
 * against StaticVar.MinScore.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SetScore : MonoBehaviour
{
    private bool isAnswered;
    private bool isCorrect;
    private SafeInt score;
    float timeSalah = 0.1f;
    private SafeInt selisihScore;
    private int setPerTenPoints;
    private int combo;
    private AudioTrueFalse ScriptAudio;

    //Animasi Goyang
    private Animator AGkiri;
    private Animator AGKanan;
    private Animator AGLangit;

    private string GameMode;

    public int getScore()
    {
        return score.GetValue();
    }
    public void setCombo(int _combo)
    {
        combo = _combo;
    }
    public void setIsAnswered(bool _isAnswered)
    {
        isAnswered = _isAnswered;
    }
    public void setIsCorrect(bool _isCorrect)
    {
        isCorrect = _isCorrect;
    }



    // Start is called before the first frame update
    void Start()
    {
        this.score = new SafeInt(0);
        this.selisihScore = new SafeInt(0);
        GameMode = PlayerPrefs.GetString(StaticVar.CurrentPlayMode);
        ScriptAudio = GameObject.Find("AudioTrueFalse").GetComponent<AudioTrueFalse>();
    }
    /// <summary>
    /// Computes the score the given answer would produce without changing the stored score, using
    /// the non-Story rule plus the MinScore floor. A score of 100 with combo 4 and a correct answer
    /// gives 100 + 20 + 10 = 130.
    /// </summary>
    public int checkCoinAnswer(bool answer)
    {
        int preCheckScore = 0;
        if (answer)
        {
            if (combo < 2)
            {
                preCheckScore = this.score.GetValue() + 10;
            }
            else
            {
                preCheckScore = this.score.GetValue() + (combo * 5) + 10;
            }
        }
        else
        {
            preCheckScore = this.score.GetValue() - 5;
        }

        if (preCheckScore < StaticVar.MinScore)
        {
            preCheckScore = StaticVar.MinScore;
        }
        return preCheckScore;
    }

    IEnumerator timeDelay()
    {
        AGkiri.SetBool("Jawaban Salah", true);
        AGKanan.SetBool("Jawaban Salah", true);
        yield return new WaitForSeconds(timeSalah);
        AGkiri.SetBool("Jawaban Salah", false);
        AGKanan.SetBool("Jawaban Salah", false);
    }

    // Update is called once per frame
    void Update()
    {
        if (isAnswered)
        {
            // AudioTrueFalse receives the start flag and the answer's correctness for every
            // answer.
            ScriptAudio.IsStarted = true;
            ScriptAudio.Answer = isCorrect;

            //TAMBAH ATAU KURANG POIN
            if (isCorrect)
            {
                //ReduceHealth StoryMode
                if (GameMode == "Story")
                {
                    // In Story mode each tenth combo raises the bonus by 5 per correct answer; a
                    // combo that starts again after a wrong answer or a timeout resets it.
                    if (combo % 10 == 0 && combo != 0)
                    {
                        setPerTenPoints++;
                    }
                    if (combo < 2)
                    {
                        setPerTenPoints = 0;
                    }

                    // After combo 10 and combo 20 in one streak, setPerTenPoints is 2, so a
                    // correct answer passes 10 + 10 = 20.
                    selisihScore = new SafeInt(10 + (5 * setPerTenPoints));

                    GameObject.Find("Health").GetComponent<ReduceHealth>().onClick(
                    selisihScore.GetValue()
                    );
                }
                else
                {
                    if (combo < 2)
                    {
                        selisihScore = new SafeInt(10);
                        score = score + new SafeInt(10);
                    }
                    else
                    {
                        // Combo 4 adds 4 * 5 + 10 = 30, while combos 0 and 1 take the branch above
                        // and add 10.
                        selisihScore = new SafeInt(combo * 5 + 10);
                        score = score + new SafeInt(combo * 5 + 10);
                    }
                }

                isAnswered = false;
            }
            else
            {
                score = score - new SafeInt(5);
                isAnswered = false;
            }
            if (score.GetValue() < StaticVar.MinScore)
            {
                // MinValue makes the score read 0.
                score.MinValue();
            }
            if (isCorrect == false)
            {
                // Only wrong answers in Arcade rewrite this text here, padded to six digits, so 45
                // shows as "000045".
                if (PlayerPrefs.GetString(StaticVar.CurrentPlayMode) == "Arcade")
                {
                    this.gameObject.GetComponent<Text>().text = score.ToString().PadLeft(6, '0');
                }
            }
            Debug.Log(this.score.ToString());
        }
    }
}
