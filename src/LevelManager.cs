/*
 * Builds a river course in 200-unit blocks that follow the boat. A small set of side scenery
 * segments is leapfrogged ahead each time the boat passes refPoint, and the water tiles are moved
 * ahead the same way. Once a level's block quota runs out, an end scene and a checkpoint are
 * placed and the next level begins. LevelChanging swaps the active obstacle pattern group and side
 * materials for levels 1 to 4, later levels pick one of those layouts at random, and
 * TimeManagement derives the countdown from counttime.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour
{
	public List<GameObject> SideEnvironment = new List<GameObject>();
	public List <Transform> AvailableSideEnvironment= new List<Transform>();
	public GameObject boat;
	public Material[] material;
	private Material tempmaterial;
	public GameObject water1;
	public GameObject water2;
	public List <GameObject> Water = new List<GameObject>();
	public List <GameObject> Water2= new List<GameObject>();
	private float Leveldistance ;
	private float totallength ;
	private float boattemppos;
	private float boatcurrentpos;
	public bool nxtlevel = true;
	private int indexpos;
	private float tempboatcheckpoint;
	private float nxtlevelvalue;
	private int availObsCount; // obstacle count in current level
	public List<GameObject> CreationPoint = new List<GameObject>();
	public List<GameObject> TuitorialPatterns= new List<GameObject>();
	public List<GameObject> NaturalPatterns = new List<GameObject>();
	public List<GameObject> IcePatterns = new List<GameObject>();
	public List<GameObject> SandPatterns = new List<GameObject>();
	public Vector3 refPoint;
	public Vector3 nextcheckPoint;
	public int count;
	public Vector3 temprefpoint;
	public Vector3 tempnextcheckPoint;
	public bool randomlevel;
	public int Levelcount;
	public int templevelcount;
	public GameObject EndSceneraio ;
	public GameObject Tempendscenerio;
	public bool currentlevel= true;
	private BoatControling boatcontrolling;
	public Vector3 tempplayerboat;
	public Vector3 tempwater1pos;
	public Vector3 tempwater2pos;
	public float countdown;
	public float timer;
	public float countdowntime;
	public float counttime;
	public bool checkTime;
	public float elapsedtime;
	private float tempcounttime; //reset
	public float extratimeadded; //reset
	public GameObject levelclear_GO;
	public bool levelovercondition;
	
	// Use this for initialization
	void Start()
	{
		Water.Add (water1);
		Water.Add (water2);
		temprefpoint = refPoint;//reset
		tempnextcheckPoint = nextcheckPoint;//reset
		GoStart ();
	}
	
	
	public void GoStart()
	{
		// The component stays disabled, so Update does no work, until ObsFirstTimePlacement places
		// at least one segment and re-enables it.
		enabled = false;
		tempplayerboat = boat.transform.position;
		LevelChanging (Levelcount);
		boatcontrolling = boat.GetComponent<BoatControling>();
		tempwater1pos = Water [0].transform.position;
		tempwater2pos = Water [1].transform.position;
		boattemppos = boat.transform.position.z;
		totallength = water1.transform.localScale.z + water2.transform.localScale.z;
		templevelcount = Levelcount;
		tempboatcheckpoint = Leveldistance;
		refPoint = boat.transform.position;
		refPoint += 200* Vector3.forward;
		ObsFirstTimePlacement (boat.transform.position);
	}
	
	public void ObsFirstTimePlacement(Vector3 pos) 
	{
		// With Leveldistance 600 this gives 3; every segment placed below consumes one, and only
		// the remainder is later recycled by LevelCreation.
		availObsCount = Mathf.FloorToInt(Leveldistance / 200); //200 is the dummy scenario length
		refPoint.y = 0;
		pos.y = 0;
		AvailableSideEnvironment.Clear ();
		if (availObsCount == 0) 
		{
			return;
		}
		int counter = SideEnvironment.Count;
		while ( counter > 0 && availObsCount > 0 ) 
		{
			// Segments are laid in reverse list order at 100, 300 and 500 units past pos, so the
			// last list entry sits nearest the boat and enters AvailableSideEnvironment first.
			SideEnvironment [counter - 1].transform.position = pos + (200 * (SideEnvironment.Count - counter) + 100) * Vector3.forward ;
			AvailableSideEnvironment.Add (SideEnvironment [counter - 1].transform);
			counter--;
			availObsCount--;
		}
		enabled = true;
	}
	
	// Update is called once per frame
	void Update()
	{
		LevelCreation ();
		TimeManagement ();
	}
	
	public void LevelCreation ()
	{
		// Runs at most once per frame, when the boat crosses refPoint.z, and each branch pushes
		// refPoint ahead.
		if (boat.transform.position.z > refPoint.z)
		{
			if (availObsCount == 0) //last obstacle for that level
			{
				// A zero nextcheckPoint means no end is pending, and the lower branch schedules
				// one. Example with refPoint at z R: the end scene goes to R+500, refPoint to
				// R+400 and nextcheckPoint to R+500; when the boat passes R+400, this branch
				// finishes the level and lays new segments from R+700.
				if (!nextcheckPoint.Equals (Vector3.zero)) 
				{
					//level is completed
					nextcheckPoint = Vector3.zero;
					Levelcount+=1;
					templevelcount = Levelcount;
					// Shows the level-clear popup for 2 seconds with the number of the level just
					// finished; clearing levelovercondition limits it to once per setting of that
					// flag.
					if(Levelcount> 2 && levelovercondition)
					{
						GameObject LevelClear1 = Instantiate(levelclear_GO,levelclear_GO.transform.position,Quaternion.identity) as GameObject;
						GameObject.Find("LevelCount1").GetComponent<GUIText>().text=(Levelcount-1).ToString();
						GameObject.Find("LevelCountTop").GetComponent<GUIText>().text=(Levelcount-1).ToString();
						Destroy (LevelClear1,2);
						levelovercondition = false;
						if(SoundManager.SfxCondition){
							LevelClear1.audio.Play();
						}
					}
					if (Levelcount == 3){
						GameObject.Find("Collisioncheck").GetComponent<ObstaclesCollisions>().levelspeed = true;
					}
					if (Levelcount >= 5){
					currentlevel = false;
					randomlevel = true;
					print ("Countdown"+countdown+"Counttime"+counttime);
					// From level 5 on, each level gets 2 seconds less base time than the last,
					// plus the countdown left over, and the check below floors the base at 20.
					// Example: after level 4 sets 25, level 5 gets 23, level 6 gets 21 and level 7
					// gets 20.
					tempcounttime = tempcounttime-2f;
					counttime = tempcounttime+countdown;
				}
					
					if(tempcounttime <= 20f)
					{
						tempcounttime = 20f;
						counttime = countdown+tempcounttime;
					}
					
					if (Levelcount >= 6){
					GameObject.Find("Collisioncheck").GetComponent<ObstaclesCollisions>().levelspeed = false;
					}
					// These fixed cases run after the floor, so for levels 2 to 4 they overwrite
					// it; only level 2 ignores the remaining countdown.
					if (Levelcount == 2)
					{
						tempcounttime = 45;
						counttime = tempcounttime;
					}
					
					if (Levelcount == 3)
					{
						tempcounttime=32f;
						counttime = countdown+tempcounttime;
					}
					
					if (Levelcount == 4)
					{
						tempcounttime=25f;
						counttime = countdown+tempcounttime;
					}
					
					// Placement runs before LevelChanging, so it uses the Leveldistance left by
					// the previous level; each case sets 600.
					ObsFirstTimePlacement (refPoint + 200 * Vector3.forward);
					// nxtlevel must be true so that the chosen case swaps the active pattern
					// group.
					nxtlevel = true;
					if (currentlevel)
					{
						
						LevelChanging (Levelcount);
					}
					
					if (randomlevel)
					{
						// Random.Range with int bounds excludes the upper one, so levels from 5 on
						// reuse layout 2, 3 or 4.
						LevelChanging (Random.Range(2,5));
					}
					refPoint += 400  * Vector3.forward;
					GameObject cpPoint = new GameObject();
					cpPoint.name = "FinalPosCheckPoint";
					cpPoint.transform.position = refPoint;
					return; 
				}
				refPoint += 200 * Vector3.forward;
				EndSceneraio.transform.position = refPoint + 300 * Vector3.forward;
				refPoint += 200 * Vector3.forward;
				nextcheckPoint = refPoint + 100 * Vector3.forward; 
			} 
			else
			{
				refPoint += 200 * Vector3.forward;
				// Needs at least three available segments. The nearest one is moved 300 past the
				// new refPoint, given this level's random side material and rotated to the back of
				// the list.
				Transform t1 = AvailableSideEnvironment [0];
				Transform t2 = AvailableSideEnvironment [1];
				Transform t3 = AvailableSideEnvironment [2];
				t1.position = refPoint + 300 * Vector3.forward;
				GameObject SLeft = GameObject.Find (t1.name + "/Pattern/SideLeftside");
				GameObject SRight = GameObject.Find (t1.name + "/Pattern/SideRightside");
				SLeft.renderer.material = tempmaterial;
				SRight.renderer.material = tempmaterial;
				AvailableSideEnvironment.Clear ();
				AvailableSideEnvironment.Add (t2);
				AvailableSideEnvironment.Add (t3);
				AvailableSideEnvironment.Add (t1);
				availObsCount--;
			}
		}
		WaterRepeation ();
	}
	
	
	public void LevelChanging(int LevelCount)
	{
		switch (LevelCount) 
		{
		// Only level 1 positions its patterns unconditionally; levels 2 to 4 do so only when
		// nxtlevel is true, and any other number changes nothing.
		case 1 :
			count =0;
			foreach (GameObject t in TuitorialPatterns)
			{
				t.SetActiveRecursively(true);
			}
			foreach (GameObject t in NaturalPatterns)
			{
				t.SetActiveRecursively(false);
			}
			foreach (GameObject t in IcePatterns)
			{
				t.SetActiveRecursively(false);
			}
			foreach (GameObject t in SandPatterns)
			{
				t.SetActiveRecursively(false);
			}
			
			Leveldistance = 600;
			foreach (GameObject t in SideEnvironment)
			{
				GameObject SLeft = GameObject.Find (t.name + "/Pattern/SideLeftside");
				GameObject SRight = GameObject.Find (t.name + "/Pattern/SideRightside");
				GameObject Checkpoint = GameObject.Find(t.name+"/CreationPoints");
				// CreationPoint grows on every call, so indices 0 to 2 always point at the
				// creation points found on the first call.
				CreationPoint.Add(Checkpoint);
				// Side materials are taken in sequence, one per segment, starting at count: 0 for
				// levels 1 and 2, 3 for level 3 and 6 for level 4. With three segments, level 4
				// therefore needs at least 9 materials.
				SLeft.renderer.material = material[count];
				SRight.renderer.material = material[count];
				count ++;
			}
			// Int Random.Range(0,2) yields 0 or 1; levels 3 and 4 likewise pick 3 or 4 and 6 or 7,
			// used for recycled segments.
			tempmaterial = material[Random.Range(0,2)];// ForTuitorial
			
			TuitorialPatterns[0].transform.position = CreationPoint [0].transform.position;
			TuitorialPatterns[1].transform.position = CreationPoint [1].transform.position;
			TuitorialPatterns[2].transform.position = CreationPoint [2].transform.position;
			break;
			
		case 2 :
			if (nxtlevel)
			{
				foreach (GameObject t in TuitorialPatterns)
				{
					t.SetActiveRecursively(false);
				}
				foreach (GameObject t in NaturalPatterns)
				{
					t.SetActiveRecursively(true);
				}
				foreach (GameObject t in IcePatterns)
				{
					t.SetActiveRecursively(false);
				}
				foreach (GameObject t in SandPatterns)
				{
					t.SetActiveRecursively(false);
				}
				NaturalPatterns[0].transform.position = CreationPoint [0].transform.position;
				NaturalPatterns[1].transform.position = CreationPoint [1].transform.position;
				NaturalPatterns[2].transform.position = CreationPoint [2].transform.position;
			}
			count = 0;
			Leveldistance = 600;
			foreach (GameObject t in SideEnvironment)
			{
				GameObject SLeft = GameObject.Find (t.name + "/Pattern/SideLeftside");
				GameObject SRight = GameObject.Find (t.name + "/Pattern/SideRightside");
				GameObject Checkpoint = GameObject.Find(t.name+"/CreationPoints");
				CreationPoint.Add(Checkpoint);
				SLeft.renderer.material = material[count];
				SRight.renderer.material = material[count];
				count ++;
			}
			tempmaterial = material[Random.Range(0,2)];
			
			
			break;
			
		case 3 :
			if (nxtlevel)
			{
				foreach (GameObject t in TuitorialPatterns)
				{
					t.SetActiveRecursively(false);
				}
				foreach (GameObject t in NaturalPatterns)
				{
					t.SetActiveRecursively(false);
				}
				foreach (GameObject t in IcePatterns)
				{
					t.SetActiveRecursively(true);
				}
				foreach (GameObject t in SandPatterns)
				{
					t.SetActiveRecursively(false);
				}
				IcePatterns[0].transform.position = CreationPoint [0].transform.position;
				IcePatterns[1].transform.position = CreationPoint [1].transform.position;
				IcePatterns[2].transform.position = CreationPoint [2].transform.position;
			}
			count = 3;
			Leveldistance = 600;
			foreach (GameObject t in SideEnvironment)
			{
				GameObject SLeft = GameObject.Find (t.name + "/Pattern/SideLeftside");
				GameObject SRight = GameObject.Find (t.name + "/Pattern/SideRightside");
				GameObject Checkpoint = GameObject.Find(t.name+"/CreationPoints");
				CreationPoint.Add(Checkpoint);
				SLeft.renderer.material = material[count];
				SRight.renderer.material = material[count];
				count ++;
			}
			tempmaterial = material[Random.Range(3,5)];
			
			break;
			
		case 4 :
			if (nxtlevel)
			{
				foreach (GameObject t in TuitorialPatterns)
				{
					t.SetActiveRecursively(false);
				}
				foreach (GameObject t in NaturalPatterns)
				{
					t.SetActiveRecursively(false);
				}
				foreach (GameObject t in IcePatterns)
				{
					t.SetActiveRecursively(false);
				}
				foreach (GameObject t in SandPatterns)
				{
					t.SetActiveRecursively(true);
				}
				SandPatterns[0].transform.position = CreationPoint [0].transform.position;
				SandPatterns[1].transform.position = CreationPoint [1].transform.position;
				SandPatterns[2].transform.position = CreationPoint [2].transform.position;
			}
			count = 6;
			Leveldistance = 600;
			foreach (GameObject t in SideEnvironment)
			{
				GameObject SLeft = GameObject.Find (t.name + "/Pattern/SideLeftside");
				GameObject SRight = GameObject.Find (t.name + "/Pattern/SideRightside");
				GameObject Checkpoint = GameObject.Find(t.name+"/CreationPoints");
				CreationPoint.Add(Checkpoint);
				SLeft.renderer.material = material[count];
				SRight.renderer.material = material[count];
				count ++;
			}
			tempmaterial = material[Random.Range(6,8)];
			break;
		}
		
	}
	
	void WaterRepeation()
	{
		foreach (GameObject t in Water)
		{
			// A tile more than 260 behind the boat jumps ahead by its length times the tile count.
			// Example: two tiles of z scale 200 at 0 and 200; once the boat passes 260, the first
			// moves to 400.
			if (boat.transform.position.z > (t.transform.position.z + 260 ))
			{
				Vector3 waterpos = t.transform.position;
				waterpos.z += t.transform.localScale.z * Water.Count;
				t.transform.position = waterpos;
			}
		}
	}
	void WaterRepeation2()
	{
		foreach (GameObject t in Water2)
		{
			if (boat.transform.position.z > (t.transform.position.z + 30 ))
			{
				Vector3 waterpos = t.transform.position;
				// Same leapfrog with a 30-unit lag and a step of ten times the z scale per tile.
				waterpos.z += t.transform.localScale.z*10 * Water2.Count;
				t.transform.position = waterpos;
			}
		}
	}
	
	public void TimeManagement()
	{
		if (checkTime)
		{
			// Time.time minus timer is the time elapsed since timer. Example: counttime 45, timer
			// 10 and Time.time 25 give a countdown of 30; nothing here stops it going negative.
			countdowntime = Time.time - timer;
			countdown = counttime - countdowntime;
		}
	}
}
