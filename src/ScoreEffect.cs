using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows "+points" on the in-game score popup for each kill; the popup's HammerNum fades and hides
/// it.
/// </summary>
public class ScoreEffect : MonoBehaviour
{
    public Text Popup;

    public void DoScoreEffect(int Score)
    {
        Popup.text = "+" + Score.ToString();
        Popup.gameObject.SetActive(true);
    }
}
