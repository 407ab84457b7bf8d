/*
 * Drains a cooldown bar. Each onClick sets a lower target fill, and after a 1.3-second delay for
 * the animation, Update drains the fill at 1/waitTime per second until it passes that target. A
 * fill of exactly zero ends the stage with the current heart count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReduceHealth : MonoBehaviour {

	public Image cooldown;
	public bool coolingDown ;
	public float waitTime = 30.0f;
    private float SelisihScore;
    private int currentLevel;
    IEnumerator DelayCoolingDownForAnimation()
    {
        yield return new WaitForSeconds(1.3f);
        coolingDown = true;
    }

    public void onClick(int scorePerClick)
	{
        Debug.Log("CoolingDown FillAmount : " + cooldown.fillAmount);
        // The step per point uses integer division. At level 1, 100/10 = 10, giving 0.01 per
        // point, so a 10-point answer lowers the target by 0.1. At level 2, 100/15 = 6.
        SelisihScore = cooldown.fillAmount - ((scorePerClick) * ((100 / (5 + currentLevel * 5 )) * 0.001f));
        StartCoroutine(DelayCoolingDownForAnimation());
	}
    // Update is called once per frame
    void Update () {

        if (coolingDown == true) {
				
			cooldown.fillAmount -=  1.0f / waitTime * Time.deltaTime;
            if (cooldown.fillAmount < SelisihScore)
            {
                coolingDown = false;
            }
            if (cooldown.fillAmount == 0)
            {
                int score = GameObject.Find("PanelHeart").GetComponent<HeartBarStory>().CountHeart;
                GameObject.Find("EndingStageMenu").GetComponent<EndingStageMenuHandler>().StoryGameHasEnded(score);
                coolingDown = false;
            }
        }
	}

    void Start()
    {
        currentLevel = PlayerPrefs.GetInt(StaticVar.CurrentLevel);
    }
}
