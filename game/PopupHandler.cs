/*
 * Types a paragraph into a Text component one character at a time, and destroys the popup when the
 * OK handler runs. InitializeTextTyper sets the component and paragraph before starting the
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupHandler : MonoBehaviour
{
    public float letterPause;
    public GameObject goTextPopup;

    Text textComp;
    string paragraph;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ButtonOKOnClicked()
    {
        // Destroying the object also stops any typing coroutine still running on it.
        Destroy(gameObject);
    }

    public void InitializeTextTyper(string newParagraph)
    {
        textComp = goTextPopup.GetComponent<Text>();
        paragraph = newParagraph;

        // Cleared first so the coroutine builds the text up from empty.
        textComp.text = string.Empty;

        StartCoroutine(TypeText());
    }

    IEnumerator TypeText()
    {
        foreach (char letter in paragraph.ToCharArray())
        {
            textComp.text += letter;
            // With letterPause 0.05, a 20-character paragraph takes about one second.
            yield return new WaitForSeconds(letterPause);
        }
    }
}
