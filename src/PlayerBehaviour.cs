/*
 * Controls the player ship. Update moves it in one of four input modes chosen by flags on
 * GameController and keeps it inside the camera view; after a win it runs a two-phase exit that
 * centres the ship and ramps speeds, then flies it off along +x. PlayerCollision, given a collider
 * from elsewhere, sorts hits by tag into deaths, stat counters, coin pickups and power-up starts,
 * consulting SpecialController for protection. Die hides the mesh and switches to GAME_OVER after
 * two seconds; the small public methods toggle movement, colour, mesh and vibration for other
 * callers.
 */
using UnityEngine;
using System.Collections;

public class PlayerBehaviour : MonoBehaviour 
{
    /// <summary>
    /// moveSpeed is the only one changed at run time: the win sequence lerps it toward
    /// newMoveSpeed. dampSpeed sets the rate of all those lerps, and angleToRotate is the tilt in
    /// degrees used when steering.
    /// </summary>
    public 
    float moveSpeed = 10f,
	newMoveSpeed = 50f,
	newEngineLifetime = 0.68f,
	newMaxEnergy = 1.2f,
	dampSpeed = 2f,
    angleToRotate = 10f;

	public ParticleSystem engineParticle;
	public EllipsoidParticleEmitter ellipsoidEngine;

	public GameObject powerUpEffect;
	/// <summary>
	/// Margin in world units kept between the ship and the view edges by the clamp in Update; the
	/// top edge keeps 2.7 times this margin.
	/// </summary>
	public float limitSpace;
    /// <summary>
    /// Set by EnableMovement; while false, steering and PlayerCollision do nothing.
    /// </summary>
    bool canMove = true;
	public Transform playerTransform;
    public GameObject playerMesh;
    /// <summary>
    /// Set by Die and never cleared here, so after death Update and every collision branch do
    /// nothing.
    /// </summary>
    private bool isDead;
	public ParticleSystem starsPickUpEffect;
	public ParticleSystem herbsPickUpEffect;

    private bool showingOptions;
    

    private GameController gameController;
    public string playerName;
    private SpecialController specialController;
    private VibrationController vibration;
    public bool vibrateOnCollision;

	FollowPlayerBehaviour followPlayerBehaviour;

    void Awake()
    {
		vibration = FindObjectOfType (typeof(VibrationController)) as VibrationController;
        specialController = FindObjectOfType(typeof(SpecialController)) as SpecialController;
        gameController = FindObjectOfType(typeof(GameController)) as GameController;
        UpdateSensibility();
    }

    public void UpdateSensibility()
    {
        // Reads the stored tilt multiplier; until Start has written a default it can be zero.
        sensibility = SecurePlayerPrefs.GetFloat("Sensibility");
    }
    

    void Start()
    {
		followPlayerBehaviour = FindObjectOfType (typeof(FollowPlayerBehaviour)) as FollowPlayerBehaviour;
        // Starts the engine sound loop; the win sequence's fly-off phase turns it off with false.
        SoundController.StartPlayerEngineSource(true);
        // A missing or non-positive value is replaced by 1 in storage and in the field.
        if (SecurePlayerPrefs.GetFloat("Sensibility") <= 0)
        {
            SecurePlayerPrefs.SetFloat("Sensibility", 1f);
            UpdateSensibility();
        }
        else
        {
            sensibility = SecurePlayerPrefs.GetFloat("Sensibility");
        }
    }

    /// <summary>
    /// Seconds of held touch in immersive mode; each time it passes 0.8 it is reset and the tilt is
    /// eased back to level.
    /// </summary>
    private float clickTimer;
    private int startTime;
    private bool movingUp;
    private bool movingDown;

    /// <summary>
    /// False during the win sequence's centring phase; StopSimpleVibration sets it, which switches
    /// Update to the fly-off phase.
    /// </summary>
    private bool hasAwakeMaxSpeed;
    private bool hasQueuedMaxSpeed;
    void Update()
    {
        if (!isDead)
        {
            if (canMove && gameController.GetCurrentGameState() == GameStates.GAME_PLAY)
            {
                if (gameController.moveImersive)
                {
                    // Following the pointer needs CanUsePower to be false; each held frame also
                    // calls SetPowerTo(false).
                    if (Input.GetMouseButton(0) && !specialController.CanUsePower)
                    {
                        specialController.SetPowerTo(false);
                        // A z of 10 is the distance from the camera that ScreenToWorldPoint uses,
                        // so the target lies on a plane 10 units in front of the camera.
                        Vector3 newPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);
                        // A Lerp with moveSpeed * deltaTime closes a fraction of the remaining gap
                        // each frame: with moveSpeed 10 at 60 fps that is about 17 percent, so the
                        // ship eases toward the pointer rather than jumping.
                        transform.position = Vector3.Lerp(transform.position, Camera.main.ScreenToWorldPoint(newPos), moveSpeed * Time.deltaTime);
                        clickTimer += Time.deltaTime;
						// Tilt follows vertical movement only when FollowPlayerBehaviour reports
						// no horizontal click; moving up tilts by +angleToRotate and moving down
						// by the negative.
						if (!followPlayerBehaviour.IsClickingHorizontaly())
						{
							if (Camera.main.ScreenToWorldPoint(newPos).y > transform.position.y)
							{
								// Quaternion.Lerp clamps t to 0..1 and Time.time counts seconds
								// since start, so after the first second this and the similar
								// lerps set the target rotation outright.
								playerTransform.rotation = Quaternion.Lerp(playerTransform.rotation, Quaternion.Euler(0, 0, angleToRotate), 1f * Time.time);
							}
							else if (Camera.main.ScreenToWorldPoint(newPos).y < transform.position.y)
							{
								playerTransform.rotation = Quaternion.Lerp(playerTransform.rotation, Quaternion.Euler(0, 0, -angleToRotate), 1f * Time.time);
							}
						}
                    }
                    else if (Input.GetMouseButtonUp(0))
                    {
                        playerTransform.rotation = Quaternion.Lerp(playerTransform.rotation, Quaternion.Euler(0, 0, 0), .8f * Time.time);
                    }
                    if (clickTimer > .800f)
                    {
                        clickTimer = 0;
                        playerTransform.rotation = Quaternion.Lerp(playerTransform.rotation, Quaternion.Euler(0, 0, 0), .5f * Time.time);
                    }
                }
                else if (gameController.moveWithArrows)
                {
                    Vector3 playerPos = transform.position;
                    // Clamping x between -4 and itself only raises x to -4 when it is smaller;
                    // larger values pass unchanged.
                    playerPos.x = Mathf.Clamp(playerPos.x, -4, playerPos.x);
                    transform.position = playerPos;

                    if (movingUp)
                    {
                        // Buttons move the ship at moveSpeed / 1.2 units per second, about 8.3
                        // with the default 10.
                        transform.Translate(Vector3.up * moveSpeed/1.2f * Time.deltaTime);                        
                        playerTransform.rotation = Quaternion.Lerp(playerTransform.rotation, Quaternion.Euler(0, 0, angleToRotate), 1f * Time.time);
                    }
                    else if (movingDown)
                    {
                        transform.Translate(-Vector3.up * moveSpeed / 1.2f * Time.deltaTime);
                        playerTransform.rotation = Quaternion.Lerp(playerTransform.rotation, Quaternion.Euler(0, 0, -angleToRotate), 1f * Time.time);
                    }
                    else
                    {
                        playerTransform.rotation = Quaternion.Lerp(playerTransform.rotation, Quaternion.Euler(0, 0, 0), .8f * Time.time);
                    }
                }
                else if (gameController.moveWithAcelerometter)
                {
                    Vector3 lockedPos = transform.position;
                    // Accelerometer mode pins x at -4, so only vertical motion remains.
                    lockedPos.x = -4; transform.position = lockedPos;
                    // limitando movimentacao da aeronave   
                 
                    if (Input.acceleration.x > 0)
                    {
                        // A positive tilt x moves the ship down its local y: with acceleration.x
                        // 0.5, moveSpeed 10 and sensibility 1, the step is -0.5 * 2 * 1 = -1 unit
                        // for this frame, with no deltaTime factor.
                        transform.Translate(0, -Input.acceleration.x * (moveSpeed / 5) * sensibility, 0);

                        // rotateando a aeronave
                        playerTransform.rotation = Quaternion.Lerp(playerTransform.rotation, Quaternion.Euler(0, 0, -angleToRotate), 1f * Time.time);
                    }
                    else if (Input.acceleration.x < 0)
                    {
                        transform.Translate(0, -Input.acceleration.x * (moveSpeed / 5) * sensibility, 0, Space.Self);

                        // rotateando a aeronave
                        playerTransform.rotation = Quaternion.Lerp(playerTransform.rotation, Quaternion.Euler(0, 0, angleToRotate), 1f * Time.time);
                    }
                    else if (Input.acceleration.x == 0)
                    {
                        playerTransform.rotation = Quaternion.Lerp(playerTransform.rotation, Quaternion.Euler(0, 0, 0), .8f * Time.time);
                    }                  
                }
                // Joystick mode is tested separately from the chain above and clears the other
                // three mode flags, so from the next frame on it is the only mode that runs while
                // its flag is set.
                if (gameController.moveWithJoystick)
                {
                    gameController.moveImersive = false;
                    gameController.moveWithAcelerometter = false;
                    gameController.moveWithArrows = false;
                    Vector3 playerPos = transform.position;
                    playerPos.x = Mathf.Clamp(playerPos.x, -4, playerPos.x);
                    transform.position = playerPos;
                    ////////////////////////ARC/////////////////////////
                    float move = Input.GetAxis("ArcStickLeftAnalogY") * moveSpeed * Time.deltaTime;
                    // The axis value lies in -1..1, so with the default moveSpeed the ship moves
                    // up to 10 units per second.
                    transform.Translate(Vector3.up * move);
                }

                //travamento de posicao na tela
                Vector3 screenInWorldPos = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, Camera.main.nearClipPlane));
                Vector3 clampedPos = transform.position;
                clampedPos.x = Mathf.Clamp(clampedPos.x, -screenInWorldPos.x + limitSpace, screenInWorldPos.x - limitSpace);
                // Bounds are symmetric around the origin: with a top-right view corner of (8, 5)
                // and limitSpace 0.5, y stays between -4.5 and 5 - 1.35 = 3.65.
                clampedPos.y = Mathf.Clamp(clampedPos.y, -screenInWorldPos.y + limitSpace, screenInWorldPos.y - limitSpace * 2.7f);

                transform.position = clampedPos;
            }
            else if (gameController.GetCurrentGameState() == GameStates.GAME_WON && gameController.canUseFeedbackWon)
            {
				// Centring phase: runs every frame until hasAwakeMaxSpeed is set, easing the
				// position to the origin and moving moveSpeed, the star speeds and the engine
				// particle values toward their new targets.
				if (!hasAwakeMaxSpeed) 
				{
                    transform.rotation = Quaternion.identity;
					transform.position = Vector3.Lerp (transform.position, Vector3.zero, dampSpeed * Time.deltaTime);
					moveSpeed          = Mathf.Lerp (moveSpeed, newMoveSpeed, dampSpeed * Time.deltaTime);
                    gameController.farStars.startSpeed = Mathf.Lerp(gameController.farStars.startSpeed, gameController.newFarStartsSpeed, dampSpeed * Time.deltaTime);
                    gameController.nearStars.startSpeed = Mathf.Lerp(gameController.nearStars.startSpeed, gameController.newNearStartsSpeed, dampSpeed * Time.deltaTime);

					if (engineParticle)
						engineParticle.startLifetime = Mathf.Lerp (engineParticle.startLifetime, newEngineLifetime, dampSpeed * Time.deltaTime);

					if (ellipsoidEngine)
						ellipsoidEngine.maxEnergy    = Mathf.Lerp (ellipsoidEngine.maxEnergy, newMaxEnergy, dampSpeed * Time.deltaTime);

					// Queued once, not on every frame of the centring phase.
					if (!hasQueuedMaxSpeed)
					{
						hasQueuedMaxSpeed = true;
						// AwakeMaxSpeed fires after 5 s, starts vibration pulses and schedules
						// StopSimpleVibration 8 s later, which sets hasAwakeMaxSpeed, so the ship
						// centres for about 13 seconds before flying off.
						Invoke ("AwakeMaxSpeed", 5f);
					}
				} 
				else 
				{
                    // Fly-off phase: moves along +x at the ramped moveSpeed, stops the repeating
                    // vibration pulses and the engine sound, and eases the star fields back toward
                    // 1 and 2.5.
                    transform.Translate(moveSpeed * Time.deltaTime, 0, 0);
					CancelInvoke ("StartSimpleVibration");
                    SoundController.StartPlayerEngineSource(false);
                    gameController.farStars.startSpeed = Mathf.Lerp(gameController.farStars.startSpeed, 1, dampSpeed * Time.deltaTime);
                    gameController.nearStars.startSpeed = Mathf.Lerp(gameController.nearStars.startSpeed, 2.5f, dampSpeed * Time.deltaTime);
				}
            }
        }
    }

    #region Controller Mobile Arrows

    /// <summary>
    /// Both flags are read only by the arrow mode in Update; if both are true, moving up wins.
    /// </summary>
    public void MovingUp(bool value)
    {
        movingUp = value;
    }

    public void MovingDown(bool value)
    {
        movingDown = value;
    }

    #endregion

    public void EnableMovement(bool value)
    {
        canMove = value;
    }


    public GameObject hitEffect;
	public Color usingSpecialColor;
	public SpriteRenderer playerRenderer;
	public float specialLifeTime;
	public GameObject nullCoin;
	public bool loseSpecialOnHit;
    private float sensibility;

    /// <summary>
    /// Acts only while canMove is true and the state is GAME_PLAY; every branch also requires the
    /// ship to be alive, and each hit target is deactivated rather than destroyed.
    /// </summary>
    public void PlayerCollision(Collider2D other)
    {
        if (canMove && gameController.GetCurrentGameState() == GameStates.GAME_PLAY)
        {
            if (other.transform.CompareTag("Meteor") && !isDead)
            {
                // With the Marley special active, a meteor plays the herbs effect instead of the
                // explosion and raises Time.timeScale by 0.1 while it is below 1.4, so starting
                // from 1 it stops at about 1.4 after four hits.
                if (!specialController.UsingMarleySpecial)
                {
                    Instantiate(hitEffect, other.transform.position, Quaternion.identity);
                    SoundController.PlaySound(GameSounds.EXPLOSION);
                }
                else
                {
                    herbsPickUpEffect.Play();
                    if (Time.timeScale < 1.4f)
                    {
                        Time.timeScale += 0.1f;
                    }
                }

                // Any active special protects the ship; without one, the distance counter stops
                // and Die runs.
                if (!specialController.UsingSpecial)
                {
                    gameController.canCountMeters = false;
                    StartCoroutine("Die");

                }
                other.gameObject.SetActive(false);

                // With loseSpecialOnHit, the hit ends the special and the counters are skipped;
                // otherwise the total and per-player counters rise unless the Marley special is
                // on.
                if (loseSpecialOnHit)
                {
                    specialController.ResetSpecial();
                }
                else if (!loseSpecialOnHit && !specialController.UsingMarleySpecial)
                {
                    SecurePlayerPrefs.SetInt("DestroyedMeteors", SecurePlayerPrefs.GetInt("DestroyedMeteors") + 1);
                    SecurePlayerPrefs.SetInt("DestroyedMeteors" + playerName, SecurePlayerPrefs.GetInt("DestroyedMeteors" + playerName) + 1);
                }
            }
            else if (other.transform.CompareTag("Satellite") && !isDead)
            {
                // Satellites and space trash always show the hit effect and play the explosion,
                // even under a special, unlike meteors.
                Instantiate(hitEffect, other.transform.position, Quaternion.identity);
                if (!specialController.UsingSpecial)
                {
                    gameController.canCountMeters = false;
                    StartCoroutine("Die");

                }
                other.gameObject.SetActive(false);

                if (loseSpecialOnHit)
                {
                    specialController.ResetSpecial();
                }
                else if (!loseSpecialOnHit && !specialController.UsingMarleySpecial)
                {
                    SecurePlayerPrefs.SetInt("DestroyedSatellites", SecurePlayerPrefs.GetInt("DestroyedSatellites") + 1);
                    SecurePlayerPrefs.SetInt("DestroyedSatellites" + playerName, SecurePlayerPrefs.GetInt("DestroyedSatellites" + playerName) + 1);
                }
                SoundController.PlaySound(GameSounds.EXPLOSION);
            }
            else if (other.transform.CompareTag("Spacial Trash") && !isDead)
            {
                Instantiate(hitEffect, other.transform.position, Quaternion.identity);
                if (!specialController.UsingSpecial)
                {
                    gameController.canCountMeters = false;
                    StartCoroutine("Die");
                }
                other.gameObject.SetActive(false);

                if (loseSpecialOnHit)
                {
                    specialController.ResetSpecial();
                }
                else if (!loseSpecialOnHit && !specialController.UsingMarleySpecial)
                {
                    SecurePlayerPrefs.SetInt("DestroyedSpacialTrash", SecurePlayerPrefs.GetInt("DestroyedSpacialTrash") + 1);
                    SecurePlayerPrefs.SetInt("DestroyedSpacialTrash" + playerName, SecurePlayerPrefs.GetInt("DestroyedSpacialTrash" + playerName) + 1);
                }
                SoundController.PlaySound(GameSounds.EXPLOSION);
            }
            else if (other.transform.CompareTag("Coin") && !isDead)
            {
                starsPickUpEffect.Play();
                // A coin adds one to the count, hides the coin and leaves a nullCoin object at its
                // spot.
                gameController.AddCoins(1);
                other.gameObject.SetActive(false);
                Instantiate(nullCoin, other.transform.position, Quaternion.identity);
				
            }
            else if (other.transform.CompareTag("PowerUp") && !isDead)
            {
                SoundController.PlaySound(GameSounds.UHU);
                Instantiate(powerUpEffect, other.transform.position, Quaternion.identity);
                // A power-up bumps the total and per-player usage counters, then starts the
                // special, passing specialLifeTime.
                SecurePlayerPrefs.SetInt("UsedPowers", SecurePlayerPrefs.GetInt("UsedPowers") + 1);
                SecurePlayerPrefs.SetInt("UsedPowers" + playerName, SecurePlayerPrefs.GetInt("UsedPowers" + playerName) + 1);
                other.gameObject.SetActive(false);
                specialController.StartSpecial(specialLifeTime);
            }
        }
    }

    public void ChangePlayerColor()
    {
		playerRenderer.color = usingSpecialColor;
    }
    public void ResetPlayerColor()
    {
		playerRenderer.color = Color.white;
    }
    public void SetPlayerMeshTo(bool b)
    {
        playerMesh.SetActive(b);
    }
	/// <summary>
	/// Reached through the Invoke in the win sequence; pulses start after 0.5 s and repeat every
	/// 0.3 s until Update's fly-off phase cancels them.
	/// </summary>
	public void AwakeMaxSpeed()
	{
		InvokeRepeating ("StartSimpleVibration", 0.5f, .3f);
		gameController.HidePanels ();
		StartCoroutine (StopSimpleVibration (8));
	}

    IEnumerator Die()
    {
        // Everything before the wait happens in the frame of the hit; the switch to GAME_OVER
        // comes two seconds later.
        specialController.ResetSpecial();
        SoundController.PlaySound(GameSounds.HIT);
        GameController.instance.SaveDistance();
		SoundController.PlaySound (GameSounds.EXPLOSION);
        isDead = true;
        SetPlayerMeshTo(false);

        // The strong vibration lasts three seconds, past the two-second wait.
        if (vibrateOnCollision)
        {
            StartVibration();
            Invoke("StopVibration", 3f);
        }

        yield return new WaitForSeconds(2);
        gameController.ChangeState(GameStates.GAME_OVER);
    }

	public void StartSimpleVibration()
	{
		vibration.StartSimpleVibration ();
	}

	public IEnumerator StopSimpleVibration(float delay)
	{
		yield return new WaitForSeconds (delay);
		// Setting the flag here ends the centring phase, and the vibration stops at the same
		// moment.
		hasAwakeMaxSpeed = true;
        vibration.StopSimpleVibration();
	}


    public void StartVibration()
    {
        vibration.StartVibration();
    }

    public void StopVibration()
    {
        vibration.StopVibration();
    }

}
