/*
 * Ties a Slider on the same object to one named sound's volume. The slider value goes to the
 * AudioManager at start and again every frame, so the volume follows the slider as it moves.
 */
using UnityEngine;
using UnityEngine.UI;

public class BgMusicValueChange : MonoBehaviour {

    private Slider slider;
    private float volumeValueChange;
    public string musicName;

	// Use this for initialization
	void Start () {
        slider = GetComponent<Slider>();
        volumeValueChange = slider.value;
        FindObjectOfType<AudioManager>().SetBgMusicVolume(musicName, volumeValueChange);
    }
	
	// Update is called once per frame
	void Update () {
        volumeValueChange = slider.value;
        FindObjectOfType<AudioManager>().SetBgMusicVolume(musicName, volumeValueChange);
    }
}
