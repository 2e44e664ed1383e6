using UnityEngine;


public class Floater : MonoBehaviour {

    public float waterLevel; // Height of water influence
    public float floatHeight; // Floating height
    public Vector3 buoyancyCentreOffset; // Buoyancy offset from the centre of the object.
    public float bounceDamp; // Bounce damping for the object

    void FixedUpdate() {
        // Find actual position of the object in the world
        Vector3 actionPoint = transform.position + transform.TransformDirection(buoyancyCentreOffset);

        // Calculate point of water
        float waveHeight = 1.0f - (actionPoint.y - waterLevel) / floatHeight;

        // apply force when wave height is greater than zero.
        if (waveHeight > 0) {
            // Damping is done and gravity is adjustedled for action point
            Vector3 upLift = -Physics.gravity * (waveHeight - rigidbody.velocity.y * bounceDamp);
            rigidbody.AddForceAtPosition(upLift, actionPoint);
        }


    }
}
