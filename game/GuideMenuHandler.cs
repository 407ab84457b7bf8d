/*
 * Runs a paged guide over one slider. A choice button opens the panel at a page, Next and Prev
 * step SetValue between 0 and 9, and Update glides the slider toward the new page. Pages are
 * 11.111 slider units apart, so page 3 sits at about 33.3. Start counts the unlocked levels, and
 * that count limits how far Next may go. Start must run before any button handler, because the
 * slider and buttons are only looked up there.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideMenuHandler : MonoBehaviour {

    public GameObject ButtonHomeAtas;
    public GameObject ButtonSettingAtas;
    public GameObject SettingPrefab;
    public GameObject ButtonPanel;
    public GameObject GuidePanel;
    public float speed;
    private float setValue;
    /// <summary>
    /// Starts at -1 so that after Start it equals the zero-based page of the last unlocked level:
    /// three saved level keys give 2.
    /// </summary>
    private float setTotalUnlocked = -1f;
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
    /// <summary>
    /// Slider distance still to glide. Each Next or Prev adds one page width, and Update spends it
    /// at speed units per second.
    /// </summary>
    private float transition;
    private bool tempDisableButton;
    /// <summary>
    /// Direction of the glide: false moves the slider up, true moves it down.
    /// </summary>
    private bool isNextOrPrev;

    public void ButtonSettingOnCicked()
    {
        GameObject settingMenu = Instantiate(SettingPrefab);
        settingMenu.transform.SetParent(transform.parent, false);
    }

    public void ButtonChoiceOnClicked(float setIndex)
    {
        ButtonHomeAtas.SetActive(false);
        ButtonSettingAtas.SetActive(false);
        ButtonPanel.SetActive(false);
        GuidePanel.SetActive(true);
        // Jumps straight to the chosen page with no glide. For example, setIndex 2 puts the slider
        // at 22.222.
        sld.value = setIndex*11.111f;
        SetValue = setIndex;
        isGuideMenuActive = true;
        if (setIndex == 0)
        {
            btnPrev.interactable = false;
        }
        if(setIndex == 9 || setIndex == setTotalUnlocked)
        {
            btnNext.interactable = false;
        }
        Debug.Log("setIndex : " + setIndex);
    }

    public void ButtonBackOnClicked()
    {
        ButtonHomeAtas.SetActive(true);
        ButtonSettingAtas.SetActive(true);
        GuidePanel.SetActive(false);
        ButtonPanel.SetActive(true);
        isGuideMenuActive = false;
        btnPrev.interactable = true;
        btnNext.interactable = true;
    }

    public void ButtonNextOnClicked()
    {
        transition += 11.111f;
        isNextOrPrev = false;
        if(SetValue < 9)
        {
            SetValue += 1;
            Debug.Log("Index set value click next Button : " + SetValue);
            btnPrev.interactable = true;
        }
        
        if(SetValue == 9)
        {
            btnNext.interactable = false;
        }

        // This check runs last, so page 9 or the last unlocked page decides whether Next is enabled.
        if(SetValue == setTotalUnlocked || SetValue == 9)
        {
            btnNext.interactable = false;
        }
        else
        {
            btnNext.interactable = true;
        }
    }

    public void ButtonPrevOnClicked()
    {
        transition += 11.111f;
        isNextOrPrev = true;
        if(SetValue>0)
        {
            SetValue -= 1;
            // Stepping back turns Next off only when the new page is exactly the last unlocked
            // page.
            if(SetValue == setTotalUnlocked)
            {
                btnNext.interactable = false;
            }
            else
            {
                btnNext.interactable = true;
            }
        }
        if (SetValue == 0)
        {
            btnPrev.interactable = false;
        }
    }

    // Use this for initialization
    void Start () {
        sld = GameObject.Find("Slider").GetComponent<Slider>();
        btnNext = GameObject.Find("ButtonNext").GetComponent<Button>();
        btnPrev = GameObject.Find("ButtonPrev").GetComponent<Button>();
        
        // The lookups above must run first, because GameObject.Find returns only active objects.
        GuidePanel.SetActive(false);
        for (int i = 0; i < 8; i++){
            if (PlayerPrefs.HasKey("Level" + (i + 1).ToString())){
                setTotalUnlocked += 1;
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
		if(isGuideMenuActive == true)
        {
            if(transition > 0)
            {
                if (isNextOrPrev == false)
                {
                    sld.value = sld.value + speed * Time.deltaTime;
                    transition = transition - speed * Time.deltaTime;
                }
                else if(isNextOrPrev == true)
                {
                    sld.value = sld.value - speed * Time.deltaTime;
                    transition = transition - speed * Time.deltaTime;
                }
                
            }
            else
            {
                // Once the glide is spent, the slider snaps to the exact page position, which
                // removes any overshoot from the last frame's step.
                this.sld.value = SetValue * 11.1111f;
            }
        }
	}
}
