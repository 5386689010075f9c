/*
 * Each frame, rebuilds the Text label with RainFall's login flags, the Facebook SDK's login and
 * init state, and connectivity, one value per line.
 */
using UnityEngine.UI;
using UnityEngine;

public class RainFallDebugMobile : MonoBehaviour {

	public Text txt;

	void Update () {
		// Plain assignment clears last frame's text; later lines append.
		txt.text = "LoginComplete: " + RainFall.instance.loginComplete + "\n";
		txt.text += "IsFBLogging: " + RainFall.instance.isLoggingFacebook + "\n";
		txt.text += "IsRFLogging: " + RainFall.instance.isLoggingAnonymous + "\n";

		txt.text += "FBIsLogged: " + Facebook.Unity.FB.IsLoggedIn + "\n";
		txt.text += "FBIsInit: " + Facebook.Unity.FB.IsInitialized + "\n";
		txt.text += "LoginCalled: " + RainFall.instance.LoginCalled + "\n";
		txt.text +=	"connected: " + RainFall.isConnected ();
	}
}
