/*
 * Drives one zombie as a small state machine. Update picks the action from the distance to the
 * player and the player's health, FixedUpdate turns the action into a per-step movement and
 * animator values, and damage from bullets and missiles runs through ApplyDamage to the HP bar and
 * death. In most states the movement includes the player's speed, so zombies drift toward negative
 * z; past limitZ they are removed and, if alive, counted as passed.
 */
using UnityEngine;
using System;

public class ZombieInfo : MonoBehaviour {
	public enum eTypeAction{
		Idle,
		Walk,
		Run,
		Die,
		Eat,
        Attack
	};
    public GameObject objHp;
    public Material matHP;
	public bool isShowHP;
	public eTypeAction typeAction;
    public Vector3 direction;
	[Range(0f,1f)]public float speed;
    public int hp = 1;
    public float maxHp = 1.0f;
    public int damage;
    Rigidbody rig;
    Animator anim;
    public bool death;
	private bool eat;
    private bool runToEat;
    private bool runToPlayer;
    private bool runToAttack;
    
    public float limitZ = -20.0f;
    private PlayerInfo playerInfo;
    private GameObject playerObj;

    public GameObject coinObj;
    public AudioClip[] sound;

    void Start() {
        typeAction = eTypeAction.Walk;
		direction = new Vector3(0,0,-PlayerInfo.get.speed);
        rig = GetComponent<Rigidbody>();
        anim = transform.GetComponent<Animator>();
        float randomTime = UnityEngine.Random.Range(0.0f,1.0f);
        anim.Play("Ground",-1,randomTime);
		anim.SetFloat("Speed", speed, 0, Time.deltaTime);
        playerObj = GameObject.FindGameObjectWithTag("Player");

        InitProgBarHP();
    }

    #region state zombie
    // Update is called once per frame
    void FixedUpdate() {
		switch(typeAction){
			case eTypeAction.Idle:
				direction = new Vector3(0,0,-PlayerInfo.get.speed);
				speed = 0.0f;
				anim.SetFloat("Speed", speed, 0, Time.deltaTime);
				break;
			case eTypeAction.Walk:
				// This uses speed from before it is reset to 0.5, so a walking zombie approaches
				// 0.5 * 0.66 = 0.33 units/s faster than the player's speed.
				direction = new Vector3(0,0,-PlayerInfo.get.speed - speed * 0.66f);
				speed = 0.5f; 
				anim.SetFloat("Speed", speed, 0, Time.deltaTime);
				break;
			case eTypeAction.Run:
                if(PlayerInfo.get.hp > 0){
                direction = new Vector3(0,0,-PlayerInfo.get.speed - speed * 3.0f);
                }else{
                // Once the player is dead, the zombie turns toward the player object and moves 5
                // units/s along its own facing.
                transform.LookAt(playerObj.transform.position);
                direction = transform.forward * 5.0f;
                }
				// Eases 10% toward 1 per fixed step: 0.5 becomes 0.55, then 0.595, up to 3 units/s
				// of extra approach.
				speed = Mathf.Lerp(speed,1.0f,0.1f);
				anim.SetFloat("Speed", speed, 0, Time.deltaTime);
                break;
			case eTypeAction.Die:
				direction = new Vector3(0,0,-PlayerInfo.get.speed);
				break;
			case eTypeAction.Eat:
				direction = new Vector3(0,0,-PlayerInfo.get.speed);
                anim.SetBool("Attack", false);
				anim.SetBool("Eat", true);
				break;
            case eTypeAction.Attack:
                direction = new Vector3(0, 0, -PlayerInfo.get.speed);
                anim.SetBool("Attack", true);
                break;
			default:
			break;
		}
        rig.MovePosition(transform.position + direction*Time.deltaTime);

        // Removal requires ChunkController.get to exist; dead zombies are removed without counting
        // as passed.
        if(transform.position.z < limitZ && ChunkController.get != null) {
            if(!death) {
                PlayerInfo.get.numPassed ++;
            }
            
            Destroy(gameObject);
        }
    }

    void Update() {   
        if(!death) { 
            if(PlayerInfo.get.hp > 0){                
                // While the player lives, a zombie runs within 20 units and attacks within 5; each
                // flag lets its switch happen once, and both can fire in one frame, leaving
                // Attack.
                if(!runToPlayer && GetDistance(playerObj) <= 20) {
                    runToPlayer = true;
                    typeAction = eTypeAction.Run;
                }
                if(!runToAttack && GetDistance(playerObj) <= 5) {
                    runToAttack = true;
                    typeAction = eTypeAction.Attack;
                }
            }
            else{
                // After the player dies, the first frame switches to Run toward the body; zombies
                // that had reached attack range are set to Eat on every frame instead.
                if(!runToEat){
                    runToEat = true;
                    typeAction = eTypeAction.Run;
                }
                if(runToAttack){
                    typeAction = eTypeAction.Eat;
                }
            }
            
        }
    }

    void OnTriggerEnter(Collider other) {    
        if(other.gameObject.tag == "Player" && !death) {
            // The player's collider is a child object; damage goes to the PlayerInfo on its
            // parent, and a killing hit schedules Eat 0.3 s later.
            if(other.transform.parent.GetComponent<PlayerInfo>()) {
                other.transform.parent.GetComponent<PlayerInfo>().ApplyDamage(damage);
                if(other.transform.parent.GetComponent<PlayerInfo>().hp <= 0) {
                    Invoke("GotoEat",0.3f);
                }
            }
        }
    }

    float GetDistance(GameObject obj) {
        return Vector3.Distance(transform.position,obj.transform.position);
    }

    void GotoEat() {
        typeAction = eTypeAction.Eat;
    }
    #endregion
    public void SetToDie() {
        death = true;
        typeAction = eTypeAction.Die;
        int ind = UnityEngine.Random.Range(0,2);
        if(ind == 0) {
            anim.SetBool("die",death);
        } else {
            anim.SetBool("die2",death);
        }

        // With the capsule disabled, later Bullet rays and Missile overlap checks skip this
        // collider.
        gameObject.GetComponent<CapsuleCollider>().enabled = false;
        // Drops numCombo + 1 coins, each offset by -1, 0 or 1 on x and z; a combo of 2 drops 3.
        for(int i=0; i<PlayerInfo.get.numCombo+1; i++) {
            Vector3 rnd = new Vector3(UnityEngine.Random.Range(-1,2),0,UnityEngine.Random.Range(-1,2));
            Instantiate(coinObj, transform.position + rnd,Quaternion.identity);
        }
        PlayerInfo.get.SetPoint();

        NGUITools.PlaySound(sound[UnityEngine.Random.Range(0,sound.Length)],1f);
        PlayerInfo.get.numKills++;
    }

    public void ApplyDamage(int val) {
        ShowHP();
        hp -= val;
        // hp is clamped at 0 and SetToDie runs on the hit that reaches it; ProgBarHP still runs
        // afterwards to shrink the bar.
        if(hp <= 0) {
            hp = 0;
            SetToDie();
        }
        ProgBarHP();
    }

    public void ResetAll() {
        Destroy(gameObject);
    }

    void InitProgBarHP() {
        matHP = objHp.GetComponent<MeshRenderer>().material;
        // Scaled by half of maxHp: a maxHp of 4 doubles both the texture tiling and the bar's x
        // scale.
        matHP.mainTextureScale = new Vector2(maxHp/2,1);
        objHp.transform.localScale = new Vector3(objHp.transform.localScale.x*maxHp/2,objHp.transform.localScale.y,objHp.transform.localScale.z);
        objHp.gameObject.SetActive(isShowHP);
    }

    void ShowHP() {
        if(!isShowHP) {
            isShowHP = true;
            objHp.gameObject.SetActive(isShowHP);
        }
           
    }

    void ProgBarHP() {
        // These are absolute values from the current hp: hp 4 gives tiling 2 and x scale 0.8, and
        // hp 0 collapses the bar.
        matHP.mainTextureScale = new Vector2(hp*0.5f,1);
        objHp.transform.localScale = new Vector3(0.2f*hp,objHp.transform.localScale.y,objHp.transform.localScale.z);
    }
}
