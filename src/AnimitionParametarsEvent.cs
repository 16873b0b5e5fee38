using UnityEngine;

public class AnimitionParametarsEvent : MonoBehaviour
{
    public string BoolName;
    public bool Value;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Change()
    {
        // Needs an Animator on this same GameObject. BoolName must match a parameter on it.
        gameObject.GetComponent<Animator>().SetBool(BoolName, Value);
    }
}
