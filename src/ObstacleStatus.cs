/*
 * Destroys this obstacle once its z falls more than 5 units behind the z of the object named
 * objectToCheck, which Start finds by name.
 */
using UnityEngine;

public class ObstacleStatus : MonoBehaviour {

public Transform mainCamera; 
private Transform myTransform;
public static ObstacleStatus insatnce;
public string objectToCheck;
	
	void Start () {
		mainCamera = GameObject.Find(objectToCheck).transform;
		myTransform = transform;
	}
	
	void Update () {
		if(myTransform.position.z < mainCamera.position.z-5)
		{
			Destroy(this.gameObject);
		}
	}
	
	public void DeleteObject()
	{
		Destroy(this.gameObject);
	}

}
