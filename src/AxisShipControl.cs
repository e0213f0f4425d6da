/*
 * Controls the player plane, which follows the first touch, fires while that touch is moving or
 * just began, and reacts to pickups and hazards through its trigger. Start saves the scene name
 * and spends one stored bullet upgrade and one coin multiplier from PlayerPrefs if any are held.
 * Update shows the shield image from the shield flag and chooses normal fire, a double shot or 40
 * rapid shots after a BulletPowerUp. Money and death go through the shared GameControl.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;

public class AxisShipControl : MonoBehaviour
{
    public GameControl gameController;
    public WingmanSpawnLondon spawners;
    public Button bulletPowerup;
    public GameObject bulletPrefab;
    public GameObject smoke;
    bool dragging = false;
    private float elapsedTime;
    private int shotCount;
    public float playerSpeed = 10f;
    public float reloadTime = 1f;
    public float reloadSecond = .1f;
    public bool gunPowerUp;
    public bool shield;
    public Image Lives;
    int bulletAmount;
    int multiplierAmount; 
    public bool boughtBullet;
    bool multiplierCoins;
    public AudioClip planeStrafing;
    AudioSource planeGuns;

    void Start()
    {
        // Replay reads this key to restart whichever level was played last.
        PlayerPrefs.SetString("LastScene",
            UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

        planeGuns = GetComponent<AudioSource>();
        bulletAmount = PlayerPrefs.GetInt("BulletAmount");

        Button btn = bulletPowerup.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
        multiplierAmount = PlayerPrefs.GetInt("MultiplierAmount");

        // One stored upgrade is consumed per level start, so a stored count of 3 becomes 2 and the
        // double shot is on for this run.
        if (bulletAmount >= 1)
        {
            bulletAmount--;
            PlayerPrefs.SetInt("BulletAmount", bulletAmount);
            bulletPowerup.enabled = true;
            boughtBullet = true;
        }

        // A stored multiplier is also spent on load, and while it holds each coin counts four
        // times.
        if(multiplierAmount >= 1)
        {
            multiplierAmount--;
            PlayerPrefs.SetInt("MultiplierAmount", multiplierAmount);

            multiplierCoins = true;
        }
        else
        {
            multiplierCoins = false;
        }



    }

    /// <summary>
    /// Clicking turns on the double shot and lowers the in-memory count, and this decrement is not
    /// written back to PlayerPrefs.
    /// </summary>
    void TaskOnClick()
    {
        boughtBullet = true;
        bulletAmount--;
    }


    // Update is called once per frame
    void Update()
    {
        if(shield == true)
        {
            Lives.enabled = (true);
        }

        else
        {
            Lives.enabled = (false);
        }

        // Keeps the button component enabled while the in-memory count still holds upgrades.
        if(bulletAmount >=1)
        {
            bulletPowerup.enabled = true;
        }
        elapsedTime += Time.deltaTime;

        if(Input.touchCount >0 )
        {
            Touch touch = Input.GetTouch(0);
            // Movement and firing both happen only on Began or Moved frames, so a finger held
            // still neither moves the plane nor shoots.
            if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Began)
            {
                Vector3 touchPos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 10));
                // With playerSpeed 10 and deltaTime the plane covers about a sixth of the gap each
                // frame at 60 fps.
                transform.position = Vector3.Lerp(transform.position, touchPos, playerSpeed * Time.deltaTime);

                    // In normal fire there is one bullet per reloadTime, plus a second bullet
                    // further ahead when the double shot is active.
                    if (gunPowerUp == false)
                    {

                        if (elapsedTime > reloadTime)
                        {
                            Vector3 pos = transform.position;
                            Vector3 smokePos = transform.position;

                            pos += new Vector3(0f, 1.2f, 0f);
                            smokePos += new Vector3(-1f, 0.9f, 0f);

                            Instantiate(bulletPrefab, pos, Quaternion.identity);
                            Instantiate(smoke, smokePos, Quaternion.identity);

                            if (boughtBullet == true)
                            {
                                // By default reloadSecond (0.1) is below reloadTime (1), so once
                                // the outer check passes, this one does too.
                                if (elapsedTime > reloadSecond)
                                {
                                    planeGuns.PlayOneShot(planeStrafing, .8f);
                                    pos += new Vector3(0f, 1.2f, 0f);
                                    smokePos += new Vector3(-1f, 0.9f, 0f);
                                    Instantiate(bulletPrefab, pos, Quaternion.identity);
                                    Instantiate(smoke, smokePos, Quaternion.identity);
                                    shotCount++;
                                }
                            }
                            elapsedTime = 0f;
                        }
                }
                else
                {

                    // Rapid fire takes a shot every reloadSecond, about ten a second with the
                    // default 0.1.
                    if (elapsedTime > reloadSecond)
                    {

                        planeGuns.PlayOneShot(planeStrafing, .8f);

                        Vector3 pos = transform.position;
                        Vector3 smokePos = transform.position;

                        pos += new Vector3(0f, 1.2f, 0f);
                        smokePos += new Vector3(-1f, 0.9f, 0f);

                        Instantiate(bulletPrefab, pos, Quaternion.identity);
                        Instantiate(smoke, smokePos, Quaternion.identity);
                        elapsedTime = 0f;
                        shotCount++;

                        // After 40 rapid shots, roughly four seconds at the default rate, the
                        // power-up ends. The count also includes double shots fired earlier in
                        // normal mode.
                        if (shotCount == 40)
                        {
                            shotCount = 0;
                            gunPowerUp = false;
                        }
                    }
                }
            }

        }

    }

    /// <summary>
    /// Tags are tested in order: coins and power-ups are consumed, the listed harmless tags are
    /// ignored, and anything else counts as a hit.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Coins"))
        {
            if (multiplierCoins == false)
            {
                gameController.AddMoney();
                Destroy(other.gameObject);
            }
            else
            {
                // Four AddMoney calls give four units of money and four PlayerPrefs saves per
                // coin.
                gameController.AddMoney();
                gameController.AddMoney();
                gameController.AddMoney();
                gameController.AddMoney();
                Destroy(other.gameObject);

            }
        }

        else if (other.gameObject.CompareTag("Target"))
        {

        }

        else if (other.gameObject.CompareTag("Bullets"))
        {

        }
        else if (other.gameObject.CompareTag("BulletPowerUp"))
        {
            gunPowerUp = true;
            Destroy(other.gameObject);
        }
        else if (other.gameObject.CompareTag("ShieldPowerUp"))
        {
            shield = true;
            Destroy(other.gameObject);
        }

        else if (other.gameObject.CompareTag("WingmanPowerUp"))
        {
            spawners.SpawnAllies();
            Destroy(other.gameObject);
        }

        else if (other.gameObject.CompareTag("Ally"))
        {

        }

        else
        {
            // A shield absorbs exactly one hit and is then cleared; without it, the hit ends the
            // game.
            if (shield == false)
            {
                gameController.PlayerDied();

            }

            else
            {
                shield = false;

            }
        }
    }
}
