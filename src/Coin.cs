using UnityEngine;

public class Coin : MonoBehaviour
{
    private Vector3 OldScale;
    public float ScaleFactor;
    public float Speed;
    // Start is called before the first frame update
    void Start()
    {
        OldScale = transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(Speed * Time.deltaTime, 0, 0));
        // All axes shrink by ScaleFactor per second, e.g. a scale of 1 with factor 2 reaches 0
        // after 0.5 s.
        OldScale = new Vector3(OldScale.x - ScaleFactor * Time.deltaTime, OldScale.y - ScaleFactor * Time.deltaTime, OldScale.z - ScaleFactor * Time.deltaTime);
        transform.localScale = OldScale;
        // Only x is tested, so the coin disappears when x crosses zero.
        if(OldScale.x < 0)
        {
            Destroy(gameObject);
        }
    }
}
