/*
 * Holds player health, clamps it to 0..MaxHealth and derives a health-bar length; Update reapplies
 * AdjustHealth(0) every frame so the clamp and bar follow direct edits.
 */
using UnityEngine;

public class HealthManaging : MonoBehaviour 
{
	public float HealthbarLength;	
	public float Maxlength;
	public int MaxHealth= 100, CurrentHealth = 100;
	bool show = true;
	// Use this for initialization
	void Start () 
	{
		HealthbarLength = Screen.width/2;
	}
	
	// Update is called once per frame
	void Update () 
	{ 
		AdjustHealth(0);
		if (CurrentHealth == 0)
		{
			show = false;
		}
	}
	
	
	public void AdjustHealth(int adj)
	{
		CurrentHealth += adj;
		
		if (CurrentHealth <0)
			CurrentHealth = 0;
		
		if (CurrentHealth > MaxHealth)
			CurrentHealth = MaxHealth;
		
		if(MaxHealth <1)
			MaxHealth = 1;
		
		// Example: width 960, health 50 of 100 gives 320 × 0.5 − 13 = 147.
		HealthbarLength = ((Screen.width/3) * ((float)CurrentHealth /MaxHealth)) - 13f;
		Maxlength = (Screen.width/3);
	}
	
}
