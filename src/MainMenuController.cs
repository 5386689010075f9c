/*
 * Runs the main menu. Start opens the doors, plays the menu music and shows the coin total, plus
 * the first-time controls panel until the isInitalChangedControlls flag is 1. Buttons call
 * OnClick, whose coroutine plays a click, waits delayClick, and then either loads a scene through
 * the Loading scene or swaps a panel behind closed doors: close, wait delayToWaitDoors, change the
 * panel, open. Update scrolls the credits while they run and maps a key and an arcade button to
 * actions.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MainMenuController : MonoBehaviour 
{
   
    //Objects
    public Animator door,buttonExitAnimator, buttonRankingAnimator, buttonPlayAnimator, buttonStoreAnimator, buttonCredits, buttonHideCredits, buttonMissions, buttonHideMissions, buttonOptions, buttonHideOptions;
    public GameObject PanelCredits, PanelMissions, PanelOptions,PanelInitalChangeControlls;
    public Transform scrollMission, scrollCredits, scrollOptions;
    
    //Variaveis locais
    private Vector3 startMissionPanelPosition, startCreditsPanelPosition, startOptionsPanelPosition;
    public float creditsSpeed;
    private bool canMoveCredits;

    public Text coinsMissionText;
    bool optionsActivated = false;

    public float delayClick = 0.35f;
    public float delayToWaitDoors = 4f;


	// Use this for initialization
	void Start () 
    {
        // The starting positions of the three scroll areas are restored each time their panel is
        // shown, so each reopens from where it began.
        startMissionPanelPosition = scrollMission.position;
        startCreditsPanelPosition = scrollCredits.position;
        startOptionsPanelPosition = scrollOptions.position;

        SoundController.PlayMusic(0, 1, true);
        door.SetTrigger("Open");
        SoundController.PlaySound(GameSounds.OPENDOOR);
        coinsMissionText.text = SecurePlayerPrefs.GetInt("Coins").ToString();

        RainFall.SaveKeys();

        if (SecurePlayerPrefs.GetInt("isInitalChangedControlls") != 1)
        {
            PanelInitalChangeControlls.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () 
    {

        // Credits rise at creditsSpeed units per second until a mouse release or until they reach
        // y 13.5. Either one stops them until ShowCredits starts them again.
        if (canMoveCredits)
        {
            if (Input.GetMouseButtonUp(0))
                 canMoveCredits = false;

            scrollCredits.Translate(Vector3.up * creditsSpeed * Time.deltaTime);


            if (scrollCredits.position.y >= 13.5f)
            {
                canMoveCredits = false;
            }
        
        }
         
        // Releasing the A key loads History01 directly, without going through the Loading scene.
        if (Input.GetKeyUp(KeyCode.A))
        {
            SceneManager.LoadScene("History01");
        }
        // The arcade X button acts like the Play button.
        if (Input.GetButtonDown("ArcStickXButton"))
        {
            OnClick("Play");
        }


	}		
		

    public void OnClick(string actionName)
    {
        StartCoroutine(OffClick(actionName));
    }
    
    /// <summary>
    /// Each action runs after delayClick. Panel actions keep the doors closed for delayToWaitDoors
    /// while the panel changes, so the switch happens out of sight.
    /// </summary>
    IEnumerator OffClick(string lastAction)
    {
        SoundController.PlaySound(GameSounds.CLICK);

        yield return new WaitForSeconds(delayClick);

        if (lastAction == "ShowRanking")
        {
            // Ranking opens only when RainFallReceivedAnonymousID is 1; otherwise only an error
            // sound plays.
            if (SecurePlayerPrefs.GetInt("RainFallReceivedAnonymousID") == 1)
            {
                buttonRankingAnimator.SetTrigger("startClick");
                door.SetTrigger("Close");
                SoundController.PlaySound(GameSounds.CLOSEDOOR);
                yield return new WaitForSeconds(delayToWaitDoors);
                // The target scene name is stored on ApplicationController before the Loading
                // scene is loaded.
                ApplicationController.instance.levelToBeLoaded = "Ranking";
                SceneManager.LoadScene("Loading");
            }
            else
            {
                SoundController.PlaySound(GameSounds.ERROR);
            }
        }
        else if (lastAction == "Play")
        {
            buttonPlayAnimator.SetTrigger("startClick");
            StartCoroutine(CallLevel("LevelSelect"));
        }
        else if (lastAction == "Store")
        {
            buttonStoreAnimator.SetTrigger("startClick");
            StartCoroutine(CallLevel("Store"));
        }
        else if (lastAction == "ShowCredits")
        {
            buttonCredits.SetTrigger("startClick");
            door.SetTrigger("Close");
            SoundController.PlaySound(GameSounds.CLOSEDOOR);
            yield return new WaitForSeconds(delayToWaitDoors);
            // Credits restart from their stored position, and scrolling is switched on before the
            // panel appears.
            scrollCredits.position = startCreditsPanelPosition;

            canMoveCredits = true;
            ShowCredits();
            door.SetTrigger("Open");
            SoundController.PlaySound(GameSounds.OPENDOOR);
        }
        else if (lastAction == "HideCredits")
        {
            buttonHideCredits.SetTrigger("startClick");
            door.SetTrigger("Close");
            SoundController.PlaySound(GameSounds.CLOSEDOOR);
            yield return new WaitForSeconds(delayToWaitDoors);
            canMoveCredits = false;
            HideCredits();
            door.SetTrigger("Open");
            SoundController.PlaySound(GameSounds.OPENDOOR);
        }
        else if (lastAction == "ShowMissions")
        {
            buttonMissions.SetTrigger("startClick");
            door.SetTrigger("Close");
            SoundController.PlaySound(GameSounds.CLOSEDOOR);
            yield return new WaitForSeconds(delayToWaitDoors);
            scrollMission.position = startMissionPanelPosition;
            ShowMissions();
            door.SetTrigger("Open");
            SoundController.PlaySound(GameSounds.OPENDOOR);
        }
        else if (lastAction == "HideMissions")
        {
            buttonHideMissions.SetTrigger("startClick");
            door.SetTrigger("Close");
            SoundController.PlaySound(GameSounds.CLOSEDOOR);
            yield return new WaitForSeconds(delayToWaitDoors);
            HideMissions();
            door.SetTrigger("Open");
            SoundController.PlaySound(GameSounds.OPENDOOR);
        }
        else if (lastAction == "ShowOptions")
        {
            buttonOptions.SetTrigger("startClick");
            door.SetTrigger("Close");
            SoundController.PlaySound(GameSounds.CLOSEDOOR);
            yield return new WaitForSeconds(delayToWaitDoors);
            scrollOptions.position = startOptionsPanelPosition;
            ShowOptions();
            door.SetTrigger("Open");
            SoundController.PlaySound(GameSounds.OPENDOOR);
        }
        else if (lastAction == "HideOptions")
        {
            buttonHideOptions.SetTrigger("startClick");
            door.SetTrigger("Close");
            SoundController.PlaySound(GameSounds.CLOSEDOOR);
            yield return new WaitForSeconds(delayToWaitDoors);
            HideOptions();
            door.SetTrigger("Open");
            SoundController.PlaySound(GameSounds.OPENDOOR);
        }
        else if (lastAction == "Exit")
        {
            buttonExitAnimator.SetTrigger("startClick");
            // A short wait lets the exit button animation start before the application quits.
            yield return new WaitForSeconds(0.25f);
            Application.Quit();
        }
       
    }
   
    void HideOptions()
    {
        PanelOptions.SetActive(false);
    }
    void ShowOptions()
    {
        PanelOptions.SetActive(true);
    }
    void HideMissions()
    {
        PanelMissions.SetActive(false);
    }

    void ShowMissions()
    {
        PanelMissions.SetActive(true);
    }

    void HideCredits()
    {
        PanelCredits.SetActive(false);
    }
    void ShowCredits()
    {
        PanelCredits.SetActive(true);
    }
    /// <summary>
    /// Stores the scene name on ApplicationController, closes the doors and waits delayToWaitDoors
    /// before loading the Loading scene. Play and Store both go through here.
    /// </summary>
    public IEnumerator CallLevel(string nextLevel)
    {
        ApplicationController.instance.levelToBeLoaded = nextLevel;
        door.SetTrigger("Close");
        SoundController.PlaySound(GameSounds.CLOSEDOOR);
        yield return new WaitForSeconds(delayToWaitDoors);
        SceneManager.LoadScene("Loading");
    }
}
