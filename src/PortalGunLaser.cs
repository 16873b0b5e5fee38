/*
 * Moves a laser in a straight line from its spawn point to the Hammer object's HitPosition over
 * HitTime seconds, facing the target each frame. Once its height drops below 0.41, it spawns the
 * Portal prefab at the target and destroys itself.
 */
using UnityEngine;

public class PortalGunLaser : MonoBehaviour
{

    public GameObject Portal;
    public Vector3 MovmentVector;
    Vector3 HitLocation;
    float Timer;
    float TimeRatio;
    public float HitTime;
    Vector3 OldPosition;
    // Start is called before the first frame update
    void Start()
    {
        // The target is copied once at spawn, so later changes to HitPosition do not steer a laser
        // already in flight.
        HitLocation = GameObject.FindGameObjectWithTag("Hammer").GetComponent<OriginalHammerControl>().HitPosition;
        OldPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.LookAt(HitLocation);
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
        newPos.x = Mathf.Lerp(OldPosition.x, HitLocation.x, TimeRatio);
        newPos.y = Mathf.Lerp(OldPosition.y, HitLocation.y, TimeRatio);
        newPos.z = Mathf.Lerp(OldPosition.z, HitLocation.z, TimeRatio);

        transform.position = newPos;
        // With a target at y 0.4, this threshold is crossed near the end of the flight. A spawn
        // point below 0.41 would place the portal on the first frame.
        if (transform.position.y < 0.41f)
        {
            Instantiate(Portal, HitLocation, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
