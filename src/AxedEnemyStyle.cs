using UnityEngine;

public class AxedEnemyStyle : MonoBehaviour
{
    public Material[] Color;
    public GameObject H1;
    public GameObject H2;
    // Start is called before the first frame update
    void Start()
    {
        // StyleNum must be a valid index into Color, and an AxedEnemyStyleManeger must exist when
        // Start runs.
        int Key = FindObjectOfType<AxedEnemyStyleManeger>().StyleNum;
        H1.gameObject.GetComponent<MeshRenderer>().material = Color[Key];
        H2.gameObject.GetComponent<MeshRenderer>().material = Color[Key];
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
