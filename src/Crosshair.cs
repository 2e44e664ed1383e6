/*
 * Draws a crosshair texture on screen near Target's projected screen position. It stores the
 * crosshair's centre, in bottom-up screen coordinates, in firepos, where a ray can be cast from
 * it.
 */
using UnityEngine;

public class Crosshair : MonoBehaviour {

    public GameObject Target;
    public Texture CrosshairTexture;
    public float width;
    public float height;

    private float screenWidth;
    private float screenHeight;
    private Vector2 posCutOff = Vector2.zero;

    public Rect position;
    public Vector3 firepos;

 
    void Start() {
        screenWidth = Screen.width;
        screenHeight = Screen.height;
        // The vertical offset scales with screen height: 250 pixels on a 570-pixel-high screen.
        posCutOff = new Vector2(-15, 250 * screenHeight / 570);
        position = new Rect((Screen.width - width) / 2, (Screen.height - height) / 2, width, height);
        firepos = new Vector3(position.center.x, Screen.height - position.center.y, Camera.main.nearClipPlane);
    }

    void OnGUI() {
        screenWidth = Screen.width;
        screenHeight = Screen.height;

        Vector3 v3Pos = Camera.main.WorldToScreenPoint(Target.transform.position);
        // GUI space has y pointing down and WorldToScreenPoint has y pointing up, so y is flipped.
        // posCutOff moves the rect 15 left and posCutOff.y up.
        position = new Rect(v3Pos.x + posCutOff.x, screenHeight - (v3Pos.y + posCutOff.y), width, height);
        // This flips y back so firepos is in the bottom-up coordinates that ScreenPointToRay
        // expects.
        firepos = new Vector3(position.center.x, screenHeight - position.center.y, Camera.main.nearClipPlane);
        GUI.DrawTexture(position, CrosshairTexture);
    }
}
