using UnityEngine;

/// <summary>
/// Keeps its object on the player in scene, and tells whether the held touch has moved further
/// along x than along y since it was pressed.
/// </summary>
public class FollowPlayerBehaviour : MonoBehaviour
{
	private GameController gameController;
	private Vector3 pressPosition;

	void Awake()
	{
		gameController = FindObjectOfType(typeof(GameController)) as GameController;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			pressPosition = Input.mousePosition;
		}
		if (gameController.playerInScene)
		{
			transform.position = gameController.playerInScene.transform.position;
		}
	}

	public bool IsClickingHorizontaly()
	{
		Vector3 moved = Input.mousePosition - pressPosition;
		return Input.GetMouseButton(0) && Mathf.Abs(moved.x) > Mathf.Abs(moved.y);
	}
}
