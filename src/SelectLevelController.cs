/*
 * Runs the level select screen: Start opens the doors and starts music track 12. The return button
 * closes the doors and, after timeToWaitDoors, loads MainMenu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SelectLevelController : MonoBehaviour 
{
    public Animator doors;
    public Animator buttonReturnAnimator;
    public float timeToWaitDoors;

	// Use this for initialization
	void Start () 
    {
        SoundController.PlaySound(GameSounds.OPENDOOR);
        doors.SetTrigger("Open");
        SoundController.PlayMusic(12, 0.8f, true);
	    }
	
    //Botão
    public void OnClick()
    {
        StartCoroutine(ChangeLevel());
    }

    IEnumerator ChangeLevel()
    {

        SoundController.PlaySound(GameSounds.CLICK);
        buttonReturnAnimator.SetTrigger("startClick");
        // A short pause lets the click animation start before the doors close.
        yield return new WaitForSeconds(0.1f);
        doors.SetTrigger("Close");
        SoundController.PlaySound(GameSounds.CLOSEDOOR);
        yield return new WaitForSeconds(timeToWaitDoors);
        SceneManager.LoadScene("MainMenu");
    }
}
