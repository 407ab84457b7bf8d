/*
 * Drives the end-of-game share popup. It reads the final score string from PlayerPrefs in Start
 * and uses it for a Twitter post or for a Facebook share through FacebookShare. The exit button
 * closes the popup by destroying it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShareScoreEndMenu : MonoBehaviour
{
    private string score;

    public string appStoreLink = "play.google.com/apapun";

    public void ButtonExitPopupOnClicked()
    {
        Destroy(this.gameObject);
    }

    public void ButtonShareTwitterOnClicked()
    {
        string TWEET_BASE_URL = "http://twitter.com/intent/tweet";
        string TWEET_LANGUAGE = "?text=";
        string TWEET_HASHTAG = "Why don't you beat me? #Hirogana";
        string pesan = "I got "+ score.ToString() + " on Hirogana";

        // EscapeURL encodes the message, the hashtag sign and the newlines, so the whole text
        // travels as one query parameter.
        Application.OpenURL(TWEET_BASE_URL + TWEET_LANGUAGE + WWW.EscapeURL(pesan+"\n" + TWEET_HASHTAG + "\nGet the Game:\n"+ appStoreLink));
    }
    public void ButtonShareFacebookOnClicked()
    {
        FacebookShare fs = new FacebookShare();
        fs.SetScoreToLinkFacebook(score);
        fs.ButtonFacebookShare();
    }
    void Start()
    {
        score = PlayerPrefs.GetString(StaticVar.ScoreEnd, "0");
        Debug.Log("Score in sharescoreendmenu : " + score);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
