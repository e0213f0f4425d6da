/*
 * Drives a plane that keeps moving at a fixed vertical velocity and sprays bullets and smoke below
 * itself. Start sets the velocity from speed and places a warning object 10.5 units below the
 * spawn point. The trigger handler stops physical contact with Enemy and Bullets objects.
 */
using UnityEngine;

public class BulletPlane : MonoBehaviour
{
    public GameObject bulletPrefab;
    public GameObject explosion;
    public GameObject smoke;
    public GameObject warning;
    public GameObject self;
    private float elapsedTime;
    private Rigidbody2D rigidBody;
    public float speed = 6f;
    public float reloadTime = 1f;
    public float timeElapsed;
    public float reloadSecond = .1f;

    void Start()
    {
        rigidBody = GetComponent<Rigidbody2D>();
        rigidBody.velocity = new Vector2(0f, speed);

        Vector3 pos = transform.position;
        pos += new Vector3(0f, -10.5f, 0f);
        Instantiate(warning, pos, Quaternion.identity);
    }
    void Update()
    {
        // elapsedTime counts frames, not seconds, and is reset to zero at the end of each frame.
        elapsedTime++;
        
            // There is no reload check: the frame count is above reloadSecond every frame, so two
            // bullets and two smokes spawn each frame.
            Vector3 pos = transform.position;
            Vector3 smokePos = transform.position;

            pos += new Vector3(0f, -1.2f, 0f);
            smokePos += new Vector3(-1f, -0.9f, 0f);

            Instantiate(bulletPrefab, pos, Quaternion.identity);
            Instantiate(smoke, smokePos, Quaternion.identity);

            if (elapsedTime > reloadSecond)
            {
                pos += new Vector3(0f, -1.2f, 0f);
                smokePos += new Vector3(-1f, -0.9f, 0f);
                Instantiate(bulletPrefab, pos, Quaternion.identity);
                Instantiate(smoke, smokePos, Quaternion.identity);
                timeElapsed++;
            }
            elapsedTime = 0f;
    }

    /// <summary>
    /// IgnoreCollision turns off contact between this pair of colliders, so the physics engine
    /// skips that pair from then on.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            Physics2D.IgnoreCollision(other.GetComponent<Collider2D>(), gameObject.GetComponent<Collider2D>());


        }
        else if (other.gameObject.CompareTag("Bullets"))
        {
            Physics2D.IgnoreCollision(other.GetComponent<Collider2D>(), gameObject.GetComponent<Collider2D>());

        }

    }
}
