/*
 * Builds the story level map in Start. It places a background instance behind the parent's other
 * children and hides the intro conversation once key "Level1" exists. FillList then sets up each
 * of the eight level buttons, star groups and path panels from "Level{n}" (1 means unlocked) and
 * "Level{n}Stars". FillPath animates the path into every level that is unlocked but has no stars
 * key yet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
  public float TimePath;
  public GameObject Background, SettingPrefab;

  /* This Function is to return back to main menu */
    public void ButtonHomeOnClicked()
    {
      SceneManager.LoadScene("mainMenu");
    }

  /* This Function is to support class animation Settings when class is called */
    public void ButtonSettingClicked()
    {
        GameObject popup = Instantiate(SettingPrefab);
        popup.transform.SetParent(transform.parent, false);
    }

    // Use this for initialization
    void Start () {
        GameObject go = Instantiate(Background);
        go.transform.SetParent(transform.parent, false);
        // The first sibling is drawn behind the rest of the parent's UI.
        go.transform.SetAsFirstSibling();

        Debug.Log("Masuk ke star di levelManager");
        // GameObject.Find returns only active objects, so these three must still be active when
        // Start runs.
        if (PlayerPrefs.HasKey("Level1"))
        {
            Debug.Log("Masuk ke if playerprefs di levelManager");
            GameObject.Find("PanelTextConv").SetActive(false);
            GameObject.Find("Image Guru").SetActive(false);
            GameObject.Find("Map Background Fader").SetActive(false);
        }

        FillList();
        FillPath();
    }

    /// <summary>
    /// Hides the segments "Path{level-1}-{level}-1" to "-{path}", then re-enables one every time
    /// seconds. The level's button stays disabled until all segments show. Index 0 of the array is
    /// unused.
    /// </summary>
    IEnumerator FillingPath(int level, int path, float time)
    {
        GameObject[] go = new GameObject[path + 1];
        Button btn = GameObject.Find("ButtonLevel" + level).GetComponent<Button>();
        btn.interactable = false;
        for (var i = 1; i <= path; i++)
        {
            go[i] = GameObject.Find("Path" + (level - 1).ToString() + "-" + level.ToString() + "-" + i);
            go[i].SetActive(false);
        }
        for (var i = 1; i <= path; i++)
        {
            yield return new WaitForSeconds(time);
            go[i].SetActive(true);
        }
        btn.interactable = true;

    }

    /* This Function is to filling current path to next level */
    void FillPath()
    {
        for (var i = 2; i <= 8; i++)
        {
            if (PlayerPrefs.GetInt("Level" + i) == 1 && !PlayerPrefs.HasKey("Level"+i+"Stars"))
            {
                int path = 0;
                float time = 0;
                // Segment counts: 11 into level 5, 4 into levels 3 and 6, and 3 into the rest.
                // With TimePath 2, level 5 shows a segment every 2/11 ≈ 0.18 s.
                if (i == 5)
                {
                    path = 11;
                }
                else if (i == 3 || i == 6)
                {
                    path = 4;
                }
                else
                {
                    path = 3;
                }
                time = TimePath / path;
                StartCoroutine((FillingPath(i, path, time)));

            }
            else
            {
                continue;
            }
        }
    }

    public void setLevelScene()
    {
        SceneManager.LoadScene("Level1");
    }

  /* This Function is to unlock the new level after user unlocked new level */

    void FillList()
    {
        for (int i = 1; i <= 8; i++)
        {
            if (PlayerPrefs.GetInt("Level" + i) == 1)
            {
                int countStars = PlayerPrefs.GetInt("Level" + (i.ToString()) + "Stars");
                // Hides the stars not earned. With 1 star, Star3 and then Star2 of that level are
                // hidden and Star1 stays.
                for (int j = 3; j > countStars; j--)
                {
                    GameObject starImg = GameObject.Find("Level" + (i.ToString()) + "Star" + j.ToString());
                    starImg.SetActive(false);
                }
            }
            else
            {
                Button btn = GameObject.Find("ButtonLevel" + i.ToString()).GetComponent<Button>();
                btn.interactable = false;
                GameObject _star = GameObject.Find("Level" + (i.ToString()) + "Stars");
                _star.SetActive(false);
            }

            // The panel toward the next level stays hidden while that level's key does not exist.
            // Level 8 has no following panel.
            if (!PlayerPrefs.HasKey("Level" + (i + 1).ToString()) && i != 8)
            {
                GameObject path = GameObject.Find("PanelPath" + i.ToString() + "-" + (i + 1).ToString());
                path.SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
