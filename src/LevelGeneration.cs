/*
 * Fades the screen in and out and switches which set of level patterns is active behind the fade.
 * When another script calls fadeOut, the overlay's alpha rises. Once Update sees the overlay fully
 * opaque, it moves the player boat back to its start y and to its start z minus 10, then calls
 * fadeIn, which clears the fade and picks the next level. Levels 1 to 4 play in order; after that,
 * one of levels 2, 3 or 4 is chosen at random each time.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelGeneration : MonoBehaviour
{
	/// <summary>
	/// Stays true while levels go in order; fadeIn clears it once Levelcount reaches 5, at the same
	/// moment randomlevel is set.
	/// </summary>
	private bool currentlevel = true;
	public List<GameObject> SideEnvironment = new List<GameObject>();
	
	public List<GameObject> TuitorialPatterns = new List<GameObject>();
	public List<GameObject> NaturalPatterns = new List<GameObject>();
	public List<GameObject> IcePatterns = new List<GameObject>();
	public List<GameObject> SandPatterns = new List<GameObject>();
	
	public Texture2D fadeOutTexture;
	public float fadeSpeed;
	public float alpha;
	public float fadeDir;
	public GameObject Playerboat;
	public Vector3 tempplayerboat;
	
	private bool randomlevel;
	/// <summary>
	/// GUI.depth takes the floor of this value, and a lower depth draws over other GUI, so -1000
	/// keeps the overlay on top.
	/// </summary>
	public float drawDepth = -1000f;
	private int Levelcount = 1;
	public Material[] material;
	private int materialcount;
	
	void Start ()
	{
		// The start position is kept so that each level change can put the boat back at the same y
		// and z.
		tempplayerboat = Playerboat.transform.position;
		LevelChanging (Levelcount);
	}
	
	void Update ()
	{
		// A fadeDir of 1 darkens the screen and -1 clears it, and the clamp stops alpha at 0 or 1.
		// Example: at fadeSpeed 0.4, a full fade takes 2.5 seconds.
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01 (alpha);
		// This runs only in the frame alpha reaches 1, because fadeIn turns fadeDir negative and
		// the next frame drops alpha below 1. The boat's x is kept.
		if (alpha == 1) {
			Playerboat.transform.position = new Vector3 (Playerboat.transform.position.x, tempplayerboat.y, tempplayerboat.z - 10);
			fadeIn ();
		}
		
	}
	
	void OnGUI ()
	{
		Color c = GUI.color;
		c.a = alpha;
		GUI.color = c;
		GUI.depth = Mathf.FloorToInt (drawDepth);
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeOutTexture);
	}

	public void fadeIn ()
	{
		fadeDir = -1f;
		fadeSpeed = 0.3f;
		// The count rises before the check, so the fifth fade never loads level 5. Instead it
		// switches to random mode and calls Random.Range(2,5), which gives 2, 3 or 4 because the
		// integer upper bound is excluded.
		Levelcount++;
		print(Levelcount);
		if(Levelcount >= 5)
		{
			currentlevel = false;
			randomlevel = true;
		}
		if(currentlevel)
		{
			
			LevelChanging(Levelcount);
		}
		if(randomlevel){
			LevelChanging(Random.Range(2,5));
		}
	}


	public void fadeOut ()
	{
		fadeDir = 1f;
		fadeSpeed = 0.4f;
	}
	

	public void LevelChanging (int LevelCount)
	{	
		// Each case turns one pattern list on and the other three off. It then gives each
		// SideEnvironment entry's two sides one material, taking the next array slot per entry and
		// starting at slot 0, 0, 3 or 6. With three entries, level 3 uses slots 3 to 5. Values
		// outside 1 to 4 change nothing.
		switch (LevelCount) {
		case 1:
			

				materialcount = 0;
				foreach (GameObject Pattern in TuitorialPatterns) {
						
					Pattern.SetActiveRecursively (true);
				}
				

				foreach (GameObject Pattern in NaturalPatterns) {
			
					Pattern.SetActiveRecursively (false);
				}
			

				foreach (GameObject Pattern in IcePatterns) {
			
					Pattern.SetActiveRecursively (false);
				}
			

				foreach (GameObject Pattern in SandPatterns) {
			
					Pattern.SetActiveRecursively (false);
				}
			
			foreach(GameObject pattern in SideEnvironment){
					// GameObject.Find returns only active objects, so both sides must exist and be
					// active at this path, and material needs at least the start slot plus
					// SideEnvironment.Count entries.
					GameObject tempLeftside = GameObject.Find(pattern.name + "/Pattern/SideLeftside");
					GameObject tempRightside = GameObject.Find(pattern.name + "/Pattern/SideRightside");
					tempLeftside.renderer.material = material[materialcount];
					tempRightside.renderer.material = material[materialcount];
				
					materialcount++;
			}
			
				break;

		case 2:
				materialcount = 0;
			foreach (GameObject Pattern in TuitorialPatterns) {			
					Pattern.SetActiveRecursively (false);
			}
				foreach (GameObject Pattern in NaturalPatterns) {			
					Pattern.SetActiveRecursively (true);
				}
				foreach (GameObject Pattern in IcePatterns) {			
					Pattern.SetActiveRecursively (false);
				}
				foreach (GameObject Pattern in SandPatterns) {			
					Pattern.SetActiveRecursively (false);
				}
				foreach(GameObject pattern in SideEnvironment){
					GameObject tempLeftside = GameObject.Find(pattern.name + "/Pattern/SideLeftside");
					GameObject tempRightside = GameObject.Find(pattern.name + "/Pattern/SideRightside");
					tempLeftside.renderer.material = material[materialcount];
					tempRightside.renderer.material = material[materialcount];
				
					materialcount++;
				}

				break;
		case 3:
				materialcount = 3;

			foreach (GameObject Pattern in TuitorialPatterns) {			
					Pattern.SetActiveRecursively (false);
				}
			foreach (GameObject Pattern in NaturalPatterns) {			
					Pattern.SetActiveRecursively (false);
				}
			foreach (GameObject Pattern in IcePatterns) {			
					Pattern.SetActiveRecursively (true);
				}
			foreach (GameObject Pattern in SandPatterns) {			
					Pattern.SetActiveRecursively (false);
				}
			foreach(GameObject pattern in SideEnvironment){
					GameObject tempLeftside = GameObject.Find(pattern.name + "/Pattern/SideLeftside");
					GameObject tempRightside = GameObject.Find(pattern.name + "/Pattern/SideRightside");
					tempLeftside.renderer.material = material[materialcount];
					tempRightside.renderer.material = material[materialcount];
				
					materialcount++;
				}

				break;
				
		case 4:
				materialcount = 6;
			foreach (GameObject Pattern in TuitorialPatterns) {			
					Pattern.SetActiveRecursively (false);
				}
			foreach (GameObject Pattern in NaturalPatterns) {			
					Pattern.SetActiveRecursively (false);
				}
			foreach (GameObject Pattern in IcePatterns) {			
					Pattern.SetActiveRecursively (false);
				}
			foreach (GameObject Pattern in SandPatterns) {			
					Pattern.SetActiveRecursively (true);
				}
			
				foreach(GameObject pattern in SideEnvironment){
					GameObject tempLeftside = GameObject.Find(pattern.name + "/Pattern/SideLeftside");
					GameObject tempRightside = GameObject.Find(pattern.name + "/Pattern/SideRightside");
					tempLeftside.renderer.material = material[materialcount];
					tempRightside.renderer.material = material[materialcount];
				
					materialcount++;
				}

				break;
		
		}

		
		
	}
	
	
	
	
}
