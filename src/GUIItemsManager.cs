using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public enum eGUI_ITEMS_MANAGER_STATE
{
	Entering,
	Settled
}

/// <summary>
/// The base of every screen: finds the screen's manager and items, runs the entry transition, and
/// keeps the tab buttons in the order they were set.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	private const float EntryTime = 0.3f;
	protected eGUI_ITEMS_MANAGER_STATE meState = eGUI_ITEMS_MANAGER_STATE.Entering;
	protected ScreenManager _screenManager;
	private GUIItem[] items = new GUIItem[0];
	private List<GUIItem> tabButtons = new List<GUIItem>();

	protected void Init()
	{
		_screenManager = transform.parent != null ? transform.parent.GetComponent<ScreenManager>() : null;
		items = GetComponentsInChildren<GUIItem>(true);
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		StartCoroutine(EntryTransition());
	}

	IEnumerator EntryTransition()
	{
		yield return new WaitForSeconds(EntryTime);
		meState = eGUI_ITEMS_MANAGER_STATE.Settled;
		OnEntryAnimationCompleted();
	}

	public bool TakesInput
	{
		get { return _screenManager != null && _screenManager.TakesInput; }
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}

	public virtual void OnEntryAnimationCompleted()
	{
	}

	/// <summary>
	/// Takes the screen's own item of that name, or else the active one found by name, such as an
	/// item of the screen that this one is replacing.
	/// </summary>
	public void setAsTabButton(string itemName)
	{
		foreach(GUIItem item in items)
		{
			if(item.name == itemName)
			{
				tabButtons.Add(item);
				return;
			}
		}
		tabButtons.Add(GameObject.Find(itemName).GetComponent<GUIItem>());
	}

	/// <summary>
	/// An active tab is shown highlighted, an inactive one plain.
	/// </summary>
	public void setTabButtonActive(int index, bool active)
	{
		tabButtons[index].GetComponent<GUITexture>().color = active ? Color.white : new Color(.5f, .5f, .5f, .5f);
	}
}
