using UnityEngine;

/// <summary>
/// Drifts down and removes itself once the timer reaches 1.5.
/// </summary>
public class Explosion : MonoBehaviour
{
    private Rigidbody2D rigidBody;
    public float speed = -2f;
    /// <summary>
    /// The timer starts at 1, so the explosion lasts about 0.5 seconds, not 1.5.
    /// </summary>
    public float timeElapsed = 1f;

    // Start is called before the first frame update
    void Start()
    {
        rigidBody = GetComponent<Rigidbody2D> ();
        rigidBody.velocity = new Vector2 (0f, speed);
    }

    // Update is called once per frame
    void Update()
    {
        timeElapsed += Time.deltaTime;

        if (timeElapsed >= 1.5f)
        {
            Destroy(this.gameObject);
        }


    }
}
