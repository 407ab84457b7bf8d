/*
 * Keeps the score in a mode that also drives the health bar. Callers set combo and correctness,
 * then the answered flag, and the next Update applies that answer once. A correct answer adds 10,
 * or combo*5+10 once combo reaches 2, and passes that gain to the Health object's ReduceHealth; a
 * wrong answer takes 5. The score is held in SafeInt and handled against StaticVar.MinScore after
 * every change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SetHealth : MonoBehaviour {
    private bool isAnswered;
    private bool isCorrect;
    private SafeInt score;
    private SafeInt selisihScore;
    private int combo;

    GameObject GOAudio;
    AudioTrueFalse ScriptAudio;
    GameObject gunungKiri;
    GameObject gunungKanan;
    Animator AGkiri;
    Animator AGKanan;
    Animator AGLangit;
    GameObject gantiWallpaper;

    float timeSalah = 0.1f;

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

    // Use this for initialization
    void Start () {
        
        score = new SafeInt(0);
        selisihScore = new SafeInt(0);
        gunungKiri = GameObject.Find("Gunung Kiri");
        gunungKanan = GameObject.Find("Gunung Kanan");
        AGkiri = gunungKiri.GetComponent<Animator>();
        AGKanan = gunungKanan.GetComponent<Animator>();
        gantiWallpaper = GameObject.Find("Langit Siang");
        AGLangit = gantiWallpaper.GetComponent<Animator>();
        GOAudio = GameObject.Find("AudioTrueFalse");
        ScriptAudio = GOAudio.GetComponent<AudioTrueFalse>();
    }

    /// <summary>
    /// Predicts the score an answer would give without changing it. For example, score 20 with
    /// combo 3 and a correct answer gives 20+15+10 = 45. The MinScore check tests the current
    /// score, not the predicted one.
    /// </summary>
    public int checkCoinAnswer(bool answer)
    {
        int calculateScore;
        if (answer == true)
        {
            if (combo < 2)
            {
                calculateScore = score.GetValue() + 10;
               
            }
            else
            {
                calculateScore = score.GetValue() + combo * 5 + 10;
               
            }
        }
        else
        {
            calculateScore = score.GetValue() - 5;
        }
        if (score.GetValue()  < StaticVar.MinScore)
        {
            calculateScore = StaticVar.MinScore;
        }
        return calculateScore;
    }

    /// <summary>
    /// Holds the wrong-answer pose on both mountain animators for timeSalah seconds, then releases
    /// it.
    /// </summary>
    IEnumerator timeDelay()
    {
        AGkiri.SetBool("Jawaban Salah", true);
        AGKanan.SetBool("Jawaban Salah", true);
        yield return new WaitForSeconds(timeSalah);

        AGkiri.SetBool("Jawaban Salah", false);
        AGKanan.SetBool("Jawaban Salah", false);
    }

	// Update is called once per frame
	void Update () {
    
        // isCorrect and combo are read in the first frame this flag is true, so they must be set
        // before it.
        if (isAnswered == true)
        {
            ScriptAudio.IsStarted = true;
            ScriptAudio.Answer = isCorrect;

            // This looks up an object named Health by name on every answer; it must exist and
            // carry ReduceHealth.
            GameObject health = GameObject.Find("Health");
            ReduceHealth reduceHealth = health.GetComponent<ReduceHealth>();
            if (isCorrect == true)
            {
                
                if (combo < 2)
                {
                    selisihScore = new SafeInt(10);
                    score += new SafeInt(10);
                }
                else
                {
                    selisihScore = new SafeInt(combo * 5 + 10);
                    score += new SafeInt(combo * 5 + 10);
                }
                reduceHealth.onClick(selisihScore.GetValue());
                // Clearing the flag makes each answer count only once.
                isAnswered = false;

            }
            else
            {
                // A wrong answer takes 5, as checkCoinAnswer predicts.
                score -= new SafeInt(5);
                isAnswered = false;
            }

            if (score.GetValue() < StaticVar.MinScore)
            {
                score.MinValue();
            }
            Debug.Log(score.ToString());
        }
            
	}
}
