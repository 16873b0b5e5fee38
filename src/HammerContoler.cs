using UnityEngine;

/// <summary>
/// Relays UI fire and load buttons to the current hammer, which is looked up again each frame
/// because it can be destroyed and replaced.
/// </summary>
public class HammerContoler : MonoBehaviour
{
    private GameObject Hammer;
    private OriginalHammerControl MyHammer;
    // Start is called before the first frame update
    void Start()
    {
        Hammer = GameObject.FindWithTag("Hammer");
        MyHammer = Hammer.GetComponent<OriginalHammerControl>();
    }

    // Update is called once per frame
    void Update()
    {
        Hammer = GameObject.FindWithTag("Hammer");
        // After the hammer is destroyed the last reference is kept; Fire and Load then act on a
        // destroyed object.
        if(Hammer != null)
        {
            MyHammer = Hammer.GetComponent<OriginalHammerControl>();
        }
        

    }

    public void Fire()
    {
        MyHammer.FireHammer();
    }

    public void Load()
    {
        MyHammer.LoadHammer();
    }
}
