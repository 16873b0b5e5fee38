using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spawns the laser and holds the gun's Shoot animation for 0.5 s.
/// </summary>
public class PortalGunScript : MonoBehaviour
{
    public GameObject Laser;
    public GameObject Gun;
    float Timer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Timer > 0)
        {
            Timer -= Time.deltaTime;
        } else
        {
            // The flag is cleared every idle frame; the Animator ignores repeated false values.
            Timer = 0;
            Gun.GetComponent<Animator>().SetBool("Shoot", false);
        }
    }

    public void Shoot()
    {
        print("1");
        Instantiate(Laser, transform.position, transform.rotation);
        Gun.GetComponent<Animator>().SetBool("Shoot", true);
        Timer = 0.5f;
        print("2");
    }
}
