using UnityEngine;

public class DeadEnemy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Invoke is queued every frame, so after the first second Hide runs about once per frame
        // and sinks the object until y is below 0.5.
        Invoke("Hide", 1);
    }
    void Hide()
    {
        transform.Translate(new Vector3(0, -0.05f * Time.deltaTime, 0));
        if(transform.position.y < 0.5)
        {
            Destroy(gameObject);
        }
    }
}
