/*
 * Charges and swings a stick-shaped hammer. After LoadHammer sets Up, Update grows Hammerlength
 * each frame, and HammerLengthManage turns that into a level from 1 to 5. The level decides how
 * many shaft segments and which single head are shown, and where the trail sits. FireHammer stops
 * the charge and starts a rotation around the axis picked from the stick quadrant. The rotation
 * runs until State reads "Ground", which resets everything through DestroyHammer. Whenever the
 * level changes, it is written to the num text.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

public class HammerTestScript : MonoBehaviour
{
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
    /// <summary>
    /// Charge time in seconds. It grows by deltaTime per frame while Up is true, and FireHammer
    /// zeroes it.
    /// </summary>
    public float Hammerlength;
    /// <summary>
    /// Total charge span, split into five equal level bands by HammerLengthManage.
    /// </summary>
    public float Speed;

    private float X;
    private float Y;
    /// <summary>
    /// ZR and XR weight the rotation axes for Rotate, each -1, 0 or 1, and are set from the stick
    /// quadrant by RotateDirction.
    /// </summary>
    private float ZR;
    private float XR;
    /// <summary>
    /// Current level from 0 to 5. It is 0 only after DestroyHammer, which hides every segment and
    /// head.
    /// </summary>
    private int DiscreteHammerLength;
    /// <summary>
    /// Last level written by Num. Each frame compares it with the current level, so the text is
    /// refreshed only on a change.
    /// </summary>
    private int OldNum = 1;

    public bool Up;
    public bool Rot;
    /// <summary>
    /// Compared with "Ground" each frame. FireHammer sets it to "Rotating" and DestroyHammer sets
    /// it back to "normal".
    /// </summary>
    public string State;

    void Start()
    {
        
    }

    void Update()
    {

        // The level is recomputed first so that the segment and head toggles that follow reflect
        // this frame's charge.
        HammerLengthManage();
        HammerUnitsLength();
        HammerHeadManage();
        RotateDirction();

        if (Up == true)
        {
            Hammerlength += 1f * Time.deltaTime;
        }

        if (Rot == true)
        {
            Rotate(XR,ZR);
        }
        // A "Ground" state resets the hammer in the same frame it is seen.
        if (State == "Ground")
        {
            DestroyHammer();
        }
        // Keeps the trail at the tip: each level adds 0.5 above a 0.5 base, so level 3 puts it at
        // y 2.
        trail.transform.localPosition = new Vector3(0f, 0.5f + 0.5f * DiscreteHammerLength, 0f);
        if (OldNum!=DiscreteHammerLength)
        {
            Num();
        }
    }

    private void Num()
    {
        num.GetComponent<Text>().text = DiscreteHammerLength.ToString();
        num.gameObject.SetActive(true);
        OldNum = DiscreteHammerLength;
    }

    /// <summary>
    /// Maps the charge time onto levels 1 to 5 in steps of Speed/5; past five steps it stays at 5.
    /// </summary>
    void HammerLengthManage()
    {
       
        // Example: Speed 5 gives bands 1 wide, so a charge of 2.5 yields level 3. A charge of 0
        // matches no band, so zeroing Hammerlength on fire keeps the level reached during the
        // swing.
        float levelULength = Speed/5;
        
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
    /// Shows segments cumulatively: level n activates U0 through U(n-1) and hides the rest, so
    /// level 0 hides all of them.
    /// </summary>
    void HammerUnitsLength()
    {
        if (DiscreteHammerLength >= 1 && U0!=null)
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
    /// Unlike the segments, only the head matching the level is shown, and level 0 shows none.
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

    /// <summary>
    /// Maps each diagonal quadrant of the X and Y axes to one rotation axis: (+,+) gives -Z, (+,-)
    /// gives -X, (-,-) gives +Z and (-,+) gives +X. With either axis at zero, the previous XR and
    /// ZR are kept.
    /// </summary>
    void RotateDirction()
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

    /// <summary>
    /// Returns to idle: stops the rotation, sets level 0 and reruns both toggles so every segment
    /// and head hides, then zeroes the rotation. Hammerlength is left as it is.
    /// </summary>
    void DestroyHammer()
    {
        Rot = false;
        DiscreteHammerLength = 0;
        HammerUnitsLength();
        HammerHeadManage();
        transform.rotation = Quaternion.EulerAngles(0,0,0);
        State = "normal";
    }

    void Rotate(float x, float z)
    {
        // Turns by 250 degrees per second around local X and Z, weighted by x and z. With z -1 and
        // a 0.02 s frame, that is -5 degrees around Z.
        transform.Rotate(250 * x * Time.deltaTime, 0, 250 * z * Time.deltaTime);
    }

    /// <summary>
    /// Yaws every head by 0, 90, -90 or -180 degrees to match the quadrant of the last stick
    /// reading, leaving the heads unchanged when an axis is zero.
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
    /// Clears any previous swing before Up lets Update grow the charge again.
    /// </summary>
    public void LoadHammer()
    {
        DestroyHammer();
        Up = true;
    }

    /// <summary>
    /// Stopping growth and zeroing the charge keeps the reached level, and Rot hands the swing to
    /// Update.
    /// </summary>
    public void FireHammer()
    {
        Hammerlength = 0;
        Up = false;
        Rot = true;
        State = "Rotating";
        RotateHead();
    }
}
