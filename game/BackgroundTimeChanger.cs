/*
 * Picks one of three sprite sets for the background layers from the device's local hour, and
 * applies it once in Start. Start finds the eight layer objects by their scene names.
 * SetBackground then copies one sprite into each layer's Image, using the enum value as the array
 * index.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundTimeChanger : MonoBehaviour {
    /// <summary>
    /// Enum values double as array indices, so every sprite array set in the Inspector must hold
    /// eight sprites in this order, AwanBelakang1 at 0 through Langit at 7.
    /// </summary>
    private enum SpriteBkg { AwanBelakang1 = 0, AwanBelakang2, AwanDepan1, AwanDepan2, Gerbang, GunungKiri, GunungKanan, Langit };
    public Sprite[] bkgMalam;
    public Sprite[] bkgPagiSore;
    public Sprite[] bkgSiang;
    private GameObject bkgLangit, bkgGunungKiri, bkgGunungKanan, bkgAwanBelakang1, bkgAwanBelakang2, bkgAwanDepan1, bkgAwanDepan2, bkgGerbang;

    /// <summary>
    /// An array with fewer than eight entries throws IndexOutOfRangeException on the first missing
    /// index.
    /// </summary>
    private void SetBackground(Sprite[] spriteBackground) {
        bkgLangit.GetComponent<Image>().sprite = spriteBackground[(int) SpriteBkg.Langit];
        bkgGunungKiri.GetComponent<Image>().sprite = spriteBackground[(int) SpriteBkg.GunungKiri];
        bkgGunungKanan.GetComponent<Image>().sprite = spriteBackground[(int) SpriteBkg.GunungKanan];
        bkgAwanBelakang1.GetComponent<Image>().sprite = spriteBackground[(int) SpriteBkg.AwanBelakang1];
        bkgAwanBelakang2.GetComponent<Image>().sprite = spriteBackground[(int) SpriteBkg.AwanBelakang2];
        bkgAwanDepan1.GetComponent<Image>().sprite = spriteBackground[(int) SpriteBkg.AwanDepan1];
        bkgAwanDepan2.GetComponent<Image>().sprite = spriteBackground[(int) SpriteBkg.AwanDepan2];
        bkgGerbang.GetComponent<Image>().sprite = spriteBackground[(int) SpriteBkg.Gerbang];
    }

    // Use this for initialization
    void Start() {
        bkgLangit = GameObject.Find("Langit Siang");
        bkgGunungKiri = GameObject.Find("Gunung Kiri");
        bkgGunungKanan = GameObject.Find("Gunung Kanan");
        bkgAwanBelakang1 = GameObject.Find("Awan Belakang 1");
        bkgAwanBelakang2 = GameObject.Find("Awan Belakang 2");
        bkgAwanDepan1 = GameObject.Find("Awan Depan 1");
        bkgAwanDepan2 = GameObject.Find("Awan Depan 2");
        bkgGerbang = GameObject.Find("Gerbang");

        // The local hour of the day, as SetBackgroundEnd reads it.
        int hours = System.DateTime.Now.Hour;
        // Hours 0–5 and 18–23 use bkgMalam, hours 6–8 and 15–17 use bkgPagiSore, and hours 9–14
        // fall through to bkgSiang. For example, hour 16 fails the first test and passes the
        // second.
        if ((hours >= 0 && hours <= 5) || (hours >= 18 && hours <= 23)) {
            Debug.Log("Langit Malam");
            SetBackground(bkgMalam);
        } else if ((hours >= 6 && hours < 9) || (hours >=15 && hours < 18)) {
            Debug.Log("Langit Pagi - Sore");
            SetBackground(bkgPagiSore);
        } else {
            Debug.Log("Langit Siang");
            SetBackground(bkgSiang);
        }
    }

    // Update is called once per frame
    void Update() {
    }
}
