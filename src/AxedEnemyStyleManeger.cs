using UnityEngine;

public class AxedEnemyStyleManeger : MonoBehaviour
{
    /// <summary>
    /// Read once in each AxedEnemyStyle's Start, so later changes do not recolor existing enemies.
    /// </summary>
    public int StyleNum;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
