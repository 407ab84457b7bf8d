/*
 * Plays the card-back animation once StartAnim is set. It also sets the correct-answer bool when
 * CheckFlag is true.
 */
using UnityEngine;

public class CardBackEvent : MonoBehaviour
{
    Animator animator;
    bool checkFlag = false;
    bool startAnim = false;

    public bool CheckFlag
    {
        set
        {
            this.checkFlag = value;
        }
    }

    public bool StartAnim
    {
        set
        {
            this.startAnim = value;
        }
    }

    // Use this for initialization
    void Start()
    {
        animator = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Neither flag is ever cleared here, so the trigger is set on every frame while StartAnim
        // stays true.
        if(startAnim)
        {
            animator.SetTrigger("Start Animation");
            if(checkFlag)
            {
                animator.SetBool("Jawaban Benar", true);
            }
        }
        
    }
}
