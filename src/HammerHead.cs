/*
 * Handles one hammer or axe head's contacts. Touching an Enemy sets Hit. Touching Ground lands the
 * hammer, shakes the camera, shows the slam effect and settles the combo. A swing that hit grows
 * the combo and EnemyPerShot, and one that missed clears the combo unless the head is DoubleHead.
 */
using EZCameraShake;
using UnityEngine;

public class HammerHead : MonoBehaviour
{
    public string HammerState;
    public GameObject HammerCenter;
    public GameObject SlamEffect;
    public GameObject AxeEffect;
    public GameObject Flame;
    public bool Hit;
    private bool ShieldHit;
    public bool DoubleHead;
    public int ComboVelue;


    private OriginalHammerControl Hammer;

   
    // Start is called before the first frame update
    void Start()
    {
        HammerCenter = GameObject.FindGameObjectWithTag("Hammer");
        Hammer = HammerCenter.GetComponent<OriginalHammerControl>();
    }

    // Update is called once per frame
    void Update()
    {
        // ShieldHit lasts only until the next Update, so it suppresses the slam effect only for a
        // ground contact that comes before then.
        ShieldHit = false;

        if(Flame != null)
        {
            // The flame shows while the hammer's Rot flag is set, and the Ground contact hides it
            // again.
            if (Hammer.Rot)
            {
                Flame.gameObject.SetActive(true);
            }
            else
            {
                Flame.gameObject.SetActive(false);
            }
        }

        
        
    }

       private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Ground")
        {
            Hammer.State = "Ground";
            CameraShaker.Instance.ShakeOnce(3, 7, 0, .3f);

            Vector3 Down = transform.position;
            Down.y = 0.4f;
            if (ShieldHit == false)
            {Instantiate(SlamEffect, Down, transform.rotation);}
            if (Flame != null)
            {Flame.gameObject.SetActive(false);}


            if (FindObjectOfType<Combo>() != null)
            {
                giveCombo();
            }


        }


        if(col.gameObject.tag == "Enemy")
        {
            Hit = true;
        }

    }


    public void Shield()
    {
        CameraShaker.Instance.ShakeOnce(2, 8, 0, .2f);
        Hammer.State = "Ground";
        ShieldHit = true;
    }


    void giveCombo() {
        if(Hit)
        {
            FindObjectOfType<Combo>().incCombo(ComboVelue, 0.7f);
            Hammer.EnemyPerShot++;
        }
        else
        {
            if (!DoubleHead)
            {FindObjectOfType<Combo>().ClearCombo();}
            
        }
        // Hit is cleared only here, and giveCombo runs only when a Combo object exists.
        Hit = false;
    }

}
