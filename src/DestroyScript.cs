using UnityEngine;

public class DestroyScript : MonoBehaviour
{
    public float DestroyTime;
    // Start is called before the first frame update
    void Start()
    {
        // Destroys the object DestroyTime seconds after Start. With zero it goes at the end of the
        // frame.
        Destroy(gameObject, DestroyTime);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
