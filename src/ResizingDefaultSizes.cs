/*
 * Holds the reference resolution used for scaling, exposed through a lazily created singleton that
 * persists across scene loads.
 */
using UnityEngine;

public class ResizingDefaultSizes : MonoBehaviour {
	public float DefaultResolutionWidth = 735;
	public float DefaultResolutionHeight = 550;
	
	private static ResizingDefaultSizes instance = null;
	
	void Awake() {
		instance = this;
	}
	
	public static ResizingDefaultSizes Instance {
		get {
			// If no instance has awoken yet, a new persistent object is created to host one.
			if (instance == null) {
				GameObject go = new GameObject();
				instance = go.AddComponent<ResizingDefaultSizes>();
				go.name = "ResizingDefaultSizes";
				DontDestroyOnLoad(go);
			}
			return instance;
		}
	}
}
