/*
 * Explosive projectile: on trigger contact with anything not tagged Player, it spawns a blast
 * effect, plays a sound, damages each Enemy-tagged collider carrying ZombieInfo within radius, and
 * destroys itself.
 */
using UnityEngine;

public class Missile : MonoBehaviour {
    public GameObject particleBomb;
    public AudioClip[] explode;
    public float radius = 100f;
    public int damage = 200;

    void Start() {
        // Damage grows by 50 per rocket level above 1, so level 3 gives 200 + 2 * 50 = 300.
        damage +=  (GameData.instance.levelRocket-1)*50;        
    }

    // Update is called once per frame
    void Update() {

    }

    void OnTriggerEnter(Collider Other) {
        if(Other.tag != "Player") {
            Vector3 explodePos = transform.position;
            Collider[] hitItem = Physics.OverlapSphere(explodePos,radius);
            Instantiate(particleBomb,transform.position,Quaternion.identity);
            NGUITools.PlaySound(explode[UnityEngine.Random.Range(0,explode.Length)],1f);
            foreach(Collider item in hitItem) {
                if(item.tag == "Enemy" && item.GetComponent<ZombieInfo>()) {
                    item.GetComponent<ZombieInfo>().ApplyDamage(damage);
                }
            }
            Destroy(gameObject);
        }
    }
}
