/*
 * Drives one enemy. Every StipTime seconds, jittered per enemy, it jumps half a unit per axis
 * toward the origin, lerping over moveTime. After its fourth jump it starts its destroy animation.
 * A weapon trigger strips its shield if it is Armed, and otherwise kills it through a death
 * method. Each death method spawns coins and an effect, pays out through ScoreAndCoins and
 * destroys the object.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    public string State;

    private float Timer;
    private float X;
    private float Z;

    public float StipTime;
    public float StipTimeVarianceFactor;
    public float CurrentTime;
    public float moveTime;
    public int place;
    public int Score;

    public bool Armed = true;
    public int ArmedPer = 5;
    private bool PortaledState = false;
    public bool HitPoint;
    public bool EndPoint;

    private GameObject Cam;

    public GameObject Coin;
    public GameObject SmashedEnemy;
    public GameObject AxedEnemy;
    public GameObject FriedEnemy;
    public GameObject PortaledInEnemy;
    public GameObject PortaledOutEnemy;
    public GameObject BrokenShield;
    public GameObject ThunderSpark;
    public GameObject BurningEnemy;
    public GameObject Fire;

    private GameObject ScenePortal;
    private GameSystem Game;
    public Animator MonsterAnimator;
    private Vector3 newPlace;
    private Vector3 oldPlace;

    public Material[] Color;
    public GameObject Body;
    public GameObject Arms;
    public GameObject Arms2;
    private int RanomNum;





    void Start()
    {
        // RandomRange over ints excludes 100 and returns 0..99, so ArmedPer works as a percent: 5
        // arms about one enemy in twenty, 0 arms none, and 100 or more arms all.
        if (Random.RandomRange(0, 100) < ArmedPer)
        {
            Armed = true;
        }
        else { Armed = false; }
        // Arms2 is the shielded look and Arms the bare one, and every shield break below swaps
        // them the same way.
        if (Armed) { Arms2.SetActive(true); }
        else { Arms.SetActive(true); }
        // With StipTime 2 and a factor of 0.3, this enemy steps every 1.7 to 2.3 seconds.
        StipTime += StipTimeVarianceFactor * Random.Range(-1.0f, 1.0f);

        RanomNum = Random.Range(0, Color.Length);
        Body.gameObject.GetComponent<MeshRenderer>().material = Color[RanomNum];
        Arms.gameObject.GetComponent<MeshRenderer>().material = Color[RanomNum];
        Arms2.gameObject.GetComponent<MeshRenderer>().material = Color[RanomNum];

        // Starting at moveTime makes the first Update finish a zero-length move at once. It
        // clamps, marks Waiting and lerps with fraction 1 onto newPlace, which is why newPlace is
        // set to the spawn position below.
        CurrentTime = moveTime;

        MonsterAnimator.SetFloat("JumpSpeed", 1 / moveTime);

        newPlace = transform.position;
        Cam = GameObject.Find("MainCamera");
        Game = Cam.GetComponent<GameSystem>();

        float startX = transform.position.x;
        float startZ = transform.position.z;

        // Each axis steps toward zero. A spawn at x = 2 gives X = -0.5, a spawn at x = -2 gives
        // 0.5, and an axis at exactly 0 never moves.
        if (startX == 0)
        {
            X = 0;
        }
        if (startX > 0)
        {
            X = -0.5f;
        }
        if (startX < 0)
        {
            X = 0.5f;
        }
        if (startZ == 0)
        {
            Z = 0;
        }
        if (startZ > 0)
        {
            Z = -0.5f;
        }
        if (startZ < 0)
        {
            Z = 0.5f;
        }


    }

    void Update()
    {
        Timer += Time.deltaTime;

        // Steps happen only while timeScale is exactly 1, so GameSystem's pause holds enemies in
        // place.
        if (Timer > StipTime && Time.timeScale == 1)
        {
            ++place;
            BeforeMove();
            Timer = 0;


        }


        // After a move, CurrentTime is clamped back to moveTime, so this branch runs every frame.
        // It holds the enemy at newPlace and restores Waiting until the next step resets
        // CurrentTime.
        if (CurrentTime <= moveTime)
        {
            CurrentTime += Time.deltaTime;
            if (CurrentTime >= moveTime)
            {
                CurrentTime = moveTime;
                MonsterAnimator.SetBool("IsJumping", false);
                if (place != 4)
                {
                    State = "Waiting";
                }

            }

            float fracComplete = CurrentTime / moveTime;
            transform.position = Vector3.Lerp(oldPlace, newPlace, fracComplete);

        }



        // This is skipped once the game is Lost. Otherwise it repeats every frame at place 4,
        // dropping the shield and setting Destroying so OnTriggerEnter ignores further hits.
        if (place == 4 && Game.state != "Lost")
        {
            Armed = false;
            Arms2.SetActive(false);
            Arms.SetActive(true);
            MonsterAnimator.SetBool("Destroy", true);
            State = "Destroying";
            
        }


    }


    void BeforeMove()
    {
        
        CurrentTime = 0;
        oldPlace = transform.position;
        newPlace = new Vector3(transform.position.x + X, transform.position.y, transform.position.z + Z);
        MonsterAnimator.SetBool("IsJumping", true);
        State = "Moving";
    }



    void Smashed()
    {
        ScoreAndCoins(1);

        FindObjectOfType<AxedEnemyStyleManeger>().StyleNum = RanomNum;

        Instantiate(Coin, transform.position, Quaternion.Euler(0, 0, 90));
        Instantiate(SmashedEnemy, transform.position, transform.rotation);
        Destroy(gameObject);
    }

    void Axed()
    {
        
        // Above 0.5, one coin drops and 1 coin is paid. Otherwise two coins drop and 2 coins are
        // paid.
        if (Random.value > 0.5f)
        {
            Instantiate(Coin, transform.position, Quaternion.Euler(0, 0, 90));
            ScoreAndCoins(1);
        }
        
        
        else
        { ScoreAndCoins(2);
            // The offsets swap the step axes to place the pair beside the path. With X = -0.5 and
            // Z = 0, the coins land 0.2 either side along z.
            Instantiate(Coin, new Vector3(transform.position.x + (Z * 0.2f / 0.5f), transform.position.y, transform.position.z + (X * 0.2f / 0.5f)), Quaternion.Euler(0, 0, 90));
            Instantiate(Coin, new Vector3(transform.position.x - (Z * 0.2f / 0.5f), transform.position.y, transform.position.z - (X * 0.2f / 0.5f)), Quaternion.Euler(0, 0, 90));
        }

        Instantiate(AxedEnemy, transform.position, transform.rotation);
        FindObjectOfType<AxedEnemyStyleManeger>().StyleNum = RanomNum;
        Destroy(gameObject);
    }

    void Fried()
    {
        ScoreAndCoins(1);
        Instantiate(Coin, transform.position, Quaternion.Euler(0, 0, 90));
        Instantiate(FriedEnemy, transform.position, transform.rotation);
        Destroy(gameObject);
    }

    void Burning()
    {
        ScoreAndCoins(1);
        Instantiate(Coin, transform.position, Quaternion.Euler(0, 0, 90));
        Instantiate(BurningEnemy, transform.position, transform.rotation);
        Instantiate(Fire, transform.position, Quaternion.Euler(-90, 0, 0));
        Destroy(gameObject);
    }

    void Portaled()
    {
        ScoreAndCoins(1);
        FindObjectOfType<Combo>().incCombo(0, 0.7f);
        Instantiate(Coin, transform.position, Quaternion.Euler(0, 0, 90));
        FindObjectOfType<AxedEnemyStyleManeger>().StyleNum = RanomNum;
        Instantiate(PortaledInEnemy, transform.position, transform.rotation);
        // Destroy takes effect at the end of the frame, so the lines after it still run and spawn
        // the exit effect at the ScenePortal-tagged object.
        Destroy(gameObject);
        ScenePortal = GameObject.FindGameObjectWithTag("ScenePortal");
        Instantiate(PortaledOutEnemy, ScenePortal.transform.position, Quaternion.identity);
    }

    /// <summary>
    /// Score becomes the current combo plus one, so combo 3 gives 4 points. Without a Combo object,
    /// Score keeps its previous value and only the coins and the score effect happen.
    /// </summary>
    void ScoreAndCoins(int CoinsValue)
    {
        Game.Coins += CoinsValue;
        if (FindObjectOfType<Combo>() != null)
        {
            Score = FindObjectOfType<Combo>().CurrentCombo;
            Score++;
            Game.GiveScore(Score);
        }
        

        FindObjectOfType<ScoreEffect>().DoScoreEffect(Score);

    }

    private void OnTriggerEnter(Collider other)
    {
        if (State != "Destroying")
        {
            if (other.gameObject.tag == "HammerHead")
            {
                if (!Armed)
                {
                    Smashed();
                }
                else
                {
                    // An armed enemy survives its first hit: the head gets Shield(), a
                    // broken-shield effect appears half a unit up, and the enemy becomes unarmed.
                    other.gameObject.GetComponent<HammerHead>().Shield();
                    Instantiate(BrokenShield, new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.rotation);
                    Armed = false;
                    Arms2.SetActive(false);
                    Arms.SetActive(true);
                }
            }

            if (other.gameObject.tag == "AxeHead")
            {
                if (!Armed)
                {
                    Axed();

                }
                else
                {
                   
                    // Axe heads carry the HammerHead component too, so they get the same shield
                    // response.
                    other.gameObject.GetComponent<HammerHead>().Shield();
                    Instantiate(BrokenShield, new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.rotation);
                    Armed = false;
                    Arms2.SetActive(false);
                    Arms.SetActive(true);
                }



            }

            if (other.gameObject.tag == "Thunder")
            {
                if (!Armed)
                {
                    Fried();
                    FindObjectOfType<Combo>().incCombo(50, 0.7f);
                }
                else
                {
                    // The shield uses up the thunder object, and the combo still rises, though
                    // with a smaller second argument than in the kill branch.
                    Destroy(other.gameObject);
                    Instantiate(BrokenShield, new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.rotation);
                    Instantiate(ThunderSpark, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation);
                    Armed = false;
                    Arms2.SetActive(false);
                    Arms.SetActive(true);
                    FindObjectOfType<Combo>().incCombo(50, 0.5f);
                }

            }

            if (other.gameObject.tag == "FireTornedo")
            {
                Burning();
            }
            if (other.gameObject.tag == "Portal" && State == "Waiting")
            {
                PortaledState = true;
            }

        }
    }
    private void OnTriggerStay(Collider other)
    {
        // Portal kills run on Stay, so an enemy that enters a portal mid-jump is taken once its
        // move ends and State turns Waiting.
        if (other.gameObject.tag == "Portal" && State == "Waiting" && State != "Destroying")
        {
            Portaled();
        }
    }
}
