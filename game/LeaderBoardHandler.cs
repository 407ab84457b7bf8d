using UnityEngine;

/// <summary>
/// Opens the leaderboard via a new ShareToSocialMediaHandler, activating the service first.
/// </summary>
public class LeaderBoardHandler : MonoBehaviour {
  /* This Function is to showing Leaderboard Data*/
    public void ButtonLeaderBoardOnClicked()
    {
      ShareToSocialMediaHandler share = new ShareToSocialMediaHandler();
      share.ActivateGooglePlayService();
      share.LeaderBoardShow();
    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
