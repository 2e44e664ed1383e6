/*
 * Destroys its own game object duration seconds after Start runs.
 */
using UnityEngine;

public class AutoDestruct1 : MonoBehaviour {
    public float duration;
    void Start() {
        DestructObject(duration);
    }

    void DestructObject(float time) {

        Destroy(this.gameObject, time);

    }
}
