using UnityEngine;

/// <summary>
/// Vibrates the phone: a steady vibration (pulses until stopped) after a crash, and single pulses
/// for the win fly-off.
/// </summary>
public class VibrationController : MonoBehaviour
{
	public float pulseInterval = 0.5f;

	public void StartVibration()
	{
		Pulse();
		InvokeRepeating("Pulse", pulseInterval, pulseInterval);
	}

	public void StopVibration()
	{
		CancelInvoke("Pulse");
	}

	public void StartSimpleVibration()
	{
		Pulse();
	}

	public void StopSimpleVibration()
	{
		StopVibration();
	}

	void Pulse()
	{
		Handheld.Vibrate();
	}
}
