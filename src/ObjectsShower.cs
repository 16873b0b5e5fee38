/*
 * Spins itself around Y at RotSpeed degrees per second and shows Objects[ObjectNum], switching to
 * the new entry whenever ObjectNum changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectsShower : MonoBehaviour
{
    public GameObject[] Objects;
    public int ObjectNum;
    public float RotSpeed;
    int lastObject;

    // Start is called before the first frame update
    void Start()
    {
        Objects[ObjectNum].gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0, RotSpeed * Time.deltaTime ,0));
        // lastObject starts at 0, so a first ObjectNum of 0 relies on Start alone and the other
        // entries are not cleared.
        if (lastObject != ObjectNum)
        {
            lastObject = ObjectNum;
            Clear();
            Objects[ObjectNum].gameObject.SetActive(true);
        }
    }

    void Clear()
    {
        foreach(GameObject obj in Objects)
        {
            obj.gameObject.SetActive(false);
        }
    }
}
