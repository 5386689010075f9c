/*
 * Moves the object along its local x axis at the game speed per second, but only while the game
 * state is GAME_PLAY.
 */
using UnityEngine;

public class MoveBehaviour : MonoBehaviour {
    GameController gameController;

    void Awake() {

        gameController = FindObjectOfType (typeof(GameController)) as GameController;
    }
    // Update is called once per frame
    void Update () {
        if(gameController.GetCurrentGameState() == GameStates.GAME_PLAY)
            transform.Translate(GameController.instance.gameSpeed * Time.deltaTime, 0, 0);
	}
}
