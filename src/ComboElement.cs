/*
 * Lives for DestoryTime seconds and then reports to Combo: if it touched a collider tagged Enemy
 * it adds ComboValue to the combo, otherwise it subtracts 120 through ClearCombo, and in both
 * cases it destroys itself.
 */
using UnityEngine;

public class ComboElement : MonoBehaviour
{
    public float DestoryTime;
    public int ComboValue;
    private float myTime;
    private bool Combo;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        myTime += Time.deltaTime;
        if (myTime > DestoryTime)
        {
            destroyThis();
        }
    }
    private void destroyThis()
    {
        if (Combo)
        {
            FindObjectOfType<Combo>().incCombo(ComboValue, 0.0f);
        }
        else
        {
            FindObjectOfType<Combo>().ClearCombo();
        }
            Destroy(gameObject);
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Enemy")
        {
            Combo = true;
        }
    }
}
