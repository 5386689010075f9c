/*
 * Each frame, mirrors RainFall's connection and login state into the UI. Offline, it shows the
 * alert and disables the internet buttons. While a Facebook or anonymous login runs, it disables
 * the game buttons and shows the loading indicator. Otherwise it shows the name and picture once
 * login completes or an anonymous ID was stored. The login button's sprite and ToggleLogin both
 * branch on loginComplete, so the same button logs out when logged in and logs in otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class RainFallFeedback : MonoBehaviour {

	private bool isChanged = false;
	private bool isShowLoading = false;

	public Text userName;
	public Image picture;
	public GameObject alert;
	public GameObject loading;
	public Button[] gameButtons;
	public Button[] internetButtons;

	public Image buttonLogin;
	public Sprite loginSprite;
	public Sprite logoutSprite;

	public Animator buttonAnim;

	// Update is called once per frame
	void Update () {
	
		if (RainFall.isConnected ()) {

			alert.SetActive (false);

			//enquando loga ou cria id. Mostra carregando e desabilita os botões
			if (RainFall.instance.isLoggingFacebook || RainFall.instance.isLoggingAnonymous) {
				ToogleButtons (false);

				loading.SetActive (true);
				userName.text = "Autenticando...";
				picture.gameObject.SetActive (false);

			} else {
				ToogleButtons (true);
				// Internet buttons are re-enabled here because the offline branch disables them.
				ToogleInternetButtons (true);

				//logico complete qunado tem rede social
				//received quando pega a pelo menos id anonimo
				if (RainFall.instance.loginComplete || SecurePlayerPrefs.GetInt ("RainFallReceivedAnonymousID") == 1) {
					userName.text = RainFall.instance.userName;

					// Until a picture exists, the loading indicator shown during authentication
					// stays visible and the picture stays hidden.
					if (RainFall.instance.userPicture != null) {
						loading.SetActive (false);
						picture.gameObject.SetActive (true);
						picture.sprite = RainFall.instance.userPicture;
					}
				} else {
					userName.text = string.Empty;
					picture.gameObject.SetActive (false);
					loading.SetActive (false);
				}
			}

		} else {
			alert.SetActive (true);
			// Game buttons keep their last interactable state; only internet-dependent buttons are
			// disabled offline.
			ToogleInternetButtons (false);
			userName.text = "Sem conexao";
			picture.gameObject.SetActive (false);
			loading.SetActive (false);
		}

		if (RainFall.instance.loginComplete) {
			buttonLogin.sprite = logoutSprite;
		} else {
			buttonLogin.sprite = loginSprite;
		}
	}

	public void ToggleLogin(){

		buttonAnim.SetTrigger ("startClick");
		SoundController.PlaySound (GameSounds.CLICK);

		if (RainFall.instance.loginComplete) {
			RainFall.instance.Logout ();
		} 
		else {
			RainFall.instance.Login ();
		}
	}

	public void ToogleInternetButtons(bool value){
		for (int i = 0; i < internetButtons.Length; i++) {
			internetButtons [i].interactable = value;
		}
	}

	public void ToogleButtons(bool value){
		for (int i = 0; i < gameButtons.Length; i++) {
			gameButtons [i].interactable = value;
		}
	}
}
