/*
 * Runs the start-up splash sequence. On the first Update with no load in progress it optionally
 * wipes saves or grants coins, fills in missing settings and starts ChangeLevel, which shows the
 * logo, closes the door and then loads levelToLoad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour {

	public Animator door;
	public float timeToLoadLevel;
	public float timeToWaitDoorClose;
	public bool deleteAllSaves;
	public bool freeMoney;
	public string levelToLoad;
	public string levelToCall = "MainMenu";

	public Animator animLogo;
	public AudioSource sourceLogo;

	private bool levelLoaded = false;

	// Use this for initialization
	void Start () {
		// Keeps the screen from dimming while the app runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Restore()
	{
		// Quality codes 1, 2 and 3 map to engine levels 0, 3 and 5, as the graphics buttons use; a
		// code of 0 or below becomes code 1.
		if (SecurePlayerPrefs.GetInt ("Quality") <= 0) {
			SecurePlayerPrefs.SetInt ("Quality", 1);
			QualitySettings.SetQualityLevel (0);
		}
		else if(SecurePlayerPrefs.GetInt("Quality") == 1)
		{
			QualitySettings.SetQualityLevel (0);
		}
		else if(SecurePlayerPrefs.GetInt("Quality") == 2)
		{
			QualitySettings.SetQualityLevel (3);
		}
		else if(SecurePlayerPrefs.GetInt("Quality") == 3)
		{
			QualitySettings.SetQualityLevel (5);
		}

		//Sensibilidade
		if (SecurePlayerPrefs.GetFloat ("Sensibility") <= 0) {
			SecurePlayerPrefs.SetFloat ("Sensibility", 0.3f);
		}
		//Controller
		if (SecurePlayerPrefs.GetInt ("Controller") <= 0) {
			SecurePlayerPrefs.SetInt ("Controller", 1);
		}
	}
	
	// Update is called once per frame
	void Update () {

		// levelLoaded makes this block run once, even though Update keeps being called during the
		// coroutine's waits.
		if (!Application.isLoadingLevel && !levelLoaded) {
			levelLoaded = true;

			if(deleteAllSaves)
			{
				PlayerPrefs.DeleteAll ();
			}

			if (freeMoney) {
				SecurePlayerPrefs.SetInt ("Coins", 9999999);
			}

			//restore
			Restore ();

			StartCoroutine (ChangeLevel ());
		}
	}

	IEnumerator ChangeLevel()
	{
		yield return new WaitForSeconds (0.4f);
		// como a tela é destruida na proxima cena, colocamos o som nele mesmo
		sourceLogo.Play();

		animLogo.SetTrigger ("Show");

		yield return new WaitForSeconds (timeToLoadLevel);

		door.SetTrigger ("Close");

		SoundController.PlaySound (GameSounds.CLOSEDOOR);

		yield return new WaitForSeconds (timeToWaitDoorClose);

		SceneManager.LoadScene (levelToLoad);
	}
}
