/*
 * Awake reads the music and sound-effect choices from PlayerPrefs into static flags. If music is
 * on, it sets MenuBG on the main camera's AudioSource and calls audio.Play(); otherwise it stops
 * audio.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioClip MenuBG;
	public AudioClip GameBG;
	public AudioClip BoatstartSound;
	public AudioClip GlassBreak;
    public AudioClip LevelUp;
    public AudioClip TimeIndication;
    public static bool MusicCondition = true;
    public static bool SfxCondition = true;
	void Awake () {

		checksoundstatus();
	}
	
	public void checksoundstatus()
	{
        // Only the exact strings "MusicOn" and "SFXOn" turn a flag on; an unset key reads as empty
        // and turns it off.
        if (PlayerPrefs.GetString("boatMusic") == "MusicOn") {
            MusicCondition = true;
        }
        else{
            MusicCondition = false;
        }
        if (PlayerPrefs.GetString("BoatSFX") == "SFXOn")
        {
            SfxCondition = true;
        }
        else
        {
            SfxCondition = false;
        }
        if (MusicCondition == true)
        {
            Camera.main.GetComponent<AudioSource>().clip = MenuBG;
            audio.Play();
        }
        else
        {
            audio.Stop();
        }
	
	}
}
