/*
 * Resets and switches game state by writing straight into LevelManager, the boat, gun and
 * collision components. Awake publishes the static Instance. Start finds the other components by
 * GameObject name. Reset, HomeMenu and RestoreCheckPoint then rely on those fields. OnFullAds
 * forwards show or hide ad requests to ExternalInterfaceHandler.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class Manager : MonoBehaviour {


	LevelManager levelmanager;
	
	public GameObject MainbackGround;
	
	
	InputManaging inputmanaging;
	
	BoatControling boatcontrolling;
	
	GunControlling guncontrolling;
	
	public static Manager Instance= null;
	
	public GameObject PlayerBoat;
	public GameObject Collisioncheck;
	public HealthManaging healthmanaging;
	public ObstaclesCollisions obstaclecollision;
	/// <summary>
	/// Awake runs before any Start, so other scripts can use Manager.Instance from their own Start.
	/// </summary>
	void Awake()
	{
	    Instance = this;
	}
	
	void Start () 
	{  
		// These lookups by object name fill the fields that Reset and HomeMenu use, so those
		// methods need Start to have run first.
		levelmanager  = GameObject.Find("LevelManager").GetComponent<LevelManager>();
		boatcontrolling =  GameObject.Find ("PlayerBoat").GetComponent<BoatControling>();
		inputmanaging = GameObject.Find("InputHandler").GetComponent<InputManaging>();
		guncontrolling = GameObject.Find("Guns").GetComponent<GunControlling>();
		
	}
	/// <summary>
	/// Regenerates the given level through LevelChanging, then puts the boat, both water pieces and
	/// the reference points back to LevelManager's saved temp values.
	/// </summary>
	public void  Reset(int levelcount ){
			

	
		PlayerBoat.SetActiveRecursively(true);
		levelmanager.Levelcount = levelcount;
		levelmanager.LevelChanging(levelcount);
		
		
		levelmanager.count =0; //temp level generation count
	
	    levelmanager.refPoint = levelmanager.temprefpoint;
		levelmanager.nextcheckPoint = levelmanager.tempnextcheckPoint;
		levelmanager.nxtlevel = false;
		levelmanager.currentlevel = true;
		levelmanager.randomlevel = false;
		
		PlayerBoat.transform.position = levelmanager.tempplayerboat;
		levelmanager.Water [0].transform.position = levelmanager.tempwater1pos;
	    levelmanager.Water [1].transform.position = levelmanager.tempwater2pos;
		
		levelmanager.GoStart(); // reset obstacles
		
		// Input and boat control are left disabled with zero speed; nothing here turns them back
		// on.
		inputmanaging.enabled = false;
		boatcontrolling.enabled = false;
		boatcontrolling.Requiredspeed = 0;
		
		PlayerBoat.transform.localRotation = Quaternion.identity;
		healthmanaging.CurrentHealth =100;
		guncontrolling.obstaclesDestroyed = 0;
		Collisioncheck.GetComponent<ObstaclesCollisions>().Coins = 0;
		Collisioncheck.GetComponent<ObstaclesCollisions>().over2 = true;
		Collisioncheck.GetComponent<ObstaclesCollisions>().levelover2 = false;
		
		
		levelmanager.checkTime = true;
		levelmanager.timer = Time.time;
		// The countdown restarts at 45 seconds from the current Time.time, with no extra time.
		levelmanager.counttime  = 45;
		levelmanager.extratimeadded = 0;
		
		levelmanager.countdown = levelmanager.counttime;
		
		// For level 2 and above, currentPos records the boat's z after it was moved to
		// tempplayerboat. Levels 0 and 1 only set distance to true.
		if(levelmanager.Levelcount >=2)
		{
			Collisioncheck.GetComponent<ObstaclesCollisions>().distance = false;
			boatcontrolling.currentPos = PlayerBoat.transform.position.z;
		}
		else 
		Collisioncheck.GetComponent<ObstaclesCollisions>().distance = true;
	}
	
	public void HomeMenu()
	{
	
		MainbackGround.SetActiveRecursively(true);
		GameObject.Find("ScreenManager").GetComponent<ScreenManager>().LoadScreen("Mainmenu");
		levelmanager.checkTime = false;
		boatcontrolling.DistanceCovered =0;
		levelmanager.nxtlevel = true;
		levelmanager.countdown = 0;
		Collisioncheck.GetComponent<ObstaclesCollisions>().levelover2 = false;
	}
	
	/// <summary>
	/// Unlike Reset, this keeps timer, health and counters. It puts the boat at x 0 at its current
	/// height, at obstaclecollision.boatposition in z, then reapplies the level.
	/// </summary>
	public void  RestoreCheckPoint(int levelcount )
	{
		PlayerBoat.rigidbody.isKinematic = false;
		PlayerBoat.transform.position = new Vector3(0,PlayerBoat.transform.position.y,obstaclecollision.boatposition);
		levelmanager.Levelcount = levelcount;
		levelmanager.LevelChanging(levelcount);
	}

	/// <summary>
	/// pIsShow defaults to true, so OnFullAds() shows ads and OnFullAds(false) hides them.
	/// </summary>
	public void OnFullAds(bool pIsShow = true)
	{
		if(!pIsShow)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_FullScreen_Ads,string.Empty,null);
		}
		else
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,string.Empty,null);
		}
	}

}
