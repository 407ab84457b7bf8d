/*
 * Builds the end-of-stage panel in story mode. StoryGameHasEnded shows the panel and scrolls and
 * calls the heart bar's SetIsStartedOrNot. It then picks a failed or passed button and star image
 * from the star count, and may show an unlock popup and report a stage achievement. Last, it saves
 * the best star result and unlocks the next level. The indexing needs logoLevelTitle to have an
 * entry for every star count, and starsInfoPassedSprite one for every count above zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndingStageMenuHandler : MonoBehaviour {

	public GameObject unlockedPopupPrefab;
	public GameObject panelEnding;
	public GameObject scrollEndBawah;
	public GameObject scrollEndAtas;
	public GameObject buttonFailed;
	public GameObject buttonPassed;
	public GameObject[] logoLevelTitle;
	public GameObject starsInfoFailed;
	public GameObject starsInfoPassed;
	public Sprite[] starsInfoPassedSprite;
	// Use this for initialization
	void Start () {
	   
	}
	
	public void StoryGameHasEnded(int stars){
		Debug.Log ("Star di StoryGameHasEnded() : " + stars);
		panelEnding.SetActive (true);
		scrollEndAtas.SetActive (true);
		scrollEndBawah.SetActive (true);
		GameObject gO_button;
		GameObject gO_logo;

		// No default is passed here, so an unset key reads as 0.
		int currentLevel = PlayerPrefs.GetInt (StaticVar.CurrentLevel);
		GameObject.Find ("PanelHeart").GetComponent<HeartBarStory>().SetIsStartedOrNot();
		//Deal with button
		if (stars == 0) {
			gO_button = Instantiate (buttonFailed);
			starsInfoFailed.SetActive(true);
		} else {
			// The popup comes with the first clear of level 4 that unlocks Arcade (Level4Stars of 1 or
			// more, saved below), so it appears just once, even after a one-star first clear.
			if(currentLevel == 4 && (!PlayerPrefs.HasKey("Level5") || PlayerPrefs.GetInt("Level4Stars") < 1) && stars > 1){
				GameObject gO = Instantiate(unlockedPopupPrefab);
				gO.transform.SetParent(gameObject.transform.parent, false);
				gO.GetComponent<PopupHandler>().InitializeTextTyper("Congratulation!! You have unlocked Arcade Mode.");
			}
			gO_button = Instantiate (buttonPassed);
			starsInfoPassed.SetActive(true);
			starsInfoPassed.GetComponent<Image>().sprite = starsInfoPassedSprite[stars-1];
			ShareToSocialMediaHandler sTSMH = GameObject.Find("GooglePlayHandler").GetComponent<ShareToSocialMediaHandler>();
			// The next level's key is only set further down, on a pass. So an absent key means
			// this four-star finish is the first clear, and the achievement is reported with the
			// level number. Level 8 has no next key and reports on every four-star finish.
			if(stars == 4){
				if(currentLevel == 1 && !PlayerPrefs.HasKey("Level2")){
					Debug.Log("Mask level 1 ach");
					sTSMH.SetAchievementPerStage(1);
				}
				if(currentLevel == 2 && !PlayerPrefs.HasKey("Level3")){
					sTSMH.SetAchievementPerStage(2);
				}
				if(currentLevel == 3 && !PlayerPrefs.HasKey("Level4")){
					sTSMH.SetAchievementPerStage(3);
				}
				if(currentLevel == 4 && !PlayerPrefs.HasKey("Level5")){
					sTSMH.SetAchievementPerStage(4);
				}
				if(currentLevel == 5 && !PlayerPrefs.HasKey("Level6")){
					sTSMH.SetAchievementPerStage(5);
				}
				if(currentLevel == 6 && !PlayerPrefs.HasKey("Level7")){
					sTSMH.SetAchievementPerStage(6);
				}
				if(currentLevel == 7 && !PlayerPrefs.HasKey("Level8")){
					sTSMH.SetAchievementPerStage(7);
				}
				if(currentLevel == 8){
					sTSMH.SetAchievementPerStage(8);
				}
			}

		}
		
		gO_button.transform.SetParent (transform, false);
		// The button goes to sibling index 5 and the logo to index 4, which fixes their draw order
		// among the panel's children.
		gO_button.transform.SetSiblingIndex (5);
		
		gO_logo= Instantiate (logoLevelTitle[stars]);
		gO_logo.transform.SetParent (transform, false);
		gO_logo.transform.SetSiblingIndex (4);
		
		// Saved stars are one lower than the star count: a 3-star finish saves 2, and only
		// replaces a smaller saved value.
		if (stars-1 > PlayerPrefs.GetInt ("Level" + currentLevel.ToString () + "Stars")) {
			PlayerPrefs.SetInt ("Level" + currentLevel.ToString () + "Stars", stars-1);
		}
		// Any pass (one star or more) unlocks the next level by setting its key to 1; level 8
		// unlocks nothing.
		if (stars - 1 >= 0 && currentLevel != 8) {
			PlayerPrefs.SetInt("Level"+ (currentLevel+1).ToString(),1);
		}

		Debug.Log ("Current Level di EndingStageMenuHandler" + PlayerPrefs.GetInt(StaticVar.CurrentLevel));
	}
	// Update is called once per frame
	void Update () {
	
	}
}
