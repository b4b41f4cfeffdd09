/*
 * Flies along the facing set at launch and casts a short ray each frame. On striking a collider
 * whose tag is listed, it may spawn a hit effect, plays an impact sound, damages any ZombieInfo on
 * that collider and destroys itself. It is also destroyed once it is more than distanceMax from
 * its spawn point.
 */
using UnityEngine;
using System;

public class Bullet : MonoBehaviour
{
    public float rayLength = 2f;  
    public int damage = 50;
    public float forceHit = 1000f;

    public GameObject[] particleHits;
    public string[] hitTags;
    public AudioClip[] impact;

    Rigidbody rig;

    public float distanceMax;
    private Vector3 distanceStart;

    void Awake() {		
        rig = GetComponent<Rigidbody>();			
    }
    // Use this for initialization
    void Start()
    {
        GC.Collect();
        Resources.UnloadUnusedAssets();
        distanceStart = transform.position;
    }

    // Update is called once per frame
    void Update()
    {		
        RayShoot();
        if(Vector3.Distance(distanceStart,transform.position)> distanceMax){			
            Destroy(gameObject);
        }
    }

    private void HitTarget(Collider collider) {		
        if(collider.GetComponent<ZombieInfo>()){						
            collider.GetComponent<ZombieInfo>().ApplyDamage(damage);
        }
        Destroy(gameObject);
    }

    private void ParticleHitted(RaycastHit hit) {
        int objUsing = 0;
        // The effect and sound are used only when hitTags and particleHits pair up one to one;
        // otherwise nothing is spawned or played. The first matching tag picks the prefab, and
        // index 0 is the fallback.
        if(particleHits.Length > 0 && hitTags.Length == particleHits.Length) {
            for(int i=0;i<hitTags.Length;i++) {
                if(hit.collider.CompareTag(hitTags[i])) {
                    objUsing = i;
                    break;
                }
            }
            if(GameData.instance.Game_Setting.bBlood) {
                GameObject GO = Instantiate(particleHits[objUsing],hit.point,Quaternion.identity);
                Destroy(GO,2f);
            }
            NGUITools.PlaySound(impact[UnityEngine.Random.Range(0,impact.Length)]);
        }       
    }

    private void RayShoot() {
        RaycastHit hit;
        if(Physics.Raycast(transform.position,transform.forward,out hit,rayLength) && hit.collider) {
            // Each matching entry triggers a hit, and Destroy takes effect only at the end of the
            // frame, so a tag listed twice damages and plays sound twice.
            foreach (string tag in hitTags) {
                if (hit.collider.CompareTag(tag))
                {
                    ParticleHitted(hit);
                    HitTarget(hit.collider);
                }
            }               
        }
    }

}
