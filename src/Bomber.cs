/*
 * Fires a bullet upward every reloadTime while any touch is down, and tracks health against hits
 * from one named bullet prefab.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Bomber : MonoBehaviour
{
    public GameControl gameController;
    bool dragging = false;
    private float elapsedTime;
    public GameObject bulletPrefab;
    public float reloadTime = 1f;
    private int playerHealth = 100;
    void Update()
    {

        elapsedTime += Time.deltaTime;

        // Any touch is enough to fire.
        if (Input.touchCount >= 1)
        {
                            if (elapsedTime > reloadTime )
                            {
                                Vector3 pos = transform.position;
                                pos += new Vector3(0f, 1.2f, 0f);
                                Instantiate(bulletPrefab, pos, Quaternion.identity);
                                elapsedTime = 0f;
                            }
        }

    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // Hits are matched by the clone's object name, not its tag. Starting at 100 and losing 10
        // per hit, health is still 10 after nine hits, so the tenth hit, down to 0, calls
        // PlayerDied.
        if (other.gameObject.name == "Bullet 1(Clone)")
        {
            playerHealth -= (10);

            if(playerHealth < 10)
            {
                gameController.PlayerDied();
            }
        }
    }
}
