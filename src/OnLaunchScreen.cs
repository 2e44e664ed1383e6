using UnityEngine;

public class OnLaunchScreen : GUIItemsManager {

	// Use this for initialization
	void Start () {
		print("launchScreen");
		// Init runs first, so the main menu loads only after this screen has set itself up.
		Init();
		_screenManager.LoadScreen("Mainmenu");
	
	}
}
