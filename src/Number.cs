/*
 * Shows one decimal digit of the GameSystem coin count by activating only the matching object
 * among num[0] to num[9]. digit picks the place, and 1 means the ones.
 */
using UnityEngine;

public class Number : MonoBehaviour
{
    public GameObject[] num;
    int mynum;
    int originalScore;
    public int digit;
    int factor;
    float digf;
    public GameObject cam;
    GameSystem game;
    public GameObject InputTest;
    // Start is called before the first frame update
    void Start()
    {
        digf = digit;
        game = cam.gameObject.GetComponent<GameSystem>();
        // factor is 10 to the power digit - 1, rounded to an int to drop float error.
        factor = Mathf.RoundToInt(Mathf.Pow(10,digf - 1));
    }

    // Update is called once per frame
    void Update()
    {
        originalScore = game.Coins;
        // Example: digit 3 gives factor 100, so 4721 coins becomes 47 and then 7, showing num[7].
        mynum = originalScore / factor;
        mynum = mynum % 10;
        Hide();
    }

    void Hide()
    {
        for (int i = 0; i < 10; i++)
        {
            if (i != mynum)
            {
                num[i].gameObject.SetActive(false);
            } else
            {
                num[i].gameObject.SetActive(true);
            }
        }
    }
}
