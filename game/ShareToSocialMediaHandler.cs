/*
 * Drives Unity's Social API backed by Play Games. Start activates the platform and requests
 * sign-in. The public methods report stage achievements, post the saved high score, and open the
 * achievements or leaderboard screens. Each of these checks authentication and requests sign-in
 * first when the player is signed out. Outcomes of reports and sign-in are only logged.
 */
using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Game-services helper for sign-in, achievements and the leaderboard. Awake destroys this object
/// if another one named "GooglePlayHandler" already exists, so only the first copy kept by
/// DontDestroyOnLoad survives scene reloads.
/// </summary>
public class ShareToSocialMediaHandler : MonoBehaviour {
	/// <summary>
	/// Leaderboard ID that ButtonPostScoreGPOnClicked posts scores to.
	/// </summary>
	public string leaderboardKey = "YOUR_LEADERBOARD_ID";
	public string appStoreLink = "play.google.com/apapun";
	/// <summary>
	/// Achievement IDs in stage order; SetAchievementPerStage maps stage numbers 0 to 9 onto the
	/// first ten of them.
	/// </summary>
	public string achievement_journey_startKey = "YOUR_ACHIEVEMENT_JOURNEY_START_ID";
	public string achievement_training_denKey = "YOUR_ACHIEVEMENT_TRAINING_DEN_ID";
	public string achievement_heart_of_gardenKey = "YOUR_ACHIEVEMENT_HEART_OF_GARDEN_ID";
	public string achievement_misty_forestKey = "YOUR_ACHIEVEMENT_MISTY_FOREST_ID";
	public string achievement_flowing_waterfallKey = "YOUR_ACHIEVEMENT_FLOWING_WATERFALL_ID";
	public string achievement_shade_of_a_caveKey = "YOUR_ACHIEVEMENT_SHADE_OF_A_CAVE_ID";
	public string achievement_nightfallKey = "YOUR_ACHIEVEMENT_NIGHTFALL_ID";
	public string achievement_fateful_cliffKey = "YOUR_ACHIEVEMENT_FATEFUL_CLIFF_ID";
	public string achievement_light_in_the_darkKey = "YOUR_ACHIEVEMENT_LIGHT_IN_THE_DARK_ID";
	public string achievement_sacred_tree_saviorKey = "YOUR_ACHIEVEMENT_SACRED_TREE_SAVIOR_ID";
	public string achievement_arcade_masterKey = "YOUR_ACHIEVEMENT_ARCADE_MASTER_ID";

	public void ButtonAchievement(){
		if (PlayGamesPlatform.Instance.IsAuthenticated ()) {
			Social.ShowAchievementsUI ();
		} else {
			LogInGooglePlayService ();
			Social.ShowAchievementsUI ();
		}
	}
	private void SetAchievementKey(string key){
		// Reporting 100 percent progress unlocks the achievement in a single call; the callback
		// only logs whether it worked.
		Social.ReportProgress(key, 100f, (bool success) => {
			if (success) {
				Debug.Log("Post Incremental Achievement Sucess");
			} else {
				Debug.Log ("Post Incremental Achievement failed");
			}
		});
	}
	/// <summary>
	/// Maps a stage number to its achievement ID. EndingStageMenuHandler passes 1 to 8, so a
	/// level-4 clear selects the flowing-waterfall key. Numbers outside 0 to 9 leave the key null,
	/// and nothing is reported.
	/// </summary>
	public void SetAchievementPerStage(int currentLevel){
		string achievementKey = null;

		switch (currentLevel) {
		case 0:
			achievementKey = achievement_journey_startKey;
			break;
		case 1:
			achievementKey = achievement_training_denKey;
			break;
		case 2:
			achievementKey = achievement_heart_of_gardenKey;
			break;
		case 3:
			achievementKey = achievement_misty_forestKey;
			break;
		case 4:
			achievementKey = achievement_flowing_waterfallKey;
			break;
		case 5:
			achievementKey = achievement_shade_of_a_caveKey;
			break;
		case 6:
			achievementKey = achievement_nightfallKey;
			break;
		case 7:
			achievementKey = achievement_fateful_cliffKey;
			break;
		case 8:
			achievementKey = achievement_light_in_the_darkKey;
			break;
		case 9:
			achievementKey = achievement_sacred_tree_saviorKey;
			break;
		default:
			break;
		}

		if (achievementKey != null) {
			if (PlayGamesPlatform.Instance.IsAuthenticated ()) {
				SetAchievementKey (achievementKey);
			} else {
				LogInGooglePlayService ();
				SetAchievementKey (achievementKey);
			}
		}
	}

	public void ButtonShowLeaderboardGPOnClicked(){
		LeaderBoardShow ();
	}
	
	public void ButtonPostScoreGPOnClicked(int score){
		// The leaderboard screen opens only when the post succeeds, so a failed post shows
		// nothing.
		Social.ReportScore(score, leaderboardKey, (bool success) => {
			Debug.Log (score);
			if(success){
				Social.ShowLeaderboardUI();
			} else {
				Debug.Log ("Post Score failed");
			}
		});
		
	}
	public void LeaderBoardShow(){
		if (PlayGamesPlatform.Instance.IsAuthenticated ()) {
			// The high score is stored as a string, with "0" as the default when unset; text that
			// is not a whole number makes int.Parse throw FormatException.
			ButtonPostScoreGPOnClicked (int.Parse (PlayerPrefs.GetString (StaticVar.HighScoreKey, "0")));
		} else {
			LogInGooglePlayService ();
			ButtonPostScoreGPOnClicked (int.Parse (PlayerPrefs.GetString (StaticVar.HighScoreKey, "0")));
		}
	}
	public void LogInGooglePlayService(){
		// authenticate user:
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				Debug.Log ("Login Sucess");
			} else {
				Debug.Log ("Login failed");
			}
		});
	}
	/// <summary>
	/// The cast needs Play Games to be the active social platform, which ActivateGooglePlayService
	/// sets; any other platform throws InvalidCastException.
	/// </summary>
	public void LogOutGooglePlayService(){
		((PlayGamesPlatform)Social.Active).SignOut ();
	}
	public void ActivateGooglePlayService(){
		// Makes Play Games the platform behind Social.Active and Social.localUser.
		PlayGamesPlatform.Activate();
	}

	void Awake(){
		// The destroy happens only when Find returns a different object named GooglePlayHandler;
		// if it returns this object, the copy is kept.
		if (GameObject.Find ("GooglePlayHandler") != null && GameObject.Find ("GooglePlayHandler") != this.gameObject)
			Destroy (this.gameObject);
	}
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (this.gameObject);
		ActivateGooglePlayService ();
		// Activation comes first so that the sign-in request goes through Play Games.
		LogInGooglePlayService ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
