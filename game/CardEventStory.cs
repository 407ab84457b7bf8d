/*
 * Handles a tap on an answer card in story mode. The tap hides the question text and notifies the
 * heart bar. Unless the shared CheckCardClicked flag shows an answer is still playing out, it
 * records the answer with the combo counter and starts the right-answer or wrong-answer coroutine.
 * Both coroutines hold that flag during their animations, then release it and mark the question
 * answered.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class CardEventStory : MonoBehaviour, IPointerClickHandler{

	public GameObject enemyPrefab;
	private GameObject go;
	private CheckCardClicked ccc;
	private int score;
	private SetCombo setCombo;
	/// <summary>
	/// Whether this card is the correct answer; it is set through setCheck before any click.
	/// </summary>
	private bool check;

	public void setCheck(bool check){
		this.check = check;
	}
	// Use this for initialization
	void Start () {
		setCombo = GameObject.Find ("Combo").GetComponent<SetCombo>();
		go = GameObject.Find ("ShuffleCard");
		ccc = go.GetComponent<CheckCardClicked> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Wrong-answer path: it sets the same animator bool as the right path but without the start
	/// trigger, and releases the flag after one second.
	/// </summary>
	private IEnumerator JawabanSalah ()
	{	
		ccc.IsClicked = true;
		Animator anim = gameObject.GetComponent<Animator>();
		anim.SetBool("Jawaban Benar",true);
		
		GameObject[] goBack = GameObject.FindGameObjectsWithTag("Kartu Belakang");
		// Expects at least five objects tagged Kartu Belakang; fewer throws
		// IndexOutOfRangeException, and any beyond five are not animated.
		for(int i = 0; i < 5; ++i){
			CardBackEvent cbe = goBack[i].GetComponent<CardBackEvent>();
			cbe.StartAnim = true;
		}
		yield return new WaitForSeconds(1.0f);
		ccc.IsClicked = false;
		
		RandomQuestionStory rqs = GameObject.Find("Image").GetComponent<RandomQuestionStory>();
		rqs.setIsAnswered(true);
	}
	private IEnumerator JawabanBenar ()
	{	
		Animator anim = gameObject.GetComponent<Animator>();
		anim.SetTrigger("Start Animation");
		anim.SetBool("Jawaban Benar",true);

		GameObject[] goBack = GameObject.FindGameObjectsWithTag("Kartu Belakang");
		for(int i = 0; i < 5; ++i){
			CardBackEvent cbe = goBack[i].GetComponent<CardBackEvent>();
			cbe.StartAnim = true;
		}

		ccc.IsClicked = true;
		// After 0.7 s the current enemy is destroyed and a fresh one is spawned under Enemy
		// Spawner with the Jawaban Benar trigger. The flag stays held for 1.3 s in total.
		yield return new WaitForSeconds(0.7f);
		GameObject goTransform = GameObject.Find ("Enemy Spawner");
		GameObject enemyAnim = GameObject.FindGameObjectWithTag ("Enemy");
		Destroy (enemyAnim);
		
		GameObject enemySpawn = Instantiate(enemyPrefab);
		enemySpawn.transform.SetParent (goTransform.transform, false);
		Animator animEnemy = enemySpawn.GetComponent<Animator>();
		animEnemy.SetTrigger ("Jawaban Benar");
		yield return new WaitForSeconds(0.6f);
		ccc.IsClicked = false;

		RandomQuestionStory rqs = GameObject.Find("Image").GetComponent<RandomQuestionStory>();
		rqs.setIsAnswered(true);
	}
	public void OnPointerClick (PointerEventData eventData){
		
		UnityEngine.UI.Text textq = GameObject.Find ("Image").GetComponent<UnityEngine.UI.Text> ();
		Color colq = textq.color;
		colq.a = 0f;
		textq.color = colq;

		HeartBarStory hbs = GameObject.Find("PanelHeart").GetComponent<HeartBarStory>();
		hbs.SetIfCardClicked();
		// The text is hidden and the heart bar notified even while another answer is playing out;
		// only the scoring and the coroutine are skipped.
		if (ccc.IsClicked == false) {
			setCombo.setIsAnswered(true);
			setCombo.setLastAnswer(check);
			if (check) {
				StartCoroutine (JawabanBenar ());

			} else {
				Debug.Log("Masuk jawaban salah");
				hbs.ReduceHeart();
				StartCoroutine(JawabanSalah());
			}
		}
	}
}
