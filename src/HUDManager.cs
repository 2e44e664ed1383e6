/*
 * Mirrors game state into on-screen text each frame: distance, health, bullets, coins, time
 * remaining and speed, each written twice, to a main text and to its shadow copy. Start looks up
 * the source components and text objects by scene name, hides the time-remaining pair and loads
 * the bullet count from PlayerPrefs. Update also swaps the HUD background texture by health band
 * and plays a glass-break clip when health enters a new lower band.
 */
using UnityEngine;
using System.Collections.Generic;

public class HUDManager : MonoBehaviour 
{
	
	private BoatControling boatcontrolling;
	private HealthManaging healthmanaging;
	private GunControlling guncontrolling;
	private GUIText DistanceText;
	private GUIText DistanceShadowText;
	private GUIText HealthText;
	private GUIText HealthShadowText;
	private GUIText GunText;
	private GUIText GunShadowText;
	private GUIText CoinText;
	private GUIText CoinShadowText;
	private GUIText TimeRemainText;
	private GUIText TimeRemainShadowText;
	private GUIText SpeedText;
	private GUIText SpeedShadowText;
	/// <summary>
	/// The three break flags are one-shot latches, one per lower health band: a band plays its
	/// sound only while its flag is true, then clears that flag and re-arms the other two. All
	/// start false, so no sound plays until health has been above 76 at least once.
	/// </summary>
	private bool break1 = false;
	private bool break2 = false;
	private bool break3 = false;
	public List<Texture> GamePlayBG= new List<Texture>();
	private GUITexture Gameplaytexture;
	private ObstaclesCollisions obstaclecollision;

	// Use this for initialization
	void Start () 
	{
		boatcontrolling = GameObject.Find("PlayerBoat").GetComponent<BoatControling>();
		healthmanaging = GameObject.Find("HealthManager").GetComponent<HealthManaging>();
		guncontrolling = GameObject.Find("Guns").GetComponent<GunControlling>();
		obstaclecollision = GameObject.Find("Collisioncheck").GetComponent<ObstaclesCollisions>();
		DistanceText = GameObject.Find("Distance").GetComponent<GUIText>();
		DistanceShadowText = GameObject.Find("DistanceShadow").GetComponent<GUIText>();
		HealthText = GameObject.Find("Health").GetComponent<GUIText>();
		HealthShadowText = GameObject.Find("HealthShadow").GetComponent<GUIText>();
		GunText = GameObject.Find("Bullet").GetComponent<GUIText>();
		GunShadowText = GameObject.Find("BulletShadow").GetComponent<GUIText>();
		CoinText = GameObject.Find("Coins").GetComponent<GUIText>();
		CoinShadowText = GameObject.Find("CoinsShadow").GetComponent<GUIText>();
		Gameplaytexture = GameObject.Find("HUDBackGround").GetComponent<GUITexture>();
		TimeRemainText = GameObject.Find("TimeRemain").GetComponent<GUIText>();
		TimeRemainShadowText = GameObject.Find("TimeRemainShadow").GetComponent<GUIText>();
		SpeedText = GameObject.Find("Speed").GetComponent<GUIText>();
		SpeedShadowText = GameObject.Find("SpeedShadow").GetComponent<GUIText>();
		// The time-remaining texts are hidden here, but Update still refreshes their text while
		// they are hidden.
		TimeRemainText.enabled = false;
		TimeRemainShadowText.enabled = false;
		// PlayerPrefs.GetInt returns 0 when the key is absent, so the gun starts empty when no
		// count was saved.
		guncontrolling.bulletsLeft = PlayerPrefs.GetInt("BoatRemainingBullets");
		print("hudManager bullets" + guncontrolling.bulletsLeft);
	}
	
	// Update is called once per frame
	void Update () 
	{
		DistanceText.text = boatcontrolling.DistanceCovered.ToString("f0");
		DistanceShadowText.text = boatcontrolling.DistanceCovered.ToString("f0");
		HealthText.text = (healthmanaging.CurrentHealth).ToString("f0");
		HealthShadowText.text = (healthmanaging.CurrentHealth).ToString("f0");
		GunText.text = guncontrolling.bulletsLeft.ToString("f0");
		GunShadowText.text = guncontrolling.bulletsLeft.ToString("f0");
		CoinText.text = obstaclecollision.Coins.ToString("f0");
		CoinShadowText.text = obstaclecollision.Coins.ToString("f0");
		TimeRemainText.text = GameObject.Find("LevelManager").GetComponent<LevelManager>().countdown.ToString("f0");
		TimeRemainShadowText.text = GameObject.Find("LevelManager").GetComponent<LevelManager>().countdown.ToString("f0") ;
		// Converts the per-second speed to thousands per hour by dividing by 1000 and multiplying
		// by 3600, so a Requiredspeed of 25 shows as 90.
		SpeedText.text = (((boatcontrolling.Requiredspeed/1000f)*60f)*60f).ToString("f0");
		SpeedShadowText.text = (((boatcontrolling.Requiredspeed/1000f)*60f)*60f).ToString("f0");
		// Bands are above 76, 52 to 76, 27 to 51 and 26 or below. GamePlayBG needs at least four
		// entries.
		if (healthmanaging.CurrentHealth >76){
			Gameplaytexture.texture = GamePlayBG[0];
			break1 = true;
			break2 = true;
			break3 = true;
		}
		else if (healthmanaging.CurrentHealth <= 76 && healthmanaging.CurrentHealth > 51){
			// Trace: health falls from 80 to 70; break1 is still true from the top band, so the
			// clip plays once and break1 clears, and further frames at 70 stay silent.
			if (break1 == true){
			break1 =false;
			break2 = true;
			break3 = true;
				if(SoundManager.SfxCondition)
					AudioSource.PlayClipAtPoint(Camera.main.GetComponent<SoundManager>().GlassBreak,Vector3.zero);
			}
			Gameplaytexture.texture = GamePlayBG[1];
		}
		else if (healthmanaging.CurrentHealth <= 51 && healthmanaging.CurrentHealth > 26){
			if (break2 == true){
				break1 =true;
				break2 = false;
				break3 = true;
				if(SoundManager.SfxCondition)
					AudioSource.PlayClipAtPoint(Camera.main.GetComponent<SoundManager>().GlassBreak,Vector3.zero);
			}
			Gameplaytexture.texture = GamePlayBG[2];
		}
		else if(healthmanaging.CurrentHealth <=26){
			if (break3 == true){
			break1 = true;
			break2 = true;
			break3 = false;
				if(SoundManager.SfxCondition)
					AudioSource.PlayClipAtPoint(Camera.main.GetComponent<SoundManager>().GlassBreak,Vector3.zero);
			}
			Gameplaytexture.texture = GamePlayBG[3];
		}
		
	}
	
}
