/*
 * Drives the menus and in-game overlay screens of a boat game, and one instance sits on each
 * loaded screen clone. Start checks the GameObject's clone name to run setup for that screen, such
 * as hiding purchase buttons, copying the coin total or sending a score. OnSelectedEvent
 * dispatches on the pressed item's name: it switches screens through the inherited _screenManager,
 * turns gameplay components found by name on or off, and opens confirmation or gear sub-screens
 * whose choices come back through OnSubScreenSelectedEvent. Update maps the Escape key to the same
 * per-screen back actions, and most handlers act only while the base-class state is Settled.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// meState, _screenManager, Init, setAsTabButton and setTabButtonActive come from GUIItemsManager;
/// the same script acts differently depending on transform.name, so renaming a screen prefab
/// changes which branches run.
/// </summary>
public class MainScreenGUIItemsManager: GUIItemsManager {
	private enum meCurrentScreen
	{
		None = 0,
		Main_Screen,
		Pause_Screen,
		GamePlay_Screen,
		Shop_Screen,
		Status_Screen,
		GameOver_Screen
	};

	/// <summary>
	/// Start overwrites this with a scene lookup, so any inspector value is replaced; TapToStart
	/// hides it when a run begins.
	/// </summary>
	public GameObject MainBackGround;
	/// <summary>
	/// Prefab instantiated for every sub-screen here: the Play prompt, the stats scroll list, the
	/// AreUSure and AreUSureHome confirmations and the gear screen.
	/// </summary>
	public GameObject subscreenmanager;
	/// <summary>
	/// ScreenManager of the latest confirmation or gear sub-screen spawned by Retry, Home or
	/// GearButton2; it stays null until one of those runs, and OnSubScreenSelectedEvent closes it.
	/// </summary>
	private ScreenManager subscreenitemmanager ;  
	/// <summary>
	/// Spawned at the prefab's own position when play starts with the tutorial needed, or when
	/// GRetry restarts the tutorial level.
	/// </summary>
	public GameObject gametips;
	private GameObject gearbuttondeactivated;
	public StatsManager statsmanager;
	public GameObject _RemoveAdsButton;
	public GameObject _GameCentre;
	/// <summary>
	/// Set true in Start only on the game-over screen when Levelcount is 1, and false otherwise by
	/// default; GRetry reads it to choose between the tutorial restart and the normal Reset(2)
	/// restart.
	/// </summary>
	bool tutorial_level;
	private meCurrentScreen _meCurrentScreen;

// Use this for initialization
	void Start () {
	
		// Base-class setup runs before any screen-specific work below, including the tab-button
		// calls.
		Init ();

		// The Remove Ads button is hidden only when the stored RemoveAdds value is exactly 1,
		// which InAppPurchase writes after a successful purchase.
		if(PlayerPrefs.HasKey("RemoveAdds") && this.transform.name == "Mainmenu(Clone)")
		{
			print("Main menu remove ads");
			if(PlayerPrefs.GetInt("RemoveAdds") == 1)
			{
				_RemoveAdsButton.SetActive(false);
			}
		}

		 // GameObject.Find returns null for a missing or inactive object, so the chained
		 // GetComponent calls here and below throw if the named object is absent.
		 MainBackGround = GameObject.Find("MainBackGround");
		 statsmanager = GameObject.Find("StatsManager").GetComponent<StatsManager>();
			

		if(this.transform.name == "PauseScreen(Clone)")
		{
			// Levelcount 1 marks the tutorial level in the checks throughout this class.
			if(GameObject.Find("LevelManager").GetComponent<LevelManager>().Levelcount==1)
			{	
				print("PauseScreen(clone)");
				setAsTabButton("Retry");
				setTabButtonActive(0 ,true);
		 	}
		}

		if(this.transform.name == "GameOverScreen(Clone)")
		{
	
		print("GameOverScreen");
		// The first label is filled from ObstaclesCollisions.Coins and the next two copy its text,
		// so this line must run before them; with Coins 37, all three labels read "37".
		GameObject.Find("TotaslCoinsCollected").GetComponent<GUIText>().text = GameObject.Find("Collisioncheck").GetComponent<ObstaclesCollisions>().Coins.ToString();
		GameObject.Find("TotaslCoinsCollected1").GetComponent<GUIText>().text = GameObject.Find("TotaslCoinsCollected").GetComponent<GUIText>().text;
		GameObject.Find("TotaslCoinsCollectedShadow").GetComponent<GUIText>().text = GameObject.Find("TotaslCoinsCollected").GetComponent<GUIText>().text;

		// On the tutorial level the game-over screen only sets up GRetry and skips score
		// submission; every other level sends the score.
		if(GameObject.Find("LevelManager").GetComponent<LevelManager>().Levelcount == 1)
			{
				setAsTabButton("GRetry");
				setTabButtonActive(0,false);
				tutorial_level = true;
			}
		else
			{
				StartCoroutine(updateGC());
			}
		
		// Game over and pause switch background full-screen ads on; TapToStart, Resume, Retry and
		// Escape from pause switch them off.
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		}

		if(this.transform.name == "StatsScreen(Clone)")
		{
		  print("stats screen");		  
		  Instantiate(subscreenmanager);
		} 	
	
		if(this.transform.name == "Mainmenu(Clone)")
			{
			print("Main Menu");

				  // Initialize is sent every time a main menu clone starts, including each return
				  // home, not only at launch.
				  ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize,string.Empty,null);
				  ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;

				  // Free keeps both buttons, Premium hides Remove Ads, and Custom also hides the
				  // Game Centre button; any other value changes nothing.
				  switch(ExternalInterfaceHandler.Instance.BuildType)
				  {
				  case eEXTERNAL_Build_Type.Free:
				  {}
				  	break;
				  case eEXTERNAL_Build_Type.Premium:
					  _RemoveAdsButton.SetActive(false);
				  	break;
				  case eEXTERNAL_Build_Type.Custom:
					 _RemoveAdsButton.SetActive(false);
					 _GameCentre.SetActive(false);
					 break;
				  }
			}
	}
		/// <summary>
		/// Waits 0.3 seconds, then parses the TotaslScore2 label as an int and sends it as a
		/// Send_Score request; a label of "450" sends "450", while text such as "1,200" or an empty
		/// string makes int.Parse throw.
		/// </summary>
		public IEnumerator updateGC()
	{
		yield return new WaitForSeconds(0.3f);
		int score = int.Parse(GameObject.Find("TotaslScore2").GetComponent<GUIText>().text);
		print("score = "+ score);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score,score.ToString(),null);
	}

		
	/// <summary>
	/// Callback that Retry, Home and GearButton2 register as subScreenDelegate on the sub-screen
	/// they spawn; it closes that sub-screen and re-enables input on this screen's manager.
	/// </summary>
	public void OnSubScreenSelectedEvent(GUIItem item)
	{
		Debug.Log(item.name + "here");
				
				if(meState != eGUI_ITEMS_MANAGER_STATE.Settled )
				return;
				
				// Two if-chains run one after the other, the first keyed on Yes and the second on
				// YesHome. With the pause screen present, any item other than Yes takes this first
				// branch. For example, No closes the sub-screen here and never reaches the No
				// branch below.
				if(item.name!="Yes" && (GameObject.Find("PauseScreen(Clone)")) != null)		
				{
				if(subscreenitemmanager != null)
				{
					subscreenitemmanager.closeScreenManager();
					_screenManager.EnableInput();
				}
				}
				else if(item.name!="Yes" && (GameObject.Find("GameOverScreen(Clone)")) != null)		
				{
				if(subscreenitemmanager != null)
				{
					subscreenitemmanager.closeScreenManager();
					_screenManager.EnableInput();
				}
				} 
				else if(item.name=="Yes")
				{
					// Yes from the retry confirmation returns to the HUD; OnSelectedEvent has
					// already reset the run before forwarding here.
					_screenManager.LoadScreen("HUD");
					if(subscreenmanager != null)
					{
					subscreenitemmanager.closeScreenManager();
					}
				}
				else if(item.name=="No")
				{
						if(subscreenmanager != null)
						{
						subscreenitemmanager.closeScreenManager();
						}
				}
		
				// Same structure keyed on YesHome: with the pause or game-over screen present,
				// YesHome skips the first two branches and reaches the branch that swaps in menu
				// music and loads Mainmenu.
				if(item.name!="YesHome" && (GameObject.Find("PauseScreen(Clone)")) != null)		
				{
				print("YesHome PauseScreen");
				if(subscreenitemmanager != null)
				{
					subscreenitemmanager.closeScreenManager();
					_screenManager.EnableInput();
				}
				}
				else if(item.name!="YesHome" && (GameObject.Find("GameOverScreen(Clone)")) != null)		
				{
				print("YesHome GameOverScreen");
				if(subscreenitemmanager != null)
				{
					subscreenitemmanager.closeScreenManager();
					_screenManager.EnableInput();
				}
				}
				
				else if(item.name=="YesHome")
				{
					print("YesHome ");
					// The menu clip is set even when music is off, so it is ready if music is
					// turned on later.
					Camera.main.GetComponent<AudioSource>().clip = Camera.main.GetComponent<SoundManager>().MenuBG;
				if(SoundManager.MusicCondition == true){
					Camera.main.audio.Play();}
					_screenManager.LoadScreen("Mainmenu");
					if(subscreenmanager != null)
					{
					subscreenitemmanager.closeScreenManager();
					}
					_screenManager.EnableInput();
				}
				else if(item.name=="NoHome")
				{
					print("NoHome");
					if(subscreenmanager != null)
					{
					subscreenitemmanager.closeScreenManager();
					}
					_screenManager.EnableInput();
				}
	}


		/// <summary>
		/// Zeroes both the current-run and the lifetime counters on statsmanager, then has
		/// ShopManager run DataFromDevice(false); the string argument is not read.
		/// </summary>
		public void xcodeMsgReset(string ni)
	{
		
		statsmanager.distancecovered = 0;
		statsmanager.obstaclesdestroyed = 0;
		statsmanager.levelcleared = 0;
		statsmanager.temptotalscore = 0;
		statsmanager.lifedistancecovered = 0;
		statsmanager.lifeobstaclesdestroyed = 0;
		statsmanager.lifelevelcleared = 0;
		statsmanager.lifetotalscore = 0;
		GameObject.Find("ShopManager").GetComponent<ShopManager>().DataFromDevice(false);
	}
	
	
	
	/// <summary>
	/// Every item name below is a distinct literal and each is checked with a separate if, so at
	/// most one branch runs per event. The click sound plays first for any event that passes this
	/// gate, and _screenManager is tested with Unity's object-to-bool check.
	/// </summary>
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager)
		{
			Debug.Log("----- In Derived class event handle : " + item.name);
			
			if(SoundManager.SfxCondition == true){
				AudioSource.PlayClipAtPoint(_screenManager.buttonClick, Vector3.zero);}
			
		if(item.name=="Play")
		{
			print("play come to play screen");
			// Main-screen input stays disabled until YesTutorial or NoTutorial re-enables it and
			// closes the tutorialNeedSubScreen clone.
			Instantiate(subscreenmanager);
			GameObject.Find("ScreenManager").GetComponent<ScreenManager>().DisableInput();
			
		}
		// YesTutorial and NoTutorial differ only in the static ShopManager.is_tutorial_needed
		// flag, which TapToStart reads later to choose between showing tips and calling Reset(2).
		if(item.name=="YesTutorial")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
			ShopManager.is_tutorial_needed = true;
			GameObject.Find("ScreenManager").GetComponent<ScreenManager>().EnableInput();
			GameObject.Find("tutorialNeedSubScreen(Clone)").GetComponent<ScreenManager>().closeScreenManager();
			GameObject.Find("ScreenManager").GetComponent<ScreenManager>().LoadScreen("LoadingBackGround");
			if(SoundManager.SfxCondition == true){
				AudioSource.PlayClipAtPoint(Camera.main.GetComponent<SoundManager>().BoatstartSound, Vector3.zero);}
		}
		if(item.name=="NoTutorial")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
			ShopManager.is_tutorial_needed = false;
			GameObject.Find("ScreenManager").GetComponent<ScreenManager>().EnableInput();
			GameObject.Find("tutorialNeedSubScreen(Clone)").GetComponent<ScreenManager>().closeScreenManager();
			GameObject.Find("ScreenManager").GetComponent<ScreenManager>().LoadScreen("LoadingBackGround");
			if(SoundManager.SfxCondition == true){
				AudioSource.PlayClipAtPoint(Camera.main.GetComponent<SoundManager>().BoatstartSound, Vector3.zero);}
		
		}
		// Starts a run: stops background and banner ads, hides the menu background, loads the HUD
		// and turns on the boat, input, crosshair and health components. It also stores the
		// current Time.time in LevelManager.timer as the run's time reference.
		if(item.name=="TapToStart")
		{
			print("TopToStart come to play screen");
			ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
			MainBackGround.SetActive(false);
			_screenManager.LoadScreen("HUD");
			GameObject.Find("HUDBack").SetActive(true);
			GameObject.Find("PlayerBoat").GetComponent<BoatControling>().enabled = true;
			
			GameObject.Find("InputHandler").GetComponent<InputManaging>().enabled = true;
			GameObject.Find("Main Camera").GetComponent<Crosshair>().enabled = true;
			GameObject.Find("HealthManager").GetComponent<HealthManaging>().enabled = true;
			GameObject.Find("LevelManager").GetComponent<LevelManager>().timer = Time.time;
			// Switches the camera's music to the gameplay clip; it plays only if music is enabled.
			Camera.main.GetComponent<AudioSource>().clip = Camera.main.GetComponent<SoundManager>().GameBG;
		if(SoundManager.MusicCondition == true){
			Camera.main.audio.Play();}
		if(SoundManager.SfxCondition == true){
			GameObject.Find("PlayerBoat").GetComponent<AudioSource>().Play();}
			GameObject.Find("Collisioncheck").GetComponent<ObstaclesCollisions>().applyselectedtexture();
		
			// Without the tutorial, the run restarts through Reset(2), followed by the same enable
			// sequence and maxSpeed of 15 that the Yes and GRetry handlers use.
			if(ShopManager.is_tutorial_needed)
			{
		
				Instantiate(gametips,gametips.transform.position,Quaternion.identity);
			}
			else
			{
				GameObject.Find("ResetManager").GetComponent<Manager>().Reset(2);
				GameObject.Find("PlayerBoat").GetComponent<BoatControling>().enabled = true;
				GameObject.Find("InputHandler").GetComponent<InputManaging>().enabled = true;
				GameObject.Find("Main Camera").GetComponent<Crosshair>().enabled = true;
				GameObject.Find("PlayerBoat").GetComponent<BoatControling>().maxSpeed = 15;
			}
		}
		if(item.name=="Settings")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
			_screenManager.LoadScreen("Settings");
		}
		if(item.name=="Statsbutton")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
			_screenManager.LoadScreen("StatsScreen");
		}
		if(item.name=="GearButton")
		{
			print("gear");
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
			_screenManager.LoadScreen("GearScreen");
		}

		// Requests non-consumable purchase "1" with InAppPurchase as the callback; a "true" reply
		// hides this button and stores RemoveAdds = 1, which Start reads.
		if(item.name=="RemoveAdsButton")
		{
			print("Remove Adds ");
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable,"1",InAppPurchase);
		}

		if(item.name=="GameCenter")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score,string.Empty,null);

		}
		if(item.name=="Stats")
		{
			print("close statuse screen");
			_screenManager.LoadScreen("Mainmenu");
			GameObject.Find("StatsScrollSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
			
		}
		if(item.name=="Close")
		{			
			_screenManager.LoadScreen("Mainmenu");	
		}
		// The four sound toggles store their state as strings under boatMusic or BoatSFX in
		// PlayerPrefs, then call checksoundstatus on the camera's SoundManager.
		if(item.name=="MusicOn")
		{			
			PlayerPrefs.SetString ("boatMusic", "MusicOn");
			Camera.main.GetComponent<SoundManager>().checksoundstatus();
		}
		if(item.name=="MusicOff")
		{			
			PlayerPrefs.SetString ("boatMusic","MusicOff");
			Camera.main.GetComponent<SoundManager>().checksoundstatus();
		}
		// Only logs; no data is reset here.
		if(item.name=="Reset")
		{			
			Debug.Log("ask confirmation to reset data");
		}
		if(item.name=="SFXOn")
		{			
			PlayerPrefs.SetString ("BoatSFX","SFXOn");
			Camera.main.GetComponent<SoundManager>().checksoundstatus();
		}
		if(item.name=="SFXOff")
		{			
			PlayerPrefs.SetString ("BoatSFX","SFXOff");
			Camera.main.GetComponent<SoundManager>().checksoundstatus();
		}
		// Freezes play by disabling the boat, input and crosshair, and destroys any tutorial tips
		// clone. It stops the level's time check and stores the pause moment in elapsedtime, which
		// Resume turns into a duration, then saves bullets left to PlayerPrefs. Escape on the HUD
		// in Update repeats this sequence.
		if(item.name=="PauseButton")
		{
			print("Pause Screen");
			
			GameObject.Find("PlayerBoat").GetComponent<BoatControling>().enabled = false;			
			Destroy(GameObject.Find("TuitoralLevelTips(Clone)"));			
			GameObject.Find("InputHandler").GetComponent<InputManaging>().enabled = false;
			GameObject.Find("Main Camera").GetComponent<Crosshair>().enabled = false;	
			GameObject.Find("LevelManager").GetComponent<LevelManager>().checkTime = false;
		    GameObject.Find("LevelManager").GetComponent<LevelManager>().elapsedtime = Time.time;	
			_screenManager.LoadScreen("PauseScreen");	
			GameObject.Find("PlayerBoat").audio.Stop();	
			ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
			PlayerPrefs.SetInt("BoatRemainingBullets",GameObject.Find("Guns").GetComponent<GunControlling>().bulletsLeft);
			
		}
		// Background ads are switched off before the gear-screen check, so this happens even when
		// the gear sub-screen blocks the resume.
		if(item.name=="Resume") {
			print("Resume come to play Screen");
			ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
		if((GameObject.Find("GearScreen 1(Clone)")) == null)
		{
			_screenManager.LoadScreen("HUD");
			GameObject.Find("PlayerBoat").GetComponent<BoatControling>().enabled = true;
			GameObject.Find("PlayerBoat").GetComponent<BoatControling>().Requiredspeed = 0;
			GameObject.Find("PlayerBoat").GetComponent<Rigidbody>().isKinematic = false;
			GameObject.Find("InputHandler").GetComponent<InputManaging>().enabled = true;
			GameObject.Find("Main Camera").GetComponent<Crosshair>().enabled = true;
			if(SoundManager.SfxCondition == true){
			GameObject.Find("PlayerBoat").audio.Play();
			}
			
			// Time shift for Levelcount 2 and up, applied only while ObstaclesCollisions.distance
			// is false: paused at Time.time 40 and resumed at 55 gives elapsedtime 15, and timer
			// moves forward by 15. checkTime comes back on only when enter is true, and
			// countdowntime is cleared.
			if(GameObject.Find("LevelManager").GetComponent<LevelManager>().Levelcount>=2)
			{
				if(!GameObject.Find("Collisioncheck").GetComponent<ObstaclesCollisions>().distance)
				{	if(GameObject.Find("Collisioncheck").GetComponent<ObstaclesCollisions>().enter)
					{
						GameObject.Find("LevelManager").GetComponent<LevelManager>().checkTime = true;
					}
					 GameObject.Find("LevelManager").GetComponent<LevelManager>().elapsedtime = Time.time - GameObject.Find("LevelManager").GetComponent<LevelManager>().elapsedtime;
					 GameObject.Find("LevelManager").GetComponent<LevelManager>().timer = GameObject.Find("LevelManager").GetComponent<LevelManager>().timer + GameObject.Find("LevelManager").GetComponent<LevelManager>().elapsedtime;
					 GameObject.Find("LevelManager").GetComponent<LevelManager>().countdowntime = 0;
				}
			}
				
		}
	  }
		// Closes the tutorial sub-screen and restores boat control and main input; unlike Resume,
		// it makes no timer adjustment.
		if(item.name=="TutorialFinish")
		{
			GameObject.Find("SubscreenManagerForTutorial(Clone)").GetComponent<ScreenManager>().closeScreenManager();
			GameObject.Find("PlayerBoat").GetComponent<BoatControling>().enabled = true;
			GameObject.Find("PlayerBoat").GetComponent<BoatControling>().Requiredspeed = 0;
			GameObject.Find("PlayerBoat").GetComponent<Rigidbody>().isKinematic = false;
			GameObject.Find("InputHandler").GetComponent<InputManaging>().enabled = true;
			GameObject.Find("Main Camera").GetComponent<Crosshair>().enabled = true;
			GameObject.Find("ScreenManager").GetComponent<ScreenManager>().EnableInput();
			if(SoundManager.SfxCondition == true){
				GameObject.Find("PlayerBoat").audio.Play();
			}
		}
		// Opens the AreUSure confirmation as a sub-screen with this object's callback. Main input
		// stays off until OnSubScreenSelectedEvent closes the sub-screen and calls EnableInput.
		if(item.name=="Retry")
		{
			ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
		if((GameObject.Find("GearScreen 1(Clone)")) == null)
		{
			GameObject subscreen= Instantiate(subscreenmanager) as GameObject;
			subscreenitemmanager = subscreen.GetComponent<ScreenManager>() ;
			subscreenitemmanager.defaultScreen = "AreUSure";
			subscreenitemmanager.subScreenDelegate = OnSubScreenSelectedEvent;
			_screenManager.DisableInput();
		}
		}
		// Restarts the run with Reset(2) and the standard enable sequence, then forwards the item
		// to the registered delegate, which closes the confirmation and loads the HUD.
		if(item.name=="Yes")
			{
				GameObject.Find("ResetManager").GetComponent<Manager>().Reset(2);
				GameObject.Find("PlayerBoat").GetComponent<BoatControling>().enabled = true;
				GameObject.Find("InputHandler").GetComponent<InputManaging>().enabled = true;
				GameObject.Find("Main Camera").GetComponent<Crosshair>().enabled = true;
				GameObject.Find("PlayerBoat").GetComponent<BoatControling>().maxSpeed = 15;
				
				
				if(_screenManager.subScreenDelegate != null)
				{
					_screenManager.subScreenDelegate(item);
				}
			}
			
			if(item.name=="No")
			{

				if(_screenManager.subScreenDelegate != null)
				{
					_screenManager.subScreenDelegate(item);
				}
			}
			// Like Retry, but opens AreUSureHome, whose YesHome and NoHome items route back
			// through OnSubScreenSelectedEvent.
			if(item.name=="Home")
			{
				if((GameObject.Find("GearScreen 1(Clone)")) == null)
				{
					GameObject subscreen= Instantiate(subscreenmanager) as GameObject;
					subscreenitemmanager = subscreen.GetComponent<ScreenManager>() ;
					subscreenitemmanager.defaultScreen = "AreUSureHome";
					subscreenitemmanager.subScreenDelegate = OnSubScreenSelectedEvent;
					_screenManager.DisableInput();
					
				}
			}
			// Return home from game over: menu music, Mainmenu, Reset(1), maxSpeed 15, HomeMenu,
			// crosshair off and ShopManager DataFromDevice(false). Escape on the game-over screen
			// and YesHome run the same steps.
			if(item.name=="GHome")
			{
				print("go home from gameover");
				if((GameObject.Find("GearScreen 1(Clone)")) == null)
				{
					Camera.main.GetComponent<AudioSource>().clip = Camera.main.GetComponent<SoundManager>().MenuBG;
				if(SoundManager.MusicCondition == true){
					Camera.main.audio.Play();}
					_screenManager.LoadScreen("Mainmenu");
					GameObject.Find("ResetManager").GetComponent<Manager>().Reset(1);
					GameObject.Find("PlayerBoat").GetComponent<BoatControling>().maxSpeed = 15;
					GameObject.Find("ResetManager").GetComponent<Manager>().HomeMenu();
					GameObject.Find("Main Camera").GetComponent<Crosshair>().enabled = false;
					GameObject.Find("ShopManager").GetComponent<ShopManager>().DataFromDevice(false);
				}
			}
			
			// tutorial_level was set in Start on this same game-over instance. The tutorial path
			// respawns tips, uses Reset(1) instead of Reset(2), and clears checkTime and
			// countdown.
			if(item.name=="GRetry")
			{
				print("Retry come to play screen after game over");
				if((GameObject.Find("GearScreen 1(Clone)")) == null)
				{
					_screenManager.LoadScreen("HUD");
				if(SoundManager.MusicCondition == true){
					Camera.main.audio.Play();}
				if(SoundManager.SfxCondition == true){
					GameObject.Find("PlayerBoat").GetComponent<AudioSource>().Play();}
					if(!tutorial_level)
					{
						GameObject.Find("ResetManager").GetComponent<Manager>().Reset(2);
						GameObject.Find("PlayerBoat").GetComponent<BoatControling>().enabled = true;
						GameObject.Find("InputHandler").GetComponent<InputManaging>().enabled = true;
						GameObject.Find("Main Camera").GetComponent<Crosshair>().enabled = true;
						GameObject.Find("PlayerBoat").GetComponent<BoatControling>().maxSpeed = 15;
					}
					else
					{
						Instantiate(gametips,gametips.transform.position,Quaternion.identity);
						GameObject.Find("ResetManager").GetComponent<Manager>().Reset(1);
						GameObject.Find("PlayerBoat").GetComponent<BoatControling>().enabled = true;
						GameObject.Find("InputHandler").GetComponent<InputManaging>().enabled = true;
						GameObject.Find("Main Camera").GetComponent<Crosshair>().enabled = true;
						GameObject.Find("PlayerBoat").GetComponent<BoatControling>().maxSpeed = 15;
						GameObject.Find("LevelManager").GetComponent<LevelManager>().checkTime = false;
		        		GameObject.Find("LevelManager").GetComponent<LevelManager>().countdown = 0;
					}
				}
			}
			
			// Forwards first, so the delegate closes the confirmation and loads Mainmenu before
			// the reset and music swap run here.
			if(item.name=="YesHome")
			{
				if(_screenManager.subScreenDelegate != null)
				{
					_screenManager.subScreenDelegate(item);
				}
				GameObject.Find("ResetManager").GetComponent<Manager>().Reset(1);			
				GameObject.Find("PlayerBoat").GetComponent<BoatControling>().maxSpeed = 15;
				GameObject.Find("ResetManager").GetComponent<Manager>().HomeMenu();
				GameObject.Find("Main Camera").GetComponent<Crosshair>().enabled = false;
				GameObject.Find("ShopManager").GetComponent<ShopManager>().DataFromDevice(false);
				Camera.main.GetComponent<AudioSource>().clip = Camera.main.GetComponent<SoundManager>().MenuBG;
				if(SoundManager.MusicCondition == true){
					Camera.main.audio.Play();}

		}			
			if(item.name=="NoHome")
			{
				if(_screenManager.subScreenDelegate != null)
				{
					_screenManager.subScreenDelegate(item);
				}
			}
			
			// Opens the gear screen as a sub-screen with LoadScreen rather than defaultScreen, and
			// only over the pause or game-over screen; on any other screen this item does nothing.
			if(item.name=="GearButton2")
			{
				if((GameObject.Find("PauseScreen(Clone)")) != null)
				{
					GameObject subscreen= Instantiate(subscreenmanager) as GameObject;
					subscreenitemmanager = subscreen.GetComponent<ScreenManager>() ;
					subscreenitemmanager.LoadScreen("GearScreen 1");
					subscreenitemmanager.subScreenDelegate = OnSubScreenSelectedEvent;
					_screenManager.DisableInput();
					
				}
				else if((GameObject.Find("GameOverScreen(Clone)")) != null)
				{
					GameObject subscreen= Instantiate(subscreenmanager) as GameObject;
					subscreenitemmanager = subscreen.GetComponent<ScreenManager>() ;
					subscreenitemmanager.LoadScreen("GearScreen 1");
					subscreenitemmanager.subScreenDelegate = OnSubScreenSelectedEvent;
					_screenManager.DisableInput();
					
				}
			}
			
		}
	}

	/// <summary>
	/// Once the entry animation finishes, requests a full-screen ad with argument "2" on the pause
	/// screen and "3" on the game-over screen; other screens request nothing.
	/// </summary>
	public override void OnEntryAnimationCompleted()
	{
		if(this.transform.name == "PauseScreen(Clone)")
		{
					print("Pause(Clone) entry animation completed");
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"2",null);
		}
		
		if(this.transform.name == "GameOverScreen(Clone)")
		{
					print("gameOver(Clone) entry animation completed");
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3",null);
		}
	}

	/// <summary>
	/// Callback for purchase replies. Only status exactly "true" counts as success, so "True" or
	/// any other text takes the empty else branch; of the successful replies, only non-consumable
	/// id "1" does more than log. Request types other than the two purchase kinds log an
	/// invalid-data message.
	/// </summary>
	void InAppPurchase(eEXTERNAL_REQ_TYPE reqType,string requestedId,string receivedStatus)
	{
		Debug.Log("InAppPurchase().....Data Received..."+receivedStatus);
		
		switch(reqType)
		{
		case eEXTERNAL_REQ_TYPE.InAppConsumable:
		{
			if(receivedStatus=="true")
			{
				switch(requestedId)
				{
				case "1":
				{
							Debug.Log("InAppConsumable: Request 1 completed");
				}break;
				case "2":
				{
					Debug.Log("InAppConsumable: Request 2 completed");
				}break;
				case "3":
				{
					
				}break;
				}
			}
			else
			{
			}
		}
			break;
		case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
		{
			if(receivedStatus=="true")
			{
				switch(requestedId)
				{
				case "1":
				{
					Debug.Log("InAppNonConsumable: Request 1 completed");
					// The button may be unassigned on this screen, but the PlayerPrefs flag is
					// written either way, so the next main menu Start still hides the button.
					if(_RemoveAdsButton != null)
					{
						_RemoveAdsButton.SetActive(false);
					}
					PlayerPrefs.SetInt("RemoveAdds",1);
				}break;
				case "2":
				{
					Debug.Log("InAppNonConsumable: Request 1 completed");
				}break;
				case "3":
				{
					
				}break;
				}
			}
			else
			{
			}
		}
			break;
		default:
			Debug.Log("InAppPurchase()....Invalid received Data");
			break;
		}
	}
	
	/// <summary>
	/// Matches GetInAppData replies but does nothing on either status; any other request type only
	/// logs.
	/// </summary>
	void GetInAppData(eEXTERNAL_REQ_TYPE reqType,string requestedId,string receivedStatus)
	{
		Debug.Log("GetInAppData()....Data Received_"+receivedStatus);
		
		switch(reqType)
		{
		case eEXTERNAL_REQ_TYPE.GetInAppData:
		{
			if(receivedStatus=="true")
			{
			}
			else
			{
			}
		}
			break;
		default:
			Debug.Log("GetInAppData()....Invalid received Data");
			break;
		}
	}

	/// <summary>
	/// Escape acts only while Settled, dispatching on this screen's clone name to mirror the button
	/// handlers. Main menu sends ApplicationQuit, pause acts like Resume, HUD acts like PauseButton
	/// and game over acts like GHome. Settings and Stats go back to Mainmenu, the gear screen only
	/// logs, and unlisted names do nothing.
	/// </summary>
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape) && (meState == eGUI_ITEMS_MANAGER_STATE.Settled))
		{
			switch(transform.name){
				
			case "Mainmenu(Clone)":
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit,string.Empty,null);
					break;
				
			case "PauseScreen(Clone)":
				print("Pause screen back");
				ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
				// Unlike the Resume button, this also requires that no subScreenManager clone is
				// open, so an open confirmation blocks Escape here.
				if((GameObject.Find("GearScreen 1(Clone)")) == null && (GameObject.Find("subScreenManager(Clone)")) == null)
				{
					_screenManager.LoadScreen("HUD");
					GameObject.Find("PlayerBoat").GetComponent<BoatControling>().enabled = true;
					GameObject.Find("PlayerBoat").GetComponent<BoatControling>().Requiredspeed = 0;
					GameObject.Find("PlayerBoat").GetComponent<Rigidbody>().isKinematic = false;
					GameObject.Find("InputHandler").GetComponent<InputManaging>().enabled = true;
					GameObject.Find("Main Camera").GetComponent<Crosshair>().enabled = true;
					if(SoundManager.SfxCondition == true){
						GameObject.Find("PlayerBoat").audio.Play();
					}
					
					if(GameObject.Find("LevelManager").GetComponent<LevelManager>().Levelcount>=2)
					{
						if(!GameObject.Find("Collisioncheck").GetComponent<ObstaclesCollisions>().distance)
						{	
							if(GameObject.Find("Collisioncheck").GetComponent<ObstaclesCollisions>().enter)
								{
									GameObject.Find("LevelManager").GetComponent<LevelManager>().checkTime = true;
								}
							
							 // Same pause-duration shift as Resume: elapsedtime becomes the paused
							 // span and is added to timer.
							 GameObject.Find("LevelManager").GetComponent<LevelManager>().elapsedtime = Time.time - GameObject.Find("LevelManager").GetComponent<LevelManager>().elapsedtime;
							 GameObject.Find("LevelManager").GetComponent<LevelManager>().timer = GameObject.Find("LevelManager").GetComponent<LevelManager>().timer + GameObject.Find("LevelManager").GetComponent<LevelManager>().elapsedtime;
							 GameObject.Find("LevelManager").GetComponent<LevelManager>().countdowntime = 0;
						}
					}	
				}
			break;

			case "HUD(Clone)":
				print("play to pause");
				GameObject.Find("PlayerBoat").GetComponent<BoatControling>().enabled = false;			
				Destroy(GameObject.Find("TuitoralLevelTips(Clone)"));			
				GameObject.Find("InputHandler").GetComponent<InputManaging>().enabled = false;
				GameObject.Find("Main Camera").GetComponent<Crosshair>().enabled = false;	
				GameObject.Find("LevelManager").GetComponent<LevelManager>().checkTime = false;
				GameObject.Find("LevelManager").GetComponent<LevelManager>().elapsedtime = Time.time;	
				_screenManager.LoadScreen("PauseScreen");	
				GameObject.Find("PlayerBoat").audio.Stop();	
				ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
				PlayerPrefs.SetInt("BoatRemainingBullets",GameObject.Find("Guns").GetComponent<GunControlling>().bulletsLeft);
				break;

			case "GameOverScreen(Clone)":
					print("GameOver to Home");
					if((GameObject.Find("GearScreen 1(Clone)")) == null)
					{
						Camera.main.GetComponent<AudioSource>().clip = Camera.main.GetComponent<SoundManager>().MenuBG;
						if(SoundManager.MusicCondition == true){
							Camera.main.audio.Play();}
						_screenManager.LoadScreen("Mainmenu");
						GameObject.Find("ResetManager").GetComponent<Manager>().Reset(1);
						GameObject.Find("PlayerBoat").GetComponent<BoatControling>().maxSpeed = 15;
						GameObject.Find("ResetManager").GetComponent<Manager>().HomeMenu();
						GameObject.Find("Main Camera").GetComponent<Crosshair>().enabled = false;
						GameObject.Find("ShopManager").GetComponent<ShopManager>().DataFromDevice(false);
					}
				break;

			case "Settings(Clone)":
					print("settings to main menu");
					_screenManager.LoadScreen("Mainmenu");
				break;

			case "StatsScreen(Clone)":
					print("status to main menu");			
					_screenManager.LoadScreen("Mainmenu");
					// Unlike Settings, the stats screen also closes its scroll sub-screen, which
					// Start spawned for StatsScreen.
					GameObject.Find("StatsScrollSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
				break;

			case "GearScreen 1(Clone)":
					print("pause-shop to pause");
				break;
			}
		}
	}
}
