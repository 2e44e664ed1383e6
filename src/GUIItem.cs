using UnityEngine;

/// <summary>
/// A button on a screen. A click hands it to the screen's GUIItemsManager while that screen's
/// ScreenManager takes input.
/// </summary>
public class GUIItem : MonoBehaviour
{
	void OnMouseUpAsButton()
	{
		for(Transform t = transform; t != null; t = t.parent)
		{
			GUIItemsManager manager = t.GetComponent<GUIItemsManager>();
			if(manager != null)
			{
				if(manager.TakesInput)
				{
					manager.OnSelectedEvent(this);
				}
				return;
			}
		}
	}
}
