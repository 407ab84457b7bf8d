/*
 * Opens the Facebook feed dialog in the browser to share a score. SetScoreToLinkFacebook must
 * store the score text before ButtonFacebookShare runs, because a null score throws when the
 * description is built.
 */
using UnityEngine;

public class FacebookShare : MonoBehaviour {
	string scoreToFB;
	public string Caption;
	public string Description;
	public string AppID = "YOUR_FACEBOOK_APP_ID";
	public string Link = "https://play.google.com/store/apps/details?id=id.co.dravivio.hirogana";
	public string Picture = "https://images.example/share.png";
	public string Name = "Hirogana";
	public void SetScoreToLinkFacebook(string score){
		scoreToFB = score;
	}
	public void ButtonFacebookShare(){
		Description = "I got " + scoreToFB.ToString() + " on Hirogana.";
		Caption = "Why dont you beat me? %23hirogana";
		Application.OpenURL ("https://www.facebook.com/dialog/feed?"
		                     + "app_id=" + AppID 
		                     + "&link=" + Link 
		                     + "&picture=" + Picture 
		                     + "&name=" + SpaceHere(Name) 
		                     + "&caption=" + SpaceHere(Caption) 
		                     + "&description=" + SpaceHere(Description) 
		                     + "&redirect_uri=https://facebook.com/");
	}
	string SpaceHere(string val){
		return val.Replace (" ", "%20");
	}
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
}
