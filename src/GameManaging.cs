/*
 * Shows a full-screen title texture with a Start Game button. Pressing the button enables the
 * boat, health, crosshair and input components, which Start finds by object name. The title screen
 * is then replaced by a Restart Game button that reloads scene index 0.
 */
using UnityEngine;

public class GameManaging : MonoBehaviour {
   private bool startbutton = true;
   private bool restartbutton;

   // Script section.
   private BoatControling boatcontrolling;
   private HealthManaging healthmanaging;
   private Crosshair crosshair;
   private InputManaging inputmanaging;

   // Screen width and height.
   private float width;
   private float height;

   // Sprite section
   public Texture UI;
	
	void Start () {
        Application.targetFrameRate = 60;
        // Each of these four objects must exist under this exact name, or GetComponent is called
        // on a null reference.
        boatcontrolling = GameObject.Find("PlayerBoat").GetComponent<BoatControling>();
        healthmanaging = GameObject.Find("HealthManager").GetComponent<HealthManaging>();
        crosshair = GameObject.Find("Main Camera").GetComponent<Crosshair>();
        inputmanaging = GameObject.Find("InputHandler").GetComponent<InputManaging>();
        width = Screen.width;
        height = Screen.height;
	
	}
	
	/// <summary>
	/// GUI is called here.
	/// </summary>
	void OnGUI() {

        // Start button.
        if (startbutton) {
           // width and height are captured once in Start, so the backdrop keeps the screen size
           // from startup.
           GUI.DrawTexture(new Rect(0, 0, width, height), UI, ScaleMode.StretchToFill);
			if(GUI.Button(new Rect(Screen.width/2-70,(Screen.height/2-290),160,50),"Start Game")) {
               
                // Gameplay scripts are enabled here.
                boatcontrolling.enabled = true;
                healthmanaging.enabled = true;
                crosshair.enabled = true;
                inputmanaging.enabled = true;
                restartbutton = true;
                // Clearing this flag hides the title screen and start button from the next OnGUI
                // pass on.
                startbutton =false;

            }

        }

        // Restart button.
        if (restartbutton) {
            
            if (GUI.Button(new Rect(20, 20, 200, 100), "Restart Game")) {

                    // Reloading the scene creates new instances, so startbutton starts true again
                    // and restartbutton false.
                    Application.LoadLevel(0);
            }
        }
    }
}
