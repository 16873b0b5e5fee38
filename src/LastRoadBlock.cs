/*
 * Reacts to an object tagged Enemy entering this trigger. It marks the game lost, switches the
 * camera to perspective, halves the time scale and lowers one sound's pitch before refreshing
 * "SoundTrack". From then on, Update polls that enemy's EnemyScript: HitPoint swaps the wall for
 * its destroyed version, and EndPoint shows the lose canvas.
 */
using UnityEngine;

public class LastRoadBlock : MonoBehaviour
{
    public GameObject myCam;
    public GameObject destroyedBlock;
    public GameObject Wall;
    public GameObject DestroyedWall;
    public Canvas LoseCanvas;
    GameSystem Game;
    GameObject enemy;
    // Start is called before the first frame update
    void Start()
    {
        Game = myCam.GetComponent<GameSystem>();

    }

    // Update is called once per frame
    void Update()
    {
        // enemy stays null until the trigger fires, so nothing is polled before that. After that,
        // both flags are rechecked every frame.
        if (enemy != null)
        {
            if (enemy.GetComponent<EnemyScript>().HitPoint == true)
            {
                DestroyWall();
            }
            if (enemy.GetComponent<EnemyScript>().EndPoint == true)
            {
                Stop();
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            enemy = other.gameObject;
            Game.state = "Lost";
            myCam.GetComponent<Camera>().orthographic = false;
            Time.timeScale = 0.5f;
            FindObjectOfType<AudioManager>().sounds[6].pitch = 0.85f;
            FindObjectOfType<AudioManager>().UpdateSound("SoundTrack");
        }
    }

    void DestroyWall()
    {
        Wall.gameObject.SetActive(false);
        DestroyedWall.gameObject.SetActive(true);
    }

    void Stop()
    {
        LoseCanvas.gameObject.SetActive(true);
    }
}
