using UnityEngine;

public class Bird : MonoBehaviour
{
    private float Diriction;
    // Start is called before the first frame update
    void Start()
    {
        // Integer Range excludes the max, so the yaw is -10 to 49 degrees.
        transform.rotation = Quaternion.Euler(0, Random.Range(-10, 50), 0);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(-1 * Time.deltaTime, 0, 0);
        // Destroyed once it leaves the square of 7 units around the origin on x or z.
        if(Mathf.Abs(transform.position.x) > 7 || Mathf.Abs(transform.position.z) > 7)
        {
            Destroy(gameObject);
        }
    }
}
