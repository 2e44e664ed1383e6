/*
 * Measures frame rate: Update counts frames and, once more than updateInterval real seconds pass,
 * sets fps to frames per elapsed second, which OnGUI draws with two decimals.
 */
using UnityEngine;

public class FPS : MonoBehaviour  {
	
	float lastInterval;
	
	int frames = 0;
	
	public float fps;
	
	public float updateInterval = 0.5f;
	
	void Start()
	{
		Application.targetFrameRate = 60;
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}
			
	void OnGUI()
	{
		GUI.depth = -1000;
		GUI.color = Color.black;
		GUILayout.Label(fps.ToString("f2"));
	}
	
	void Update()
	{
		++frames;
		
		float timeNow = Time.realtimeSinceStartup;
		
		if( timeNow > lastInterval + updateInterval)
		{
			// For example, 31 frames over 0.52 seconds gives about 59.62.
			fps = frames /(timeNow - lastInterval);
			frames = 0;
			lastInterval = timeNow;
		}
	}

}
