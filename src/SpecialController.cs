using UnityEngine;

/// <summary>
/// Runs the power-up special of the spawned craft: invulnerable and coloured for its lifetime,
/// herbs for JEGUE_MARLEY, a missile for a craft with a launcher.
/// </summary>
public class SpecialController : MonoBehaviour
{
	private GameObject player;
	private bool canUsePower;

	public bool UsingSpecial { get; private set; }
	public bool UsingMarleySpecial { get; private set; }
	public bool CanUsePower { get { return canUsePower; } }

	public void SetPlayer(GameObject newPlayer)
	{
		player = newPlayer;
	}

	public void StartSpecial(float lifeTime)
	{
		CancelInvoke("ResetSpecial");
		PlayerBehaviour playerBehaviour = player.GetComponent<PlayerBehaviour>();
		UsingSpecial = true;
		playerBehaviour.ChangePlayerColor();
		if (playerBehaviour.playerName == "JEGUE_MARLEY")
		{
			UsingMarleySpecial = true;
		}
		MissileLauncherBehaviour launcher = player.GetComponentInChildren<MissileLauncherBehaviour>();
		if (launcher)
		{
			launcher.StartLaunch();
		}
		Invoke("ResetSpecial", lifeTime);
	}

	public void ResetSpecial()
	{
		CancelInvoke("ResetSpecial");
		UsingSpecial = false;
		UsingMarleySpecial = false;
		if (player)
		{
			player.GetComponent<PlayerBehaviour>().ResetPlayerColor();
		}
		Time.timeScale = 1;
	}

	public void SetPowerTo(bool value)
	{
		canUsePower = value;
	}
}
