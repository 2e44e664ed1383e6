/*
 * Fills in the text on the game over, pause and stats screens and keeps running lifetime totals.
 * Each frame, Update copies the distance, obstacles destroyed and time bonus from the boat, gun
 * and level manager components. Each screen has a flag. While the flag is true, the matching page
 * method runs every frame but does nothing until the screen's clone exists. In the first frame the
 * clone exists, the method writes the text and the flag is cleared, and the flag is set again only
 * once the clone is gone. So each page is filled once per appearance, and game over totals are
 * added once per game over.
 */
using UnityEngine;

public class StatsManager : MonoBehaviour {
	
	/// <summary>
	/// The capitalized fields hold the live values copied in Update; the lowercase fields further
	/// down are separate and feed the stats screen and the lifetime totals.
	/// </summary>
	public float DistanceCovered; 
	public float ObstaclesDestroyed;
	public float TimeBonus;
	public float levelcount;
	public float HighScore;
	
	private BoatControling boatcontrolling;
	private GunControlling guncontrolling;
	private LevelManager levelmanager;
	
	private GUIText DistanceCoveredText1;
	private GUIText DistanceCoveredText2;
	private GUIText DistanceCoveredShadowText;

	private GUIText ObstaclesDestroyedText1;
	private GUIText ObstaclesDestroyedText2;
	private GUIText ObstaclesDestroyedShadowText;
	
	
	private GUIText TimeBonusText1;	
	private GUIText TimeBonusText2;
	private GUIText TimeBonusShadowText;

	private GUIText HighScoreText1;
	private GUIText HighScoreText2;
	private GUIText HighScoreTextShadowText;

	private GUIText LevelClearedText1;	
	private GUIText LevelClearedText2;
	private GUIText LevelClearedShadowText;
	
	private GUIText LifeHighScoreText1;
	private GUIText LifeHighScoreText2;
	private GUIText LifeHighScoreTextShadowText;
	
	
	private GUIText LifeDistanceCoveredText1;
	private GUIText LifeDistanceCoveredText2;
	private GUIText LifeDistanceCoveredShadowText;
	
	private GUIText LifeObstaclesDestroyedText1;
	private GUIText LifeObstaclesDestroyedText2;
	private GUIText LifeObstaclesDestroyedShadowText;
	
	
	private GUIText LifeLevelClearedText1;	
	private GUIText LifeLevelClearedText2;
	private GUIText LifeLevelClearedShadowText;
	
	/// <summary>
	/// These are per-run values: StatsPage shows them and Gameovepage adds them into the life
	/// totals. temptotalscore keeps the last game over score for the stats screen.
	/// </summary>
	public float distancecovered;
	public float obstaclesdestroyed;
	public float levelcleared;
	public float temptotalscore;
	
	/// <summary>
	/// These sums grow at each game over and are never reset in this component.
	/// </summary>
	public float lifedistancecovered;
	public float lifeobstaclesdestroyed;
	public float lifelevelcleared;
	public float lifetotalscore;
	/// <summary>
	/// All three flags start true, so each page method is tried from the first frame.
	/// </summary>
	private bool stats = true;
	private bool gameover = true;
	private bool pause = true;
	
	
	void Start(){
		// Objects are looked up by name once; each must exist with its component at Start, or the
		// reads in Update fail.
		boatcontrolling = GameObject.Find ("PlayerBoat").GetComponent<BoatControling>();
		guncontrolling = GameObject.Find ("Guns").GetComponent<GunControlling>();
		levelmanager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
		
		// This offsets the inspector value by one, so the default 0 becomes -1; later code clamps
		// it back to 0.
		levelcleared = levelcleared - 1;
		
		
	}
	
	void Update () {
		
		// The distance is floored before it is stored, so 12.9 becomes 12.
		DistanceCovered = Mathf.FloorToInt(boatcontrolling.DistanceCovered);
		ObstaclesDestroyed = guncontrolling.obstaclesDestroyed;
		TimeBonus = levelmanager.extratimeadded;
		
		if(stats){
			StatsPage ();
			stats = false;
		}
		if(gameover){
			Gameovepage ();
			gameover = false;
		}
		if(pause){
			PausePage();
			pause = false;
		}
		
		// These checks run after the page calls, so a page filled this frame keeps its flag false
		// for as long as its screen stays up.
		if(GameObject.Find("StatsScreen(Clone)")==null){
			stats = true;
		}
		if(GameObject.Find("GameOverScreen(Clone)")==null){
			gameover = true;
		}
		if(GameObject.Find("PauseScreen(Clone)")==null){
			pause = true;
		}
		
		
	}
	public void Gameovepage(){
		
		if(GameObject.Find("GameOverScreen(Clone)")!=null){
		
			// Each unit of distance is worth 10 points, and each bonus unit and each destroyed
			// obstacle is worth 100. Example: a distance of 250, a bonus of 3 and 7 obstacles give
			// 2500 + 300 + 700 = 3500.
			HighScore  = Mathf.FloorToInt(DistanceCovered)* 10 + Mathf.FloorToInt(TimeBonus) * 100 + Mathf.FloorToInt(ObstaclesDestroyed)*100;

			// Each value goes into two text objects plus a shadow. These names must exist on the
			// screen, because a missing name makes Find return null and the GetComponent call
			// throw.
			DistanceCoveredText1 = GameObject.Find("Distance1").GetComponent<GUIText>();
			// The f0 format rounds to no decimal places.
			DistanceCoveredText1.text = DistanceCovered.ToString("f0");
			
			DistanceCoveredText2 = GameObject.Find("Distance2").GetComponent<GUIText>();
			DistanceCoveredText2.text = DistanceCovered.ToString("f0");
			
			DistanceCoveredShadowText = GameObject.Find("DistanceShadows").GetComponent<GUIText>();
			DistanceCoveredShadowText.text = DistanceCovered.ToString("f0");
			


			ObstaclesDestroyedText1 = GameObject.Find("ObstaclesDestroyed1").GetComponent<GUIText>();
			ObstaclesDestroyedText1.text = ObstaclesDestroyed.ToString("f0") ;
			
			ObstaclesDestroyedText2 = GameObject.Find("ObstaclesDestroyed2").GetComponent<GUIText>();
			ObstaclesDestroyedText2.text = ObstaclesDestroyed.ToString("f0") ;
			
			ObstaclesDestroyedShadowText = GameObject.Find("ObstaclesDestroyedShadows").GetComponent<GUIText>();
			ObstaclesDestroyedShadowText.text = ObstaclesDestroyed.ToString("f0") ;

			
			TimeBonusText1 = GameObject.Find("TimeBonus1").GetComponent<GUIText>();
			TimeBonusText1.text = TimeBonus.ToString("f0") ;
			
			TimeBonusText2 = GameObject.Find("TimeBonus2").GetComponent<GUIText>();
			TimeBonusText2.text = TimeBonus.ToString("f0") ;
			
			TimeBonusShadowText = GameObject.Find("TimeBonusShadows").GetComponent<GUIText>();
			TimeBonusShadowText.text = TimeBonus.ToString("f0") ;

			HighScoreText1 = GameObject.Find("TotaslScore1").GetComponent<GUIText>();
			HighScoreText1.text = HighScore.ToString("f0") ;
			
			HighScoreText2 = GameObject.Find("TotaslScore2").GetComponent<GUIText>();
			HighScoreText2.text = HighScore.ToString("f0") ;
			
			HighScoreTextShadowText = GameObject.Find("TotaslScoreShadows").GetComponent<GUIText>();
			HighScoreTextShadowText.text = HighScore.ToString("f0") ;
			temptotalscore = HighScore;
		
			
			
			// Apart from the score just computed, these sums add the lowercase per-run fields, not
			// the live values shown above.
			lifetotalscore = lifetotalscore + temptotalscore;
			lifedistancecovered = lifedistancecovered + distancecovered;
			lifeobstaclesdestroyed = lifeobstaclesdestroyed + obstaclesdestroyed;
			// levelcleared can still be -1 here because of the Start offset, so it is added first
			// and the sum is then clamped at 0; levelcleared itself is clamped right after.
			lifelevelcleared = lifelevelcleared + levelcleared;

			if(lifelevelcleared < 0)
			{
				lifelevelcleared = 0;
			}
			
			if(levelcleared < 0)
			{
				levelcleared = 0;
			}

	}
	}
	
	/// <summary>
	/// This shows only distance and obstacles, using the same text names as the game over screen.
	/// </summary>
	public void PausePage(){
			if(GameObject.Find("PauseScreen(Clone)")!=null)
			{
			DistanceCoveredText1 = GameObject.Find("Distance1").GetComponent<GUIText>();
			DistanceCoveredText1.text = DistanceCovered.ToString("f0");
			
			DistanceCoveredText2 = GameObject.Find("Distance2").GetComponent<GUIText>();
			DistanceCoveredText2.text = DistanceCovered.ToString("f0");
			
			DistanceCoveredShadowText = GameObject.Find("DistanceShadows").GetComponent<GUIText>();
			DistanceCoveredShadowText.text = DistanceCovered.ToString("f0");
			

			ObstaclesDestroyedText1 = GameObject.Find("ObstaclesDestroyed1").GetComponent<GUIText>();
			ObstaclesDestroyedText1.text = ObstaclesDestroyed.ToString("f0") ;
			
			ObstaclesDestroyedText2 = GameObject.Find("ObstaclesDestroyed2").GetComponent<GUIText>();
			ObstaclesDestroyedText2.text = ObstaclesDestroyed.ToString("f0") ;
			
			ObstaclesDestroyedShadowText = GameObject.Find("ObstaclesDestroyedShadows").GetComponent<GUIText>();
			ObstaclesDestroyedShadowText.text = ObstaclesDestroyed.ToString("f0") ;

			}
	}
		
		
		

	public void StatsPage(){
		// This screen uses its own text names, such as DistanceCovered1 rather than Distance1. It
		// shows per-run values, the last game over score and the lifetime sums, but never the live
		// values.
		if(GameObject.Find("StatsScreen(Clone)")!=null)
		{	
			// The clamp runs before display, so the -1 left by Start shows as 0.
			if(levelcleared < 0)
			{
				levelcleared = 0;
			}
			DistanceCoveredText1 = GameObject.Find("DistanceCovered1").GetComponent<GUIText>();
			DistanceCoveredText1.text = distancecovered.ToString("f0") ;
			
			DistanceCoveredText2 = GameObject.Find("DistanceCovered2").GetComponent<GUIText>();
			DistanceCoveredText2.text = distancecovered.ToString("f0") ;
			
			DistanceCoveredShadowText = GameObject.Find("DistanceCoveredShadow").GetComponent<GUIText>();
			DistanceCoveredShadowText.text = distancecovered.ToString("f0") ;

			ObstaclesDestroyedText1 = GameObject.Find("ObstaclesDestroyed1").GetComponent<GUIText>();
			ObstaclesDestroyedText1.text = obstaclesdestroyed.ToString("f0") ;
			
			ObstaclesDestroyedText2 = GameObject.Find("ObstaclesDestroyed2").GetComponent<GUIText>();
			ObstaclesDestroyedText2.text = obstaclesdestroyed.ToString("f0") ;
			
			ObstaclesDestroyedShadowText = GameObject.Find("ObstaclesDestroyedShadow").GetComponent<GUIText>();
			ObstaclesDestroyedShadowText.text = obstaclesdestroyed.ToString("f0") ;

			
			LevelClearedText1 = GameObject.Find("LevelCleared1").GetComponent<GUIText>();
			LevelClearedText1.text = levelcleared.ToString("f0") ;
			
			LevelClearedText2 = GameObject.Find("LevelCleared2").GetComponent<GUIText>();
			LevelClearedText2.text = levelcleared.ToString("f0") ;
			
			LevelClearedShadowText = GameObject.Find("LevelClearedShadow").GetComponent<GUIText>();
			LevelClearedShadowText.text = levelcleared.ToString("f0") ;

			HighScoreText1 = GameObject.Find("HighestScore1").GetComponent<GUIText>();
			print(HighScoreText1.name);
			HighScoreText1.text = temptotalscore.ToString("f0") ;
			
			HighScoreText2 = GameObject.Find("HighestScore2").GetComponent<GUIText>();
			HighScoreText2.text = temptotalscore.ToString("f0") ;
			
			HighScoreTextShadowText = GameObject.Find("HighestScoreShadow").GetComponent<GUIText>();
			HighScoreTextShadowText.text = temptotalscore.ToString("f0") ;
			
			LifeDistanceCoveredText1 = GameObject.Find("LifeDistanceCovered1").GetComponent<GUIText>();
			LifeDistanceCoveredText1.text = lifedistancecovered.ToString("f0") ;
			
			LifeDistanceCoveredText2 = GameObject.Find("LifeDistanceCovered2").GetComponent<GUIText>();
			LifeDistanceCoveredText2.text = lifedistancecovered.ToString("f0") ;
			
			LifeDistanceCoveredShadowText = GameObject.Find("LifeDistanceCoveredShadow").GetComponent<GUIText>();
			LifeDistanceCoveredShadowText.text = lifedistancecovered.ToString("f0") ;

			LifeObstaclesDestroyedText1 = GameObject.Find("LifeObstaclesDestroyed1").GetComponent<GUIText>();
			LifeObstaclesDestroyedText1.text = lifeobstaclesdestroyed.ToString("f0") ;
			
			LifeObstaclesDestroyedText2 = GameObject.Find("LifeObstaclesDestroyed2").GetComponent<GUIText>();
			LifeObstaclesDestroyedText2.text = lifeobstaclesdestroyed.ToString("f0") ;
			
			LifeObstaclesDestroyedShadowText = GameObject.Find("LifeObstaclesDestroyedShadow").GetComponent<GUIText>();
			LifeObstaclesDestroyedShadowText.text = lifeobstaclesdestroyed.ToString("f0") ;

			
			LifeLevelClearedText1 = GameObject.Find("LifeLevelCleared1").GetComponent<GUIText>();
			LifeLevelClearedText1.text = lifelevelcleared.ToString("f0") ;
			
			LifeLevelClearedText2 = GameObject.Find("LifeLevelCleared2").GetComponent<GUIText>();
			LifeLevelClearedText2.text = lifelevelcleared.ToString("f0") ;
			
			LifeLevelClearedShadowText = GameObject.Find("LifeLevelClearedShadow").GetComponent<GUIText>();
			LifeLevelClearedShadowText.text = lifelevelcleared.ToString("f0") ;

			LifeHighScoreText1 = GameObject.Find("LifeHighScore1").GetComponent<GUIText>();
			LifeHighScoreText1.text = lifetotalscore.ToString("f0") ;
			
			LifeHighScoreText2 = GameObject.Find("LifeHighScore2").GetComponent<GUIText>();
			LifeHighScoreText2.text = lifetotalscore.ToString("f0") ;
			
			LifeHighScoreTextShadowText = GameObject.Find("LifeHighScoreShadow").GetComponent<GUIText>();
			LifeHighScoreTextShadowText.text = lifetotalscore.ToString("f0") ;
			

		
	}
	}
}
