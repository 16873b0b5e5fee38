/*
 * Plays a timed purchase effect: while T is at or below Timer it keeps the shop canvas hidden,
 * holds the camera at orthographic size 2.4 and spins RotatingEffect. Once Timer has passed,
 * DisActive shows the shop again, resets T, restores size 3 and deactivates this object.
 */
using UnityEngine;

public class BuyingEffect : MonoBehaviour
{
    public Canvas HammersShop;
    public float Timer;
    public float T;
    public GameObject cam;
    public GameObject RotatingEffect;
    // Start is called before the first frame update
    void Start()
    {
        HammersShop.gameObject.SetActive(false);
        T = 0;
    }

    // Update is called once per frame
    void Update()
    {
        RotatingEffect.gameObject.transform.Rotate(0, 0, 10 * Time.deltaTime);
        if (T <= Timer)
        {
            HammersShop.gameObject.SetActive(false);
            T += Time.deltaTime;
            cam.gameObject.GetComponent<Camera>().orthographicSize = 2.4f;
        }
        else
        {
            DisActive();
        }
    }
    public void DisActive()
    {
        HammersShop.gameObject.SetActive(true);
        T = 0;
        gameObject.SetActive(false);
        cam.gameObject.GetComponent<Camera>().orthographicSize = 3;
    }
}
