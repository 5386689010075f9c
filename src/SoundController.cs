using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the game's effects, music and the craft's engine loop. Lives in SplashScreen and is kept
/// across scenes; sounds holds one clip per GameSounds value, in the enum's order.
/// </summary>
public class SoundController : MonoBehaviour
{
	public static SoundController instance;

	public AudioClip[] sounds;
	public AudioClip[] musics;
	public AudioClip engineClip;

	public AudioSource soundSource;
	public AudioSource musicSource;
	public AudioSource engineSource;

	public float fadeOutTime = 1f;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		instance = this;
		// The player's saved choice (ButtonSoundBehaviour): "Off" starts muted.
		ToggleSound(SecurePlayerPrefs.GetString("Sound") == "Off");
	}

	public static void PlaySound(GameSounds sound)
	{
		if ((int)sound < instance.sounds.Length)
		{
			instance.soundSource.PlayOneShot(instance.sounds[(int)sound]);
		}
	}

	public static void PlayMusic(int index, float volume, bool loop)
	{
		instance.StopAllCoroutines();
		instance.musicSource.Stop();
		instance.musicSource.clip = instance.musics[index];
		instance.musicSource.volume = volume;
		instance.musicSource.loop = loop;
		instance.musicSource.Play();
	}

	public static void StopMusic()
	{
		instance.StopAllCoroutines();
		instance.musicSource.Stop();
	}

	public static void FadeOutMusic()
	{
		instance.StartCoroutine(instance.FadeOut());
	}

	IEnumerator FadeOut()
	{
		float startVolume = musicSource.volume;
		while (musicSource.volume > 0)
		{
			musicSource.volume -= startVolume * Time.deltaTime / fadeOutTime;
			yield return null;
		}
		musicSource.Stop();
	}

	public static void StopSound()
	{
		instance.soundSource.Stop();
	}

	public static void StartPlayerEngineSource(bool play)
	{
		if (play)
		{
			instance.engineSource.clip = instance.engineClip;
			instance.engineSource.loop = true;
			instance.engineSource.Play();
		}
		else
		{
			instance.engineSource.Stop();
		}
	}

	/// <summary>
	/// The argument means mute: true silences every source, false lets them play.
	/// </summary>
	public static void ToggleSound(bool mute)
	{
		instance.soundSource.mute = mute;
		instance.musicSource.mute = mute;
		instance.engineSource.mute = mute;
	}
}
