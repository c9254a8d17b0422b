/*
 * Runs the game's screens as a state machine. Button handlers and other scripts set currentState,
 * and Update refreshes the score texts every frame. Update then switches on the screen set for the
 * current state the first time that state's own screen is found inactive, and handles the Escape
 * key. The handlers set Time.timeScale, which is 0 only while paused. The two sound toggles are
 * saved in PlayerPrefs and reapplied in Start, and a saved restart flag lets a scene reload go
 * straight into play instead of the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, which Unity runs before any Start or Update in the loaded scene, so other
    /// scripts reading currentState through Instance see this object.
    /// </summary>
    private static GUIManager instance;
    /// <summary>
    /// Gameover is also set from outside this class, for example by Movements when the player's car
    /// falls below the road.
    /// </summary>
    public enum MainStates {Main, Settings, Instructions, HighScores, Game,Quit, PauseSetting,Gameover}
   
    public MainStates currentState;
    public GameObject MainScreen;
    public GameObject SettingsScreen;
    public GameObject InstructionsScreen;
    public GameObject HighScoresScreen;
    public GameObject GameScreen;
    public GameObject GameOverScreen;
    public GameObject PauseScreen;
    public GameObject QuitScreen;
    public GameObject SecondPageOfInstructions;


    
    public Text highScore;
    public Text Score;


    public GameObject soundOffButton;
    public GameObject soundOnButton;
    /// <summary>
    /// 1 means the effects source is enabled, 0 disabled; kept in step with the PlayerPrefs key
    /// soundSwitch.
    /// </summary>
    public int soundSwitch;

    public GameObject CarsoundOffButton;
    public GameObject CarsoundOnButton;
    /// <summary>
    /// 1 means the musicSound source is enabled, 0 disabled, saved under CarsoundSwitch; the car
    /// sound clip itself plays through soundSource, not this source.
    /// </summary>
    public int CarsoundSwitch;

    public Text CurrentScore;
    public Text HSCORE;

    public GameObject enemy;
    public GameObject truck;
    public GameObject Player;
    /// <summary>
    /// Z position of the player when the game ended, written by the scripts that set Gameover.
    /// </summary>
    public float lastZ;
    public GameObject[] gameobjectfind;

    public static GUIManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
       

        // A default of 1 means both sources start enabled when no key is saved yet; these lines
        // need SoundManager.Instance, which its Awake sets before this Start.
        CarsoundSwitch = PlayerPrefs.GetInt("CarsoundSwitch", 1);
        soundSwitch = PlayerPrefs.GetInt("soundSwitch", 1);


        

        // Only the button matching the current setting is visible, so soundOnButton shows while
        // sound is on and clicking it turns sound off.
        if (soundSwitch == 1)
        {
            SoundManager.Instance.soundSource.enabled = true;
            soundOffButton.SetActive(false);
            soundOnButton.SetActive(true);

        }
        else
        {
            SoundManager.Instance.soundSource.enabled = false;
            soundOffButton.SetActive(true);
            soundOnButton.SetActive(false);
        }
        if(CarsoundSwitch == 1)
        {
            SoundManager.Instance.musicSound.enabled = true;
            CarsoundOffButton.SetActive(false);
            CarsoundOnButton.SetActive(true);

        }
        else
        {
            SoundManager.Instance.musicSound.enabled = false;
            CarsoundOffButton.SetActive(true);
            CarsoundOnButton.SetActive(false);
        }

        // OnRestartClicked stores 1 before reloading, so the new GUIManager starts in Game;
        // clearing the flag right after makes any later load open the menu again.
        if (PlayerPrefs.GetInt("restart", 0) == 1)
        {
            Time.timeScale = 1;
            currentState = MainStates.Game;
        }
        else{
            Time.timeScale = 1;
            currentState = MainStates.Main;
        }

        PlayerPrefs.SetInt("restart", 0);
        PlayerPrefs.Save();

        highScore.text = string.Empty; 
        Score.text = string.Empty;



    }

    // Update is called once per frame
    void Update()
    {

       
            // Refreshed every frame whatever the state, reading the stored high score from
            // PlayerPrefs each time.
            highScore.text = PlayerPrefs.GetInt("highscore",0).ToString();
            Score.text = ScoreManager.Instance.score.ToString();
            HSCORE.text = PlayerPrefs.GetInt("highscore",0).ToString();
            CurrentScore.text = ScoreManager.Instance.score.ToString();
       

       


        // Each case tests only its own screen, so the switching block and its one-time actions
        // (ad, high score save, car sound) run once per entry into a state, not every frame.
        switch (currentState)
        {
            case MainStates.Main:
                // MainScreen also stays active in the HighScores, Instructions, Settings and Quit
                // sets, so this block does not run when coming back from them; OnMainClicked and
                // OnQuitCancelled set the screens directly instead.
                if(MainScreen.activeSelf == false)
                {
                    MainScreen.SetActive(true);
                    SettingsScreen.SetActive(false);
                    InstructionsScreen.SetActive(false);
                    GameOverScreen.SetActive(false);
                    HighScoresScreen.SetActive(false);
                    GameScreen.SetActive(false);
                    PauseScreen.SetActive(true);
                    HighScoresScreen.SetActive(false);
                    QuitScreen.SetActive(false);
                }
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    
                    OnQuitClicked();
                }
            break;
            case MainStates.HighScores:
                if(HighScoresScreen.activeSelf == false)
                {
                    MainScreen.SetActive(true);
                    SettingsScreen.SetActive(false);
                    InstructionsScreen.SetActive(false);
                    GameOverScreen.SetActive(false);
                    HighScoresScreen.SetActive(true);
                    GameScreen.SetActive(false);
                    PauseScreen.SetActive(false);
                    QuitScreen.SetActive(false);
                }
            break;
            case MainStates.Gameover:

                // Runs once when the game ends: shows an interstitial ad and saves the final score
                // if it beats the stored high score.
                if(GameOverScreen.activeSelf == false)
                {
                    AdmobHandler.Instance.ShowInterstitial();
                    ScoreManager.Instance.UpdateHighScore(ScoreManager.Instance.score);
                    MainScreen.SetActive(false);
                    SettingsScreen.SetActive(false);
                    InstructionsScreen.SetActive(false);
                    GameOverScreen.SetActive(true);
                    HighScoresScreen.SetActive(false);
                    GameScreen.SetActive(false);
                    PauseScreen.SetActive(false);
                    QuitScreen.SetActive(false);
                }
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    
                    OnMainClicked();
                }
            break;
            case MainStates.Instructions:
                if(InstructionsScreen.activeSelf == false)
                {
                    MainScreen.SetActive(true);
                    SettingsScreen.SetActive(false);
                    InstructionsScreen.SetActive(true);
                    GameOverScreen.SetActive(false);
                    HighScoresScreen.SetActive(false);
                    GameScreen.SetActive(false);
                    PauseScreen.SetActive(false);
                    QuitScreen.SetActive(false);
                }
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    
                    OnMainClicked();
                }
            break;
            case MainStates.Settings:
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                   
                    OnMainClicked();
                }
                if (SettingsScreen.activeSelf == false)
                {
                    MainScreen.SetActive(true);
                    SettingsScreen.SetActive(true);
                    InstructionsScreen.SetActive(false);
                    GameOverScreen.SetActive(false);
                    HighScoresScreen.SetActive(false);
                    GameScreen.SetActive(false);
                    PauseScreen.SetActive(false);
                    QuitScreen.SetActive(false);
                }
                // Back From Setting
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    
                    OnMainClicked();
                }
            break;
            case MainStates.PauseSetting:
                // Reached from OnPauseClicked with timeScale already 0; Update still runs, so
                // Escape here resumes through OnGameClicked, which sets timeScale back to 1.
                if (PauseScreen.activeSelf == false)
                {
                    AdmobHandler.Instance.ShowInterstitial();
                    MainScreen.SetActive(false);
                    PauseScreen.SetActive(true);
                    SettingsScreen.SetActive(false);
                    InstructionsScreen.SetActive(false);
                    GameOverScreen.SetActive(false);
                    HighScoresScreen.SetActive(false);
                    GameScreen.SetActive(false);
                    QuitScreen.SetActive(false);
                }
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    OnGameClicked();
                }
                break;
            case MainStates.Game:

                // Runs on every entry into play, from the menu, a restart or a resume, saving the
                // score as high score if larger and playing the car clip once.
                if(GameScreen.activeSelf == false)
                {
                    ScoreManager.Instance.UpdateHighScore(ScoreManager.Instance.score);
                    SoundManager.Instance.PlayCarSound();
                    MainScreen.SetActive(false);
                    PauseScreen.SetActive(false);
                    SettingsScreen.SetActive(false);
                    InstructionsScreen.SetActive(false);
                    GameOverScreen.SetActive(false);
                    HighScoresScreen.SetActive(false);
                    GameScreen.SetActive(true);
                    QuitScreen.SetActive(false);
                }

                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    
                    OnPauseClicked();
                }
            break;
            case MainStates.Quit:
                if(Input.GetKeyUp(KeyCode.Escape))
                {
                   
                   OnMainClicked();
                }
                if(QuitScreen.activeSelf == false)
                {
                    MainScreen.SetActive(true);
                    SettingsScreen.SetActive(false);
                    InstructionsScreen.SetActive(false);
                    GameOverScreen.SetActive(false);
                    HighScoresScreen.SetActive(false);
                    GameScreen.SetActive(false);
                    QuitScreen.SetActive(true);
                }
            break;

        }
        
    }
    public void OnGameClicked()
    {
        
        SoundManager.Instance.PlayButtonSound();
        currentState = MainStates.Game;
        Time.timeScale = 1;
    }
    public void OnButtonClicked()
    {
        SoundManager.Instance.PlayButtonSound();
        currentState = MainStates.Quit;
        Time.timeScale = 1;
    }
    public void OnHighScoresClicked()
    {
        
        SoundManager.Instance.PlayButtonSound();
        currentState = MainStates.HighScores;
        Time.timeScale = 1;
    }


     public void OnHighScoreButtonClicked()
    {
        currentState = MainStates.HighScores;
        Time.timeScale = 1;
    }
  
    /// <summary>
    /// LoadScene reloads the car scene on a later frame, so the screens set below only apply to
    /// this instance until then; with the restart flag at 0 the reloaded GUIManager opens in Main.
    /// </summary>
    public void OnMainClicked()
    {
        SceneManager.LoadScene("car");

        currentState = MainStates.Main;
        MainScreen.SetActive(true);
        SettingsScreen.SetActive(false);
        InstructionsScreen.SetActive(false);
        GameOverScreen.SetActive(false);
        HighScoresScreen.SetActive(false);
        GameScreen.SetActive(false);
        PauseScreen.SetActive(false);
        HighScoresScreen.SetActive(false);
        QuitScreen.SetActive(false);
    }
    /// <summary>
    /// Returns to the menu without reloading the scene, setting the screens directly because the
    /// Main case skips its block while MainScreen is already active.
    /// </summary>
    public void OnQuitCancelled()
    {
        currentState = MainStates.Main;
        MainScreen.SetActive(true);
        SettingsScreen.SetActive(false);
        InstructionsScreen.SetActive(false);
        GameOverScreen.SetActive(false);
        HighScoresScreen.SetActive(false);
        GameScreen.SetActive(false);
        PauseScreen.SetActive(false);
        HighScoresScreen.SetActive(false);
        QuitScreen.SetActive(false);
    }
    /// <summary>
    /// Unlike OnInstructionClicked, plays no sound and leaves timeScale unchanged.
    /// </summary>
    public void OnInstructionsClicked()
    {
       
        currentState = MainStates.Instructions;
    }
    public void OnInstructionClicked()
    {
        SoundManager.Instance.PlayButtonSound();
        Debug.Log("Instructions");
        
        currentState = MainStates.Instructions;
        Time.timeScale = 1;
    }
    /// <summary>
    /// timeScale 0 makes Time.deltaTime 0 and stops physics, so the deltaTime-based car movement
    /// halts while paused.
    /// </summary>
    public void OnPauseClicked()
    {
        SoundManager.Instance.PlayButtonSound();
        currentState = MainStates.PauseSetting;
        Time.timeScale = 0;
    }
    public void OnQuitClicked()
    {
       
        SoundManager.Instance.PlayButtonSound();
        currentState = MainStates.Quit;
        Time.timeScale = 1;
    }
    public void OnSettingClicked()
    {
       
        SoundManager.Instance.PlayButtonSound();


           Debug.Log("Setting clicked");
        
         currentState = MainStates.Settings;

         Time.timeScale = 1;
       
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnMainClicked();
        }
    }
    /// <summary>
    /// Handles a click on soundOnButton, shown while sound is on, so it turns effects off after
    /// playing the click; saving at once lets Start restore the choice on the next load.
    /// </summary>
    public void OnSoundOnClicked()
    {
        SoundManager.Instance.PlayButtonSound();

        SoundManager.Instance.soundSource.enabled = false;
        soundSwitch = 0;

        soundOnButton.SetActive(false);
        soundOffButton.SetActive(true);
        PlayerPrefs.SetInt("soundSwitch", soundSwitch);
        PlayerPrefs.Save();
    }

    public void OnSoundOffClicked()
    {
        SoundManager.Instance.PlayButtonSound();

        SoundManager.Instance.soundSource.enabled = true;
        soundSwitch = 1;
        soundOnButton.SetActive(true);
        soundOffButton.SetActive(false);
        PlayerPrefs.SetInt("soundSwitch", soundSwitch);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Same pattern for the music source: disables musicSound and stores 0 under CarsoundSwitch.
    /// </summary>
    public void OnCarSoundOnClicked()
    {
        SoundManager.Instance.PlayButtonSound();

        SoundManager.Instance.musicSound.enabled = false;
        CarsoundSwitch = 0;
        CarsoundOnButton.SetActive(false);
        CarsoundOffButton.SetActive(true);
        PlayerPrefs.SetInt("CarsoundSwitch", CarsoundSwitch);
        PlayerPrefs.Save();
    }

    public void OnCarSoundOffClicked()
    {
        SoundManager.Instance.PlayButtonSound();

        SoundManager.Instance.musicSound.enabled = true;
        CarsoundSwitch = 1;
        CarsoundOnButton.SetActive(true);
        CarsoundOffButton.SetActive(false);
        PlayerPrefs.SetInt("CarsoundSwitch", CarsoundSwitch);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// The flag is saved before LoadScene so the reloaded GUIManager's Start finds it and enters
    /// Game directly.
    /// </summary>
    public void OnRestartClicked()
    {
        PlayerPrefs.SetInt("restart", 1);
        PlayerPrefs.Save();
        SoundManager.Instance.PlayButtonSound();
        Time.timeScale = 1;
        DestroyEverything();
        ScoreManager.Instance.score = 0;
        SceneManager.LoadScene("car");
    }
    /// <summary>
    /// FindGameObjectsWithTag returns an empty array when nothing has the tag, so the loop then
    /// does nothing; Destroy takes effect at the end of the frame.
    /// </summary>
    void DestroyEverything()
    {
        GameObject[] foundObjects = GameObject.FindGameObjectsWithTag("enemy");
        for(int i = 0; i < foundObjects.Length; i ++)
        {
            Destroy(foundObjects[i]);
        }
        foundObjects = GameObject.FindGameObjectsWithTag("truck");
        for(int i = 0; i < foundObjects.Length; i ++)
        {
            Destroy(foundObjects[i]);
        }
    }
    public void OnQuitebuttonClicked()
    {
        Application.Quit();
    }
}
