/*
 * Spawns enemies at one of four Place points. It spawns once on the first frame GameSystem.Playing
 * is true, then every SpawnTime seconds, a value Difficulty overwrites as levels rise.
 */
using UnityEngine;

public class EnemySpowner : MonoBehaviour
{
    public GameObject Enemy;
    public GameObject[] Place;
    private GameObject Cam;
    private float Timer;
    public float SpawnTime;
    private int SpownPlace;
    /// <summary>
    /// Starting outside 0..3 means the first spawn is never treated as a repeat.
    /// </summary>
    private int LastPlace = 9;
    private bool once = true;
    private GameSystem Game;

    public int[] ChangePlaceValue;

  
    void Start()
    {
        Cam = GameObject.Find("MainCamera");
        Game = Cam.GetComponent<GameSystem>();
        
        
    }

   
    void Update()
    {
        if (Game.Playing)
        {
            if (once)
            {
                SpownPlace = Random.Range(0, 4);
                SpawnEnemy(SpownPlace);
                once = false;
            }
            Timer += Time.deltaTime;
            if (Timer > SpawnTime && Time.timeScale == 1)
            {
                SpownPlace = Random.Range(0, 4);
                SpawnEnemy(SpownPlace);
                Timer = 0;
            }

        }

    }

    
    void SpawnEnemy(int place)
    {
        

        

        // ChangePlaceValue needs three entries; adding ±4 wraps a 0..3 index back into range.
        if (place == LastPlace)
            {
                // A repeat is shifted by one of the first three ChangePlaceValue entries.
                // LastPlace 2 with a value of 3 gives 5, which wraps to 1. A value of 0 or ±4
                // lands on the same point again.
                place += ChangePlaceValue[Random.Range(0, 3)];
                
            }

            if (place > 3)
            {
                place -= 4;
            }

            if (place < 0)
            {
                place += 4;
            }

            Instantiate(Enemy, Place[place].gameObject.transform.position, Place[place].gameObject.transform.rotation);
            LastPlace = place;

       


    }

}
