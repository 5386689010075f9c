/*
 * Drives the engine quality level directly from a slider value, saving the engine level under
 * qualityKey. Start and RestoreToDefault apply the saved level, or level 3 when it is 0, and move
 * the slider to match; AjustQualityLevel applies it live and SaveQualityLevel persists it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderQualitySettingsBehaviour : MonoBehaviour {

	public Slider mySlider;
	public string qualityKey = "Quality";
	
	// Use this for initialization
	void Start () {
		if (SecurePlayerPrefs.GetInt (qualityKey) != 0) {
			QualitySettings.SetQualityLevel (SecurePlayerPrefs.GetInt (qualityKey));
			mySlider.value = QualitySettings.GetQualityLevel ();
		} else {
			QualitySettings.SetQualityLevel (3);
			mySlider.value = QualitySettings.GetQualityLevel ();
		}
	}

	public void AjustQualityLevel()
	{
		SoundController.PlaySound(GameSounds.AJUST);
		QualitySettings.SetQualityLevel ((int)mySlider.value);
	}

	public void SaveQualityLevel()
	{
		SecurePlayerPrefs.SetInt (qualityKey, QualitySettings.GetQualityLevel ());
	}

	public void RestoreToDefault()
	{
		QualitySettings.SetQualityLevel (SecurePlayerPrefs.GetInt(qualityKey) != 0 ? SecurePlayerPrefs.GetInt(qualityKey) : 3);
		mySlider.value = QualitySettings.GetQualityLevel ();
	}
}
