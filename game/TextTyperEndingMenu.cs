/*
 * Types the ending story lines from StaticVar.EndingStory one letter at a time while the teacher's
 * mouth animator speaks. Taps go through StopTypeText, which first completes the line and then
 * advances. After the last line, the mouth and teacher animators get Set Selesai and the object
 * destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextTyperEndingMenu : MonoBehaviour {

    public float letterPause = 0f;
    public GameObject textCompGameObject;
    private Animator mulut;
    private int pointerMessage;
    private bool breakTypeMessage;
    private bool switchButton;
    private Text textComp;
    private string[] paragraph;

    public void SkipConversation()
    {
        mulut.SetBool("Set Speak",false);
        mulut.SetTrigger("Set Selesai");
        GameObject.Find("Image Guru").GetComponent<Animator>().SetTrigger("Set Selesai");
        Destroy(gameObject);
    }

    public void InitializeTextTyper(string[] newParagraph)
    {
        paragraph = newParagraph;
        Debug.Log(paragraph);

        // Typing starts right away, so textComp and mulut must already be set; Start assigns both
        // before calling this.
        StartCoroutine(TypeText());
       
    }

    IEnumerator TypeText()
    {
        // Speaking is on only while letters are being added, and it is switched off when a line
        // completes or is cut short.
        mulut.SetBool("Set Speak", true);
        foreach (char letter in paragraph[pointerMessage].ToCharArray())
        {

            if (breakTypeMessage == false)
            {
                textComp.text += letter;
                yield return new WaitForSeconds(letterPause);
            }
            else
            {
                yield break;
            }
        }
        Debug.Log("masuk type text enum false");

        mulut.SetBool("Set Speak", false);
       
        switchButton = true;

    }

    public void StopTypeText()
    {
        if (switchButton == false)
        {
            StopAllCoroutines();
            mulut.SetBool("Set Speak", false);
            breakTypeMessage = true;
            textComp.text = string.Empty;
            if (pointerMessage < paragraph.Length)
            {
                textComp.text = paragraph[pointerMessage];
            }
        }
        else
        {
            pointerMessage += 1;
            if (pointerMessage < paragraph.Length)
            {
                textComp.text = string.Empty;
                breakTypeMessage = false;
                StartCoroutine(TypeText());
            }
            else
            {
                SkipConversation();
            }
        }
        // This is flipped on every tap, so a completed line leads to advancing and a new line
        // leads to typing again.
        switchButton = !switchButton;
    }
    
    void Start () {
        textComp = textCompGameObject.GetComponent<Text>();
        mulut = GameObject.Find("Image Mulut Guru").GetComponent<Animator>();
        InitializeTextTyper(StaticVar.EndingStory);
    }
    
    void Update () {
		
	}
}
