/*
 * Forwards a click to GuideMenuHandler with the index that GuideButton assigned, but only while
 * the button is interactable, so locked guide entries ignore clicks.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonGuideFlag : MonoBehaviour, IPointerClickHandler{
	private int indexButton;

	public int IndexButton{
		get{ return indexButton; }
		set{ indexButton = value; }
	}
	public void OnPointerClick (PointerEventData eventData){
		if (gameObject.GetComponent<UnityEngine.UI.Button> ().IsInteractable ()) {
			Debug.Log ("Passing indexButton : " + indexButton);
			GameObject.Find ("GameObjectHandler").GetComponent<GuideMenuHandler> ().ButtonChoiceOnClicked (indexButton);
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
