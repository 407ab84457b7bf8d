/*
 * Returns to the main menu after a transition: the click starts a coroutine that adds the
 * animation prefab under Canvas, waits one second for it to play, then loads mainMenu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ButtonHomeHandler : MonoBehaviour{
	public GameObject animTerangGelapPrefab;
	private IEnumerator setAnimTerangGelap ()
	{	
		GameObject animTerangGelapClone = Instantiate(animTerangGelapPrefab);
		animTerangGelapClone.transform.SetParent(GameObject.Find("Canvas").transform, false);
		
		yield return new WaitForSeconds(1.0f);
		SceneManager.LoadScene ("mainMenu");
	}
	public void ButtonHomeOnClicked() {
		StartCoroutine(setAnimTerangGelap());
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
