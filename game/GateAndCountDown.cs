/*
 * Hides the card pack, question and placeholder button in Start and sets the enemy's idle trigger.
 * After five seconds it shows them again and destroys its own object. Depending on the stored play
 * mode, it then starts either the arcade Timer or the story HeartBarStory.
 */
using UnityEngine;

public class GateAndCountDown : MonoBehaviour {
    public GameObject setTrueCardPack, setTrueQuestion, placeholderButton;
    private float timeAnim = 5f;

    // Use this for initialization
	void Start () {
        setTrueCardPack.SetActive(false);
        setTrueQuestion.SetActive(false);
        placeholderButton.SetActive(false);
        GameObject.Find("Enemy").GetComponent<Animator>().SetTrigger("Idle First");
    }
	
	// Update is called once per frame
	void Update () {
		if (timeAnim > 0) {
            timeAnim -= Time.deltaTime;
        } else {
            // Destroy takes effect at the end of the frame, so the rest of this block still runs.
            Destroy(gameObject);
            setTrueCardPack.SetActive(true);
            setTrueQuestion.SetActive(true);
            placeholderButton.SetActive(true);
            if (PlayerPrefs.GetString(StaticVar.CurrentPlayMode) == "Arcade") {
                Timer turnOn = GameObject.Find("Timer").GetComponent<Timer>();
                turnOn.IsStarted = true;
            } else {
                GameObject.Find("PanelHeart").GetComponent<HeartBarStory>().SetIsStartedOrNot();
            }
        }
    }
}
