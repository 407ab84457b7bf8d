/*
 * Chooses this Image's background sprite from the device's local hour when the object starts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SetBackgroundEnd : MonoBehaviour
{
    public Sprite bkgPagiSore;
    public Sprite bkgSiang;
    public Sprite bkgMalam;

    // Start is called before the first frame update
    void Start()
    {
        int waktuSekarang = DateTime.Now.Hour;
        // Hours 0 to 5 and 18 to 23 get bkgMalam, and 6 to 8 and 15 to 17 get bkgPagiSore. The
        // remaining hours, 9 to 14, get bkgSiang.
        if ((waktuSekarang >= 0 && waktuSekarang <= 5) || (waktuSekarang >= 18 && waktuSekarang <= 23))
        {
            this.gameObject.GetComponent<Image>().sprite = bkgMalam;
        }
        else if ((waktuSekarang >= 6 && waktuSekarang < 9) || (waktuSekarang >= 15 && waktuSekarang < 18))
        {
            this.gameObject.GetComponent<Image>().sprite = bkgPagiSore;
        }
        else
        {
            this.gameObject.GetComponent<Image>().sprite = bkgSiang;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
