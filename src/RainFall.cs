using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using SimpleJSON;

/// <summary>
/// The game's client of its RainFall server: an anonymous id for the ranking, the Facebook login
/// with name and picture, and the kept keys saved to the server. Lives in SplashScreen and is
/// kept across scenes.
/// </summary>
public class RainFall : MonoBehaviour
{
	public static RainFall instance;

	/// <summary>Set in the scene, e.g. http://127.0.0.1:5080</summary>
	public string serverUrl;
	public string[] keysToSave = { "Coins", "Distance" };

	public bool loginComplete;
	public bool isLoggingFacebook;
	public bool isLoggingAnonymous;
	public bool LoginCalled;
	public string userName;
	public Sprite userPicture;

	private string facebookID = string.Empty;
	private bool askedAnonymousID;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		instance = this;
		userName = SecurePlayerPrefs.GetString("RainFallAnonymousID");
	}

	void Update()
	{
		// One try a run, as soon as the device is connected and no id was saved before.
		if (!askedAnonymousID && isConnected() && SecurePlayerPrefs.GetInt("RainFallReceivedAnonymousID") != 1)
		{
			askedAnonymousID = true;
			StartCoroutine(RequestAnonymousID());
		}
	}

	public static bool isConnected()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	IEnumerator RequestAnonymousID()
	{
		isLoggingAnonymous = true;
		WWW www = new WWW(serverUrl + "/anonymous");
		yield return www;
		isLoggingAnonymous = false;

		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.Log("RainFall: " + www.error);
			yield break;
		}
		JSONNode id = JSON.Parse(www.text)["id"];
		if (id != null && id.Value != string.Empty)
		{
			SecurePlayerPrefs.SetString("RainFallAnonymousID", id.Value);
			SecurePlayerPrefs.SetInt("RainFallReceivedAnonymousID", 1);
			if (!loginComplete)
			{
				userName = id.Value;
			}
		}
	}

	public void Login()
	{
		LoginCalled = true;
		isLoggingFacebook = true;
		if (FB.IsInitialized)
		{
			OnInit();
		}
		else
		{
			FB.Init(OnInit);
		}
	}

	void OnInit()
	{
		FB.LogInWithReadPermissions(new List<string> { "public_profile" }, OnLogin);
	}

	void OnLogin(ILoginResult result)
	{
		if (result.Cancelled || !string.IsNullOrEmpty(result.Error))
		{
			isLoggingFacebook = false;
			return;
		}
		facebookID = result.AccessToken.UserId;
		FB.API("/me", HttpMethod.GET, OnMe);
	}

	void OnMe(IGraphResult result)
	{
		if (!string.IsNullOrEmpty(result.Error))
		{
			isLoggingFacebook = false;
			return;
		}
		userName = result.ResultDictionary["name"].ToString();
		FB.API("/me/picture", HttpMethod.GET, OnPicture);
	}

	void OnPicture(IGraphResult result)
	{
		isLoggingFacebook = false;
		if (!string.IsNullOrEmpty(result.Error))
		{
			userName = SecurePlayerPrefs.GetString("RainFallAnonymousID");
			return;
		}
		userPicture = Sprite.Create(result.Texture, new Rect(0, 0, result.Texture.width, result.Texture.height), new Vector2(0.5f, 0.5f));
		loginComplete = true;
	}

	public void Logout()
	{
		FB.LogOut();
		loginComplete = false;
		facebookID = string.Empty;
		userPicture = null;
		userName = SecurePlayerPrefs.GetString("RainFallAnonymousID");
	}

	/// <summary>
	/// Sends the kept keys with the player's id (Facebook's once logged in, else the anonymous
	/// one); without an id nothing is sent.
	/// </summary>
	public static void SaveKeys()
	{
		string id = instance.loginComplete ? instance.facebookID : SecurePlayerPrefs.GetString("RainFallAnonymousID");
		if (id == string.Empty || !isConnected())
		{
			return;
		}
		WWWForm form = new WWWForm();
		form.AddField("id", id);
		foreach (string key in instance.keysToSave)
		{
			form.AddField(key, SecurePlayerPrefs.GetString(key));
		}
		instance.StartCoroutine(instance.Send(form));
	}

	IEnumerator Send(WWWForm form)
	{
		WWW www = new WWW(serverUrl + "/save", form);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.Log("RainFall: " + www.error);
		}
	}
}
