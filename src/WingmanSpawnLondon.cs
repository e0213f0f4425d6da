using UnityEngine;

/// <summary>
/// Puts a pair of wingmen into the scene, one on either side of this object, when the player picks
/// up a wingman power-up.
/// </summary>
public class WingmanSpawnLondon : MonoBehaviour
{
    public GameObject wingman;

    public void SpawnAllies()
    {
        Instantiate(wingman, transform.position + new Vector3(-2f, 0, 0), Quaternion.identity);
        Instantiate(wingman, transform.position + new Vector3(2f, 0, 0), Quaternion.identity);
    }
}
