/*
 * Lets the player pick one of three input schemes, stored as "Controller" codes 1 to 3, and a
 * sensitivity stored under "Sensibility". With isStartChangeControlls false it acts as a settings
 * panel: each enable restores the sprites, slider and lockSensibility object from saved values.
 * With it true it serves a first-choice panel: the lock object is left alone, restore is skipped,
 * and the first pick sets "isInitalChangedControlls" to 1 and hides panelChangeInitialControlls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ButtonInputBehaviour : MonoBehaviour {

	//ObjectToBeChanged
	public GameObject panelChangeInitialControlls;
	public Image controller1;
	public Image controller2;
	public Image controller3;
	public GameObject lockSensibility;
	public Sprite used;
	public Sprite normal;
	public Slider sensibility;

	public bool isStartChangeControlls = false;

	public Animator buttonAnimation1;
	public Animator buttonAnimation2;
	public Animator buttonAnimation3;

	void OnEnable()
	{
		if (!isStartChangeControlls) {
			RestoreToDefault ();
		}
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

		// lockSensibility is switched on for "imersive" and "arrows" and off for "acelerometer",
		// the same rule RestoreToDefault follows for codes 1, 2 and 3.
		if (message == "imersive") {
			buttonAnimation1.SetTrigger ("startClick");
			controller1.sprite = used;
			controller2.sprite = normal;
			controller3.sprite = normal;
			if (!isStartChangeControlls) {
				lockSensibility.SetActive (true);
			}
			SecurePlayerPrefs.SetInt ("Controller", 1);
		} else if (message == "arrows") {
			buttonAnimation2.SetTrigger ("startClick");
			controller1.sprite = normal;
			controller2.sprite = used;
			controller3.sprite = normal;
			if (!isStartChangeControlls) {
				lockSensibility.SetActive (true);
			}
			SecurePlayerPrefs.SetInt ("Controller", 2);
		} else if (message == "acelerometer") {
			buttonAnimation3.SetTrigger ("startClick");
			controller1.sprite = normal;
			controller2.sprite = normal;
			controller3.sprite = used;
			SecurePlayerPrefs.SetInt ("Controller", 3);
			if (!isStartChangeControlls) {
				lockSensibility.SetActive (false);
			}
		}
		// This runs even when the message matched no scheme, so an unknown message still ends the
		// first-choice flow without saving a controller.
		if (isStartChangeControlls) {
			//aqui termina o processo de mudança
			SecurePlayerPrefs.SetInt ("isInitalChangedControlls", 1);
			panelChangeInitialControlls.SetActive (false);
		} 
	}

	/// <summary>
	/// Writes the slider's current value on each change, so the stored range is whatever the slider
	/// allows.
	/// </summary>
	public void onChangeValue()
	{
		SecurePlayerPrefs.SetFloat ("Sensibility", sensibility.value);
	}

	public void RestoreToDefault()
	{
		//sensibilidade
		if (SecurePlayerPrefs.GetFloat ("Sensibility") <= 0) {
			SecurePlayerPrefs.SetFloat ("Sensibility", 0.3f);
		} else {
			sensibility.value = SecurePlayerPrefs.GetFloat ("Sensibility");
		}

		//controller
		if (SecurePlayerPrefs.GetInt ("Controller") <= 0) { //padrao
			controller1.sprite = used;
			controller2.sprite = normal;
			controller3.sprite = normal;
			SecurePlayerPrefs.SetInt ("Controller", 1);

			if (!isStartChangeControlls) {
				lockSensibility.SetActive (true);
			}
		} else if (SecurePlayerPrefs.GetInt ("Controller") == 1) {
			controller1.sprite = used;
			controller2.sprite = normal;
			controller3.sprite = normal;

			if (!isStartChangeControlls) {
				lockSensibility.SetActive (true);
			}
		}
		else if (SecurePlayerPrefs.GetInt ("Controller") == 2) {
			controller1.sprite = normal;
			controller2.sprite = used;
			controller3.sprite = normal;
			if (!isStartChangeControlls) {
				lockSensibility.SetActive (true);
			}
		}

		else if (SecurePlayerPrefs.GetInt ("Controller") == 3) {
			controller1.sprite = normal;
			controller2.sprite = normal;
			controller3.sprite = used;
			if (!isStartChangeControlls) {
				lockSensibility.SetActive (false);
			}
			sensibility.value = SecurePlayerPrefs.GetFloat ("Sensibility");
		}
	}
}
