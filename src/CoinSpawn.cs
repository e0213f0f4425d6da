/*
 * Spawns coins without end, since each Spawn call places one coin and then schedules itself again.
 */
using UnityEngine;

public class CoinSpawn : MonoBehaviour
{
    public GameObject coin;
    public float minSpawnDelay = 1f;
    public float maxSpawnDelay = 2f;

    void Start()
    {
        Spawn();
    }
    void Spawn()
    {
        // Integer Random.Range excludes its upper bound, so the offsets run from -6 to 5.
        Vector3 pos = transform.position + new Vector3(Random.Range(-6, 6), 0, 0);
        Instantiate(coin, pos, Quaternion.identity);

        Invoke("Spawn", Random.Range(minSpawnDelay, maxSpawnDelay));
    }
}
