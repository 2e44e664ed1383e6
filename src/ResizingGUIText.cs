/*
 * Each frame, scales the GUIText pixel offset by ResizingViewport's ratio, using the offset read
 * at Start as the base.
 */
using UnityEngine;

[RequireComponent(typeof(GUIText))]
public class ResizingGUIText : MonoBehaviour {
    private GUIText myText;

    // Percentage Offset based on default Resolution	
    public float pi_X, pi_Y, pi_Width, pi_Height;

    private Vector2 tempRect = new Vector2();

    void Start() {
        myText = gameObject.guiText;

        // Init default Values
        pi_X = myText.pixelOffset.x;
        pi_Y = myText.pixelOffset.y;
    }


    void Update() {
        // Update Rectangle
        tempRect.x = pi_X * ResizingViewport.instance.ratio;
        tempRect.y = pi_Y * ResizingViewport.instance.ratio;

        // The offset is assigned only when it changes.
        if (myText.pixelOffset != tempRect)
            myText.pixelOffset = tempRect;
    }
}
