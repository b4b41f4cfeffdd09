/*
 * Fires bursts of bullet prefabs with sound and a brief flash, counts down a magazine and refills
 * it one round at a time, and also throws grenades and fires missiles from launch points found by
 * name. Shoot starts timed ReleaseBullet coroutines, FixedUpdate reopens firing and hides the
 * flash, and emptying the magazine starts Reload.
 */
using UnityEngine;
using System;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class WeaponLauncher : MonoBehaviour {
    public static WeaponLauncher get;

    public int flashSize = 1;
    public GameObject bulletObj;    
    public float fireRate = 0.1f;    
    public GameObject muzzlePosition;
    public GameObject flash;

    /// <summary>
    /// Holds the last shot time plus fireRate; FixedUpdate's check adds fireRate again, so firing
    /// reopens two intervals after a shot, 0.2 s at the default 0.1.
    /// </summary>
    float nextFireTime;
    /// <summary>
    /// Fixed steps left before the flash is hidden; each round sets it to 1, so the flash lasts
    /// about two fixed steps.
    /// </summary>
    int timeFlash;

    public int MaxBullet = 30;
    public int totalBullet = 30;
    public float reloadRate = 0.2f;
    public AudioClip[] soundGun;
    public AudioClip soundReload;
    private AudioSource audioSource;
    public bool ammoIn = true;
    public bool reloading;

    // Use this for initialization
    void Start() {
        if(GetComponent<AudioSource>()) {
            audioSource = GetComponent<AudioSource>();
        }
        
        nextFireTime = 0;
        // Launch points are looked up once by GameObject name; any not found stay null.
        grenadePosition = GameObject.Find(GR_POSITION);

        missilePosition = new GameObject[3];
        missilePosition[0] = GameObject.Find(M_L_POSITION);
        missilePosition[1] = GameObject.Find(M_C_POSITION);
        missilePosition[2] = GameObject.Find(M_R_POSITION);

        get = this;
    }

    // Update is called once per frame
    void FixedUpdate() {
        if(!ammoIn) {
            if(Time.time > nextFireTime + fireRate) {
                ammoIn = true;
                // String-based StopCoroutine halts only coroutines started with the string
                // overload, as Shoot does, so all pending ReleaseBullet rounds on this component
                // stop.
                StopCoroutine("ReleaseBullet");
            }
        }
        if(flash) {
            if(timeFlash > 0) {
                timeFlash--;
            } else {
                flash.GetComponent<Renderer>().enabled = false;
                if(flash.GetComponent<Light>()) {
                    flash.GetComponent<Light>().enabled = false;
                }
            }
        }
    }

    void Update() {

    }

    public int forceShoot;
    public int numBullet;
    public void Shoot() {
        if(!reloading && ammoIn) {
            ammoIn = false;
            nextFireTime = Time.time;
            // A burst fires numBullet rounds, or only what is left if fewer remain. Rounds are
            // spaced 0.15 s apart, so 3 rounds leave at 0, 0.15 and 0.3 s. Rounds still pending
            // when firing reopens are dropped.
            if(totalBullet >= numBullet) {
                for(int i=0; i<numBullet; i++) {
                    StartCoroutine("ReleaseBullet", i * 0.15f);
                }
            } else {
                for(int i=0; i<totalBullet; i++) {
                    StartCoroutine("ReleaseBullet", i * 0.15f);
                }
            }
            nextFireTime += fireRate;
        }
    }

    IEnumerator ReleaseBullet(float time = 0) {
        yield return new WaitForSeconds(time);

        //echo sound
        if(soundGun.Length > 0) {
            NGUITools.PlaySound(soundGun[UnityEngine.Random.Range(0,soundGun.Length)],1f);
        }
        Vector3 positionout = transform.position;
        if(muzzlePosition) {
            positionout = muzzlePosition.transform.position;
        }
        // Bullets fly along the launcher's facing at release time; a prefab without a Rigidbody is
        // spawned but not pushed.
        Vector3 direction = transform.TransformDirection(Vector3.forward);
        Quaternion rotate = transform.rotation;
        if(bulletObj) {
            GameObject bullet = Instantiate(bulletObj,positionout,rotate);
            if(bullet.GetComponent<Rigidbody>()) {
                bullet.GetComponent<Rigidbody>().AddForce(direction*forceShoot);
            }
        }

        timeFlash = 1;
        if(flash) {
            flash.GetComponent<Renderer>().enabled = true;
            if(flash.GetComponent<Light>()) {
                flash.GetComponent<Light>().enabled = true;
            }
            // The x scale comes from an integer range divided by 100; y and z copy the x scale
            // held before this line.
            flash.transform.localScale = new Vector3(UnityEngine.Random.Range(flashSize/2,flashSize)/100f,flash.transform.localScale.x,flash.transform.localScale.x);
            flash.transform.Rotate(Vector3.forward,UnityEngine.Random.Range(0,360));           
        }

        totalBullet--;
        if(totalBullet <= 0 && !reloading) {
            reloading = true;
            Reload();
        }
    }

    public void ForceReload() {
        if(!reloading && totalBullet < MaxBullet && ammoIn) {
            Debug.Log("reload");
            reloading = true;
            Reload();
        }        
    }

    private void Reload() {
        // ReloadBullet waits at least a frame, so the count MaxBullet - totalBullet stays fixed
        // through the loop; an empty magazine of 30 at 0.2 s gets its last round 5.8 s later.
        for(int i=0; i<(MaxBullet - totalBullet); i++) {
            StartCoroutine(ReloadBullet(i * reloadRate));
        }
    }

    IEnumerator ReloadBullet(float time) {
        yield return new WaitForSeconds(time);
        totalBullet++;
        NGUITools.PlaySound(soundReload,1f);
        // Only the round that reaches MaxBullet clears reloading, and the count is clamped there.
        if(totalBullet >= MaxBullet) {
            totalBullet = MaxBullet;
            reloading = false;
        }
    }

    #region grenade

    public int forceThrow = 1200;
    private const string GR_POSITION = "AHL";
    public GameObject grenade;
    private GameObject grenadePosition;

    public void Throw() {
        Vector3 pos = Vector3.zero;
        Quaternion rotate = transform.rotation;
        if(grenadePosition) {
            pos = grenadePosition.transform.position;
        }
        if(grenade) {
            GameObject bullet = Instantiate(grenade,pos,rotate);
            if(bullet.GetComponent<Rigidbody>()) {
                // Force is along the world forward axis, not the launcher's facing; a missing
                // launch point spawns the grenade at the world origin.
                bullet.GetComponent<Rigidbody>().AddForce(Vector3.forward*forceThrow);
            }
        }
    }
    #endregion

    #region missile

    public int forceMissile = 4000;   
    private const string M_L_POSITION = "AML";
    private const string M_C_POSITION = "AMC";
    private const string M_R_POSITION = "AMR";
    public GameObject missile;
    private GameObject[] missilePosition;

    public void ShootMissile() {
        Vector3 pos = Vector3.zero;
        Quaternion rotate = transform.rotation;
        // When missile is set, one missile fires per entry, three in all; a missing point reuses
        // the last found position and rotation, or the world origin and launcher rotation if none
        // was found yet.
        foreach(GameObject pos2 in missilePosition) {
            if(pos2) {
                pos = pos2.transform.position;
                if(missile) {
                    rotate = missile.transform.rotation;
                }
            }
            if(missile) {
                GameObject bullet = Instantiate(missile,pos,rotate);
                if(bullet.GetComponent<Rigidbody>()) {
                    bullet.GetComponent<Rigidbody>().AddForce(Vector3.forward*forceMissile);
                }
            }
        }
    }
    #endregion
}
