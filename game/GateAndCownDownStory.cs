/*
 * Holds the round back until the countdown. Start hides the card pack, question and placeholder
 * button and sets the enemy to idle. setCountDown shows those three again, calls the heart bar's
 * SetIsStartedOrNot, fires the countdown trigger and destroys this object.
 */
using UnityEngine;

public class GateAndCownDownStory : MonoBehaviour {

	public GameObject setTrueCardPack;
	public GameObject setTrueQuestion;
	public GameObject placeholderButton;

	public void setCountDown(){
		setTrueCardPack.SetActive(true);
		setTrueQuestion.SetActive(true);
		placeholderButton.SetActive(true);

		GameObject.Find ("PanelHeart").GetComponent<HeartBarStory>().SetIsStartedOrNot();
		GameObject.Find ("DoorLeftOpenAndCountDown").GetComponent<Animator> ().SetTrigger ("Start Counting");

		Destroy (gameObject);
	}
	// Use this for initialization
	void Start () {
		setTrueCardPack.SetActive(false);
		setTrueQuestion.SetActive(false);
		placeholderButton.SetActive(false);
		GameObject.Find ("Enemy").GetComponent<Animator> ().SetTrigger ("Idle First");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
