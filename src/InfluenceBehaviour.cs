using UnityEngine;

/// <summary>
/// Pulls its object toward the player each frame, like a coin magnet.
/// </summary>
public class InfluenceBehaviour : MonoBehaviour 
{
    private PlayerBehaviour player;
    public float impulseSpeed = 1;

	// Use this for initialization
	void Start () 
    {
        player = FindObjectOfType(typeof(PlayerBehaviour)) as PlayerBehaviour;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (player)
        {
            // Closes about impulseSpeed * deltaTime of the gap each frame, so it slows down as it
            // gets closer.
            transform.position = Vector3.Lerp(transform.position, player.transform.position, impulseSpeed * Time.deltaTime);
        }
	}
}
