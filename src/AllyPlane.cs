/*
 * Drives a friendly plane that flies straight up and fires on a timer until it is removed. Start
 * sets a fixed upward velocity and starts an eight-second self-destruct coroutine. Update fires a
 * volley each time the accumulated frame time passes reloadTime. The trigger handler removes any
 * Enemy-tagged object the plane touches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AllyPlane : MonoBehaviour
{
    public GameObject bulletPrefab;
    public GameObject explosion;
    public GameObject smoke;
    private float elapsedTime;
    private Rigidbody2D rigidBody;
    public float speed = 6f;
    public float reloadTime = 1f;
    public float reloadSecond = .1f;
    public float timeElapsed;

    void Start()
    {
        rigidBody = GetComponent<Rigidbody2D>();
        rigidBody.velocity = new Vector2 (0f, speed);
        StartCoroutine ("SelfDestruction");
    }

    IEnumerator SelfDestruction()
    {
        yield return new WaitForSeconds(8f);
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        elapsedTime += Time.deltaTime;
        if (elapsedTime > reloadTime)
        {
            Vector3 pos = transform.position;
            Vector3 sidePos = transform.position;
            Vector3 smokePos = transform.position;

            pos += new Vector3(0f, 1.2f, 0f);
            sidePos += new Vector3(1, 2.2f, 0f);
            smokePos += new Vector3(-1f, 0.9f, 0f);

            Instantiate(bulletPrefab, pos, Quaternion.identity);
            Instantiate(smoke, smokePos, Quaternion.identity);

            // With the defaults, reloadSecond (0.1) is below reloadTime (1), so this branch runs
            // on every volley. It adds a second forward bullet, a side bullet and a second smoke,
            // and timeElapsed counts these volleys.
            if (elapsedTime > reloadSecond)
            {
                pos += new Vector3(0f, 1.2f, 0f);
                smokePos += new Vector3(-1f, 0.9f, 0f);
                sidePos += new Vector3(1, 1f, 0f);
                Instantiate(bulletPrefab, pos, Quaternion.identity);
                Instantiate(bulletPrefab, sidePos, Quaternion.identity);
                Instantiate(smoke, smokePos, Quaternion.identity);
                timeElapsed++;
            }
            elapsedTime = 0f;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Bullets"))
        {

        }

        else if (other.gameObject.CompareTag("BulletPowerUp"))
        {

        }

        else if (other.gameObject.CompareTag("Coins"))
        {

        }
        
        else if (other.gameObject.CompareTag("Enemy"))
        {
            // Touching an ally destroys an enemy outright, while bullets, power-ups and coins pass
            // with no effect.
            Destroy(other.gameObject);
        }
    }
}
