using UnityEngine;

/// <summary>
/// Slides left at speed units per second until x reaches 50 or less, then stops.
/// </summary>
public class EnemyConvScript : MonoBehaviour {

	public float speed;
	public bool isTrigger = true;
	// Use this for initialization
	void Start () {
		Debug.Log (transform.position.x);
	}
	
	// Update is called once per frame
	void Update () {
		if (isTrigger) {
			transform.Translate (Time.deltaTime * -(speed), 0, 0);
			Debug.Log (transform.position.x);
			if(transform.position.x <= 50f){
				isTrigger = false;
			}
		}
	}
}
