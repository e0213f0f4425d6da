using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float speed = 20.0f;
    private GameControl gameController;
    public GameObject explosion;

    // Start is called before the first frame update
    void Start()
    {
        gameController = FindObjectOfType<GameControl>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate (0, speed * Time.deltaTime, 0);
    }

    /// <summary>
    /// Only the meteor clone is matched by name; a renamed prefab or a second spawned instance with
    /// another name is not hit.
    /// </summary>
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.name == "Meteor_0(Clone)")
        {
            Destroy(other.gameObject);
            // The explosion spawns at the bullet's position before the bullet is destroyed.
            Instantiate(explosion, transform.position, transform.rotation);
            gameController.AddScore();
            Destroy(gameObject);
        }
    }
}
