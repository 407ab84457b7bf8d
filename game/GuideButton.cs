/*
 * Fills this object with ten guide buttons, one per sprite loaded from the kartu-guide resources,
 * each given its index for ButtonGuideFlag.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideButton : MonoBehaviour {

	public GameObject buttonGuidePrefab;
	private Sprite[] imgButtonGuide;
	// Use this for initialization
	void Start () {
		imgButtonGuide = Resources.LoadAll<Sprite>("kartu-guide");

		for (int i = 0; i < 10; ++i) {
			GameObject gO = Instantiate(buttonGuidePrefab);
			gO.transform.SetParent(transform, false);
			gO.GetComponent<Image>().sprite = imgButtonGuide[i];
			gO.GetComponent<ButtonGuideFlag>().IndexButton = i;
			// Buttons 0 to 6 need the matching Level1 to Level7 key, and buttons 7 to 9 all need
			// Level8; for example, button 4 stays locked until Level5 exists.
			if(i < 7){
				if (!PlayerPrefs.HasKey ("Level" + (i + 1).ToString ())) {
					
					gO.GetComponent<Button>().interactable = false;
				}
			}else{
				if(!PlayerPrefs.HasKey("Level8")){
					gO.GetComponent<Button>().interactable = false;
				}
			}
			Debug.Log("index di guideButton : " + gO .GetComponent<ButtonGuideFlag>().IndexButton);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
