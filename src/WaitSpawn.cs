/*
 * Waits five seconds, then spawns enemies without end, each Spawn call placing one and scheduling
 * the next after one to three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaitSpawn : MonoBehaviour
{
    public GameObject enemyPrefab;
    public float minSpawnDelay = 1f;
    public float maxSpawnDelay = 3f;
    public float elapsedime = 4f;
    
    void Start()
    {
        StartCoroutine("waitFiveSeconds");
    }
    IEnumerator waitFiveSeconds()
    {
        yield return new WaitForSeconds(5);
        Spawn();
    }
    void Spawn()
    {
        // The integer range gives whole offsets from -10 to 9.
        Vector3 pos = transform.position + new Vector3 (Random.Range(-10,10),0,0);
        Instantiate(enemyPrefab, pos, Quaternion.identity);

        Invoke("Spawn", Random.Range(minSpawnDelay, maxSpawnDelay));
    }
}
