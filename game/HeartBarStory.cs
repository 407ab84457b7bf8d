/*
 * Tracks the story-mode hearts. While running, a 5-second timer costs a heart each time it runs
 * out, and a card click resets that timer. Losing a heart blanks its icon, swaps the enemy for a
 * fresh one playing the wrong-answer animation, and briefly hides the question text. The stage
 * ends when the count reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HeartBarStory : MonoBehaviour {

    public GameObject enemyPrefab;
    private bool isStartedOrNotPaused;
    public Sprite heartKosong;
    
    public int CountHeart
    {
        get
        {
            return countHeart;
        }
    }

    public void SetIsStartedOrNot()
    {
        // This is a toggle, so start and pause calls must alternate; two calls in a row leave the
        // timer paused.
        isStartedOrNotPaused = !isStartedOrNotPaused;
    }

    IEnumerator DelayQuestion()
    {
        Text imageNow = GameObject.Find("Image").GetComponent<Text>();
        Color colorNow = imageNow.color;
        colorNow.a = 0;
        imageNow.color = colorNow;
        yield return new WaitForSeconds(1f);
        colorNow.a = 255f;
        imageNow.color = colorNow;
    }
    private float timeLeftReduce = 5;
    private int countHeart = 4;
    public void SetIfCardClicked()
    {
        timeLeftReduce = 5;
    }
    public void ReduceHeart()
    {
        // The icon is blanked before the count drops, so the first loss empties Heart4 and the
        // fourth loss empties Heart1.
        GameObject.Find("Heart" + CountHeart).GetComponent<Image>().sprite = heartKosong;
        countHeart -= 1;
        GameObject enemySpawner = GameObject.Find("Enemy Spawner");
        GameObject enemyNow = GameObject.FindGameObjectWithTag("Enemy");
        Destroy(enemyNow);
        GameObject enemyPrefabInstan = Instantiate(enemyPrefab);
        enemyPrefabInstan.transform.SetParent(enemySpawner.transform, false);
        Animator animasiNenek = enemyPrefabInstan.GetComponent<Animator>();
        animasiNenek.SetTrigger("Jawaban Salah");
        StartCoroutine(DelayQuestion());
        if (CountHeart == 0){
            GameObject.Find("EndingStageMenu").GetComponent<EndingStageMenuHandler>().StoryGameHasEnded(0);
        }
    }
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(isStartedOrNotPaused == true)
        {
            timeLeftReduce -= Time.deltaTime;
            if(timeLeftReduce < 0)
            {
                ReduceHeart();
                // The timer resets after the heart is taken, so without a card click a heart falls
                // every 5 seconds.
                timeLeftReduce = 5;
            }
        }
	}
}
