/*
 * Links two sliders to two audio sources. Start finds the music source on SoundManager and the
 * effects source on AudioTrueFalse, and sets each slider to that source's volume. The change
 * callbacks then copy slider values back to the volumes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSoundHandler : MonoBehaviour {

	public GameObject SliderBkgChanger;
	public GameObject SliderSfxChanger;

	private Slider sldBkg;
	private Slider sldSfx;

	private AudioSource asBkg;
	private AudioSource asSfx;
	public void BackgroundSoundIsChanged(){
		asBkg.volume = sldBkg.value;
	}

	public void SfxSoundIsChanged(){
		asSfx.volume = sldSfx.value;
	}
	// Use this for initialization
	void Start () {
		sldBkg = SliderBkgChanger.GetComponent<Slider>();
		sldSfx = SliderSfxChanger.GetComponent<Slider> ();

		asBkg = GameObject.Find ("SoundManager").GetComponent<AudioSource> ();
		asSfx = GameObject.Find ("AudioTrueFalse").GetComponent<AudioSource>();

		sldBkg.value = asBkg.volume;
		sldSfx.value = asSfx.volume;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
