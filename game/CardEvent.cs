/*
 * Handles a click on an answer card. The click hides the question text. If no card is being
 * processed, it records the answer on SetCombo and runs one of two coroutines. Both play the card
 * and card-back animations, replace the enemy with a new prefab instance under "Enemy Spawner" and
 * trigger its reaction. They hold CheckCardClicked.IsClicked true while running, then tell
 * RandomQuestion the question is answered.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CardEvent : MonoBehaviour, IPointerClickHandler {
  
    public GameObject enemyPrefab;
    private GameObject go;
    private CheckCardClicked ccc;
    private int score;
    private SetCombo setCombo;
    private bool check;

    /// <summary>
    /// Set from outside to mark whether this card is the right answer. The value chooses the
    /// coroutine and is passed to setLastAnswer.
    /// </summary>
    public void setCheck(bool check) {
        this.check = check;
    }

    // Use this for initialization
    void Start()
    {
        go = GameObject.Find("Combo");
        setCombo = go.GetComponent<SetCombo>();
        go = GameObject.Find("ShuffleCard");
        ccc = go.GetComponent<CheckCardClicked>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// IsClicked is raised before anything else, so further clicks are ignored for the one second
    /// the enemy reaction plays.
    /// </summary>
    IEnumerator JawabanSalah(){
        ccc.IsClicked = true;
        Animator animCard = gameObject.GetComponent<Animator>();
        animCard.SetBool("Jawaban Benar", true);
        GameObject[] goBack = GameObject.FindGameObjectsWithTag("Kartu Belakang");
        // Needs at least five objects tagged "Kartu Belakang", or indexing throws
        // IndexOutOfRangeException.
        for (var i = 0; i < 5; i++)
        {
            CardBackEvent cbe = goBack[i].GetComponent<CardBackEvent>();
            cbe.StartAnim = true;
        }

        GameObject goTransform = GameObject.Find("Enemy Spawner");
        GameObject enemyAnim = GameObject.FindGameObjectWithTag("Enemy");
        Destroy(enemyAnim);
        GameObject enemySpawn = Instantiate(enemyPrefab);
        enemySpawn.transform.SetParent(goTransform.transform, false);
        Animator animEnemy = enemySpawn.GetComponent<Animator>();
        animEnemy.SetTrigger("Jawaban Salah");
       
        yield return new WaitForSeconds(1);
        ccc.IsClicked = false;
        RandomQuestion rq = GameObject.Find("Image").GetComponent<RandomQuestion>();
        rq.setIsAnswered(true);
    }

    IEnumerator JawabanBenar()
    {
        Animator animCard = gameObject.GetComponent<Animator>();
        animCard.SetBool("Jawaban Benar", true);
        GameObject[] goBack = GameObject.FindGameObjectsWithTag("Kartu Belakang");
        for (var i = 0; i < 5; i++)
        {
            CardBackEvent cbe = goBack[i].GetComponent<CardBackEvent>();
            cbe.StartAnim = true;
        }
        ccc.IsClicked = true;

        yield return new WaitForSeconds(0.7f);

        GameObject goTransform = GameObject.Find("Enemy Spawner");
        GameObject enemyAnim = GameObject.FindGameObjectWithTag("Enemy");
        Destroy(enemyAnim);
        GameObject enemySpawn = Instantiate(enemyPrefab);
        enemySpawn.transform.SetParent(goTransform.transform, false);
        Animator animEnemy = enemySpawn.GetComponent<Animator>();

        animEnemy.SetTrigger("Jawaban Benar");

        // With the earlier 0.7-second wait, about 1.1 seconds pass between the click and
        // setIsAnswered.
        yield return new WaitForSeconds(0.4f);

        ccc.IsClicked = false;

        RandomQuestion rq = GameObject.Find("Image").GetComponent<RandomQuestion>();
        rq.setIsAnswered(true);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Text soalText = GameObject.Find("Image").GetComponent<Text>();
        Color soalAlpha = soalText.color;
        soalAlpha.a = 0;
        soalText.color = soalAlpha;

        // The question text above is hidden even when the click is ignored here.
        if(!ccc.IsClicked)
        {
            setCombo.setIsAnswered(true);
            setCombo.setLastAnswer(check);
            if (check)
            {
                StartCoroutine(JawabanBenar());
                Debug.Log("Masuk jawaban benar di CardEvent");
            }
            else
            {
                StartCoroutine(JawabanSalah());
            }
        }
    }
}
