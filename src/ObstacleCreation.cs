/*
 * Spawns obstacle prefabs at the given points and steps through the obstacle sets by difficulty.
 * Start takes the first set and places prefab i at point i, so that set needs at least as many
 * prefabs as there are points. Each spawned object takes its point's parent as its own parent.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ObstacleInfo
{
	public string name;
	public GameObject [] obstaclePrefab;
	public float levelDuration;
}

public class ObstacleCreation : MonoBehaviour {

public ObstacleInfo[] obstacleInfo;
public Transform[] twoInitPoints;
public ObstacleInfo currentSets;
private float levelStartTime;
public int difficultyIndex;
private GameObject tempobj;

private int index;
public mode currentMode;
public enum mode
{
	EASY,
	MEDIUM,
	HARD
}
// Use this for initialization
void Start ()
{
	currentSets = obstacleInfo[0];
	levelStartTime = Time.time;
		
	for (int i = 0; i < twoInitPoints.Length; i++)
	{
	CreateObstacles(twoInitPoints[i]);	
	index++;
	}
}	

	public void CreateObstacles (Transform creationPoint)
	{
		
		GameObject o = (GameObject)Instantiate(currentSets.obstaclePrefab[index], creationPoint.position, currentSets.obstaclePrefab[index].transform.rotation);
		o.transform.parent = creationPoint.parent;
	}
	
	public void RandomCreateObstacles(Transform creationPoint)
	{
		
		int tempindex = Random.Range(0,currentSets.obstaclePrefab.Length) ;
		GameObject o = (GameObject)Instantiate(currentSets.obstaclePrefab[tempindex], creationPoint.position, currentSets.obstaclePrefab[tempindex].transform.rotation);
		o.transform.parent = creationPoint.parent;
		
	}
	
public void changeDifficulty ()
{
		// The set applied here is the one picked on the previous call. The index then moves one
		// step while the mode climbs from EASY to MEDIUM to HARD; once HARD or the last set is
		// reached, a random index is drawn instead. Example: at index 0 in EASY, this applies set
		// 0, becomes MEDIUM and moves to index 1.
		currentSets = obstacleInfo[difficultyIndex];
		if(difficultyIndex < obstacleInfo.Length-1 && currentMode != mode.HARD){
			if(currentMode == mode.EASY){
			currentMode = mode.MEDIUM;
			
			} 
			else if (currentMode == mode.MEDIUM){
			currentMode = mode.HARD;
			}
			difficultyIndex++;
		}
		else{
			difficultyIndex = Random.Range(0,obstacleInfo.Length);
		}
		

}	
	
	IEnumerator GiveDelay(float time)
	{
		yield return new WaitForSeconds(time);
		tempobj.SetActiveRecursively (true);
	}
}
