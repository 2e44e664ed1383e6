using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Fires raycasts through the crosshair, deactivates tagged obstacles and counts them, and shows
/// the muzzle flash on frames a shot was fired.
/// </summary>
public class GunControlling : MonoBehaviour {

    public float range = 500.0f; // Range of bullets.
    public float force = 10.0f; // Force of the gun.applied while shooting
    public int  clips = 10; // total clips are 10.
    public float fireRate; // total firerate of gun.
    public float damage = 5.0f; // Damage applied by gun.
    public float bulletsPerClip; // Total bullets a clip contains.
    public float reloadTime = 0.5f; // Reload time of the gun.
    private float m_LastFrameShot = -1f; // Frame rate of gun fire.
    public List<Renderer> muzzleFlash = new List<Renderer>(); // Particle effects while shooting.
    public bool checkbullet = true; // Check for bullets left. If bullet is less than 1, gun won't fire anymore.
    public int bulletsLeft; // Total bullets left.
    public int obstaclesDestroyed; // Total obstacles cleared.

    private ParticleEmitter hitParticles; // Particle emmitter for hit partciles.
    private float nextFireTime; // Fire rate check.
    private Crosshair crosshair; // Crosshair script.
    public GameObject waterfire; // Water fire object.
    public GameObject explosion; // Explosion object.

	// Use this for initialization
	void Start () {
        // Ammo carries over through PlayerPrefs. A missing key gives 0, and then Fire does
        // nothing.
        bulletsLeft = PlayerPrefs.GetInt("BoatRemainingBullets");
        print("Bullets remining" + bulletsLeft);
        // Get Crosshair handle.
        crosshair = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Crosshair>();
	}

    /// <summary>
    /// Lates the update is called once per frame.
    /// Muzzleflash is checked here.
    /// </summary>
    void LateUpdate() {
        foreach (Renderer r in muzzleFlash) {
            if (r) {
                // The muzzle flash shows only on the frame of the latest shot, with a random roll
                // of up to one radian.
                if (m_LastFrameShot == Time.frameCount) {
                    r.transform.localRotation = Quaternion.AxisAngle(Vector3.right, Random.value);
                    r.enabled = true;

                }
                else {
                    r.enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Fire method.
    /// Shooting is performed here.
    /// </summary>
    public void Fire() {

        if (bulletsLeft == 0) {
            return;
        }

        // Increment fire time.
        if (Time.time - fireRate > nextFireTime) {
            nextFireTime = Time.time - Time.deltaTime;
        }

        // Keep firing until we used up the fire time.
        while (nextFireTime < Time.time && bulletsLeft != 0) {

            FireOneShot();

            // Sound effect for fire is played here.
            if (SoundManager.SfxCondition) {
                audio.Play();
            }
            nextFireTime += fireRate;
        }

    }

    /// <summary>
    /// Fires one shot.
    /// Raycast is checked here.
    /// </summary>
    void FireOneShot() {
        // Take the crosshair position on the screen.
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(crosshair.firepos);

        if (Physics.Raycast(ray, out hit, range)) {
            {
                // Destroy wooden barrels.
                if (hit.collider.tag == "Wood") {
                    GameObject DestroyedObject = hit.collider.gameObject;
                    // Hit obstacles are deactivated rather than destroyed, so they can be
                    // reactivated later.
                    DestroyedObject.SetActiveRecursively(false);
                    obstaclesDestroyed++;
                    GameObject exp = Instantiate(explosion, hit.collider.transform.position, Quaternion.identity) as GameObject;

                    // Play explosion sfx.
                    if (SoundManager.SfxCondition) {
                        exp.GetComponent<AudioSource>().Play();
                    }

                    // The explosion object removes itself after 3 seconds.
                    Destroy(exp, 3);
                }

                // Destroy plain barrel, Wooden boat and Wooden box.
                if (hit.collider.tag == "Woodenbarrel" || hit.collider.tag == "Woodenbox"  || hit.collider.tag == "Woodenboat") {

                    GameObject DestroyedObject = hit.collider.gameObject;
                    DestroyedObject.SetActiveRecursively(false);
                    obstaclesDestroyed++;
                    GameObject exp = Instantiate(explosion, hit.collider.transform.position, Quaternion.identity) as GameObject;

                    // Play explosion sfx.
                    if (SoundManager.SfxCondition) {
                        exp.GetComponent<AudioSource>().Play();
                    }

                    Destroy(exp, 3);
                }

                if (hit.collider.tag == "water") {

                    // Fire effect when water is hit.
                    Instantiate(waterfire, hit.point, Quaternion.identity);
                }
                

            }

        }

        // Bullet fired.
        bulletsLeft--;

        // The recorded frame drives the muzzle flash in LateUpdate.
        m_LastFrameShot = Time.frameCount;
        enabled = true;

        //Bool check for bullets fired 
        if (bulletsLeft > 1) {
            checkbullet = true;
        }

        if (bulletsLeft == 0) {
            checkbullet = false;
        }

    }

    /// <summary>
    /// Reload this instance.
    /// Reload is called after total bullets are fired.
    /// </summary>
    void Reload() {
        
        // This refills only while clips remain, with bulletsPerClip rounded down.
        if (clips > 0) {
            clips--;
            bulletsLeft =  Mathf.FloorToInt( bulletsPerClip);
        }
    }

    /// <summary>
    /// Reloads the destroyable barrel after few seconds.
    /// </summary>
    /// <returns>The object.</returns>
    /// <param name="DestroyedObject">Destroyed object.</param>
    /// <param name="time">Time.</param>
    IEnumerator ActivateObject(GameObject DestroyedObject,float time) {
        // Waits time seconds, then reactivates the object and its children.
        yield return new WaitForSeconds(time);
        DestroyedObject.SetActiveRecursively(true);
    }
}
