/*
 * Each frame shows, in the Distance GUIText, how far the boat has moved along z since Start,
 * rounded; start z 10 and current z 135.6 show "126".
 */
using UnityEngine;

public class ScoreManaging : MonoBehaviour 
{
	public GameObject			Boat;	
	private float 				currentPos = 0;
	private float 				DistanceCovered = 0;
	private ObstaclesCollisions	obstaclescollision;
	void Start () 
	{
		obstaclescollision = GameObject.Find("Collisioncheck").GetComponent<ObstaclesCollisions>();
		
		currentPos = Boat.transform.position.z;	
	}
	
	void Update () 
	{
		DistanceCovered = Boat.transform.position.z - currentPos;
		
		GUIText  distance = GameObject.Find("Distance").GetComponent<GUIText>();
		if(distance != null)
		{
			distance.text = DistanceCovered.ToString("f0");
		}
	}
	
	void OnGUI()
	{
	}
}
