/*
 * Turns player input into boat steering and gun fire each frame, choosing the input scheme once in
 * Start: iPhone and Android use touch and tilt, and every other platform uses the PC branch. A
 * press fires only when it lands outside pauserect and the gun's checkbullet is true.
 */
using UnityEngine;

public class InputManaging : MonoBehaviour 
{
	enum PlatForm
	{
		PC,
		IOS ,
		Android,
		WEB,
		Flash
	};
	
	PlatForm platForm;
	private BoatControling boatcontrolling;
	private GunControlling guncontrolling;
	public GameObject PlayerBoat;
	private float width;
	private float height;
	public Texture fire;
	Rect rect;
	public Rect pauserect;
	
	// Use this for initialization
	void Start () 
	{
		platForm = PlatForm.PC;
		if( Application.platform == RuntimePlatform.IPhonePlayer )
			platForm = PlatForm.IOS;
		
		if (Application.platform == RuntimePlatform.Android)
			platForm = PlatForm.Android;
		
		
		boatcontrolling = PlayerBoat.GetComponent("BoatControling") as BoatControling;
		// Requires an object tagged Guns with a GunControlling component; the PC branch separately
		// finds the object named Guns for its audio.
		guncontrolling = GameObject.FindGameObjectWithTag("Guns").GetComponent<GunControlling>();
		width = Screen.width;
		height = Screen.height;
	}
	
	// Update is called once per frame
	void Update () 
	{
		switch (platForm)
		{
		case PlatForm.PC:
			rect = new Rect((Screen.width/2)+400, (Screen.height/2-(height/10)-100)-(fire.height/2), (fire.width/2), (fire.height/2));
			if (Input.GetMouseButton(0) && !CheckInsideRect(pauserect))
			{
					if(guncontrolling.checkbullet){
						guncontrolling.Fire();
					}
					else{
						// With no bullet available on PC, a click plays the audio on the first
						// child of Guns instead of firing.
						if(SoundManager.SfxCondition)
							GameObject.Find("Guns").transform.GetChild(0).GetComponent<AudioSource>().audio.Play();
					}
			}
			
			rect = new Rect (0, (Screen.height+180), 300, 200);
			if (Input.GetAxis("Horizontal") != 0)
			{
				boatcontrolling.BoatRotation( Input.GetAxis("Horizontal"));
			}
			
		break;
		
		case PlatForm.IOS:
			if (Input.GetMouseButton(0) && !CheckInsideRect(pauserect))
			{
				if(guncontrolling.checkbullet){
					guncontrolling.Fire();
				}
			}
			
			// Tilt along the device's x axis steers the boat every frame, even when the tilt is
			// near zero.
			boatcontrolling.BoatRotation( Input.acceleration.x);
			break;
			
		case PlatForm.Android:
		if (Input.GetMouseButton(0) && !CheckInsideRect(pauserect))
		{
			if(guncontrolling.checkbullet){
				guncontrolling.Fire();
			}
		}
		
		boatcontrolling.BoatRotation( Input.acceleration.x);
		break;
			
		}
	}
	
	void OnGUI()
	{
		
	}
	
	
	private Rect ResolutionHelper(Rect rect) 
	{
		float height = Screen.height / 320f;
		float width = Screen.width / 480f;
		return new Rect(
			rect.x * width, rect.y * height,
			rect.width * width, rect.height * height);
	}
	
	bool CheckInsideRect(Rect rectToCheck)
	{
       // Pay Attention: The (0, 0) point of case GUI is the left-top of the screen with Y axis points downside (opposite with reality ) .
       // So we need to transform the "position" of Touch Point from Reality to GUI.
		rectToCheck.y = Screen.height - rectToCheck.y - rectToCheck.height;
		return rectToCheck.Contains(Input.mousePosition);
	}
	
}
