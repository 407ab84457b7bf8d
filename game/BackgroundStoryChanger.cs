/*
 * Dresses the story scene for the saved level. Start passes the story music to SoundManager and
 * puts that level's back and front sprites on two named images. It adds a waterfall clone for
 * level 4, and a sky layer with two cloud clones for levels 6 and 7.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundStoryChanger : MonoBehaviour{

	public Sprite[] bkgStoryBelakang;
	public Sprite[] bkgStoryDepan;
	public AudioClip acStory;

	public GameObject AirTerjunStage4;
	public Transform canvasAirTerjun;
	public GameObject awan1;
	public GameObject awan2;
	public Sprite[] imgLangitStage6And7;

	// Use this for initialization
	void Start () {
		

		// Levels are stored from 1, and read as 1 when unset, so subtracting 1 gives an array
		// index: level 3 reads element 2 of each sprite array.
		int currentLevel = PlayerPrefs.GetInt (StaticVar.CurrentLevel, 1) - 1;
		GameObject.Find ("SoundManager").GetComponent<MainMenuSoundManager> ().SetSoundMusicBackgroundStory (acStory);

		GameObject BkgDpn_go = GameObject.Find ("Background Depan");
		GameObject BkgBlg_go = GameObject.Find ("Background Belakang");

		Image imgBkgBlg = BkgBlg_go.GetComponent<Image> ();
		Image imgBkgDpn = BkgDpn_go.GetComponent<Image> ();

		imgBkgBlg.sprite = bkgStoryBelakang [currentLevel];
		imgBkgDpn.sprite = bkgStoryDepan[currentLevel];

		// A null front sprite is hidden by setting its alpha to zero, so the image is not drawn as
		// a plain block.
		if (bkgStoryDepan [currentLevel] == null) {
			Color color = imgBkgDpn.color;
			color.a = 0f;
			imgBkgDpn.color = color;
		}

		if (currentLevel + 1 == 4) {
			GameObject airTerjunClone = Instantiate(AirTerjunStage4);
			airTerjunClone.transform.SetParent(canvasAirTerjun, false);
			airTerjunClone.transform.SetSiblingIndex(1);
		}
		if (currentLevel + 1 == 6 || currentLevel + 1 == 7) {

			// The copy of the front image goes to sibling index 0, behind the others. Level 6 gets
			// sky sprite 0 and level 7 gets sprite 1.
			GameObject bkgBlg_clone = Instantiate(BkgDpn_go);
			bkgBlg_clone.transform.SetParent (BkgDpn_go.transform.parent, false);
			bkgBlg_clone.transform.SetSiblingIndex (0);
			bkgBlg_clone.GetComponent<Image> ().sprite = imgLangitStage6And7[currentLevel+1-6];

			GameObject awan1_clone = Instantiate(awan1);
			awan1_clone.transform.SetParent(canvasAirTerjun, false);
			awan1_clone.transform.SetSiblingIndex(1);
			GameObject awan2_clone = Instantiate(awan2);
			awan2_clone.transform.SetParent(canvasAirTerjun, false);
			awan2_clone.transform.SetSiblingIndex(2);
		}

	}
	

	// Update is called once per frame
	void Update () {
	
	}
}
