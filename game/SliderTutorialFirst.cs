/*
 * Shows the pre-stage tutorial: three pages on a slider, 0.5 apart, stepped by Next and Prev and
 * glided by Update. Start picks the level's picture and decides among three cases: show the
 * tutorial, show it with only the sliderTutorial object removed, or skip straight to the
 * countdown. Leaving the tutorial fires the Start Counting trigger on the door animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderTutorialFirst : MonoBehaviour {
    public float speed;
    public GameObject sliderTutorial;
    public GameObject imageTutorial;
    public GameObject imageTutorialChild;
    public Sprite[] bkgImageTutorial;
    private float setValue;
    public float SetValue
    {
        get
        {
            return setValue;
        }
        set
        {
            setValue = value;
        }
    }
    
    private Button btnNext;
    private Button btnPrev;
    private Slider sld;

    private bool isGuideMenuActive;
    private float transition;
    private bool tempDisableButton;
    private bool isNextOrPrev;

    public void ButtonStartOnClicked()
    {
        // Destroy takes effect at the end of the frame, so the countdown trigger below still runs.
        Destroy(gameObject);
        GameObject doorLeftOpenAndCountDown = GameObject.Find("DoorLeftOpenAndCountDown");
        doorLeftOpenAndCountDown.GetComponent<Animator>().SetTrigger("Start Counting");
    }
    public void ButtonNextOnClicked()
    {
        // Each page is 0.5 slider units, so pages 0, 1 and 2 sit at 0, 0.5 and 1.
        transition += 0.5f;
        isNextOrPrev = false;
        if (SetValue < 2)
        {
            SetValue += 1;
            btnPrev.interactable = true;
        }

        if (SetValue == 2)
        {
            btnNext.interactable = false;
        }
    }

    public void ButtonPrevOnClicked()
    {
        transition += 0.5f;
        isNextOrPrev = true;
        if (SetValue > 0)
        {
            SetValue -= 1;
            btnNext.interactable = true;
        }
        if (SetValue == 0)
        {
            btnPrev.interactable = false;
        }
    }

    // Use this for initialization
    void Start () {
        sld = GameObject.Find("Slider Tutorial First").GetComponent<Slider>();
        btnNext = GameObject.Find("ButtonNext").GetComponent<Button>();
        btnPrev = GameObject.Find("ButtonPrev").GetComponent<Button>();

        isGuideMenuActive = true;
        // Levels are one-based and the sprite array is zero-based, so level 3 uses
        // bkgImageTutorial[2].
        imageTutorialChild.GetComponent<Image>().sprite = bkgImageTutorial[PlayerPrefs.GetInt(StaticVar.CurrentLevel) - 1];
        // When no Fresh key exists yet, the key is written and the tutorial stays, but
        // imageTutorial is hidden.
        if (!PlayerPrefs.HasKey("Fresh"))
        {
            PlayerPrefs.SetInt("Fresh", 0);
            Debug.Log("masuk haskey fresh");
            imageTutorial.SetActive(false);
        }
        else if(!(PlayerPrefs.HasKey("Level" + (PlayerPrefs.GetInt(StaticVar.CurrentLevel) + 1).ToString())))
        {
            if(PlayerPrefs.GetInt(StaticVar.CurrentLevel) == 8 && PlayerPrefs.GetInt("Level8Stars") != 0)
            {
                GameObject doorLeftOpenAndCountDown = GameObject.Find("DoorLeftOpenAndCountDown");
                doorLeftOpenAndCountDown.GetComponent<Animator>().SetTrigger("Start Counting");
                Destroy(this.gameObject);
            }
            else
            {
                Destroy(sliderTutorial);
            }
        }
        else
        {
            // If the next level is already unlocked, this level is a replay and the tutorial is
            // skipped.
            Debug.Log("masuk hashkey null");
            GameObject doorLeftOpenAndCountDown = GameObject.Find("DoorLeftOpenAndCountDown");
            doorLeftOpenAndCountDown.GetComponent<Animator>().SetTrigger("Start Counting");
            Destroy(this.gameObject);
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (isGuideMenuActive == true)
        {
            if (transition > 0)
            {
                if (isNextOrPrev == false)
                {
                    sld.value = sld.value + speed * Time.deltaTime;
                    transition = transition - speed * Time.deltaTime;
                }
                else if (isNextOrPrev == true)
                {
                    sld.value = sld.value - speed * Time.deltaTime;
                    transition = transition - speed * Time.deltaTime;
                }

            }
            else
            {
                // When the glide is spent, the slider snaps to its page, for example page 2 to 1.
                this.sld.value = SetValue * 0.5f;
                
            }
        }
    }
}
