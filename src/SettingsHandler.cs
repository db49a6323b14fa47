/*
 * Settings screen. Start restores the saved music volume from PlayerPrefs into the slider and the
 * mixer's exposed "volume" parameter. ChangeMusic applies and saves new values, SetQuality
 * switches the quality level, and closeSettings returns to the main canvas.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SettingsHandler : MonoBehaviour
{
	private void Start()
	{
		// GetFloat returns 0 when the key was never saved.
		GameObject.Find("Soundslider").GetComponent<Slider>().value = PlayerPrefs.GetFloat("backgroundmusicvolume");
		this.audiomixer.SetFloat("volume", PlayerPrefs.GetFloat("backgroundmusicvolume"));
	}

	public void ChangeMusic(float value)
	{
		this.audiomixer.SetFloat("volume", value);
		PlayerPrefs.SetFloat("backgroundmusicvolume", value);
	}

	public void SetQuality(int qualityindex)
	{
		QualitySettings.SetQualityLevel(qualityindex);
	}

	public void closeSettings()
	{
		FarmscreenHandler.Settingscanvas.SetActive(false);
		FarmscreenHandler.Maincanvas.SetActive(true);
	}

	public AudioMixer audiomixer;
}
