/*
 * Tracks a decaying combo meter and a power charge. ComboLevel holds both the combo tier (its
 * hundreds) and the bar fill (the remainder); it decays by 7 per second and is clamped between 10
 * and 520, while incCombo and ClearCombo raise and lower it. When PowerValue reaches 10 the power
 * button appears, and Power spawns a FireTornedo at each of the first four road blocks and sets
 * GameSystem.Playing to false for 3.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Combo : MonoBehaviour
{
    public int CombosNums;
    public int CurrentCombo;
    private float PowerValue;
    public float ComboLevel;
    public float ComboBarNum;
    public Slider ComboBar;
    public Button PowerButton;
    public Text PowerLevel;
    public Image PowerOffEmage;
    public GameObject FireTornedo;
    public GameObject[] RoadBlocks;
    // Start is called before the first frame update
    void Start()
    {
        CurrentCombo = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // For example ComboLevel 257 gives tier 2 and a bar of 57, so the slider shows 0.57 and
        // the label shows 3.
        CurrentCombo = (int)ComboLevel / 100;
        ComboBarNum = ComboLevel - (100 * CurrentCombo);
        ComboBar.value = ComboBarNum / 100;
        // PowerValue counts up to 10, so multiplying by 10 shows it as a percentage.
        PowerLevel.text = (Mathf.RoundToInt(PowerValue * 10)).ToString() + "%";
        if(ComboLevel > 0)
            ComboLevel -= 7 * Time.deltaTime;
        gameObject.GetComponent<Text>().text = (CurrentCombo + 1).ToString();
        gameObject.GetComponent<Text>().fontSize = 100 + CurrentCombo * 30;

        // Clamping after the decay keeps the level within 10 to 520, so the tier never goes above
        // 5.
        if(ComboLevel > 520)
        {
            ComboLevel = 520;
        }
        if (ComboLevel < 10)
        {
            ComboLevel = 10;
        }
        if (PowerValue >= 10)
        {
            PowerButton.gameObject.SetActive(true);
            PowerOffEmage.gameObject.SetActive(false);
            PowerLevel.gameObject.SetActive(false);
        }
        else
        {
            PowerButton.gameObject.SetActive(false);
            PowerOffEmage.gameObject.SetActive(true);
            PowerLevel.gameObject.SetActive(true);
        }
    }
    public void incCombo(int Plus, float PowerPlus)
    {
        ComboLevel += Plus;
        PowerValue += PowerPlus;
    }
    public void ClearCombo()
    {
        ComboLevel -= 120;
    }
    public void Power()
    {
        FindObjectOfType<AudioManager>().Play("FireStorm");
        EZCameraShake.CameraShaker.Instance.ShakeOnce(3, 1, 0, 5);
        // Resetting the charge hides the button again on the next Update.
        PowerValue = 0;

        Instantiate(FireTornedo, RoadBlocks[0].transform.position, RoadBlocks[0].transform.rotation);
        Instantiate(FireTornedo, RoadBlocks[1].transform.position, RoadBlocks[1].transform.rotation);
        Instantiate(FireTornedo, RoadBlocks[2].transform.position, RoadBlocks[2].transform.rotation);
        Instantiate(FireTornedo, RoadBlocks[3].transform.position, RoadBlocks[3].transform.rotation);
        StartCoroutine(StopSpawning(3.5f));
    }
    IEnumerator StopSpawning(float delay)
    {
        FindObjectOfType<GameSystem>().Playing = false; 
        yield return new WaitForSeconds(delay);
        FindObjectOfType<GameSystem>().Playing = true;
    }
}
