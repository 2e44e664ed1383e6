/*
 * Runs the player's boat during a run. Each frame it checks whether the run has ended, either
 * because health reached zero or because the level countdown expired. While the HUD exists it
 * shows warning popups for low health and low ammo, and it restarts level timing once the boat is
 * far enough past the end scenario. Trigger hits from tagged objects damage the boat, collect
 * coins or end a level at a tunnel. Both end paths save coins and stats through ShopManager and
 * PlayerPrefs, and DestroyObject later loads the game-over screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObstaclesCollisions : MonoBehaviour 
{
	public GameObject PlayerBoat;
	/// <summary>
	/// Cached in Start from PlayerBoat; Update and the trigger handler change its speed,
	/// acceleration and enabled state directly.
	/// </summary>
	private BoatControling 		boatcontrolling;
	public GameObject ExplosionPrefab;
	
	/// <summary>
	/// Index 0 is the wood-hit effect, 1 the coin pickup effect and 2 a bubble effect parented to
	/// the boat.
	/// </summary>
	public List<GameObject>		ParticlePrefab = new List<GameObject>();
	
	private InputManaging 		inputmanaging;
	
	private HealthManaging		healthmanaging;
	
	private Crosshair			crosshair;
	
	private Floater				flotate;
	
	private LevelGeneration		levelgeneration;
	
	private float				currentspeed;
	
	/// <summary>
	/// Indexes read here: 0 run-over notice, 1 timer-lost notice, 3 hurry-up, 4 low ammo, 5 low
	/// health, 6 damage critical.
	/// </summary>
	public List<GameObject>		Popups = new List<GameObject>();
	
	/// <summary>
	/// Coins picked up in this run; on either end path it is added to totalcoins and to the stored
	/// BoatTotalCoins.
	/// </summary>
	public int 					Coins;
	
	/// <summary>
	/// ShopManager.DataFromDevice loads this from the "totalcoins" key at start and writes it back
	/// when a run ends.
	/// </summary>
	public int					totalcoins;
	
	/// <summary>
	/// Set by the health-death path; later in the same Update it spawns Popups[0] with the
	/// game-over coroutine and is cleared again.
	/// </summary>
	public bool					over  = false;
	
	/// <summary>
	/// True while the run is live; each end path clears it so that path runs once, and passing the
	/// end scenario sets it true again.
	/// </summary>
	public bool					over2 = true;
	
	public bool					levelover = false;
	
	/// <summary>
	/// Makes the hurry-up popup spawn once per level; reset when the next level's timing starts.
	/// </summary>
	public bool					levelover2 = false;
	
	/// <summary>
	/// When true, each level start adds 5 to the speed restored from the tunnel.
	/// </summary>
	public bool					levelspeed = false;
	
	private GameObject			popuptotaledhurryup;
	
	private GameObject			popuptotaledlevelup;
	
	public StatsManager			statsmanager;
	
	public ShopManager			shopmanager;
	
	public GunControlling		guncontrolling;
	
	private GameObject			Lowhealth;
	
	private GameObject			Lowammo;
	
	private GameObject			Damagecritical;
	
	/// <summary>
	/// Stays true until level 2 starts and records boatcontrolling.currentPos; the countdown-loss
	/// check only runs once it is false.
	/// </summary>
	public bool					distance = true;
	
	public float				boatposition;
	
	public float				boatmaxspeed;
	
	/// <summary>
	/// Set on tunnel entry and cleared when the boat passes the end scenario, so the restart block
	/// in Update runs once per tunnel.
	/// </summary>
	private bool				levelext = true;
	
	public GameObject			Endscenarion;
	
	public bool					enter = true;
	
	public LevelManager 		levelmanager;
	
	/// <summary>
	/// This flag and the next two mean "popup may be spawned"; spawning clears them and only a HUD
	/// loss or run end resets them.
	/// </summary>
	private bool				LowHealth = true;
	
	private bool				LowAmmo = true;
	
	private bool				DamageCritical = true;
	
	public int					levelscount = 1;
	
	//Boat materials
	public Texture[]			boattextures;
	
	public GameObject			boat;
	
	public GameObject			boat2;
	
	public GameObject			boat2glass;
	
	public GameObject			tutorialend;
	
	/// <summary>
	/// Reads selectedBoat from PlayerPrefs. Values 0 and 1 show boat with boattextures[0] or [1].
	/// Values 2 and 3 show boat2 and its glass with boattextures[2] or [3]. Any other value leaves
	/// the renderers unchanged.
	/// </summary>
	public void applyselectedtexture ()
	{
		switch(PlayerPrefs.GetInt("selectedBoat")){
		case 0 :
			boat2.transform.renderer.enabled = false;
			boat2glass.transform.renderer.enabled = false;
			boat.transform.renderer.enabled = true;
			boat.transform.renderer.material.mainTexture = boattextures[0];
			break;
		case 1 :
			boat2.transform.renderer.enabled = false;
			boat2glass.transform.renderer.enabled = false;
			boat.transform.renderer.enabled = true;
			boat.transform.renderer.material.mainTexture = boattextures[1];
			break;
		case 2 :
			boat.transform.renderer.enabled = false;
			boat2.transform.renderer.enabled = true;
			boat2glass.transform.renderer.enabled = true;
			boat2.transform.renderer.material.mainTexture = boattextures[2];
			break;
		case 3 :
			boat.transform.renderer.enabled = false;
			boat2.transform.renderer.enabled = true;
			boat2glass.transform.renderer.enabled = true;
			boat2.transform.renderer.material.mainTexture = boattextures[3];
			break;
		}
	}
	
	/// <summary>
	/// Every lookup is by scene object name, so LevelManager, InputHandler, HealthManager and Main
	/// Camera must exist before the first Update uses these references.
	/// </summary>
	void Start () 
	{
	    boatcontrolling = PlayerBoat.GetComponent<BoatControling>();
		levelmanager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
		inputmanaging = GameObject.Find("InputHandler").GetComponent<InputManaging>();
		healthmanaging = GameObject.Find("HealthManager").GetComponent<HealthManaging>();
		crosshair = GameObject.Find("Main Camera").GetComponent<Crosshair>();
		flotate = GameObject.Find("Main Camera").GetComponent<Floater>();
	}	
	
	/// <summary>
	/// Adds this run's Coins to the stored total (stored 120 plus Coins 15 gives 135) and stores
	/// the gun's remaining bullets.
	/// </summary>
	void UpdateCoinsinGame()
	{
		PlayerPrefs.SetInt("BoatTotalCoins",PlayerPrefs.GetInt("BoatTotalCoins") + Coins);
		PlayerPrefs.SetInt("BoatRemainingBullets",GameObject.Find("Guns").GetComponent<GunControlling>().bulletsLeft);
		print("bullets" + GameObject.Find("Guns").GetComponent<GunControlling>().bulletsLeft);
	}
	
	void Update () 
	{
		// Health-death path; over2 keeps it from repeating on later frames while health stays at
		// or below zero.
		if (healthmanaging.CurrentHealth <= 0 && over2) 
		{
			totalcoins = totalcoins + Coins;
			
			Destroy (popuptotaledhurryup);
			
			// Writes totalcoins, which now includes this run's Coins, along with the stat fields
			// to PlayerPrefs.
			shopmanager.DataFromDevice(false);
			
			UpdateCoinsinGame();
			
			statsmanager.distancecovered = Mathf.FloorToInt(boatcontrolling.DistanceCovered);
			
			statsmanager.obstaclesdestroyed = GameObject.Find ("Guns").GetComponent<GunControlling>().obstaclesDestroyed;
			
			// Stored as templevelcount minus 2, so templevelcount 5 records 3 levels cleared.
			statsmanager.levelcleared = levelmanager.templevelcount - 2;
			
			boatcontrolling.enabled = false;
			if(GameObject.Find("TuitoralLevelTips(Clone)") != null)
				{
					Destroy(GameObject.Find("TuitoralLevelTips(Clone)"));
				}
			GameObject.Find("PlayerBoat").audio.Stop ();
			inputmanaging.enabled = false;
			crosshair.enabled = false;
			// The explosion spawns 0.3 units above the boat and is destroyed after 2 seconds.
			GameObject explosion = (GameObject)Instantiate(ExplosionPrefab,new Vector3(PlayerBoat.transform.position.x,PlayerBoat.transform.position.y+0.3f,PlayerBoat.transform.position.z),ExplosionPrefab.transform.rotation);
			Destroy(explosion,2);
			if(SoundManager.SfxCondition)
			{
				explosion.audio.Play();
			}
			GameObject.Find("PauseButton").SetActiveRecursively(false);
			levelmanager.checkTime = false;
			
			GameObject.Find("Gun001").SetActiveRecursively(false);
			GameObject.Find("Gun002").SetActiveRecursively(false);
			GameObject.Find("Latest_Boat_01").SetActiveRecursively(false);
			
			Destroy(Lowhealth);
			Destroy(Lowammo);
			Destroy(Damagecritical);
			
			Lowammo = null;
			Lowhealth = null;
			Damagecritical = null;
			
			LowHealth = true;
			LowAmmo = true;
			DamageCritical = true;
			
			// Clearing over2 stops this block from repeating. Setting over makes the over check
			// below spawn the notice popup and start the game-over timer in this same frame.
			over2 = false;
			over = true;
		}
		
		// Time-out loss applies only from level 2 onward, after the starting position has been
		// recorded.
		if(levelmanager.Levelcount >= 2 && distance == false)
		{
			if(over2 == true)
			{
				// A countdown below zero ends the run. It does not set over; the game-over screen
				// comes from DestroyObject on the Popups[1] notice instead.
				if(levelmanager.countdown < 0f)
				{
					totalcoins = totalcoins + Coins;
					
					GameObject.Find("PlayerBoat").audio.Stop ();
					
					Destroy (popuptotaledhurryup);
					
					shopmanager.DataFromDevice(false);
					
					statsmanager.distancecovered = Mathf.FloorToInt(boatcontrolling.DistanceCovered);
					
					statsmanager.obstaclesdestroyed = GameObject.Find ("Guns").GetComponent<GunControlling>().obstaclesDestroyed;
					
					statsmanager.levelcleared = levelmanager.templevelcount - 2;
					
					UpdateCoinsinGame();
					
					if(GameObject.Find("TuitoralLevelTips(Clone)") != null)
					{
						Destroy(GameObject.Find("TuitoralLevelTips(Clone)"));
					}
					
					boatcontrolling.enabled = false;
					inputmanaging.enabled = false;
					crosshair.enabled = false;
					GameObject explosion = (GameObject)Instantiate(ExplosionPrefab,new Vector3(PlayerBoat.transform.position.x,PlayerBoat.transform.position.y+0.3f,PlayerBoat.transform.position.z),ExplosionPrefab.transform.rotation);
					Destroy(explosion,2);
					if(SoundManager.SfxCondition)
					{
						explosion.audio.Play();
					}
					GameObject Popuptimercountlost = (GameObject)Instantiate(Popups[1],Popups[1].transform.position,Quaternion.identity);
					StartCoroutine(DestroyObject(Popuptimercountlost,2));
					GameObject.Find("PauseButton").SetActiveRecursively(false);
					GameObject.Find("Gun001").SetActiveRecursively(false);
					GameObject.Find("Gun002").SetActiveRecursively(false);
					GameObject.Find("Latest_Boat_01").SetActiveRecursively(false);
					Destroy(Lowhealth);
					Destroy(Lowammo);
					Destroy(Damagecritical);
					Lowammo = null;
					Lowhealth = null;
					Damagecritical = null;
					
					LowHealth = true;
					LowAmmo = true;
					DamageCritical = true;
					
					levelmanager.checkTime = false;
					
					over2 = false;
				}
				
				// The first frame under 10 seconds spawns the hurry-up popup, for example at
				// countdown 9.8, and levelover2 blocks a respawn on later frames.
				if(levelmanager.countdown < 10f && levelover2 == false)
				{
					popuptotaledhurryup = (GameObject)Instantiate(Popups[3],Popups[3].transform.position,Quaternion.identity);
					levelover2 = true;
					if(SoundManager.SfxCondition)
					{
						popuptotaledhurryup.audio.Play();
					}
				}
				
				// Below 2 seconds the hurry-up popup is removed so it is gone before the time-out
				// notice.
				if(levelmanager.countdown < 2f)
				{
					Destroy (popuptotaledhurryup);
				}
			}
		}
		
		if(over == true)
		{
			GameObject Popupovernotification = (GameObject)Instantiate(Popups[0],Popups[0].transform.position,Quaternion.identity);
			StartCoroutine(DestroyObject(Popupovernotification,2));
			over = false;
		}
		
		// After a tunnel, the level restarts once the boat's z exceeds the end scenario's z plus
		// 99; an end scenario at z 400 triggers past 499.
		if(levelext)
		{
			if(PlayerBoat.transform.position.z > Endscenarion.transform.position.z + 99)
			{
				inputmanaging.enabled = true;
				
				if(levelspeed)
				{
					// currentspeed holds the max speed saved on tunnel entry, so the boat resumes
					// that speed, 5 faster when levelspeed is set.
					currentspeed += 5;
				}
				
				GameObject.Find("TimeRemain").GetComponent<GUIText>().enabled = true;
				GameObject.Find("TimeRemainShadow").GetComponent<GUIText>().enabled = true;
				
				levelmanager.checkTime = true;
				
				// The timer start is recorded before TimeManagement is called, so the countdown
				// measures from this moment.
				levelmanager.timer = Time.time;
				
				levelmanager.TimeManagement();
				
				// Runs only the first time level 2 starts; clearing distance turns on the
				// countdown-loss check above.
				if(levelmanager.Levelcount == 2 && distance == true)
				{
					boatcontrolling.currentPos = PlayerBoat.transform.position.z;
					distance = false;
				}
				
				boatposition = PlayerBoat.transform.position.z;
				// Keeps the max speed that was in force through the tunnel before it is replaced
				// with the restored speed.
				boatmaxspeed = boatcontrolling.maxSpeed;
				boatcontrolling.maxSpeed = currentspeed;
				
				boatcontrolling.accelerationRate = 0.8f;
				
				boatcontrolling.Checkside = false;
				
				levelover2 = false;
				
				over2 = true;
				
				levelext = false;
				
				enter = true;
			}
		}
		
		// Warnings appear only while the HUD exists; without it every warning popup is removed and
		// its flag is reset.
		if(GameObject.Find("HUD(Clone)"))
		{
			// Fires at health 25 or below. If health rises above 25 the popup is removed, but
			// LowHealth stays false, so it will not reappear until a reset.
			if(healthmanaging.CurrentHealth <= 25 && LowHealth)
			{
				Lowhealth = (GameObject)Instantiate(Popups[5],Popups[5].transform.position,Quaternion.identity);
				LowHealth = false;
			}
			else if(Lowhealth != null && healthmanaging.CurrentHealth > 25)
			{
				Destroy(Lowhealth);
				Lowhealth = null;
			}
			
			// Same pattern for ammo with a threshold of 15 bullets.
			if(guncontrolling.bulletsLeft <= 15 && LowAmmo)
			{
				Lowammo = (GameObject)Instantiate(Popups[4],Popups[4].transform.position,Quaternion.identity);
				LowAmmo = false;
			}
			else if(Lowammo != null && guncontrolling.bulletsLeft > 15)
			{
				Destroy(Lowammo);
				Lowammo = null;
			}
			
			// At health 10 or below the critical popup replaces the low-health one; it is removed
			// once health reaches zero.
			if(healthmanaging.CurrentHealth <= 10 && DamageCritical)
			{
				Damagecritical = (GameObject)Instantiate(Popups[6],Popups[6].transform.position,Quaternion.identity);
				Destroy (Lowhealth);
				Lowhealth = null;
				DamageCritical = false;

			}
			else if(Damagecritical != null && healthmanaging.CurrentHealth <= 0)
			{
				Destroy(Damagecritical);
				Damagecritical = null;
			}
		}
		else
		{
			Destroy(Lowhealth);
			Destroy(Lowammo);
			Destroy(Damagecritical);
				
			LowHealth = true;
			LowAmmo = true;
			DamageCritical = true;			
			
			Lowammo = null;
			Lowhealth = null;
			Damagecritical = null;
		}
		
	}
	
	/// <summary>
	/// Each tag check is separate rather than an else-if chain, and the handler dispatches on the
	/// collider's tag.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{		
		// Wooden obstacles are hidden rather than destroyed, cost 5 health, and slow the boat
		// through Requiredspeed 5 and accelerationRate 0.2.
		if(other.collider.tag == "Wood" || other.collider.tag == "Woodenbarrel" || other.collider.tag == "Woodenbox" || other.collider.tag == "Woodenboat")
		{
			other.collider.gameObject.SetActiveRecursively(false);
			
			healthmanaging.AdjustHealth(-5);
			GameObject wood = (GameObject)Instantiate(ParticlePrefab[0],new Vector3(PlayerBoat.transform.position.x,PlayerBoat.transform.position.y+0.3f,PlayerBoat.transform.position.z + 0.6f),ParticlePrefab[0].transform.rotation);
			Destroy(wood,2);
			if(SoundManager.SfxCondition)
			{
				wood.GetComponent<AudioSource>().Play();
			}
			GameObject bubble = (GameObject)Instantiate(ParticlePrefab[2],new Vector3(PlayerBoat.transform.position.x,PlayerBoat.transform.position.y+0.3f,PlayerBoat.transform.position.z + 0.6f),ParticlePrefab[2].transform.rotation);
			bubble.transform.parent = PlayerBoat.transform;
			Destroy(bubble,2);			
			
			boatcontrolling.Requiredspeed = 5f;
			boatcontrolling.accelerationRate = 0.2f;
		}

		if(other.collider.tag == "Plasticbarrel")
		{
			Destroy(other.collider.gameObject);
		}

		// The 100 damage takes health to zero or below, so Update's health-death path finishes the
		// run.
		if(other.collider.tag == "FrontColliders")
		{
			healthmanaging.AdjustHealth(-100);
			boatcontrolling.enabled = false;
			inputmanaging.enabled = false;
			crosshair.enabled = false;
			GameObject.Find("Main Camera").GetComponent<Crosshair>().enabled = false;

		}
		
		if(other.collider.tag == "Coins")
		{
			// Counts the coin; the coin object is hidden after its effect plays for half a second.
			Coins ++;
			GameObject collectcoins = (GameObject)Instantiate(ParticlePrefab[1],new Vector3(PlayerBoat.transform.position.x,PlayerBoat.transform.position.y+0.3f,PlayerBoat.transform.position.z + 0.6f),ParticlePrefab[1].transform.rotation);
			collectcoins.transform.parent = PlayerBoat.transform;
			if(SoundManager.SfxCondition)
			{
				collectcoins.GetComponent<AudioSource>().Play();
			}
			Destroy (collectcoins,0.5f);
			
			
			other.collider.gameObject.SetActiveRecursively(false);
		}

		
		if(other.collider.tag == "Tunnel Enter")
		{
			// Level 1 ends at its first tunnel: input and timing stop, and tutorialend is spawned
			// instead of the next level.
			if(levelmanager.Levelcount == 1)
			{
				GameObject.Find("ScreenManager").GetComponent<ScreenManager>().DisableInput();

				GameObject.Find("PlayerBoat").GetComponent<BoatControling>().enabled = false;
				Destroy(GameObject.Find("TuitoralLevelTips(Clone)"));
				GameObject.Find("InputHandler").GetComponent<InputManaging>().enabled = false;
				GameObject.Find("Main Camera").GetComponent<Crosshair>().enabled = false;
				GameObject.Find("LevelManager").GetComponent<LevelManager>().checkTime = false;
				GameObject.Find("LevelManager").GetComponent<LevelManager>().elapsedtime = Time.time;
				GameObject.Find("PlayerBoat").audio.Stop();

				Instantiate(tutorialend);

			}

			// Counts a level only past level 2, once the countdown check is active and the run is
			// still live.
			if(levelmanager.Levelcount > 2 && distance == false)
			{
				if(over2 == true)
				{
					levelscount ++;

				}
			}

			// Unused countdown carries over; entering with 12.5 seconds left adds 12.5 to
			// extratimeadded.
			levelmanager.extratimeadded = levelmanager.extratimeadded + levelmanager.countdown;

			Destroy (popuptotaledhurryup);

			levelmanager.checkTime = false;

			levelover = true;

			// Saves the current max speed for the restart block and caps the boat at 50 while it
			// passes through to the end scenario.
			currentspeed = boatcontrolling.maxSpeed;

			boatcontrolling.maxSpeed = 50f;

			boatcontrolling.accelerationRate = 0.8f;

			boatcontrolling.Checkside = true;

			levelext = true;

			enter = false;

			levelmanager.levelovercondition = true;
			
		}
	}
	
	/// <summary>
	/// Waits the given seconds, destroys the popup, then loads GameOverScreen; it is only started
	/// from the two run-end popups.
	/// </summary>
	IEnumerator DestroyObject(GameObject objects, float time)
	{
		yield return new WaitForSeconds(time);
		Destroy(objects);
		
		GameObject.Find("ScreenManager").GetComponent<ScreenManager>().LoadScreen("GameOverScreen");
	}
}
