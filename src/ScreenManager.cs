using UnityEngine;

/// <summary>
/// Shows one screen prefab at a time, loaded by name and placed under this object. Its screens'
/// items take clicks only while input is enabled.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	public delegate void SubScreenDelegate(GUIItem item);

	public string defaultScreen;
	public AudioClip buttonClick;
	public SubScreenDelegate subScreenDelegate;
	private GameObject currentScreen;
	private bool inputDisabled;

	void Start()
	{
		if(!string.IsNullOrEmpty(defaultScreen))
		{
			LoadScreen(defaultScreen);
		}
	}

	/// <summary>
	/// The shown screen is destroyed at the end of the frame, so it can still be found until then.
	/// </summary>
	public void LoadScreen(string screenName)
	{
		Destroy(currentScreen);
		currentScreen = Instantiate(Resources.Load(screenName)) as GameObject;
		currentScreen.transform.parent = transform;
	}

	public void DisableInput()
	{
		inputDisabled = true;
	}

	public void EnableInput()
	{
		inputDisabled = false;
	}

	public bool TakesInput
	{
		get { return !inputDisabled; }
	}

	/// <summary>
	/// Removes this manager with its screen; a second call does nothing more.
	/// </summary>
	public void closeScreenManager()
	{
		Destroy(gameObject);
	}
}
