/*
 * Plays a door-closing transition from a button press, then loads a scene. OnClick accepts only
 * the first press and starts CallLevel, which silences current audio, closes the doors, waits,
 * hands levelToBeLoaded to the persistent ApplicationController and loads the scene named by
 * levelToLoad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonCallLevelBehaviour : MonoBehaviour {
	
	private bool isClicked = false;
	public string levelToLoad;
	private Animator buttonAnimator;
	public Animator doors;
	public string levelToBeLoaded = "GamePlay";
	public float timeToWaitDoorsClose = 4f;

	void Awake()
	{
		buttonAnimator = GetComponent<Animator>();
	}

	public void OnClick()
	{
		// isClicked is never reset here, so repeated presses during the wait cannot start a second
		// load.
		if (isClicked)
			return;
		isClicked = true;
		SoundController.PlaySound (GameSounds.CLICK);

		StartCoroutine (CallLevel());
	}

	IEnumerator CallLevel()
	{
		SoundController.StartPlayerEngineSource (false);

		if(buttonAnimator != null)
			buttonAnimator.SetTrigger ("startClick");

		SoundController.StopSound ();

		//play sound stop
		if (SceneManager.GetActiveScene ().name.Contains ("Level") && GameController.instance) {
			GameController.StopFeedBackSound ();
		}
		SoundController.PlaySound (GameSounds.CLOSEDOOR);

		doors.gameObject.SetActive (true);

		doors.SetTrigger ("Close");

		yield return new WaitForSeconds (timeToWaitDoorsClose);

		ApplicationController.instance.levelToBeLoaded = levelToBeLoaded;

		SceneManager.LoadScene(levelToLoad);
	}

}
