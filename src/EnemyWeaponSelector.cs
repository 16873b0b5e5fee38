using UnityEngine;

/// <summary>
/// Shows one randomly picked weapon; the list must not be empty.
/// </summary>
public class EnemyWeaponSelector : MonoBehaviour
{
   public GameObject[] weapons;
    // Start is called before the first frame update
    void Start()
    {
        weapons[Random.Range(0, weapons.Length)].SetActive(true);
    }

   
}
