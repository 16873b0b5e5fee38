/*
 * Runs the player's weapon in one of five modes selected by HammerChoosed. LoadHammer works only
 * in state "normal": it resets the weapon and sets Up, and while Up is set, Update grows
 * Hammerlength. The level derived from that charge drives segments, heads, the shown number and a
 * sound pitch. FireHammer acts once per load. Modes 0 and 1 start a swing. Modes 2 to 4 compute
 * HitPosition from the level and stick direction, then spawn a thunder object or mortar ball, or
 * fire the portal gun. MortarBall and PortalGunLaser read that HitPosition back from this
 * component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

public class OriginalHammerControl : MonoBehaviour
{

    public GameObject Bace;
    /// <summary>
    /// Mode index from 0 to 4, dispatched in Update. Any other value runs no mode method.
    /// </summary>
    public int HammerChoosed;
    /// <summary>
    /// Target computed by FireHammer for modes 2 to 4 before anything is spawned that reads it.
    /// </summary>
    public Vector3 HitPosition;
    /// <summary>
    /// Local tip height, 0.5 plus 0.5 per level, refreshed at the end of every Update.
    /// </summary>
    public Vector3 ActiveHeadPosition;

    public GameObject H1;
    public GameObject H2;
    public GameObject H3;
    public GameObject H4;
    public GameObject H5;
    public GameObject U0;
    public GameObject U1;
    public GameObject U2;
    public GameObject U3;
    public GameObject U4;
    public GameObject trail;
    public GameObject num;
    public GameObject ThunderOrPortal;
    public GameObject MortarBall;
    public GameObject PortalGun;
    public GameObject ThunderOutEffect;
    public GameObject doubleKillEffect;
    public PortalGunScript ActivePortal;
    public float Hammerlength;
    public float Speed;
    float X;
    float Y;
    /// <summary>
    /// Starts at -1 so that firing before any stick input uses the (+,+) quadrant axis.
    /// </summary>
    float ZR = -1;
    float XR;
    int DiscreteHammerLength;
    int OldNum = 1;
    /// <summary>
    /// Reset to 0 by DestroyHammer. The double-sided mode reads it for its bonus and combo when the
    /// swing ends.
    /// </summary>
    public int EnemyPerShot;
    /// <summary>
    /// Set by LoadHammer and cleared by FireHammer, so each load allows only one fire.
    /// </summary>
    bool loaded;
    /// <summary>
    /// True while the double-sided hammer still has its one reversal left. DestroyHammer restores
    /// it.
    /// </summary>
    bool bounceOnce = true;

    public bool Up;
    public bool Rot;
    public string State;

    void Start()
    {
        Instantiate(Bace);
        num = GameObject.Find("Num");
        State = "normal";
    }

    void Update()
    {
        // Start's lookup by name may find nothing, so it is retried every frame until the object
        // exists.
        if (num == null)
        {
            num = GameObject.Find("Num");
        }

        if (Up == true)
        {
            // While Up is set, ex adds deltaTime before its first yield and then ends, because its
            // wait runs only when Up is false. Modes 0 and 1 also turn the heads toward the
            // current quadrant while charging.
            StartCoroutine(ex());
            if (HammerChoosed <= 1)
            {
                RotateHead();
            }
            
        }

        switch (HammerChoosed)
        {
            case 0:
                OriginalHammerUpdate();
                break;
            case 1:
                DoubleSideHammerUpdate();
                break;
            case 2:
                ThunderHammerUpdate();
                break;
            case 3:
                MortarUpdate();
                break;
            case 4:
                PortalUpdate();
                break;

        }

        ActiveHeadPosition = new Vector3(0f, 0.5f + 0.5f * DiscreteHammerLength, 0f);
        

    }

    /// <summary>
    /// Shows the level when the text object exists and sets the pitch of sounds entry 1 to 0.2 plus
    /// 0.05 per level, so level 4 gives 0.4. OldNum is updated even without the text, so a level is
    /// not shown again later.
    /// </summary>
    private void Num()
    {
        if (num != null)
        {
            num.GetComponent<Text>().text = DiscreteHammerLength.ToString();
            num.gameObject.SetActive(true);
        }
        OldNum = DiscreteHammerLength;
        FindObjectOfType<AudioManager>().sounds[1].pitch = (0.2f + 0.05f*DiscreteHammerLength);
    }

    void HammerLengthManage()
    {

        // Example: Speed 5 makes each band 1 wide, so a charge of 3.2 gives level 4. A charge of 0
        // matches no band, so the zeroing in FireHammer keeps the charged level.
        float levelULength = Speed / 5;

        if (Hammerlength > 0 && Hammerlength < levelULength)
        {
            DiscreteHammerLength = 1;
        }
        if (Hammerlength > levelULength && Hammerlength < 2 * levelULength)
        {
            DiscreteHammerLength = 2;
        }
        if (Hammerlength > 2 * levelULength && Hammerlength < 3 * levelULength)
        {
            DiscreteHammerLength = 3;
        }
        if (Hammerlength > 3 * levelULength && Hammerlength < 4 * levelULength)
        {
            DiscreteHammerLength = 4;
        }
        if (Hammerlength > 4 * levelULength && Hammerlength < 5 * levelULength)
        {
            DiscreteHammerLength = 5;
        }
    }

    /// <summary>
    /// Level n activates segments U0 through U(n-1) and hides the rest, so level 0 hides every
    /// segment.
    /// </summary>
    void HammerUnitsLength()
    {
        if (DiscreteHammerLength >= 1 && U0 != null)
        {
            U0.gameObject.SetActive(true);
        }
        else
        {
            U0.gameObject.SetActive(false);
        }
        if (DiscreteHammerLength >= 2)
        {
            U1.gameObject.SetActive(true);
        }
        else
        {
            U1.gameObject.SetActive(false);
        }
        if (DiscreteHammerLength >= 3)
        {
            U2.gameObject.SetActive(true);
        }
        else
        {
            U2.gameObject.SetActive(false);
        }
        if (DiscreteHammerLength >= 4)
        {
            U3.gameObject.SetActive(true);
        }
        else
        {
            U3.gameObject.SetActive(false);
        }
        if (DiscreteHammerLength >= 5)
        {
            U4.gameObject.SetActive(true);
        }
        else
        {
            U4.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only the head matching the level is shown, and level 0 shows none.
    /// </summary>
    void HammerHeadManage()
    {
        if (DiscreteHammerLength == 1)
        {
            H1.gameObject.SetActive(true);
        }
        else
        {
            H1.gameObject.SetActive(false);
        }
        if (DiscreteHammerLength == 2)
        {
            H2.gameObject.SetActive(true);
        }
        else
        {
            H2.gameObject.SetActive(false);
        }
        if (DiscreteHammerLength == 3)
        {
            H3.gameObject.SetActive(true);
        }
        else
        {
            H3.gameObject.SetActive(false);
        }
        if (DiscreteHammerLength == 4)
        {
            H4.gameObject.SetActive(true);
        }
        else
        {
            H4.gameObject.SetActive(false);
        }
        if (DiscreteHammerLength == 5)
        {
            H5.gameObject.SetActive(true);
        }
        else
        {
            H5.gameObject.SetActive(false);
        }
    }

    void RotateDirction()
    {
        // Reading input only while not rotating keeps a swing's axis fixed until DestroyHammer
        // clears Rot. The quadrants map to axes as (+,+) to -Z, (+,-) to -X, (-,-) to +Z and (-,+)
        // to +X, and an axis at zero keeps the last choice.
        if (!Rot)
        {
            X = CrossPlatformInputManager.GetAxis("X");
            Y = CrossPlatformInputManager.GetAxis("Y");

            if (X > 0 && Y > 0)
            {
                XR = 0f;
                ZR = -1;
            }
            if (X > 0 && Y < 0)
            {
                XR = -1;
                ZR = 0f;
            }
            if (X < 0 && Y < 0)
            {
                XR = 0f;
                ZR = 1;
            }
            if (X < 0 && Y > 0)
            {
                XR = 1;
                ZR = 0f;
            }
        }
        
    }

    /// <summary>
    /// Public reset to idle: clears the rotation, the reversal flag and the hit count, and sets
    /// level 0 so both toggles hide all parts. The charge itself is not cleared.
    /// </summary>
    public void DestroyHammer()
    {
        Rot = false;
        bounceOnce = true;
        DiscreteHammerLength = 0;
        HammerUnitsLength();
        HammerHeadManage();
        transform.rotation = Quaternion.EulerAngles(0, 0, 0);
        State = "normal";
        EnemyPerShot = 0;

    }

    void Rotate(float x, float z)
    {
        // Turns 250 degrees per second around local X and Z, weighted by x and z. At z 1 and a
        // 0.02 s frame, that is 5 degrees.
        transform.Rotate(250 * x * Time.deltaTime, 0, 250 * z * Time.deltaTime);
    }

    /// <summary>
    /// Yaws all heads to 0, 90, -90 or -180 degrees from the last stick quadrant. An axis at
    /// exactly zero leaves them unchanged.
    /// </summary>
    void RotateHead()
    {
        if (X > 0 && Y > 0)
        {
            H5.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            H4.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            H3.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            H2.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            H1.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
        if (X > 0 && Y < 0)
        {
            H5.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            H4.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            H3.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            H2.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            H1.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        }
        if (X < 0 && Y > 0)
        {
            H5.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
            H4.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
            H3.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
            H2.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
            H1.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
        }
        if (X < 0 && Y < 0)
        {
            H5.transform.rotation = Quaternion.Euler(0f, -180f, 0f);
            H4.transform.rotation = Quaternion.Euler(0f, -180f, 0f);
            H3.transform.rotation = Quaternion.Euler(0f, -180f, 0f);
            H2.transform.rotation = Quaternion.Euler(0f, -180f, 0f);
            H1.transform.rotation = Quaternion.Euler(0f, -180f, 0f);
        }
    }

    /// <summary>
    /// Aims every head at HitPosition for the portal shot. LoadHammer in mode 4 undoes this through
    /// RotatePortalBack.
    /// </summary>
    void RotatePortal()
    {
        H1.transform.LookAt(HitPosition);
        H2.transform.LookAt(HitPosition);
        H3.transform.LookAt(HitPosition);
        H4.transform.LookAt(HitPosition);
        H5.transform.LookAt(HitPosition);
    }

    void RotatePortalBack()
    {
        H5.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
        H4.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
        H3.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
        H2.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
        H1.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
    }

    /// <summary>
    /// Returns -1 or 1 by sign, or 0 for exactly 0. FireHammer uses it to add the 0.5 base offset
    /// only along the active axis.
    /// </summary>
    float IsZero(float num)
    {
        if (num == 0)
        {
            return 0f;
        }
        return Mathf.Sign(num);
    }
    public void LoadHammer()
    {
        // Ignored unless State is "normal", so a swing in progress cannot be reloaded.
        if (State == "normal")
        {
            if (HammerChoosed == 4)
            {
                RotatePortalBack();
            }
            DestroyHammer();
            Up = true;
            loaded = true;
        }
        
    }

    public void FireHammer()
    {
        if (loaded)
        {
            if (HammerChoosed < 2)
            {
                Hammerlength = 0;
                Up = false;
                Rot = true;
                State = "Rotating";
                RotateHead();
                FindObjectOfType<AudioManager>().Play("falling");
            }
            if (HammerChoosed == 2)
            {
                Hammerlength = 0;
                Up = false;
                // Example: with ZR -1, XR 0 and level 3, x = -(-0.5 + -1.5) = 2 and z = 0. The
                // target is 2 units along +X, the same as the tip height 0.5 + 0.5 * 3 of a swung
                // hammer.
                HitPosition = new Vector3(-(IsZero(ZR) * 0.5f + 0.5f * DiscreteHammerLength * ZR), 0f, (IsZero(XR) * 0.5f + 0.5f * DiscreteHammerLength * XR));
                Instantiate(ThunderOrPortal, HitPosition, transform.rotation);
                // The outgoing effect always spawns at the fixed world point (0, 1.7, 0), whatever
                // the target.
                Instantiate(ThunderOutEffect, new Vector3(0,1.7f,0), transform.rotation);
            }
            if (HammerChoosed == 3)
            {
                Hammerlength = 0;
                Up = false;
                // MortarBall uses only the x and z of this target, since its own arc fixes the
                // height.
                HitPosition = new Vector3(-(IsZero(ZR) * 0.5f + 0.5f * DiscreteHammerLength * ZR), 1f, (IsZero(XR) * 0.5f + 0.5f * DiscreteHammerLength * XR));
                Instantiate(this.MortarBall, new Vector3(0,1f,0), transform.rotation);
            }
            if (HammerChoosed == 4)
            {
                Hammerlength = 0;
                Up = false;
                // A y of 0.4 sits just under the 0.41 height at which PortalGunLaser places its
                // portal, so the laser reaches that threshold as it arrives.
                HitPosition = new Vector3(-(IsZero(ZR) * 0.5f + 0.5f * DiscreteHammerLength * ZR), 0.4f, (IsZero(XR) * 0.5f + 0.5f * DiscreteHammerLength * XR));
                RotatePortal();
                // The gun is looked up by tag on each shot before it is told to fire.
                PortalGun = GameObject.FindGameObjectWithTag("PortalHead");
                ActivePortal = PortalGun.GetComponent<PortalGunScript>();
                ActivePortal.Shoot();
                FindObjectOfType<AudioManager>().Play("Portal");
            }
            // Cleared for every mode, so another fire needs a new LoadHammer.
            loaded = false;
        }
          
    }

    /// <summary>
    /// The level is settled first, then parts are toggled and the axis read. The trail emits only
    /// while rotating and is cleared otherwise, so no old particles remain at the next swing.
    /// </summary>
    void OriginalHammerUpdate()
    {
        HammerLengthManage();
        HammerUnitsLength();
        HammerHeadManage();
        RotateDirction();    

        if (Rot == true)
        {
            Rotate(XR, ZR);
            trail.GetComponent<ParticleSystem>().Play();
        } else
        {
            trail.GetComponent<ParticleSystem>().Pause();
            trail.GetComponent<ParticleSystem>().Clear();
        }
        if (State == "Ground")
        {
            DestroyHammer();
        }
        // Keeps the trail at the tip, 0.5 above the base plus 0.5 per level.
        trail.transform.localPosition = new Vector3(0f, 0.5f + 0.5f * DiscreteHammerLength, 0f);
        if (OldNum != DiscreteHammerLength)
        {
            Num();
        }
    }

    /// <summary>
    /// Like the single hammer, except that the first "Ground" reverses the spin and resumes
    /// rotating, and only the second ends the shot.
    /// </summary>
    void DoubleSideHammerUpdate()
    {
        HammerLengthManage();
        HammerUnitsLength();
        HammerHeadManage();
        RotateDirction();
        if (Rot == true)
        {
            Rotate(XR, ZR);
            trail.GetComponent<ParticleSystem>().Play();
        }
        else
        {
            trail.GetComponent<ParticleSystem>().Pause();
            trail.GetComponent<ParticleSystem>().Clear();
        }
        // The first branch sets State back to "Rotating", so the second branch cannot also fire in
        // the same frame.
        if (State == "Ground" && bounceOnce)
        {
            XR = -XR;
            ZR = -ZR;
            State = "Rotating";
            bounceOnce = false;
            FindObjectOfType<AudioManager>().Play("falling");
        }
        if (State == "Ground" && !bounceOnce)
        {
            // Two or more hits in one shot spawn the effect under the DoubleKillEffectPosition
            // object and add 2 coins.
            if (EnemyPerShot >= 2)
            {
                GameObject doubleEffect = Instantiate(doubleKillEffect);
                doubleEffect.transform.SetParent(GameObject.FindGameObjectWithTag("DoubleKillEffectPosition").transform, false);
                FindObjectOfType<GameSystem>().Coins += 2;
            }
            // A shot with no hits clears the combo, and any hit extends it with the values 50 and
            // 0.7.
            if (FindObjectOfType<Combo>() != null)
            {
                if (EnemyPerShot == 0)
                {
                    FindObjectOfType<Combo>().ClearCombo();
                } else if (EnemyPerShot >= 1)
                {
                    FindObjectOfType<Combo>().incCombo(50, 0.7f);
                }
            }
            DestroyHammer();
        }
        trail.transform.localPosition = new Vector3(0f, 0.5f + 0.5f * DiscreteHammerLength, 0f);
        if (OldNum != DiscreteHammerLength)
        {
            Num();
        }
    }

    /// <summary>
    /// The thunder mode shows the charge but never swings, so there is no rotation, trail or ground
    /// check here.
    /// </summary>
    void ThunderHammerUpdate()
    {
        HammerLengthManage();
        HammerHeadManage();
        HammerUnitsLength();
        RotateDirction();
        if (OldNum != DiscreteHammerLength)
        {
            Num();
        }
    }

    /// <summary>
    /// No parts are toggled in this mode. With the growth Update already adds while Up is set, the
    /// charge here rises by 2 per second.
    /// </summary>
    void MortarUpdate()
    {
        HammerLengthManage();
        RotateDirction();
        if (Up == true)
        {
            Hammerlength += 1f * Time.deltaTime;
        }
        if (State == "Ground")
        {
            DestroyHammer();
        }
    }

    /// <summary>
    /// The portal mode charges and shows the level like the thunder mode. The shot itself happens
    /// in FireHammer.
    /// </summary>
    void PortalUpdate()
    {
        HammerLengthManage();
        HammerHeadManage();
        HammerUnitsLength();
        RotateDirction();
        if (OldNum != DiscreteHammerLength)
        {
            Num();
        }
    }

    /// <summary>
    /// Runs to completion in the same frame it is started while Up is true, because the wait is
    /// reached only when Up is false.
    /// </summary>
    IEnumerator ex()
    {
        Hammerlength += Time.deltaTime;
        if (Up == false)
        {
            yield return new WaitForSeconds(0.01f);
        }
        
    }
}
