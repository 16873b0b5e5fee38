using UnityEngine;

/// <summary>
/// Spawns a bird at a fixed point every BirdTimer seconds.
/// </summary>
public class Enviraments : MonoBehaviour
{
    public GameObject Bird;
    public float BirdTimer;
    private float Timer;
    // Start is called before the first frame update
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {
        Timer += Time.deltaTime;
        if (Timer >= BirdTimer)
        {
            Birds();
            Timer = 0;
        }

    }

    void Birds()
    {
        Instantiate(Bird, new Vector3(5.5f, 2.5f, -4.2f), transform.rotation);
    }
}
