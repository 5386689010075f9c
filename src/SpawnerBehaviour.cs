/*
 * Spawns obstacle groups by reusing a fixed set of GameObjects. Start deactivates them all and
 * marks the spawner prepared; while canSpawn is true, Update reactivates a random inactive group
 * at the spawner's pose each time the speed-scaled timer passes. Each spawned group gets up to
 * maxCoins of its InfluenceBehaviour children turned on, and possibly its PowerUpReference child,
 * with power-ups gated by a flag that re-arms at random intervals. Leaving GAME_PLAY for any state
 * except GAME_PAUSED deactivates the spawner. A static instance lets ToggleSpawn switch spawning
 * from elsewhere.
 */
using UnityEngine;

public class SpawnerBehaviour : MonoBehaviour
{
    public GameObject[] spawnedItems;
    private GameController gameController;
    private float currentTimeToSpawn;
    private float currentSpawnRate;
    public int maxCoins;
    public int maxPowerUpsPeerRound;
    private int powerUpsSpawneds;
    private bool canSpawnPowerUp;
    public float minTimeToSpawnPowerUp;
    public float maxTimeToSpawnPowerUp;
    public float spawnRate = 0.5f;

    public static SpawnerBehaviour instance;
	[HideInInspector]
	public int startMaxCoins = 2;
    public static void ToggleSpawn(bool value)
    {
        // Relies on instance, which is assigned in Start.
        instance.canSpawn = value;
    }

	void Start ()
    {
        instance = this;
	    gameController = FindObjectOfType(typeof(GameController)) as GameController;
		Prepare();
	}

	private void Prepare()
	{
        for (int i = 0; i < spawnedItems.Length; i++)
        {
            spawnedItems[i].SetActive(false);
        }
		currentSpawnRate = spawnRate;
        currentTimeToSpawn = spawnRate;

        prepared = true;
        GameController.SetConclude();
    }

    private bool isCalledSpawnPowerUps;
    private bool prepared;
    public bool canSpawn;
    
    private void SetPowerUpSpawn()
    {
        if (!canSpawnPowerUp && powerUpsSpawneds < maxPowerUpsPeerRound)
        {
            canSpawnPowerUp = true;
        }
        // Reschedules itself on each call; once powerUpsSpawneds reaches maxPowerUpsPeerRound the
        // flag is no longer set, though the timer keeps running.
        Invoke("SetPowerUpSpawn", Random.Range(minTimeToSpawnPowerUp, maxTimeToSpawnPowerUp));
    }
    void Update()
    {
		if (prepared && canSpawn) 
		{
            if (!isCalledSpawnPowerUps)
            {
                isCalledSpawnPowerUps = true;
                Invoke("SetPowerUpSpawn", Random.Range(minTimeToSpawnPowerUp, maxTimeToSpawnPowerUp));
            }
            // Dividing by the negated gameSpeed turns a negative speed into a positive interval:
            // spawnRate 0.5 and gameSpeed -2 give 0.25 seconds, so faster play spawns more often.
            currentSpawnRate = spawnRate / (gameController.gameSpeed * -1);

            if(gameController.GetCurrentGameState() == GameStates.GAME_PLAY)
            {
                currentTimeToSpawn += Time.deltaTime;
                if(currentTimeToSpawn > currentSpawnRate)
                {
                    currentTimeToSpawn = 0;
                    Spawn();
                }
            }
            else if (gameController.GetCurrentGameState() != GameStates.GAME_PAUSED)
            {
                gameObject.SetActive(false);
            }
		}
    }
    public void Spawn()
    {
        // With every group active there is none to reuse, and this spawn is skipped.
        if (System.Array.TrueForAll(spawnedItems, group => group.activeInHierarchy))
        {
            return;
        }
        int item = Random.Range(0, spawnedItems.Length);

        // Random retry until an inactive group is found.
        while (spawnedItems[item].activeInHierarchy)
        {
            item = Random.Range(0, spawnedItems.Length);
        }

        spawnedItems[item].transform.position = transform.position;
        spawnedItems[item].transform.rotation = transform.rotation;

        spawnedItems[item].SetActiveRecursively(true);
        SpawnCoins(spawnedItems[item]);
        SpawnPowerUp(spawnedItems[item]);
    }

    public void SpawnPowerUp(GameObject obj)
    {
        PowerUpReference powerUp = obj.GetComponentInChildren<PowerUpReference>();
        if (powerUp)
        {
            powerUp.gameObject.SetActive(false);
        }
        // Random.Range(0, 2) on ints returns 0 or 1, so an armed power-up appears with even odds;
        // when it does not, the flag stays armed for the next group.
        if (powerUp && canSpawnPowerUp && Random.Range(0, 2) > 0)
        {
            powerUpsSpawneds++;
            powerUp.gameObject.SetActive(true);
            canSpawnPowerUp = false;
        }
    }

    public void SpawnCoins(GameObject obj)
    {
        InfluenceBehaviour[] coinsRef = obj.GetComponentsInChildren<InfluenceBehaviour>();
        int numberOfCoins = 0;

        for (int i = 0; i < coinsRef.Length; i++)
        {
            coinsRef[i].gameObject.SetActive(false);
        }
        for (; ; )
        {
            int itemIndex = Random.Range(0, coinsRef.Length);

            // Redraws until it lands on an inactive coin; the count check ends the search once as
            // many coins as exist have been turned on.
            while (coinsRef[itemIndex].gameObject.activeInHierarchy && numberOfCoins < coinsRef.Length)
            {
                itemIndex = Random.Range(0, coinsRef.Length);
            }

            coinsRef[itemIndex].gameObject.SetActive(true);
            numberOfCoins++;

            if (numberOfCoins >= maxCoins)
            {
                break;
            }
        }
    }
}
