/*
 * Drives a spawned item or missile. Start may shrink it to a random size, and a missile plays the
 * fire sound. During GAME_PLAY, Update moves a missile along local x and, for items with
 * transformInHerbs, swaps root and herb visuals while the special is active for the player named
 * JEGUE_MARLEY. A missile that touches a Meteor, Spacial Trash or Satellite spawns hitEffect,
 * hides that object, plays an explosion, bumps stored counters and destroys itself. Controllers
 * are looked up in Awake so Start and Update can use them.
 */
using UnityEngine;

public class ItemBehaviour : MonoBehaviour 
{
	public float newSize;
	public bool useRandomSize;
	public GameObject root;
	public GameObject herb;
	public bool transformInHerbs;
	public GameObject hitEffect;

	private SpecialController specialController;
    private GameController gameController;
	private Transform objectTransform;

    public GameObject itemToSpawn;
    public bool missileSpecial;
    public float missileSpeed = -5;

	void Awake()
	{
        gameController = FindObjectOfType(typeof(GameController)) as GameController;
        specialController = FindObjectOfType(typeof(SpecialController)) as SpecialController;
	}

	void Start ()
	{
        if (missileSpecial)
        {
            SoundController.PlaySound(GameSounds.FIRE);
        }
		objectTransform = GetComponent<Transform> ();

		if (useRandomSize)
		{
			// Random.Range on floats draws from [newSize/2, newSize]; with newSize 4 the x and y
			// scale lands somewhere from 2 to 4, and z stays 1.
			newSize = Random.Range (newSize / 2, newSize);
			objectTransform.localScale = new Vector3 (newSize, newSize, 1);
		}
	}
        void Update () 
        {
		if (gameController.GetCurrentGameState() == GameStates.GAME_PLAY)
		{
			if(missileSpecial)
			{
				// missileSpeed defaults to -5, so by default the missile travels along negative
				// local x at 5 units per second.
				transform.Translate(missileSpeed * Time.deltaTime, 0, 0);
			}
			if (transformInHerbs) 
			{
				if (specialController.UsingSpecial && gameController.playerInScene.GetComponent<PlayerBehaviour>().playerName == "JEGUE_MARLEY") 
				{
					root.SetActive (false);
					herb.SetActive (true);
				} 
				else 
				{
					root.SetActive (true);
					herb.SetActive (false);
				}
			}
		}	
	}       
    void OnTriggerEnter2D(Collider2D other)
	{
        if (missileSpecial)
        {
            if (other.CompareTag("Meteor"))
            {
                ExplosionResult(other.gameObject);
                // Each hit raises that target type's total plus the shared
                // DestroyedMeteorsJEGUE_ROBO count, which all three tags increment.
                SecurePlayerPrefs.SetInt("DestroyedMeteors", SecurePlayerPrefs.GetInt("DestroyedMeteors") + 1);
                SecurePlayerPrefs.SetInt("DestroyedMeteorsJEGUE_ROBO", SecurePlayerPrefs.GetInt("DestroyedMeteorsJEGUE_ROBO") + 1);
            }
            else if (other.CompareTag("Spacial Trash"))
            {
                ExplosionResult(other.gameObject);
                SecurePlayerPrefs.SetInt("DestroyedSpacialTrash", SecurePlayerPrefs.GetInt("DestroyedSpacialTrash") + 1);
                SecurePlayerPrefs.SetInt("DestroyedMeteorsJEGUE_ROBO", SecurePlayerPrefs.GetInt("DestroyedMeteorsJEGUE_ROBO") + 1);
            }
            else if (other.CompareTag("Satellite"))
            {
                ExplosionResult(other.gameObject);
                SecurePlayerPrefs.SetInt("DestroyedSatellites", SecurePlayerPrefs.GetInt("DestroyedSatellites") + 1);
                SecurePlayerPrefs.SetInt("DestroyedMeteorsJEGUE_ROBO", SecurePlayerPrefs.GetInt("DestroyedMeteorsJEGUE_ROBO") + 1);
            }
        }
	}

    void ExplosionResult(GameObject other)
    {
        Instantiate(hitEffect, other.transform.position, Quaternion.identity);
        SoundController.PlaySound(GameSounds.EXPLOSION);
        // The target is only deactivated, so it can be reactivated later; the missile itself is
        // destroyed on the next line.
        other.gameObject.SetActive(false);
        Destroy(this.gameObject);
    }

    public void SpawnItem()
    {
        Instantiate(itemToSpawn, transform.position, transform.rotation);
    }







}
