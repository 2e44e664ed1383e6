/*
 * Shows a basic hint and three tips one at a time, then removes itself. Start hides all four.
 * After waits of 0.3, 2, 5, 7 and 8 seconds, it shows Basic, tip1, tip2 and tip3 in turn and
 * finally destroys its object, at 0.3, 2.3, 7.3, 14.3 and 22.3 seconds from the start.
 */
using UnityEngine;
using System.Collections;

public class Tuitorial : MonoBehaviour
{
	
	public GameObject Basic;
	public GameObject tip1;
	public GameObject tip2;
	public GameObject tip3;
	private bool showtip = true;
	
	void Start ()
	{
		Activate ();
	}
	
	void Update ()
	{
		// A new coroutine starts every frame, but showtip is cleared before the first wait, so
		// only the first one runs the sequence and the later ones end at once.
		StartCoroutine (ChangeTips (0.3f, 2, 5, 7, 8));
	
				
		
	}
	
	void Activate ()
	{
		Basic.SetActiveRecursively (false);
		tip1.SetActiveRecursively (false);
		tip2.SetActiveRecursively (false);
		tip3.SetActiveRecursively (false);
	
	}
	
	IEnumerator ChangeTips (float time1, float time2, float time3, float time4, float time5)
	{
		if (showtip) {
			showtip = false;
			
			yield return new WaitForSeconds(time1);
			Basic.SetActiveRecursively (true);
			tip1.SetActiveRecursively (false);
			tip2.SetActiveRecursively (false);
			tip3.SetActiveRecursively (false);
			
			yield return new WaitForSeconds(time2);
			Basic.SetActiveRecursively (false);
			tip1.SetActiveRecursively (true);
			tip2.SetActiveRecursively (false);
			tip3.SetActiveRecursively (false);
	
			yield return new WaitForSeconds(time3);
			Basic.SetActiveRecursively (false);
			tip1.SetActiveRecursively (false);
			tip2.SetActiveRecursively (true);
			tip3.SetActiveRecursively (false);
		
		
			yield return new WaitForSeconds(time4);
			Basic.SetActiveRecursively (false);
			tip1.SetActiveRecursively (false);
			tip2.SetActiveRecursively (false);
			tip3.SetActiveRecursively (true);

			yield return new WaitForSeconds(time5);
			Destroy (this.gameObject);
		}
	}
}
