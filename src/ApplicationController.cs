using UnityEngine;

//save para níveis desbloqueados
public class ApplicationController : MonoBehaviour {

	//singleton
	public static ApplicationController instance;

	public string levelToBeLoaded;

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad (gameObject);
		instance = this;
	}

	//desbloquear um level
	public static void UnlockLevel(int levelNumber)
	{
		//se unlockedlevel for menor do que level à tentar ser desbloqueado
		if (SecurePlayerPrefs.GetInt ("UnlockedLevels") < levelNumber) {
			SecurePlayerPrefs.SetInt ("UnlockedLevels", levelNumber);
		}
	}

	//arg = int
	//verificar se um level está desbloqueado!
	public static bool IsUnlocked(int levelNumber)
	{
		// Every level numbered at or below the highest unlocked one counts as unlocked.
		if (SecurePlayerPrefs.GetInt ("UnlockedLevels") >= levelNumber) {
			return true;
		} else {
			return false;
		}
	}
}
