/*
 * Destroys each object tagged EnemyBullet that enters this trigger.
 */
using UnityEngine;

public class EnemyBulletShredder : MonoBehaviour
{
    void OnTriggerEnter2D (Collider2D other)
    {
        if (other.gameObject.CompareTag("EnemyBullet"))
        {
            Destroy(other.gameObject);
        }
    }
}
