/*
 * Keeps the story-mode score. Callers set combo and correctness, then the answered flag, and the
 * next Update scores that answer once and feeds the true or false sound. A correct answer adds 10,
 * or combo*5+10 once combo reaches 2. A wrong answer takes 5, briefly shakes the mountains and
 * redraws the score text. SafeInt holds the score, which is checked against StaticVar.MinScore
 * after each answer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SetScoreStory : MonoBehaviour {
    private bool isAnswered;
    private bool isCorrect;
    private SafeInt score;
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
    /// Returns the score an answer would produce without changing it. For example, score 40 with
    /// combo 1 and a correct answer gives 50. The MinScore test looks at the current score, not at
    /// the returned one.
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
        if (score.GetValue() < StaticVar.MinScore)
        {
            calculateScore = StaticVar.MinScore;
        }
        return calculateScore;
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
	void Update () {
    
        // Combo and correctness must be set before this flag, because they are read in the first
        // frame it is true.
        if (isAnswered == true)
        {
            ScriptAudio.IsStarted = true;
            ScriptAudio.Answer = isCorrect;
            
            if (isCorrect == true)
            {
                
                if (combo < 2)
                {
                    score += new SafeInt(10);
                }
                else
                {
                    score += new SafeInt(combo * 5 + 10);
                }
                isAnswered = false;

            }

            else
            {
                score -= new SafeInt(5);

                // Starts timeDelay, which sets the wrong-answer bool on both mountain animators
                // and clears it after timeSalah (0.1 s).
                StartCoroutine(timeDelay());
                isAnswered = false;
            }

            if (score.GetValue() < StaticVar.MinScore)
            {
                score.MinValue();
            }
            // The text is rewritten here only after a wrong answer. It is padded to six digits, so
            // 45 shows as 000045.
            if(isCorrect == false)
            {
                this.gameObject.GetComponent<Text>().text = score.ToString().PadLeft(6, '0');
            }
            Debug.Log(score.ToString());
        }
            
	}
}
