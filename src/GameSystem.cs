/*
 * Holds the run's score and coins and the menus around them, and stores settings, best score and
 * coin total in PlayerPrefs. Other scripts feed it through GiveScore and Coins and read Playing
 * and state. Each frame, Update copies score and coins into the UI, and it runs Lose once when
 * state is Lost. While state is playing, it maps the puased flag onto Time.timeScale. After a
 * loss, a finished rewarded ad doubles the run's coins.
 */
using EZCameraShake;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

using UnityEngine.Timeline;
using UnityEngine.Playables;
using TMPro;

public class GameSystem : MonoBehaviour
{
    /// <summary>
    /// These values are compared as exact strings, here and in EnemyScript: "playing" and "Lost".
    /// </summary>
    public string state;
    public int MyCoins;
    public int HighScore;
    /// <summary>
    /// Coins counts this run only. MyCoins is the stored total that Lose adds it to.
    /// </summary>
    public int Coins;
    public int Score;
    public bool puased;
    public bool Playing;
    public bool ParticleState;
    public bool ShadowState;
    public bool SoundState;
    public GameObject ScoreText;
    public TextMeshProUGUI ScoreTextPro;
    /// <summary>
    /// Rises by one per GiveScore call whatever the points, and Difficulty gives it the heaviest
    /// weight.
    /// </summary>
    public int DifficultyScore;
    public Canvas MainCanvas;
    public Canvas OptionsCanvas;
    public Canvas InGameCanvas;
    public Canvas PuaseCanvas;
    public Canvas InfoCanvas;
    public Canvas TetorialCanvas;
    public Canvas ShopCanvas;
    public Canvas HammersCanvas;
    public GameObject ShopUiS;
    public GameObject HammersShower;
    

    public Text YourCoinsText;
    public Text CoinsText;
    public Text HighCoinsText;
    public Text newHigh;
    public Text InGameCoins;
    public Text QualityLevelText;
    public Text ParticlesText;
    public Text ShadowText;
    public Text SoundText;
    public Text MuteText;

    public Button X2button;

    /// <summary>
    /// Lets Lose run only once even though state stays Lost on later frames.
    /// </summary>
    private bool LoseOnce = true;
    public LayerMask everything;
    public LayerMask HammerShower;
    public LayerMask noParticles;



 


    

    void Start()
    {
        gameObject.GetComponent<Camera>().orthographic = true;
        Advertisement.Initialize("YOUR_GAME_ID",false);

        // A missing key reads as 1, so particles, shadows and sound start on.
        ParticleState = PlayerPrefs.GetInt("Particles", 1) == 1 ? true : false;
        ShadowState = PlayerPrefs.GetInt("Shdows", 1) == 1 ? true : false;
        SoundState = PlayerPrefs.GetInt("Sounds", 1) == 1 ? true : false;

        Application.targetFrameRate = 55;


        state = "playing";

        MyCoins = PlayerPrefs.GetInt("Coins");
        HighScore = PlayerPrefs.GetInt("High");



        // Activating ShopCanvas once before hiding it gives the components under it their first
        // enable at startup.
        ShopCanvas.gameObject.SetActive(true);
        ShopCanvas.gameObject.SetActive(false);

        // Defaults to level 3 when nothing is saved. The label shows the level plus one.
        QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("QualityLevel", 3), true);
        QualityLevelText.text = "Quality Level (  " + (QualitySettings.GetQualityLevel() + 1).ToString() + "  )";
        UpdateGraphic();
        gameObject.GetComponent<Camera>().cullingMask = everything;


    }

    void Update()
    {

        ScoreTextPro.SetText(Score.ToString());
        InGameCoins.text = Coins.ToString();

        if (state == "Lost")
        {
            if (LoseOnce)
            {
                Lose();
            }
            
            
            
        }

        if (state == "playing")
            {
            // timeScale 0 also stops enemy steps and spawns, which both require timeScale == 1.
            if (puased)
            {
                Time.timeScale = 0;
                
            }
            else
            {
                Time.timeScale = 1;
            }
            }

        


    }

    void Lose()
    {

        // The double-coins button appears only if a rewarded video is ready when the game is lost.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            X2button.gameObject.SetActive(true);
        }
        else
        {
            X2button.gameObject.SetActive(false);
        }


        if (Score > HighScore)
        {
            HighScore = Score;
            PlayerPrefs.SetInt("High", HighScore);
            newHigh.gameObject.SetActive(true);
        }
        // Reads the stored total fresh, adds this run's coins, then saves it back.
        MyCoins = PlayerPrefs.GetInt("Coins");
        MyCoins += Coins;
        PlayerPrefs.SetInt("Coins", MyCoins);
        YourCoinsText.text = Coins.ToString();
        HighCoinsText.text = HighScore.ToString();
        CoinsText.text = Score.ToString();


        LoseOnce = false;
        // Removes the first object tagged Hammer.
        Destroy(GameObject.FindGameObjectWithTag("Hammer"));
  

    }



    public void exit()
    {
        Application.Quit();
    }

    public void Play()
    {

        // FirstTime stays 0 until FirstTimeTetorial saves 1, so the first Play shows the tutorial
        // and a later Play starts the run.
        if (PlayerPrefs.GetInt("FirstTime") == 0)
        {
            FirstTimeTetorial();
        }
        else
        {
            TetorialCanvas.gameObject.SetActive(false);
            // EnemySpowner waits for Playing before its first spawn.
            Playing = true;
            HideCanvas();
            InGameCanvas.gameObject.SetActive(true);
            FindObjectOfType<AudioManager>().Play("Start");
            FindObjectOfType<AudioManager>().sounds[6].volume = 0.4f;
            FindObjectOfType<AudioManager>().sounds[6].pitch = 1;
            FindObjectOfType<AudioManager>().Play("SoundTrack");
        }
      
    }

    public void retry()
    {
        // timeScale carries across scene loads, so it is reset before scene 0 reloads in case the
        // game was paused.
        Time.timeScale = 1;
        Application.LoadLevel(0);
      
        FindObjectOfType<AudioManager>().Stop("SoundTrack");
    }

    public void Shop()
    {
        HideCanvas();
        ShopCanvas.gameObject.SetActive(true);
    }

    public void Info()
    {
        HideCanvas();
        InfoCanvas.gameObject.SetActive(true);
    }

    public void Back()
    {
        HideCanvas();
        MainCanvas.gameObject.SetActive(true);
        gameObject.GetComponent<Camera>().cullingMask = everything;
    }

    public void TwitterButton()
    {
        Application.OpenURL("https://social.example/game-account");
    }

    public void Options()
    {
        HideCanvas();
        OptionsCanvas.gameObject.SetActive(true);
    }

    public void puase()
    {
        // Pausing drops the sounds[6] volume from 0.4 to 0.2, and UpdateSound("SoundTrack") is
        // then called to apply it.
        puased = !puased;
        PuaseCanvas.gameObject.SetActive(puased);

        if(puased)
        {
            FindObjectOfType<AudioManager>().sounds[6].volume = 0.2f;
        }
        else
        {
            FindObjectOfType<AudioManager>().sounds[6].volume = 0.4f;
        }

        FindObjectOfType<AudioManager>().UpdateSound("SoundTrack");
    }

    public void BackToMainShop()
    {
        ShopUiS.gameObject.SetActive(true);
        HammersCanvas.gameObject.SetActive(false);
        HammersShower.gameObject.SetActive(false);
        gameObject.GetComponent<Camera>().cullingMask = everything;
    }

    public void HammersShop()
    {
        ShopUiS.gameObject.SetActive(false);
        HammersCanvas.gameObject.SetActive(true);
        HammersShower.gameObject.SetActive(true);
        // While hammers are browsed, the camera shows only the HammerShower layers. BackToMainShop
        // and Back restore the everything mask.
        gameObject.GetComponent<Camera>().cullingMask = HammerShower;
    }

    public void X2Ads()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // HandleShowResult receives the outcome, and only Finished pays out.
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    public void Quality()
    {
        // Cycles the level 0, 1, 2 and back to 0, saving the new level each time.
        if(QualitySettings.GetQualityLevel() < 2)
        {
            QualitySettings.IncreaseLevel();
        }
        else
        {
            QualitySettings.SetQualityLevel(0);
        }

        QualityLevelText.text = "Quality Level (  " + (QualitySettings.GetQualityLevel() + 1).ToString() + "  )";

        PlayerPrefs.SetInt("QualityLevel", QualitySettings.GetQualityLevel());

    }
    public void Particle()
    {
        // Each toggle saves 1 or 0 under its key before UpdateGraphic applies it.
        ParticleState = !ParticleState;
        if(ParticleState)
        {
            PlayerPrefs.SetInt("Particles", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Particles", 0);
        }
        UpdateGraphic();
    }

    public void Shdow()
    {
        ShadowState = !ShadowState;
        if(ShadowState)
        {
            PlayerPrefs.SetInt("Shdows", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Shdows", 0);
        }
        UpdateGraphic();
    }

    public void Sound()
    {
        SoundState = !SoundState;
        if(SoundState)
        {
            PlayerPrefs.SetInt("Sounds", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Sounds", 0);
        }
        UpdateGraphic();
    }

    private void HideCanvas()
    {
        // PuaseCanvas, TetorialCanvas and HammersCanvas are left as they are.
        MainCanvas.gameObject.SetActive(false);
        OptionsCanvas.gameObject.SetActive(false);
        InGameCanvas.gameObject.SetActive(false);
        ShopCanvas.gameObject.SetActive(false);
        InfoCanvas.gameObject.SetActive(false);
    }

    private void UpdateGraphic()
    {
        if(ParticleState)
        {
            // everything is edited in place, so bit 11 follows ParticleState and bit 13 follows
            // ShadowState whenever the culling mask is later reset.
            everything |= (1 << 11);
            ParticlesText.text = "Particles   (  T  )";
        }
        else
        {
            everything &= ~(1 << 11);
            ParticlesText.text = "Particles   (  F  )";
        }
        if(ShadowState)
        {
            everything |= (1 << 13);
            ShadowText.text = "Shadow   (  T  )";
        }
        else
        {
            everything &= ~(1 << 13);
            ShadowText.text = "Shadow   (  F  )";
        }
        gameObject.GetComponent<Camera>().cullingMask = everything;
        if (SoundState)
        {
            // AudioListener.pause silences all audio at once rather than single sounds.
            AudioListener.pause = false;
            SoundText.text = "Sound   (  T  )";
            MuteText.text = "Mute ( T )";
        }
        else
        {
            AudioListener.pause = true;
            SoundText.text = "Sound   (  F  )";
            MuteText.text = "Mute ( F )";
        }
        
    }


    public void Ads(string type)
    {
        if(Advertisement.IsReady(type))
        {
            Advertisement.Show(type);

        }
        
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                X2button.gameObject.SetActive(false);
                // Doubles the run's coins: with Coins 30, MyCoins gains 30 and Coins shows 60.
                // Lose has already added the first 30 to the saved total, and the button is hidden
                // so this pays only once.
                int i = Coins;
                MyCoins += i;
                Coins += i;
                InGameCoins.text = Coins.ToString();
                YourCoinsText.text = Coins.ToString();
                PlayerPrefs.SetInt("Coins", MyCoins);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// Sets the Scored animator flag, which FinishedScored clears.
    /// </summary>
    public void GiveScore(int ScoreValue)
    {
       Score += ScoreValue;
       ScoreText.GetComponent<Animator>().SetBool("Scored",true);
       DifficultyScore++;

    }

    public void FinishedScored()
    {
        ScoreText.GetComponent<Animator>().SetBool("Scored", false);
    }

    public void FirstTimeTetorial()
    {
        PlayerPrefs.SetInt("FirstTime", 1);
        HideCanvas();
        TetorialCanvas.gameObject.SetActive(true);
    }




}
