/*
 * Turns play progress into a difficulty level and writes that level's settings into the enemy
 * prefab and the spawner. Start applies the inspector Level, and Update recomputes the level each
 * frame but only reapplies settings when it rises.
 */
using UnityEngine;

public class Difficulty : MonoBehaviour
{
    private GameSystem Game;
    private EnemyScript  Enemy;
    private EnemySpowner SpownerScript;

    public int Score;
    public int Level;
    public int DiffStip;
    public int oldLevel;
    public int[] ArmedChance100;
    public float[] SpwnTime;
    public float[] StipTime;
    public float[] JumpSpeed;

    public GameObject EnemyPrefap;
    public GameObject Spowner;

  
    void Start()
    {
        oldLevel = Level;

        Game = gameObject.GetComponent<GameSystem>();

        Enemy = EnemyPrefap.gameObject.GetComponent<EnemyScript>();
        SpownerScript = Spowner.gameObject.GetComponent<EnemySpowner>();

        Enemy.StipTime = StipTime[Level];
        Enemy.moveTime = JumpSpeed[Level];
        Enemy.ArmedPer = ArmedChance100[Level];

        SpownerScript.SpawnTime = SpwnTime[Level];
    }

   
    void Update()
    {
        // Hits count far more than points. DifficultyScore 20 and Score 50 give round(18 + 5) =
        // 23, and with DiffStip 10 that is Level 2. DiffStip must be nonzero.
        Score = Mathf.RoundToInt((Game.DifficultyScore * 0.9f) + (Game.Score * 0.1f));


        Level = Score / DiffStip;

        // The clamp uses StipTime's length only, so the other three arrays need at least as many
        // entries.
        if (Level >= StipTime.Length)
        {
            Level = StipTime.Length - 1;
        }

        if (Level > oldLevel)
        {
            // These values go onto the prefab, so only enemies spawned afterwards use them.
            Enemy.StipTime = StipTime[Level];
            Enemy.moveTime = JumpSpeed[Level];
            Enemy.ArmedPer = ArmedChance100[Level];

            SpownerScript.SpawnTime = SpwnTime[Level];

            oldLevel = Level;
            // Pitch rises one percent per level, so Level 3 gives 1.03.
            FindObjectOfType<AudioManager>().sounds[6].pitch = 1 + (0.01f * Level);
            FindObjectOfType<AudioManager>().UpdateSound("SoundTrack");
        }
    }
}
