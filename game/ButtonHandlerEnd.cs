/*
 * Handles the end-screen buttons. Share opens a popup under the same parent. Play again activates
 * the two door objects. Main menu runs the saved-score check first, then starts the fade that
 * AnimasiTerangGelap turns into a scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonHandlerEnd : MonoBehaviour {
    private SavePlayerPrefs spp;
    public GameObject animTerangGelap, sharePopupPrefab, pintuL, pintuR;

    /* This Function is to showing popup while button clicked */
       public void ButtonShareOnClicked()
    {
        GameObject clonePrefab = Instantiate(sharePopupPrefab);
        clonePrefab.transform.SetParent(transform.parent, false);
    }

    public void PlayAgainClicked()
    {
        pintuL.SetActive(true);
        pintuR.SetActive(true);
    }

    public void MainMenuClicked() {
        checkCheating();
        animTerangGelap.SetActive(true);
        GameObject sceneHandler = GameObject.Find("SceneHandler");
        AnimasiTerangGelap animFadeOut = sceneHandler.GetComponent<AnimasiTerangGelap>();
        animFadeOut.IsChanged = true;
    }

    private void Start() {
        Debug.Log(PlayerPrefs.GetString(StaticVar.ScoreEnd));
        spp = new SavePlayerPrefs(StaticVar.MD5Key, new string[] { StaticVar.ScoreEnd, StaticVar.HighScoreKey });
    }

    /// <summary>
    /// A failed SavePlayerPrefs check zeroes the high score. The end score is reset in every case,
    /// and Save runs after both writes. Start must have created spp before this runs.
    /// </summary>
    private void checkCheating() {
        if (spp.HasBeenEdited()) {
            Debug.Log("Ketauan ngecheat");
            PlayerPrefs.SetString(StaticVar.HighScoreKey, "0");
        }
        PlayerPrefs.SetString(StaticVar.ScoreEnd, "0");
        spp.Save();
    }

    private void Update() {
    }
}
