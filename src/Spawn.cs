/*
 * While the game runs and isSpawn is set, it spawns one random prefab after a random delay and
 * then starts the next delay, so only one spawn coroutine runs at a time.
 */
using UnityEngine;
using System.Collections;

public class Spawn : MonoBehaviour {
    public bool spawning;

    public GameObject[] ObjPrefab;
    public float timeSpawnRangeSt = 1.0f;
    public float timeSpawnRangeEnd = 2.0f;
	
    public bool isSpawn = true;
    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        if(PlayerInfo.get.playGame && isSpawn) {
            if(!spawning) {
                spawning = true;
                StartCoroutine(Create(UnityEngine.Random.Range(timeSpawnRangeSt,timeSpawnRangeEnd)));
            }
        }
    }

    IEnumerator Create(float time) {
        yield return new WaitForSeconds(time);
            // Integer Random.Range(-1,2) yields -1, 0 or 1, giving x of -2.5, 0 or 2.5; z lies 0
            // to 19 units ahead of the spawner.
            Vector3 spawnPoint = new Vector3(UnityEngine.Random.Range(-1,2)*2.5f,transform.position.y,transform.position.z + (UnityEngine.Random.Range(0,20)));
            
			GameObject rndObj = ObjPrefab[UnityEngine.Random.Range(0,ObjPrefab.Length)];
			Instantiate(rndObj, spawnPoint,Quaternion.Euler(0,180,0));
			
            spawning = false;

    }

}
