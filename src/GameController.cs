/*
 * Runs one level as a per-frame state machine. Awake loads the stored record and leaves the state
 * at NONE; SetConclude opens the doors and moves to the tip screen, and a tap there spawns the
 * chosen character and starts play. During play, elapsed time turns into meters at a rate that
 * speeds up, while game speed is stepped toward a floor, and reaching objectiveDistance wins the
 * level. The win and game-over states each do their end-of-run work once, guarded by
 * showingPanels, saving play time, records and coins through SecurePlayerPrefs, with time spent
 * paused left out of play time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour 
{
	#region STATE VARIABLES
	/// <summary>
	/// Awake overwrites this with NONE. StateMachine has no NONE case, so the level does nothing
	/// until SetConclude sets GAME_TIP.
	/// </summary>
	private GameStates currentGameState = GameStates.GAME_TIP;
	
    //Variaveis que controlam a Dificuldade
    public float addMetersRate = 1;
    /// <summary>
    /// Lower bound for addMetersRate, which is the shortest time one meter can take.
    /// </summary>
    public float maxMetersRate = 0.2f;
    public float amountMetersRateToReduce = 0.05f;

    public int levelNumber;
    public bool canCountMeters = true;
    public bool lastLevel;
    public bool unlockDonkeyOnComplete;
    public string donkeyNameToUnlock;
    public Animator unlockDonkeyAnimator;
    public Text tipText;
    public GameObject[] panelsToHide;
    public Animator tipPanelAnimator;
    public ParticleSystem farStars;
    public ParticleSystem nearStars;
    public float newFarStartsSpeed;
    public float newNearStartsSpeed;

    /// <summary>
    /// Set in Awake. The static methods SetConclude and StopFeedBackSound reach the level through
    /// it, so an Awake must have run first.
    /// </summary>
    public static GameController instance;

    //Variaveis para contagem de metros
    public Text distanceText;
    public Text distanceTextWin;
    public Text distanceTextLose;

    //Variaveis para contagem de moedas
    public Text coinsTextWin;
    public Text coinsText;
    /// <summary>
    /// Loaded from the stored Coins total at spawn and raised by AddCoins; SaveDistance adds the
    /// distance bonus on top of it.
    /// </summary>
    public int coinsCollected;
    /// <summary>
    /// Grows only through AddCoins, so it counts the pickups made in this scene.
    /// </summary>
    public int coinsCollectedInLevel;

    /// <summary>
    /// Whole meters of this run. It drives the win check, the bar fill and the counts on the end
    /// screen.
    /// </summary>
    private int meters = 0;
    private float currentTimeToAddMeters = 0;

    public string meterName;
    public string kilometerName;
    private string meterText;
    private string kilometerText;
    private bool showingInKilometer = false;

    //Variaves para o spawn do player
    public GameObject startPlayerPrefab;
    public PlayerBehaviour[] players;			// O player que vai aparecer em jogo
    /// <summary>
    /// AddDifficult lowers this toward maxDifficultyToAdd once every timeToAddDifficult seconds of
    /// play.
    /// </summary>
    public float gameSpeed = 5f;
    public float maxDifficultyToAdd;
    public float amountDifficultToAdd;
    private float currentDifficulty;
    private float currentTimeToAddDifficult;
    public float timeToAddDifficult;

    private string currentItem;
    /// <summary>
    /// Index into players, chosen in SpawnPlayer from the stored CurrentItem name.
    /// </summary>
    private int indexItem;

    //Variaveis de estado
    [HideInInspector]
    public bool moveImersive;
    [HideInInspector]
    public bool moveWithArrows;
    [HideInInspector]
    public bool moveWithAcelerometter;
    public bool moveWithJoystick;
    [HideInInspector]
    public GameObject playerInScene;// Variável que vai ter o player no jogo
    public float objectiveDistance = 250f;

    public Animator gameOverPanel;
    public Animator gameWonPanel;
    public Animator gamePausePanel;
    public Animator buttonOptions;
    public GameObject controlsPanel;
    public Image distanceBar;
    public float delayClick = 0.35f;
    private SpecialController specialController;
    /// <summary>
    /// True once the current end or pause state has shown its panel, so that state's one-time block
    /// does not run again on later frames. Resuming clears it.
    /// </summary>
    private bool showingPanels;



    //Variaveis de premio
    public float feedbackWonDelay;
    public int feedbackWonRate;

    /// <summary>
    /// Set by StopFeedBackSound. It mutes the win-count sounds, but the counting itself goes on.
    /// </summary>
    bool stopFeedbackWins = false;

    public GameObject newScoreGameOver;
    public GameObject newScoreGameWon;


    /// <summary>
    /// Read in Awake, before play can raise the stored Distance. The win screen therefore compares
    /// meters with the record as it stood when the level started.
    /// </summary>
    private int score = 0;
    public float timeToWaitUnlockEffect = 8f;
    public Animator doors;



    /// <summary>
    /// Set at spawn. End-of-run play time is measured from here.
    /// </summary>
    private float startedTime;
    private float startPauseTime;

    /// <summary>
    /// Sum of the seconds spent paused, taken off play time when the run ends.
    /// </summary>
    private float timeToSubtrate;

    private MissionController missionController;

    [HideInInspector]
    public bool canUseFeedbackWon = false;
    #endregion



    private void Awake()
    {
        currentGameState = GameStates.NONE;
        instance = this;
        score = SecurePlayerPrefs.GetInt("Distance");
        missionController = FindObjectOfType(typeof(MissionController)) as MissionController;
    }

    /// <summary>
    /// Opens the doors, starts the music and moves to GAME_TIP, where StateMachine waits for the
    /// first tap.
    /// </summary>
    public static void SetConclude()
    {
        SoundController.PlaySound(GameSounds.OPENDOOR);
        instance.doors.SetTrigger("Open");
        SoundController.PlayMusic(1, 1, true);
        instance.ChangeState(GameStates.GAME_TIP);
    }
    public void ShowPanels()
    {
        for (int i = 0; i < panelsToHide.Length; i++)
        {
            // Index 2 is the one panel shown only when the stored controller setting is 2. That is
            // the arrows mode, in which SwitchControll also turns on controlsPanel; every other
            // panel is always shown.
            if (i == 2)
            {
                if (SecurePlayerPrefs.GetInt("Controller") == 2)
                {
                    panelsToHide[i].SetActive(true);
                }
            }
            else
            {
                panelsToHide[i].SetActive(true);
            }
        }
    }

    public void HidePanels()
    {
        for (int i = 0; i < panelsToHide.Length; i++)
        {
            panelsToHide[i].SetActive(false);
        }
         
    }
        
    void Start()
    {
        tipText.text = "Level " + levelNumber + "\n" + " Atinja " + objectiveDistance + " Metros";
    }

    /// <summary>
    /// Called from GAME_TIP on the first tap. It resets the run clock, loads the coin total and the
    /// stored character name, puts that character's prefab at (-4, 0, 0) and hands it to
    /// SpecialController. It then switches to GAME_PLAY and applies the controller setting, which
    /// needs playerInScene to be set already.
    /// </summary>
    void SpawnPlayer() // Faz o player de posição
    {
        startedTime = Time.time;
        canCountMeters = true;
        coinsCollected = SecurePlayerPrefs.GetInt("Coins");
        currentItem = SecurePlayerPrefs.GetString("CurrentItem");
        specialController = FindObjectOfType(typeof(SpecialController)) as SpecialController;
        indexItem = 0;

        // Checks the stored name against the first ten players entries in order. With no match,
        // indexItem stays 0 and the first prefab is used.
        if (currentItem == players[0].playerName)
        {
            indexItem = 0;
        }
        else if (currentItem == players[1].playerName)
        {
            indexItem = 1;
        }
        else if (currentItem == players[2].playerName)
        {
            indexItem = 2;
        }
        else if (currentItem == players[3].playerName)
        {
            indexItem = 3;
        }
        else if (currentItem == players[4].playerName)
        {
            indexItem = 4;
        }
        else if (currentItem == players[5].playerName)
        {
            indexItem = 5;
        }
        else if (currentItem == players[6].playerName)
        {
            indexItem = 6;
        }
        else if (currentItem == players[7].playerName)
        {
            indexItem = 7;
        }
        else if (currentItem == players[8].playerName)
        {
            indexItem = 8;
        }
        else if (currentItem == players[9].playerName)
        {
            indexItem = 9;
        }

        GameObject player = null;
        // When the stored name is empty, currentItem takes the first player's name, so the
        // per-character PlayedTime, Distance and FixedCoins keys still get a name.
        if (currentItem == string.Empty)
        {
            currentItem = players[0].playerName;
            player = Instantiate(players[0].gameObject, new Vector3(-4, 0, 0), transform.rotation) as GameObject;
        }
        else
        {
            player = Instantiate(players[indexItem].gameObject, new Vector3(-4, 0, 0), transform.rotation) as GameObject;
        }

        playerInScene = player;
        specialController.SetPlayer(playerInScene);
       
        ChangeState(GameStates.GAME_PLAY);
        SwitchControll();

    }

    /// <summary>
    /// Maps the stored Controller setting to one movement flag: 1 is immersive, 2 is on-screen
    /// arrows with controlsPanel shown, and 3 is the accelerometer. Any other value leaves the
    /// flags as they were, and the player's sensitivity is refreshed afterwards in every case.
    /// </summary>
    void SwitchControll()
    {
        //Atualizando o controle a ser usado no jogo de acordo com as configurações do menu do jogador
        if (SecurePlayerPrefs.GetInt("Controller") == 1)
        {
            controlsPanel.SetActive(false);
            moveImersive = true;
            moveWithArrows = false;
            moveWithAcelerometter = false;
        }
        else if (SecurePlayerPrefs.GetInt("Controller") == 2)
        {
            controlsPanel.SetActive(true);
            moveImersive = false;
            moveWithArrows = true;
            moveWithAcelerometter = false;
        }
        else if (SecurePlayerPrefs.GetInt("Controller") == 3)
        {
            controlsPanel.SetActive(false);
            moveImersive = false;
            moveWithArrows = false;
            moveWithAcelerometter = true;
        }
        playerInScene.GetComponent<PlayerBehaviour>().UpdateSensibility();
    }

    /// <summary>
    /// These three forward UI input to the spawned player, so they work only after SpawnPlayer has
    /// run.
    /// </summary>
    public void MoveUp(bool dir)
    {
        playerInScene.GetComponent<PlayerBehaviour>().MovingUp(dir);
    }

    public void MoveDown(bool dir)
    {
        playerInScene.GetComponent<PlayerBehaviour>().MovingDown(dir);
    }

    public void CanMovePlayer(bool value)
    {
        playerInScene.GetComponent<PlayerBehaviour>().EnableMovement(value);
    }

    public void OnClick(string actionName)
    {
        StartCoroutine(OffClick(actionName));
    }

    /// <summary>
    /// Plays the button animation and sound, waits delayClick, and then pauses or resumes.
    /// </summary>
    IEnumerator OffClick(string lastAction)
    {

        buttonOptions.SetTrigger("startClick");
        SoundController.PlaySound(GameSounds.PANEL);

        yield return new WaitForSeconds(delayClick);
        // A run that ended during the delay is not paused.
        if (lastAction == "ShowOptions" && currentGameState == GameStates.GAME_PLAY)
        {
            // Pausing hides the player object and records when the pause began.
            playerInScene.SetActive(false);
            ChangeState(GameStates.GAME_PAUSED);
            startPauseTime = Time.time;
        }
        else if (lastAction == "HideOptions")
        {
            playerInScene.SetActive(true);
            ChangeState(GameStates.GAME_PLAY);
            SpawnerBehaviour.ToggleSpawn(true);
            gamePausePanel.SetTrigger("ScalePausePanel");
            // Clearing this lets GAME_PAUSED show its panel again on the next pause.
            showingPanels = false;

            // Adds the pause length to timeToSubtrate. For example, pausing at 40 s and resuming
            // at 55 s adds 15 s, which the end states take off play time. SwitchControll then
            // re-reads the stored controller setting.
            float pausedTime = Time.time - startPauseTime;
            timeToSubtrate += pausedTime;
            SwitchControll();
        }

    }
    /// <summary>
    /// Lowers gameSpeed by amountDifficultToAdd on each call and holds it at maxDifficultyToAdd
    /// once it gets there. With a speed of 5, a step of 0.5 and a floor of 4, calls give 4.5, then
    /// 4, then 4 from then on.
    /// </summary>
    public void AddDifficult()
    {

        if (gameSpeed <= maxDifficultyToAdd)
        {
            gameSpeed = maxDifficultyToAdd;
        }
        else
        {
            gameSpeed -= amountDifficultToAdd;
        }


    }

    public GameStates GetCurrentGameState()
    {
        return currentGameState;
    }

    public void ChangeState(GameStates state)
    {
        currentGameState = state;
    }

    /// <summary>
    /// Runs every frame from Update, and each case handles one state.
    /// </summary>
    void StateMachine()
    {
        // Atualizando quadro a quadro o estado atual do jogo
        switch (currentGameState)
        {
            case GameStates.GAME_TIP:

                // On the tip screen, a mouse release or the arcade X button starts the level.
                // Spawning is switched on before the player appears.
                if (Input.GetMouseButtonUp(0) || Input.GetButtonDown("ArcStickXButton"))
                {
                    SpawnerBehaviour.ToggleSpawn(true);
                    SpawnPlayer();
                    ShowPanels();
                    tipPanelAnimator.SetTrigger("Hidden");
                }
                break;
            case GameStates.GAME_PLAY:
                
                
                // Every timeToAddDifficult seconds of play, the difficulty step runs and the timer
                // restarts from zero.
                currentTimeToAddDifficult += Time.deltaTime;
                if (currentTimeToAddDifficult > timeToAddDifficult)
                {
                    currentTimeToAddDifficult = 0;
                    AddDifficult();
                }

                coinsText.text = SecurePlayerPrefs.GetInt("Coins") + string.Empty;

                //Fazendo a contagem de metros ser feita de acordo com o tempo
                if (canCountMeters)
                {
                    // Time is banked only while canCountMeters is set.
                    currentTimeToAddMeters += Time.deltaTime;
                }

                // Once the bank passes addMetersRate, one meter is added and the bank resets to 0,
                // dropping any leftover. With the rate starting at 1 and reduced by 0.05 each
                // time, meters come every second at first and reach the 0.2 s floor after about 16
                // meters.
                if (currentTimeToAddMeters > addMetersRate)
                {
                    currentTimeToAddMeters = 0;
                    AjustAddMetersRate();
                    meters++;

                    // meters is an int and objectiveDistance a float, so this is float division:
                    // 125 meters of 250 fills half the bar.
                    distanceBar.fillAmount = meters / objectiveDistance;

                    if (meters >= objectiveDistance)
                    {
                        print("Distancia Alcançada");
                        ChangeState(GameStates.GAME_WON);
                    }

                    // The stored record is raised as soon as the run passes it, which
                    // GameOverController's new-record check relies on.
                    if (meters > SecurePlayerPrefs.GetInt("Distance"))
                    {
                        SecurePlayerPrefs.SetInt("Distance", meters);
                    }

                }
                if (Input.GetButtonDown("ArcStickStartButton"))
                {
                    OnClick("ShowOptions");
                }
                
                distanceText.text = meters + " M";
                break;

            // Runs once per game over. Play time is added in minutes to the total and to the
            // current character. For example, starting at 10 s and ending at 190 s with 30 s
            // paused gives 150 s, which adds 2.5.
            case GameStates.GAME_OVER:
                if (!showingPanels)
                {
                    AdsManager.ShowAds();
                    SoundController.StartPlayerEngineSource(false);

                    float playedTime = Time.time - startedTime - timeToSubtrate;
                    missionController.CheckMissions();
                    SecurePlayerPrefs.SetFloat("PlayedTime", SecurePlayerPrefs.GetFloat("PlayedTime") + playedTime / 60);
                    SecurePlayerPrefs.SetFloat("PlayedTime" + currentItem, SecurePlayerPrefs.GetFloat("PlayedTime" + currentItem) + playedTime / 60);
                    canCountMeters = false;
                    HidePanels();

                    distanceTextLose.text = distanceText.text;
                    gameOverPanel.SetTrigger("Scale");
                    showingPanels = true;


                }
                break;

            // Runs once per win. It saves play time the same way and unlocks the next level unless
            // this is the last one. SaveDistance then credits coins and records. Finally it plays
            // either the unlock effect, which delays the result screen, or the result screen after
            // 2 s.
            case GameStates.GAME_WON:
                if (!showingPanels)
                {
                    SoundController.StartPlayerEngineSource(false);

                    specialController.ResetSpecial();
                    float playedTime = Time.time - startedTime - timeToSubtrate;
                    missionController.CheckMissions();

                    SecurePlayerPrefs.SetFloat("PlayedTime", SecurePlayerPrefs.GetFloat("PlayedTime") + playedTime / 60);
                    SecurePlayerPrefs.SetFloat("PlayedTime" + currentItem, SecurePlayerPrefs.GetFloat("PlayedTime" + currentItem) + playedTime / 60);

                    if (!lastLevel)
                    {
                        ApplicationController.UnlockLevel(levelNumber + 1);
                    }
                    SaveDistance();
                    canCountMeters = false;
                    showingPanels = true;
                    SoundController.StopMusic();
                    // The Unlocked flag makes the unlock sequence play only the first time this
                    // level is won. Later wins take the else branch.
                    if (unlockDonkeyOnComplete && SecurePlayerPrefs.GetInt("Unlocked" + donkeyNameToUnlock) != 1)
                    {
                        HidePanels();
                        SecurePlayerPrefs.SetInt("Unlocked" + donkeyNameToUnlock, 1);
                        SoundController.PlaySound(GameSounds.DONKEY_UNLOCKED);
                        StartCoroutine(UnlockDonkeyEffect());

                    }
                    else
                    {
                        canUseFeedbackWon = true;
                        SoundController.PlaySound(GameSounds.CLEAR_LEVEL);
                        StartCoroutine(startFeedbackWins(2f));
                        playerInScene.GetComponent<PlayerBehaviour>().AwakeMaxSpeed();

                    }
                }
                break;

            case GameStates.GAME_PAUSED:
                if (!showingPanels)
                {
                    gamePausePanel.SetTrigger("ScalePausePanel");
                    showingPanels = true;
                }
                if (Input.GetButtonDown("ArcStickStartButton"))
                {
                    OnClick("HideOptions");
                }
                break;
        }

    }

    /// <summary>
    /// Mutes the rest of the win-count sounds through the instance.
    /// </summary>
    public static void StopFeedBackSound()
    {
        instance.stopFeedbackWins = true;
    }

    /// <summary>
    /// Shows the unlock animation for timeToWaitUnlockEffect seconds, then does the same steps as
    /// the plain win branch.
    /// </summary>
    IEnumerator UnlockDonkeyEffect()
    {
        unlockDonkeyAnimator.gameObject.SetActive(true);
        unlockDonkeyAnimator.SetTrigger("Show");
        yield return new WaitForSeconds(timeToWaitUnlockEffect);
        unlockDonkeyAnimator.gameObject.SetActive(false);
        canUseFeedbackWon = true;
        SoundController.PlaySound(GameSounds.CLEAR_LEVEL);
        playerInScene.GetComponent<PlayerBehaviour>().AwakeMaxSpeed();
        StartCoroutine(startFeedbackWins(2f));


    }

    /// <summary>
    /// Counts up the win screen: first the distance from 0 in steps of feedbackWonRate, then the
    /// coin bonus, with each step feedbackWonDelay apart.
    /// </summary>
    IEnumerator startFeedbackWins(float delayToStart)
    {
        yield return new WaitForSeconds(delayToStart);
        ShowGameWonPanel();


        distanceTextWin.text = "0 M";
        yield return new WaitForSeconds(1f);

        // With 250 meters and a rate of 40, this shows 0 through 240. The exact 250 is written
        // after the loop, because the steps need not land on it.
        for (int i = 0; i <= meters; i += feedbackWonRate)
        {
            distanceTextWin.text = i + " M";
            if (!stopFeedbackWins)
                SoundController.PlaySound(GameSounds.COIN);

            yield return new WaitForSeconds(feedbackWonDelay);
        }

        // Compares against the record read in Awake, because SaveDistance has already stored this
        // run's meters.
        if (meters > score)
        {
            newScoreGameWon.SetActive(true);
            newScoreGameOver.SetActive(true);
            if (!stopFeedbackWins)
                SoundController.PlaySound(GameSounds.UHU);
        }
        else
        {
            if (!stopFeedbackWins)
                SoundController.PlaySound(GameSounds.BUY);

        }

        distanceTextWin.text = meters + " M";
        yield return new WaitForSeconds(0.3f);
        coinsTextWin.text = "+0";

        int coins = 0;
        // Gives 5 coins per started 100 meters, the same formula as SaveDistance. For 250 meters
        // the loop runs at 0, 100 and 200 for 15 coins; 0 meters gives none.
        for (int i = 0; i < meters; i += 100)
        {
            coins += 5;
            coinsTextWin.text = "+" + coins;
            if (!stopFeedbackWins)
                SoundController.PlaySound(GameSounds.COIN);

            yield return new WaitForSeconds(feedbackWonDelay);
        }

        if (!stopFeedbackWins)
            SoundController.PlaySound(GameSounds.BUY);
        coinsTextWin.text = "+" + coins;
        AdsManager.ShowAds();

    }

    void Update()
    {
        StateMachine();
    }

    void ShowGameWonPanel()
    {
        gameWonPanel.SetTrigger("Scale");
    }

    /// <summary>
    /// Makes meters arrive faster: it subtracts amountMetersRateToReduce, and Mathf.Max keeps the
    /// rate from going under maxMetersRate.
    /// </summary>
    void AjustAddMetersRate()
    {
        if (addMetersRate <= maxMetersRate)
        {
            addMetersRate = maxMetersRate;
        }
        else
        {
            addMetersRate = Mathf.Max(addMetersRate - amountMetersRateToReduce, maxMetersRate);
        }
    }

    /// <summary>
    /// Credits the same distance bonus as the win display, added to coinsCollected. Keeps the
    /// per-character distance as that character's record, and the run's meters as CurrentDistance.
    /// </summary>
    public void SaveDistance()
    {
        if (meters > SecurePlayerPrefs.GetInt("Distance"))
        {
            SecurePlayerPrefs.SetInt("Distance", meters);
        }
        // The per-character record is raised only when this run beats it.
        if (meters > SecurePlayerPrefs.GetInt("Distance" + currentItem))
        {
            SecurePlayerPrefs.SetInt("Distance" + currentItem, meters);
        }
        // GameOverController shows this as the run's distance.
        SecurePlayerPrefs.SetInt("CurrentDistance", meters);

        // The bonus is added to the running coin total. For example, 120 coins and 250 meters
        // stores 135.
        int coins = coinsCollected;
        for (int i = 0; i < meters; i += 100)
        {
            coins += 5;
        }
        SecurePlayerPrefs.SetInt("Coins", coins);
        RainFall.SaveKeys();
    }

    /// <summary>
    /// Each pickup writes the Coins total at once and adds to FixedCoins, both overall and for the
    /// current character.
    /// </summary>
    public void AddCoins(int coinsToAdd)
    {
        SoundController.PlaySound(GameSounds.COIN);
        coinsCollected += coinsToAdd;
        coinsCollectedInLevel += coinsToAdd;
        SecurePlayerPrefs.SetInt("Coins", coinsCollected);
        SecurePlayerPrefs.SetInt("FixedCoins", SecurePlayerPrefs.GetInt("FixedCoins") + coinsToAdd);
        SecurePlayerPrefs.SetInt("FixedCoins" + currentItem, SecurePlayerPrefs.GetInt("FixedCoins" + currentItem) + coinsToAdd);
    }
}
