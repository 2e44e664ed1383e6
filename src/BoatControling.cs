using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drives the player boat forward with acceleration, keeps it within the lane limits and tracks
/// distance from its starting z.
/// </summary>
public class BoatControling : MonoBehaviour {
    public float Requiredspeed;                     // Speed required to controll boat in forward direction.
    public float accelerationRate;                  // Acceleration rate.
    public float maxSpeed;                          // Maximum speed.
    public float minSpeed;                          // Minimum speed.
    public float boatrotationspeed;                 // Boat rotation speed.
    public bool Checkside;                          // Bool for intrenal side checks.
    private bool boatstart = true;                  // Bool to check if boat has started.
    public bool enginesound = true;                 // Bool to playbackound enginesound.
    public float currentPos;                        // Current boat position on z-axis.
    public float DistanceCovered;                   // Distance covered by boat.
    public float tempspeed;                         // Temporary speed.
    public LevelManager levelmanager;               // Level manager script for level checks.
    public List<Transform> Guns = new List<Transform>();  // List of all guns.

    // Use this for initialization
    void Start() {
        GameObject.Find("Collisioncheck").GetComponent<ObstaclesCollisions>().applyselectedtexture();
        // The boat starts at minimum speed and accelerates from there.
        Requiredspeed = minSpeed;
        // The starting z is the zero point for DistanceCovered.
        currentPos = this.transform.position.z;

    }

    // Update is called once per frame
    void Update() {
        // Boat moves.
        BoatMove();
        tempspeed = maxSpeed;
        //Checks for outboundaries
        if (transform.position.x > 5.5f) {
            Vector3 temp = transform.position;
            temp.x = 5.5f;
            transform.position = temp;
          
            Vector3 temp1 = transform.eulerAngles;
				temp1.y = Mathf.LerpAngle(transform.eulerAngles.y, 0f, Time.deltaTime);
            transform.eulerAngles = temp1;
        }

        if (transform.position.x < -5F) {
            Vector3 temp2 = transform.position;
            temp2.x = -5f;
            transform.position = temp2;

            Vector3 temp3 = transform.eulerAngles;
            temp3.y = Mathf.LerpAngle(transform.eulerAngles.y, 0f, Time.deltaTime);
            transform.eulerAngles = temp3;
        }

        // When Checkside is set, the tighter limits of -3.5..3.8 also apply.
        if (Checkside) {
         
            if (transform.position.x > 3.8f) {
                Vector3 temp4 = transform.position;
                temp4.x = 3.8f;
                transform.position = temp4;

                Vector3 temp5 = transform.eulerAngles;
                temp5.y = Mathf.LerpAngle(transform.eulerAngles.y, 0, Time.deltaTime);
                transform.eulerAngles = temp5;
            }
            if (transform.position.x < -3.5F) {
                Vector3 temp6 = transform.position;
                temp6.x = -3.5f;
                transform.position = temp6;

                Vector3 temp7 = transform.eulerAngles;
                temp7.y = Mathf.LerpAngle(transform.eulerAngles.y, 0f, Time.deltaTime);
                transform.eulerAngles = temp7;
            }
        }

        // Distance counts only from level 2 on, and it freezes once the collision checker's
        // distance flag is set.
        if (levelmanager.Levelcount >= 2) {
            if (!GameObject.Find("Collisioncheck").GetComponent<ObstaclesCollisions>().distance) {
                DistanceCovered = this.transform.position.z - currentPos;
            }

        }

    }

    ///////////////////////////////////////////////////////////////
    // Boat Control Section.
    ///////////////////////////////////////////////////////////////

    /// <summary>
    /// Boats forward movement.
    /// </summary>
    void BoatMove() {

        // accelerationRate is added once per frame, not per second. Speed is then capped at
        // maxSpeed.
        Requiredspeed += accelerationRate;

        if (Requiredspeed > maxSpeed) {
            Requiredspeed = maxSpeed;
        }

        transform.Translate(Vector3.forward * Requiredspeed * Time.deltaTime);

    }

    /// <summary>
    /// Boats Y movement.
    /// </summary>
    /// <param name="boatrotationvalue">Boatrotationvalue.</param>
    public void BoatRotation(float boatrotationvalue) {

        transform.Rotate(0, boatrotationvalue * boatrotationspeed * Time.deltaTime, 0);
    }

    /// <summary>
    /// Guns rotation.
    /// </summary>
    /// <param name="gunValue">GunValue.</param>
    /// <param name="mousesensitivity">Mousesensitivity.</param>
    public void GunRotation(float gunValue, float mousesensitivity) {

        foreach (Transform Gun in Guns) {

            Vector3 position = Gun.transform.position;
            Vector3 axis = Gun.transform.right;
            // Each gun pitches about its own right axis, so all guns tilt up or down together.
            float angle = gunValue * mousesensitivity * Time.deltaTime;
            Gun.transform.RotateAround(position, axis, angle);
        }
    }

    /// <summary>
    /// Start if any collision occur.
    /// </summary>
    /// <param name="other">Collision object.</param>
    void OnCollisionEnter(Collision other) {
        if (other.collider.tag == "Rocks") {
            // Hitting rocks drops the speed to 5, and it then ramps up again by accelerationRate
            // each frame.
            Requiredspeed = 5;
        }
    }
}
