/*
 * Destroys each object tagged Bullets that enters this trigger, which removes spent shots.
 */
using UnityEngine;

public class BulletShredder : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Bullets"))
        {
            Destroy(other.gameObject);
        }
    }
}
