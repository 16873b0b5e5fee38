/*
 * Animates a UI Text while its object is active: alpha falls and font size grows as elapsed time
 * nears limit, then the object hides itself and clears its timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class HammerNum : MonoBehaviour
{
    public Text me;
    public Color My;
    public float Cont;
    public float limit;
    float ratio;
    
    // Start is called before the first frame update
    void Start()
    {
        My = me.GetComponent<Text>().color;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.active == true)
        {
            Cont += Time.deltaTime;
            ratio = Cont / limit;
            My.a = 1 - ratio;
            me.GetComponent<Text>().color = My;
            // Example: with limit 2 and Cont 1, ratio is 0.5, giving alpha 0.5 and font size 150.
            me.fontSize = Mathf.CeilToInt(300f * ratio);
            if (ratio > 1)
            {
                gameObject.SetActive(false);
                Cont = 0;
            }
        }
    }
}
