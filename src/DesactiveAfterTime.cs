/*
 * Hides its GameObject timeToDesactive seconds after each enable when desactiveAfter is set; the
 * GameController it queries is found in Awake, which Unity runs before OnEnable.
 */
using UnityEngine;
using System.Collections;

public class DesactiveAfterTime : MonoBehaviour 
{
    private GameController gameController;
	public float timeToDesactive = 25f;
    public bool desactiveAfter = true;

	// Use this for initialization
    void Awake()
    {
        gameController = FindObjectOfType(typeof(GameController)) as GameController;
    }

    void OnEnable()
    {
        if (desactiveAfter)
        {
            StartCoroutine("Destroy");
        }
        
    }

	IEnumerator Destroy () 
    {
        yield return new WaitForSeconds(timeToDesactive);
        // The state is checked once after the wait; outside GAME_PLAY the object stays active.
        if (gameController.GetCurrentGameState() == GameStates.GAME_PLAY)
        {
            gameObject.SetActive(false);
        }
	}
}
