using UnityEngine;

/// <summary>
/// Shared lock for the card rack: true while an answer sequence is running.
/// </summary>
public class CheckCardClicked : MonoBehaviour
{
    bool isClicked;

    public bool IsClicked
    {
        get
        {
            return this.isClicked;
        }
        set
        {
            this.isClicked = value;
        }
    }

    // Use this for initialization
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        
    }
}
