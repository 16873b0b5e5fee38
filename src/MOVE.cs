using UnityEngine;

/// <summary>
/// Moves steadily by Dirction units per second in local space.
/// </summary>
public class MOVE : MonoBehaviour
{
    public Vector3 Dirction;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Dirction * Time.deltaTime);
    }
}
