/*
 * Flies the ball from its spawn point to the HitPosition of the Hammer-tagged object over HitTime
 * seconds. x and z move linearly, while y rises toward 2 in the first half and then drops toward
 * 0.5.
 */
using UnityEngine;

public class MortarBall : MonoBehaviour
{
    GameObject Mortar;
    OriginalHammerControl Hammer;
    Vector3 HitPosition;
    Vector3 OldPosition;
    public float HitTime;
    public float Timer;
    public float TimeRatio;

    // Start is called before the first frame update
    void Start()
    {
        // The target is copied once at spawn, so it must already be set on the hammer when this
        // ball is created.
        Mortar = GameObject.FindGameObjectWithTag("Hammer");
        Hammer = Mortar.GetComponent<OriginalHammerControl>();
        HitPosition = Hammer.HitPosition;
        OldPosition = transform.position;
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Timer < HitTime)
        {
            Timer += Time.deltaTime;

            TimeRatio = Timer / HitTime;
        }
        else
        {
            Timer = HitTime;
        }

        Vector3 newPos = new Vector3();
        newPos.x = Mathf.Lerp(OldPosition.x, HitPosition.x, TimeRatio);
        newPos.z = Mathf.Lerp(OldPosition.z, HitPosition.z, TimeRatio);
        if (TimeRatio < 0.5f)
        {
            // At ratio 0.4, sqrt(2.5 * 0.4) is 1, so y already reaches 2. Up to 0.5, larger
            // factors are clamped by Mathf.Lerp and y holds at 2.
            newPos.y = Mathf.Lerp(OldPosition.y, 2, Mathf.Sqrt(2.5f * TimeRatio));
        } else
        {
            // At ratio 1, the factor is 4.1 * 0.25 = 1.025, which clamps to 1, so the ball ends at
            // y 0.5.
            newPos.y = Mathf.Lerp(2, 0.5f, 4.1f * (TimeRatio - 0.5f) * (TimeRatio - 0.5f));
        }

        transform.position = newPos;
    }
}
