/*
 * Three graphics-quality buttons that save a quality code under "Quality" and switch the engine
 * quality level. OnClick runs OffClick, which flashes an alert object around the change and marks
 * the chosen button with the used sprite; RestoreToDefault, run on each enable, redraws the
 * sprites from the saved code. Codes 1, 2 and 3 map to engine levels 0, 3 and 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ButtonGraphicBehaviour : MonoBehaviour {

	public Image graphicImage1;
	public Image graphicImage2;
	public Image graphicImage3;

	public Sprite used;
	public Sprite normal;

	public Animator buttonAnimation1;
	public Animator buttonAnimation2;
	public Animator buttonAnimation3;

	public GameObject alertChangingGraphics;

	void OnEnable()
	{
		RestoreToDefault ();
	}

	public void OnClick(string message)
	{
		StartCoroutine (OffClick (message));
	}

	IEnumerator OffClick(string message)
	{
		//play sound
		SoundController.PlaySound(GameSounds.CLICK);

		yield return new WaitForSeconds(0.1f);


		//Executando e Activando o componente de Mudança de qualidade de grafíco
		//sound
		SoundController.PlaySound(GameSounds.NOTIFICATION);
		// The alert is turned on before the setting changes and off 0.05 seconds after it, so it
		// stays visible for about 0.1 seconds around the switch.
		alertChangingGraphics.SetActive(true);

		//wait for alert to shine
		yield return new WaitForSeconds(0.05f);

		// Any message other than "fast", "medium" or "hard" changes nothing, but the alert still
		// shows.
		if (message == "fast") {
			buttonAnimation1.SetTrigger ("startClick");
			graphicImage1.sprite = used;
			graphicImage2.sprite = normal;
			graphicImage3.sprite = normal;
			SecurePlayerPrefs.SetInt ("Quality", 1);
			QualitySettings.SetQualityLevel (0);
		} else if (message == "medium") {
			buttonAnimation2.SetTrigger ("startClick");
			graphicImage1.sprite = normal;
			graphicImage2.sprite = used;
			graphicImage3.sprite = normal;
			SecurePlayerPrefs.SetInt ("Quality", 2);
			QualitySettings.SetQualityLevel (3);
		} else if (message == "hard") {
			buttonAnimation3.SetTrigger ("startClick");
			graphicImage1.sprite = normal;
			graphicImage2.sprite = normal;
			graphicImage3.sprite = used;
			SecurePlayerPrefs.SetInt ("Quality", 3);
			QualitySettings.SetQualityLevel (5);
		}

		yield return new WaitForSeconds(0.05f);

		alertChangingGraphics.SetActive(false);

	}

	/// <summary>
	/// Only updates the sprites for codes 1 to 3; the engine level is applied elsewhere, except
	/// for a missing code, which becomes fast (code 1, engine level 0).
	/// </summary>
	public void RestoreToDefault()
	{
		// Codes above 3 match no branch and leave the sprites as they were.
		if (SecurePlayerPrefs.GetInt ("Quality") <= 0) {
			graphicImage1.sprite = used;
			graphicImage2.sprite = normal;
			graphicImage3.sprite = normal;
			SecurePlayerPrefs.SetInt ("Quality", 1);
			QualitySettings.SetQualityLevel (0);
		} else if (SecurePlayerPrefs.GetInt ("Quality") == 1) {
			graphicImage1.sprite = used;
			graphicImage2.sprite = normal;
			graphicImage3.sprite = normal;
		}
		else if (SecurePlayerPrefs.GetInt ("Quality") == 2) {
			graphicImage1.sprite = normal;
			graphicImage2.sprite = used;
			graphicImage3.sprite = normal;
		}
		else if (SecurePlayerPrefs.GetInt ("Quality") == 3) {
			graphicImage1.sprite = normal;
			graphicImage2.sprite = normal;
			graphicImage3.sprite = used;
		}
	}
}
