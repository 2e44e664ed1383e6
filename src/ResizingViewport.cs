using UnityEngine;

[RequireComponent(typeof(Camera))]
public class ResizingViewport : MonoBehaviour {

    public static ResizingViewport instance;

    private Rect tempRect = new Rect();
    public float ratio;
    bool isTooWide;

    // Use this for initialization
    void Start() {
        instance = this;

        // Ratio is the smaller of the width and height scale factors, so the default-size area
        // always fits. For example, 1470x550 gives 2 by width but 1 by height, so 1 is used.
        ratio = Screen.width / ResizingDefaultSizes.Instance.DefaultResolutionWidth;
        if (ratio > Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight) {
            // It's too wide, use height which is smaller
            ratio = Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight;
            isTooWide = true;
        }
    }

    void Awake() {

    }

    // Update is called once per frame
    void Update() {

        //Viewport needs to be updated each Frame because it is never 100% if the target device will rotate the screen...

        // Update Ratio, because the screen size could have changed

        ratio = Screen.width / ResizingDefaultSizes.Instance.DefaultResolutionWidth;
        if (ratio > Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight) {
            // It's too wide, use height which is smaller
            ratio = Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight;
            isTooWide = true;
        }
        else
            isTooWide = false;

        // Update Rectangle
        // Landscape
        if (isTooWide && tempRect.width != ResizingDefaultSizes.Instance.DefaultResolutionWidth * ratio / Screen.width) {
            ratio = Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight;
            tempRect.width = ResizingDefaultSizes.Instance.DefaultResolutionWidth * ratio / Screen.width;
            tempRect.height = 1;
            tempRect.x = (1 - tempRect.width) / 2;
            tempRect.y = 0;
        }
        // Portrait
        else if (!isTooWide && tempRect.height != ResizingDefaultSizes.Instance.DefaultResolutionHeight * (ratio / Screen.height)) {
            ratio = Screen.width / ResizingDefaultSizes.Instance.DefaultResolutionWidth;
            tempRect.width = 1;
            tempRect.height = ResizingDefaultSizes.Instance.DefaultResolutionHeight * ratio / Screen.height;
            tempRect.x = 0;
            tempRect.y = (1 - tempRect.height) / 2;
        }

        // The camera rect is assigned only when it changes, so it is not reset every frame.
        if (camera.rect != tempRect)
            camera.rect = tempRect;


    }
}
