/*
 * Two buttons that save "Sound" as "On" or "Off" and pass the choice to
 * SoundController.ToggleSound, with "On" passing false and "Off" passing true. RestoreToDefault,
 * run on each enable, applies the saved value again and redraws the sprites.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ButtonSoundBehaviour : MonoBehaviour {
	//ObjectToBeChanged

	public Animator buttonAnimator1;
	public Animator buttonAnimator2;

	public Image buttonImage1;
	public Image buttonImage2;

	public Sprite used;
	public Sprite normal;

	void OnEnable()
	{
		RestoreToDefault ();
	}

	public void OnClick(string message)
	{
		StartCoroutine (OffClick (message));
	}

	public IEnumerator OffClick(string message)
	{

		//play sound
		SoundController.PlaySound(GameSounds.CLICK);

		yield return new WaitForSeconds(0.1f);

		// Messages are matched in lower case; any other message only plays the click.
		if (message == "on") {
			buttonAnimator1.SetTrigger ("startClick");
			buttonImage1.sprite = used;
			buttonImage2.sprite = normal;
			SecurePlayerPrefs.SetString ("Sound", "On");
			SoundController.ToggleSound (false);
		} else if (message == "off") {
			buttonAnimator2.SetTrigger ("startClick");
			buttonImage1.sprite = normal;
			buttonImage2.sprite = used;
			SecurePlayerPrefs.SetString ("Sound", "Off");
			SoundController.ToggleSound (true);
		}

	}

	public void RestoreToDefault()
	{
		// An empty string means nothing saved yet, and it is stored as "On"; any value other than
		// empty, "On" or "Off" changes neither sprites nor sound.
		if (SecurePlayerPrefs.GetString ("Sound") == string.Empty) {
			SoundController.ToggleSound (false);
			SecurePlayerPrefs.SetString ("Sound", "On");
			buttonImage1.sprite = used;
			buttonImage2.sprite = normal;
		} else if(SecurePlayerPrefs.GetString("Sound") == "On"){
			buttonImage1.sprite = used;
			buttonImage2.sprite = normal;
			SoundController.ToggleSound (false);
		}
		else if(SecurePlayerPrefs.GetString("Sound") == "Off"){
			buttonImage1.sprite = normal;
			buttonImage2.sprite = used;
			SoundController.ToggleSound (true);
		}
	}
}
