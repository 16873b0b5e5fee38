using UnityEngine;

public class RoadBlock : MonoBehaviour
{
    public GameObject Smashed;
    public GameObject Axed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Swaps the intact block for the smashed or axed model, depending on which head hit it; only
    /// one broken model is shown at a time.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "HammerHead")
        {
            gameObject.GetComponent<Renderer>().enabled = false;
            Smashed.SetActive(true);
            Axed.SetActive(false);
        }
        if (other.gameObject.tag == "AxeHead")
        {
            gameObject.GetComponent<Renderer>().enabled = false;
            Axed.SetActive(true);
            Smashed.SetActive(false);
        }
    }
}
