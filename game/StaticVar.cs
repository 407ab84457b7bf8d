/*
 * Holds shared constants as read-only static properties. These are the story round length, combo
 * time and minimum score, the PlayerPrefs key names used across scenes, a checksum key, and the
 * ending story lines.
 */
using UnityEngine;

public class StaticVar : MonoBehaviour {

	/// <summary>
	/// Seconds in a story round; Timer uses this in story mode and its own 30 seconds otherwise.
	/// </summary>
	private static float timeLeft = 60f;
	private static float timeCombo = 5f;
	private static int minScore = 0;
	private static string scoreEnd = "ScoreEnd";
	private static string highScoreKey = "HighScore";
	private static string md5Key = "YOUR_CHECKSUM_KEY";
	private static string currentLevel = "CurrentLevel";
	private static string currentPlayMode = "CurrentPlayMode";
	/// <summary>
	/// EndingStory returns this array itself, so an element changed through it is seen by every
	/// later reader.
	/// </summary>
	private static string[] endingStory = {
		"Congratulation!!",
		"You have to save the forest from evil spirits",
		"Now, the world has returned as before",
		"Thank you for playing.... "
	};

	public static float TimeLeft
	{
		get { return timeLeft; }
	}
	public static float TimeCombo
	{
		get { return timeCombo; }
	}
	public static int MinScore
	{
		get { return minScore; }
	}
	public static string ScoreEnd
	{
		get { return scoreEnd; }
	}
	public static string MD5Key
	{
		get { return md5Key; }
	}
	public static string HighScoreKey
	{
		get { return highScoreKey; }
	}
	public static string CurrentLevel
	{
		get { return currentLevel; }
	}
	public static string CurrentPlayMode
	{
		get { return currentPlayMode; }
	}
	public static string[] EndingStory
	{
		get { return endingStory; }
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
