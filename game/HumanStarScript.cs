using UnityEngine;

/// <summary>
/// Moves right at speed units per second until x reaches -53. After that this script never moves it
/// again.
/// </summary>
public class HumanStarScript : MonoBehaviour {
    
    public float speed;
    public bool isTrigger = true;
        
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isTrigger == true)
        {
            this.transform.Translate(Time.deltaTime * speed, 0, 0);
            Debug.Log(this.transform.position.x);
            if(this.transform.position.x >= -53)
            {
                isTrigger = false;
            }
        }
	}
}
