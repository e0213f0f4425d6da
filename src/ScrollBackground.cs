/*
 * Scrolls the background down, and at -20 it jumps up 40, so -20.1 becomes 19.9.
 */
using UnityEngine;

public class ScrollBackground : MonoBehaviour
{
    public float speed = -5.0f;

    private void Update()
    {
        transform.Translate(0, speed * Time.deltaTime, 0);
        if (transform.position.y <= -20f)
        {
            transform.Translate(0, 40f, 0);
        }

    }
}
