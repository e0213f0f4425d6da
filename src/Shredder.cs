/*
 * Destroys any object that physically collides with it, whatever its tag.
 */
using UnityEngine;

public class Shredder : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D other)
    {
        Destroy(other.gameObject);
    }
}
