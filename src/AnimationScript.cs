/*
 * Reacts to two moments in an attack sequence: HitPoint shakes the camera, plays two sounds and
 * flags the enemy as hit; EndPoint clears the Destroy animator bool, asks GameSystem for a video
 * ad, flags the enemy as finished and stops the soundtrack.
 */
using UnityEngine;

public class AnimationScript : MonoBehaviour
{
    private bool Hit;
    public GameObject Enemy;
    public Animator EnemyAnimator;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void HitPoint()
    {
        EZCameraShake.CameraShaker.Instance.ShakeOnce(4f, 7, 0f, 1f);
        FindObjectOfType<AudioManager>().Play("Rocks");
        FindObjectOfType<AudioManager>().Play("Crash");
        // The flag is set on the EnemyScript of the assigned Enemy object.
        Enemy.GetComponent<EnemyScript>().HitPoint = true;
    }
    public void EndPoint()
    {
        EnemyAnimator.SetBool("Destroy", false);
        FindObjectOfType<GameSystem>().Ads("video");
        Enemy.GetComponent<EnemyScript>().EndPoint = true;
        FindObjectOfType<AudioManager>().Stop("SoundTrack");
    }
}
