/*
 * Pulses the object's x and y scale between a larger and a smaller target around its starting
 * scale, beginning one second in. Start disables the component so that Update waits, while the
 * coroutine still runs and enables it again.
 */
using UnityEngine;
using System.Collections;

public class Zooming : MonoBehaviour {
	

	private Vector3 targetValue;
	private Vector3 currentValue;
	private float speed = 0.1f;
	
	void Start () {

		currentValue = transform.localScale;
		enabled = false;
		StartCoroutine(StartAction(1f));

	}
	
	void Update () {
	transform.localScale = new Vector3(Mathf.MoveTowards(transform.localScale.x,targetValue.x,speed*Time.deltaTime),Mathf.MoveTowards(transform.localScale.y,targetValue.y,speed*Time.deltaTime),transform.localScale.z);
		// Only x is checked here; MoveTowards lands exactly on its target, so the equality holds.
		// Example: a starting x of 1.7 swings between 1.8 and 1.5.
		if(transform.localScale.x == targetValue.x){
			if(targetValue.x  > currentValue.x){
			   ZoomOut();
			}
		else {
			   ZoomIn();
			}
		}

	}
	
	void ZoomIn(){
		targetValue = currentValue + new Vector3(currentValue.x/17,currentValue.y/7.5f,currentValue.z);
	}
	
	void ZoomOut(){
		targetValue = currentValue - new Vector3(currentValue.x/8.5f,currentValue.y/3.75f,currentValue.z);
	}
	
	IEnumerator StartAction(float time){
		yield return new WaitForSeconds(time);
		enabled = true;
		ZoomIn();
	}
}
