/*
 * Shows a loading screen that starts with both objects hidden and sets LoadText once to one of the
 * first three LoadingTextures. Then, 3 seconds after an Update, it hides Loading and shows
 * TaptoStart.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadingScreen : MonoBehaviour 
{
	public GameObject Loading;			
	public GameObject TaptoStart;	
	public List<Texture2D> LoadingTextures = new List<Texture2D>();
	private bool showtap;
	private bool showloading =true;
	
	// Use this for initialization
	void Start () 
	{
		Loading.SetActiveRecursively(false);
		TaptoStart.SetActiveRecursively(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (showloading)
		{
			GameObject.Find("LoadText").GetComponent<GUITexture>().texture = LoadingTextures[Random.Range(0,3)];
			showloading = false ;
		}
		// Runs every frame, so a new 3-second wait starts each frame.
		StartCoroutine(ActivateButton(3f));
	}
	
	IEnumerator ActivateButton(float time)
	{
		yield return new WaitForSeconds(time);
		Loading.SetActiveRecursively(false);
		TaptoStart.SetActiveRecursively(true);
	}
}
