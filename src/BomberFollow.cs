/*
 * Moves the plane toward the first touch and ends the game on contact with anything not tagged
 * Hellcat Top View.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BomberFollow : MonoBehaviour
{
    public GameControl gameController;
    public float playerSpeed = 10f;
    bool dragging = false;
    private float elapsedTime;

    // Update is called once per frame
    void Update()
    {
        elapsedTime += Time.deltaTime;

        if(Input.touchCount >0 )
        {
            Touch touch = Input.GetTouch(0);
            if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Began)
            {
                Vector3 touchPos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 10));
                // The blend factor is deltaTime alone, so at 60 fps the plane closes about a
                // sixtieth of the gap each frame.
                transform.position = Vector3.Lerp(transform.position, touchPos, Time.deltaTime);
            }
            
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag != "Hellcat Top View")
        {
            gameController.PlayerDied();
        }
    }
}
