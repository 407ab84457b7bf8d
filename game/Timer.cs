/*
 * Runs the round countdown and ends the round. Start sets 60 seconds in story mode or 30
 * otherwise, and builds a checksum helper over the two score keys. Once IsStarted is set, Update
 * counts down and shows the time while the round is not paused. When the time drops below zero in
 * story mode, the fill of BarPenuh is turned into stars, the next level is unlocked and made
 * current, and NextStory loads. Other modes save the score and load EndMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Timer : MonoBehaviour {
	private bool isStarted;
	private bool isPaused;
	/// <summary>
	/// Kept in a SafeFloat rather than a float; addTimeLeft adds 5 seconds through its + operator.
	/// </summary>
	private SafeFloat timeLeft;
	private string text;
	private float timeCombo;
	private SetHighScore setHighScore;
	private SetCombo setCombo;
	private SavePlayerPrefs spp;
	private bool cardClicked;

	public bool IsStarted{
		set { isStarted = value; }
	}

	public void ButtonPauseClicked(){
		isPaused = !isPaused;
	}

	public void setCardClicked(bool _cardClicked){
		cardClicked = _cardClicked;
	}
	public void addTimeLeft(){
		timeLeft += new SafeFloat (5);
	}

	void Awake(){
	}

	void setScore(){
		Debug.Log ("Generate After Checksum : " + spp.GenerateChecksum());
		Debug.Log ("After Checksum Game : " + PlayerPrefs.GetString ("CHECKSUM"));
		// If the checksum over ScoreEnd and HighScoreKey does not match, both are reset to "0"
		// instead of taking the score. Both paths then reach spp.Save.
		if (spp.HasBeenEdited ()) {
			Debug.Log ("Ketauan ngecheat");
			PlayerPrefs.SetString (StaticVar.ScoreEnd, "0");
			PlayerPrefs.SetString (StaticVar.HighScoreKey, "0");
		} else {
			Debug.Log ("Murni di timer");
			SetScore setScore = GameObject.Find ("Score").GetComponent<SetScore> ();
			Debug.Log ("Score : " + setScore.getScore ());
			PlayerPrefs.SetString (StaticVar.ScoreEnd, setScore.getScore ().ToString ());
			Debug.Log (PlayerPrefs.GetString (StaticVar.ScoreEnd));
			// The high score is replaced only by a strictly larger score; an unset key compares as
			// 0.
			if (int.Parse (PlayerPrefs.GetString (StaticVar.HighScoreKey, "0")) < setScore.getScore ()) {
				PlayerPrefs.SetString (StaticVar.HighScoreKey, setScore.getScore ().ToString ());
			}
		}

		spp.Save ();
	}
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetString(StaticVar.CurrentPlayMode) == "Story") {
			timeLeft = new SafeFloat (StaticVar.TimeLeft);
		} else {
			timeLeft = new SafeFloat (30f);
		}
		spp = new SavePlayerPrefs (StaticVar.MD5Key, new string[2]{ StaticVar.ScoreEnd, StaticVar.HighScoreKey });
		Debug.Log ("Generate After Checksum : " + spp.GenerateChecksum());
		Debug.Log ("After Checksum Game : " + PlayerPrefs.GetString ("CHECKSUM"));
	}
	
	// Update is called once per frame
	void Update () {
		if (isStarted && !isPaused) {
			// Time only falls while positive, and the end check needs a value below zero, so the
			// round ends on the tick that takes it past zero.
			if (timeLeft.GetValue () > 0f) {
				timeLeft.DecreaseTime();
			} 

			// Shows whole seconds padded to two digits, so 7.4 shows as 00:07. Mathf.Round sends
			// .5 to the even neighbour, so 2.5 shows as 00:02.
			gameObject.GetComponent<Text> ().text = "00:" + Mathf.Round (timeLeft.GetValue ()).ToString ().PadLeft (2, '0');
			
			if (timeLeft.GetValue () < 0f) {
				if(PlayerPrefs.GetString(StaticVar.CurrentPlayMode) == "Story"){
					int currentLevel = PlayerPrefs.GetInt (StaticVar.CurrentLevel);
					GameObject go = GameObject.Find ("BarPenuh");
					Image img = go.GetComponent<Image> ();
					float fillAmount = img.fillAmount;

					Debug.Log ("Bar : " + fillAmount);
					int star = 0;
					// Less fill means more stars: 0.8 gives 0, 0.5 gives 1, 0.3 gives 2, and a
					// fill of 0 or below gives 3.
					if (fillAmount > 0.7f) {
						star = 0;
						Debug.Log("masuk bintng 0");
					} else if (fillAmount > 0.4f && fillAmount <= 0.7f) {
						star = 1;
						Debug.Log("masuk bintang 1");
					}else if (fillAmount > 0f && fillAmount <= 0.4f){
						star = 2;
						Debug.Log("masuk bintang 3");
					}else{
						star = 3;
					}
					// The stars are saved only when they beat the saved value; an unset key reads
					// as 0.
					if (PlayerPrefs.GetInt ("Level" + currentLevel + "Stars") < star) {
						PlayerPrefs.SetInt ("Level" + currentLevel.ToString () + "Stars", star);
						Debug.Log (star);
						Debug.Log ("Level" + currentLevel.ToString () + "Stars : " + star);
					}
					
				// Every story timeout unlocks the next level and makes it current, whatever the
				// star count.
				++currentLevel;
				PlayerPrefs.SetInt("Level"+currentLevel,1);
				PlayerPrefs.SetInt (StaticVar.CurrentLevel, currentLevel);
				SceneManager.LoadScene("NextStory");
				}else{
					setScore();
					SceneManager.LoadScene("EndMenu");
				}
			}
		}


	}
}
