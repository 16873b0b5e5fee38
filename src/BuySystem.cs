/*
 * Runs a shop for browsing, buying and equipping hammers, with coins and ownership stored in
 * PlayerPrefs. Awake restores the equipped index from key EH, spawns that prefab and hides the
 * shop. The arrow buttons move ItemIndex, Buy spends coins and sets the H<index> flag, and Equip
 * swaps the spawned hammer. Each of these ends in UpdateState, which refreshes the labels, saves
 * Coins and chooses which of the three buttons to show.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuySystem : MonoBehaviour
{
    public GameObject[] Items;
    public int[] ItemPrice;
    public string[] ItemsNames;
    public string[] ItemsNumbers;
    public int ItemIndex;
    public int EquippedItem;
    private int Coins;
    private int Equipped;
    public Button BuyButton;
    public Button EquipButton;
    public Button EquippedButton;
    public Text Price;
    public Text CoinsText;
    public Text ItemName;
    public Text ItemSpeed;
    public Text ItemSpecial;
    public GameObject ItemsShower;
    public Canvas BuyingEffectCanvas;
    void Awake()
    {
        // A missing EH key reads as 0, so a first run starts on item 0, which the next line marks
        // as owned.
        EquippedItem = PlayerPrefs.GetInt("EH");
        PlayerPrefs.SetInt("H0", 1);
        Equipped = EquippedItem;
        ItemIndex = EquippedItem;
        Coins = PlayerPrefs.GetInt("Coins");
        // An object tagged Hammer is destroyed before the equipped prefab is spawned at the fixed
        // shop position.
        Destroy(GameObject.FindGameObjectWithTag("Hammer"));
        Instantiate(Items[ItemIndex], new Vector3(0, 0.8f, 0), Quaternion.identity);
        Equipped = ItemIndex;
        EquippedItem = ItemIndex;
        PlayerPrefs.SetInt("EH", ItemIndex);
        UpdateState();
        gameObject.SetActive(false);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void UpdateState()
    {
        ItemsShower.GetComponent<ObjectsShower>().ObjectNum = ItemIndex;
        ItemName.text = ItemsNames[ItemIndex];
        // The shown speed is 3 minus the prefab's Speed, so a Speed of 1 displays as 2.
        ItemSpeed.text = "speed : " + (3 - Items[ItemIndex].GetComponent<OriginalHammerControl>().Speed).ToString();
        ItemSpecial.text = "special ability : " + ItemsNumbers[ItemIndex];
        Price.text = "Buy (" + ItemPrice[ItemIndex].ToString() + " c)";
        CoinsText.text = Coins.ToString() + "c";
        PlayerPrefs.SetInt("Coins", Coins);

        // Owned items show Equip, or Equipped if they are the one in use; unowned items show only
        // Buy.
        if (PlayerPrefs.GetInt("H" + ItemIndex.ToString()) == 1)
        {
            BuyButton.gameObject.SetActive(false);
            if (Equipped != ItemIndex)
            {
                EquipButton.gameObject.SetActive(true);
                EquippedButton.gameObject.SetActive(false);
            }
            else
            {
                EquipButton.gameObject.SetActive(false);
                EquippedButton.gameObject.SetActive(true);
            }
        }
        else
        {
            BuyButton.gameObject.SetActive(true);
            EquipButton.gameObject.SetActive(false);
            EquippedButton.gameObject.SetActive(false);
        }
    }
    public void rightButton()
    {
        // The index stops at the ends instead of wrapping, so with 8 items it stays within 0 to 7.
        if (ItemIndex < (Items.Length-1))
        {
            ItemIndex++;

        }
        UpdateState();
    }
    public void LeftButton()
    {
        if (ItemIndex > 0)
        {
            ItemIndex--;
        }
        UpdateState();
    }
    public void Buy()
    {
        // A purchase needs more coins than the price; for example 150 coins buys a 100 coin item
        // and leaves 50.
        if (Coins > ItemPrice[ItemIndex])
        {
            PlayerPrefs.SetInt("H" + ItemIndex.ToString(), 1);
            Coins -= ItemPrice[ItemIndex];
            BuyingEffectCanvas.gameObject.SetActive(true);
        }
        UpdateState();
    }
    public void Equip()
    {
        Destroy(GameObject.FindGameObjectWithTag("Hammer"));
        Destroy(GameObject.FindGameObjectWithTag("Bace"));
        Instantiate(Items[ItemIndex], new Vector3(0, 0.8f, 0), Quaternion.identity);
        Equipped = ItemIndex;
        EquippedItem = ItemIndex;
        PlayerPrefs.SetInt("EH", ItemIndex);
        UpdateState();
    }
    public void Clear()
    {
        // Sets only item 0 as owned among items 0 to 7 and sets coins to 600, without refreshing
        // the display.
        PlayerPrefs.SetInt("H0", 1);
        PlayerPrefs.SetInt("H1", 0);
        PlayerPrefs.SetInt("H2", 0);
        PlayerPrefs.SetInt("H3", 0);
        PlayerPrefs.SetInt("H4", 0);
        PlayerPrefs.SetInt("H5", 0);
        PlayerPrefs.SetInt("H6", 0);
        PlayerPrefs.SetInt("H7", 0);
        PlayerPrefs.SetInt("Coins", 600);
    }
}
