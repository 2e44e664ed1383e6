using UnityEngine;

public class CameraFollow : MonoBehaviour {
    public Transform target; // Target for following camera
    public float distance = 10f; // Camera distance from target
    public float height = 5f; // Camera height in distance
    public float heightDamping = 2f; // Height damping for camera
    public float rotationDamping = 3f; // Rotation Damping for camera
	

    /// <summary>
    /// This runs in LateUpdate so the target has already moved this frame before the camera
    /// follows.
    /// </summary>
    void LateUpdate() {

        // Checks the position of target is not present then it will not perform below mentioned process.
        if (!target) {
            return;
        }

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        // Add damping
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        // Add height damping
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera 
        transform.position = target.position;
        // The camera sits distance units behind the target along the damped heading, ignoring the
        // target's pitch.
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        Vector3 temp = transform.position;
        temp.y = currentHeight;

        // series of transform changes
        transform.position = temp;

        // Always face towards the object
        transform.LookAt(target);

    }

}
