/*
 * Runs the end-screen score reveal. After a 0.6 second wait, it shows the score objects and counts
 * the stored final score up from zero over about one second. It then writes the exact stored value
 * and stops.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScrollingHandler : MonoBehaviour
{
    float timeLeftScroll = 0.6f;
    float timeAddScore;
    float scoreTemp;
    public GameObject scrollingAtas;
    public GameObject scrollingBawah;
    public GameObject scorePanel;
    public GameObject scoreText;
    public GameObject btnMainMenu;
    public GameObject btnPlayGame;
    private bool isEnded;

    // Start is called before the first frame update
    void Start()
    {
        // The stored score must be an integer string, and an absent key reads as "0". Scores of
        // 1000 or more get font size 45.
        if(Int32.Parse(PlayerPrefs.GetString(StaticVar.ScoreEnd, "0")) >= 1000)
        {
            scorePanel.GetComponent<Text>().fontSize = 45;
        }
        scorePanel.SetActive(false);
        scoreText.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (!isEnded)
        {
            if (timeLeftScroll > 0)
            {
                timeLeftScroll -= Time.deltaTime;
            }
            else
            {
                scorePanel.SetActive(true);
                scoreText.SetActive(true);

                if (timeAddScore < 1)
                {
                    timeAddScore += Time.deltaTime;
                    // A final score of 250 at timeAddScore 0.2 shows 50. PadLeft gives at least
                    // three digits, so 8 shows as "008".
                    scoreTemp = Int32.Parse(PlayerPrefs.GetString(StaticVar.ScoreEnd, "0")) * timeAddScore;
                    scoreTemp = Mathf.Round(scoreTemp);
                    scorePanel.GetComponent<Text>().text = scoreTemp.ToString().PadLeft(3, '0');
                }
                else
                {
                    scorePanel.GetComponent<Text>().text = PlayerPrefs.GetString(StaticVar.ScoreEnd, "0").PadLeft(3, '0');
                    isEnded = true;
                }
            }
        }


    }

}
