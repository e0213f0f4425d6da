/*
 * Sets a constant downward velocity from speed at start. On trigger contact it stops Enemy- and
 * BulletPlane-tagged objects from colliding with this plane and leaves Ally contact alone.
 */
using UnityEngine;

public class EnemyPlane : MonoBehaviour
{
    public GameObject bulletPrefab;
    public GameObject explosion;
    private float elapsedTime;
    private Rigidbody2D rigidBody;
    /// <summary>
    /// A negative speed moves the plane down the screen, so -6 gives six units per second toward
    /// the bottom.
    /// </summary>
    public float speed = -6f;
    public float reloadTime = 1f;


    void Start()
    {
        rigidBody = GetComponent<Rigidbody2D>();
        rigidBody.velocity = new Vector2(0f, speed);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Ally"))
        {

        }

        else if (other.gameObject.CompareTag("Enemy"))
        {
            Physics2D.IgnoreCollision(other.GetComponent<Collider2D>(), gameObject.GetComponent<Collider2D>());


        }
        else if(other.gameObject.CompareTag("BulletPlane"))
        {
            Physics2D.IgnoreCollision(other.GetComponent<Collider2D>(), gameObject.GetComponent<Collider2D>());

        }

    }
}
