using UnityEngine;

/// <summary>
/// Moves the tornado along its local X and grows it uniformly until its X scale reaches about 5.
/// </summary>
public class FireTornedo : MonoBehaviour
{
    public float TornedoSpeed;
    public float ScaleSpeed;
    private Vector3 Scale;
    // Start is called before the first frame update
    void Start()
    {
        Scale = transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(TornedoSpeed * Time.deltaTime, 0, 0);
        // Checked before growing, so the final frame may push slightly past 5.
        if(Scale.x < 5)
        {
            Scale = new Vector3(Scale.x + (ScaleSpeed * Time.deltaTime), Scale.y + (ScaleSpeed * Time.deltaTime), Scale.z + (ScaleSpeed * Time.deltaTime));
        }


        transform.localScale = Scale;


    }
}
