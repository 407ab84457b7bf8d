using UnityEngine;

public class SceneCreditHandler : MonoBehaviour {

    public GameObject SettingPrefab;
    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Opens the setting menu as a sibling under this object's parent. false keeps the prefab's
    /// local layout.
    /// </summary>
    public void ButtonSettingOnClicked()
    {
        GameObject settingMenu = Instantiate(SettingPrefab);
        settingMenu.transform.SetParent(transform.parent, false);
    }
}
