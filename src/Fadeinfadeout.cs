using UnityEngine;
using System.Collections;

/// <summary>
/// Fades a GUITexture's alpha at 0.4 per second.
/// </summary>
public class Fadeinfadeout : MonoBehaviour {

    GUITexture texture;
    float fadeSpeed;
    float fadeDir;
    float alpha = 1;

    void Start() {
        texture = this.gameObject.GetComponent<GUITexture>();
    }
	
    void Update() {
        StartCoroutine(AnimateTexture(.5f));
        // Alpha falls until it reaches exactly 0, which Clamp01 makes reachable. It then rises
        // only until it passes 0.5, so it cycles between 0 and about 0.5.
        if (alpha > .5f) {
            FadeIn();

        }

        else {
            if (alpha == 0) {
                FadeOut();
            }
        }

    }

    void FadeIn() {
        fadeDir = -1;
        fadeSpeed = .4f;

    }

    void FadeOut() {
        fadeDir = 1;
        fadeSpeed = .4f;

    }

    IEnumerator AnimateTexture(float time) {

        // wait for few seconds
        yield return new WaitForSeconds(time);


        // alpha is decided for fadein or fadeout
        alpha += fadeDir * fadeSpeed * Time.deltaTime;

        // clamp value is decided
        alpha = Mathf.Clamp01(alpha);

        // get texture color then modifythe color for lerping action
        Color tempcolor = texture.color;

        // fade texture alpha is lerped within few seconds
        tempcolor.a = alpha;
        texture.color = tempcolor;
    }

}
