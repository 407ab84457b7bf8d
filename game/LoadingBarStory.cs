/*
 * Shows a loading bar and loads the StoryMode scene in the background, filling the bar from the
 * load's progress each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingBarStory : MonoBehaviour {
    
    public GameObject loadingBar;
    public Image ProgressBar;
    AsyncOperation async;
    
    IEnumerator LoadALevel(string levelName)
    {
        async = SceneManager.LoadSceneAsync(levelName);
        yield return async;
    }

    public void ButtonLevelClicked()
    {
        loadingBar.SetActive(true);
        StartCoroutine(LoadALevel("StoryMode"));
    }
    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (async != null)
        {
            // Unity reports progress only up to 0.9 until the scene activates, so adding 0.1 lets
            // the bar reach full.
            ProgressBar.fillAmount = async.progress + 0.1f;
            Debug.Log(async.progress);
        }
    }
}
