/*
 * Runs one level. Start reads the level number from PlayerPrefs, takes a time limit and enemy
 * target from a table, and applies the saved sound and intro settings. Update counts the timer
 * down every frame and shows it as mm:ss:cc. It declares a win when the static EnemysCount reaches
 * TotalEnemys with time left, and a failure once time runs out. Pause, failure and win freeze
 * Time.timeScale, disable the AS_ActionCamera component and set the static HideGamePlayOptn and
 * PlayerButton flags, while the button methods reload scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public GameObject PausePanel;
    public GameObject LevelCompltePanel;
    public GameObject LevelFalled;
    public  GameObject StartGamePanl;
    public GameObject PauseBtn;
    /// <summary>
    /// Update mirrors this onto the Sliders object every frame; Start sets it false.
    /// </summary>
    public static bool SliderActive=true;
    int assignLevel;
    /// <summary>
    /// Only element stringIndex, which stays 0 here, is typed out by ShowAfterText and
    /// ShowAfterTextSecond respectively.
    /// </summary>
    public string[] strings;
    public string[] SecndString;
    int stringIndex;
    int characterIndex;
    /// <summary>
    /// Seconds between typed characters: 0.05 gives 20 characters per second.
    /// </summary>
    public float speedtext = .05f;
    public Text ShowTime;
    float GameTime;
    /// <summary>
    /// Static count compared against TotalEnemys every frame by LevelCompleted; Start resets it to
    /// 0 on each scene load.
    /// </summary>
    public static int EnemysCount;
    int TotalEnemys;
    public AudioSource audioclip;
    public Text LevelNum;
    public GameObject Sliders;
    public static GameManager GameMngerStatic;
    public GameObject[] Human;
    public GameObject[] HideObject;
    public static Slider sliderValue;
    public Text StartTextShow;
    public static bool HideGamePlayOptn;
    public static bool PlayerButton;
    public AudioClip otherclip;
    AudioSource audioSource;
    public AdmobMIRETRA_Interstitial admobInter;
    /// <summary>
    /// 1 until an interstitial has been shown in this scene, then 2.
    /// </summary>
    int adState = 1;
    void Start ()
    {
        audioSource = GetComponent<AudioSource>();
      
        //pausebtn
        PauseBtn.SetActive(true);
        PlayerButton = true;
        HideGamePlayOptn = false;
        //pausebtn
        if (PlayerPrefs.GetString("SoundPause") == "true")
        {

            AudioListener.pause = true;
        }
        else
        {
            AudioListener.pause = false;
        }
        // FirstMissionPanel 1 or 3 shows the intro panel with the first or second text, and keeps
        // the camera disabled until StartGame saves 2.
        if (PlayerPrefs.GetInt("FirstMissionPanel") == 1 ||
          PlayerPrefs.GetInt("FirstMissionPanel") == 3)
        {
            if (PlayerPrefs.GetInt("FirstMissionPanel") == 1)
                StartCoroutine(ShowAfterText());
            if (PlayerPrefs.GetInt("FirstMissionPanel") == 3)
                StartCoroutine(ShowAfterTextSecond());

            StartGamePanl.SetActive(true);
            GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled = false;
        }
        SliderActive = false;
        sliderValue = Sliders.GetComponent<Slider>();
        // Replaces any inspector value with this object's AudioSource, the one EnemySoundPlay
        // plays.
        audioclip = GetComponent<AudioSource>();
        EnemysCount = 0;
        // Pause, failure and win leave timeScale at 0, and loading a scene does not reset it, so
        // it is restored here.
        Time.timeScale = 1.0f;
         assignLevel = PlayerPrefs.GetInt("SceneLevel1");
       
       LevelNum.text = "Level:" + assignLevel.ToString();
        // Level table: for example, level 5 gives 900 s (15:00) and needs 2 kills. A level outside
        // 1 to 20 sets neither value, so GameTime starts at 0 and the first Update goes straight
        // to failure.
        if (assignLevel == 1)
        {
            GameTime = 100;
            TotalEnemys = 1;
        }
        if (assignLevel == 2)
        {
            GameTime = 150;
            TotalEnemys = 2;
        }
        if (assignLevel == 3)
        {
            GameTime = 250;
            TotalEnemys = 3;
        }
        if (assignLevel == 4)
        {
            GameTime = 300;
            TotalEnemys = 4;
        }
        if (assignLevel == 5)
        {
            GameTime = 900;
            TotalEnemys = 2;
        }
        if (assignLevel == 6)
        {
            GameTime = 900;
            TotalEnemys = 3;
        }
        if (assignLevel == 7)
        {
            GameTime = 600;
            TotalEnemys = 3;
        }
        if(assignLevel==8)
        {
            GameTime = 400;
            TotalEnemys = 1;
        }
        if (assignLevel == 9)
        {
            GameTime = 500;
            TotalEnemys = 2;
        }
        if (assignLevel == 10)
        {
            GameTime = 600;
            TotalEnemys = 3;
        }
        if (assignLevel == 11)
        {
            GameTime = 700;
            TotalEnemys = 4;
        }
        if (assignLevel == 12)
        {
            GameTime = 800;
            TotalEnemys = 1;
        }
        if (assignLevel == 13)
        {
            GameTime = 900;
            TotalEnemys = 2;
        }
        if (assignLevel == 14)
        {
            GameTime = 900;
            TotalEnemys = 3;
        }
        if (assignLevel == 15)
        {
            GameTime = 900;
            TotalEnemys = 4;
        }
        if (assignLevel == 16)
        {
            GameTime = 900;
            TotalEnemys = 1;
        }
        if (assignLevel == 17)
        {
            GameTime = 900;
            TotalEnemys = 2;
        }
        if (assignLevel == 18)
        {
            GameTime = 900;
            TotalEnemys = 2;
        }
        if (assignLevel == 19)
        {
            GameTime = 900;
            TotalEnemys = 4;
        }
        if (assignLevel == 20)
        {
            GameTime = 900;
            TotalEnemys = 6;
        }
        // The ad object may be absent; every use of admobInter checks for null.
        if (GameObject.Find("AdmobMIRETRAInterstitialObject") != null) 
        {
            admobInter = GameObject.Find("AdmobMIRETRAInterstitialObject").GetComponent<AdmobMIRETRA_Interstitial>();
        }
        
    }
    /// <summary>
    /// Shows one more character every speedtext seconds, starting from an empty prefix. For "GO" it
    /// shows "", "G", "GO"; characterIndex is then 3, and the loop keeps waiting without touching
    /// the text.
    /// </summary>
    IEnumerator ShowAfterText()
    {
        while (true)
        {
            yield return new WaitForSeconds(speedtext);
            if (characterIndex > strings[stringIndex].Length)
                continue;

            StartTextShow.text = strings[stringIndex].Substring(0, characterIndex);
            characterIndex++;
        }
    }
    IEnumerator ShowAfterTextSecond()
    {
        while (true)
        {
            yield return new WaitForSeconds(speedtext);
            if (characterIndex > SecndString[stringIndex].Length)
                continue;

            StartTextShow.text = SecndString[stringIndex].Substring(0, characterIndex);
            characterIndex++;
        }
    }
    void StartingGame()
    {
        GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled = true;
        EnemysCount = 0;
        PausePanel.SetActive(false);
        LevelCompltePanel.SetActive(false);
        LevelFalled.SetActive(false);
    }
    /// <summary>
    /// Only values 1 and 3 are handled; both hide the intro, enable the camera and save 2 so later
    /// loads skip the intro.
    /// </summary>
    public void StartGame()
    {
        if(PlayerPrefs.GetInt("FirstMissionPanel")==1)
        {
            StartGamePanl.SetActive(false);
            GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled = true;
            PlayerPrefs.SetInt("FirstMissionPanel", 2);

        }
        else
        if(PlayerPrefs.GetInt("FirstMissionPanel") == 3)
        {
            StartGamePanl.SetActive(false);
            GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled = true;
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
        }
            
    }
    void Update()
    {
        // Indices 0 to 4 are used, so HideObject needs at least five entries.
        if (HideGamePlayOptn == true)
        {
            for (int i = 0; i <= 4; i++)
            {
                HideObject[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i <= 4; i++)
            {
                HideObject[i].SetActive(true);
            }
        }
        Human = GameObject.FindGameObjectsWithTag("Humane");
        if (SliderActive == false)
        {
            Sliders.SetActive(false);
        }
        else
        {
            Sliders.SetActive(true);
        }

        Application.targetFrameRate = 30;
        LevelCompleted();
        GameTime -= Time.deltaTime;
        // Example: GameTime 125.37 gives m 2, s 5 and ms 37, shown as 02:05:37; the int cast
        // applies before the division.
        int m = (int)GameTime / 60;
        int s = (int)GameTime % 60;
        int ms = (int)(GameTime * 100.0f) % 100;

        // Once the time is 0 or less, LevelFallied runs every frame. adState keeps the ad to
        // one showing.
        if (GameTime > 0)
        {
            ShowTime.text = string.Format("{0:00}:{1:00}:{2:00}", m, s, ms);
        }

        else
        {
            LevelFallied();
            if (admobInter != null && adState == 1)
            {
                admobInter.showInterstitial();
                adState = 2;
            }
           
           
        }
    }
    /// <summary>
    /// The first enabled instance claims GameMngerStatic, and any other destroys its own
    /// GameObject. Because a destroyed Unity object compares equal to null, an instance in a
    /// reloaded scene can claim the slot.
    /// </summary>
    private void OnEnable()
    {
        if (GameMngerStatic == null)
        {
            GameMngerStatic = this;
        }
        else if (this != null)
        {
            Destroy(gameObject);
        }
    }

    public void MainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
    /// <summary>
    /// Advances the saved level by one and reloads GamePlay1, whose Start reads the new number;
    /// past level 20 the table in Start has no entry.
    /// </summary>
    public void NextBtn()
    {
        PlayerPrefs.SetInt("SceneLevel1", PlayerPrefs.GetInt("SceneLevel1")+1);

        // timeScale is 0 while the win panel shows.
        Time.timeScale = 1.0f;
       
        SceneManager.LoadScene("GamePlay1");
     
    }
    /// <summary>
    /// Reloads GamePlay1 with the saved level unchanged, restarting the same level.
    /// </summary>
    public void Reply()
    {
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("GamePlay1");
        
    }
    /// <summary>
    /// Freezes the game and hides gameplay controls; the interstitial appears only if none has been
    /// shown since the scene loaded.
    /// </summary>
    public void Paused()
    {

        PauseBtn.SetActive(false);
        PlayerButton = false;
        HideGamePlayOptn = true;
        GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled = false;
        Time.timeScale = 0.0f;
        PausePanel.SetActive(true);
        if (admobInter != null && adState == 1)
        {
            admobInter.showInterstitial();
            adState = 2;
        }

    }
    /// <summary>
    /// Reverses Paused, apart from the ad.
    /// </summary>
    public void Resume()
    {
        HideGamePlayOptn = false;
         PauseBtn.SetActive(true);
        PlayerButton = true;
        GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled = true;
        Time.timeScale = 1.0f;
        PausePanel.SetActive(false);
    }
    /// <summary>
    /// Update calls this every frame once time has run out. With timeScale 0, deltaTime is 0, so
    /// GameTime stays at or below 0. The failure state is therefore re-applied each frame, while
    /// AddCall shows at most one ad.
    /// </summary>
    public void LevelFallied()
    {

        PauseBtn.SetActive(false);
        PlayerButton = false;
        HideGamePlayOptn = true;
        GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled = false;
        LevelFalled.SetActive(true);
        Time.timeScale = 0.0f;
        AddCall();
       


    }
  /// <summary>
  /// Runs every frame; a win needs time left and at least TotalEnemys kills. The condition stays
  /// true afterwards, so these steps repeat on later frames, each time writing the same unlock
  /// value.
  /// </summary>
  void LevelCompleted()
    {
        if (GameTime > 0 && EnemysCount >= TotalEnemys)
        {
            PlayerButton = false;
            HideGamePlayOptn = true;
            PauseBtn.SetActive(false);
            StartCoroutine(LevelCompletes());
            // Completing level n saves UnlockLevel(n+1) = n+1; for example, level 3 writes
            // UnlockLevel4 = 4. Level 10 also sets Mission2Unlock to "true", and level 20 writes
            // nothing.
            if (PlayerPrefs.GetInt("SceneLevel1") == 1)
            {
                PlayerPrefs.SetInt("UnlockLevel2", 2);
            }
            else
                if (PlayerPrefs.GetInt("SceneLevel1") == 2)
            {
                PlayerPrefs.SetInt("UnlockLevel3", 3);
            }
            else
                if (PlayerPrefs.GetInt("SceneLevel1") == 3)
            {
                PlayerPrefs.SetInt("UnlockLevel4", 4);
            }
            else
                if (PlayerPrefs.GetInt("SceneLevel1") == 4)
            {
                PlayerPrefs.SetInt("UnlockLevel5", 5);
            }
            else
              if (PlayerPrefs.GetInt("SceneLevel1") == 5)
            {
                PlayerPrefs.SetInt("UnlockLevel6", 6);
            }
            else
              if (PlayerPrefs.GetInt("SceneLevel1") == 6)
            {
                PlayerPrefs.SetInt("UnlockLevel7", 7);
            }
            else
              if (PlayerPrefs.GetInt("SceneLevel1") == 7)
            {
                PlayerPrefs.SetInt("UnlockLevel8", 8);
            }
            else
              if (PlayerPrefs.GetInt("SceneLevel1") == 8)
            {
                PlayerPrefs.SetInt("UnlockLevel9", 9);
            }
            else
              if (PlayerPrefs.GetInt("SceneLevel1") == 9)
            {
                PlayerPrefs.SetInt("UnlockLevel10", 10);
            }
            else
              if (PlayerPrefs.GetInt("SceneLevel1") == 10)
            {
                PlayerPrefs.SetString("Mission2Unlock", "true");
                PlayerPrefs.SetInt("UnlockLevel11", 11);
            }
            else
              if (PlayerPrefs.GetInt("SceneLevel1") == 11)
            {
                PlayerPrefs.SetInt("UnlockLevel12", 12);
            }
            else
              if (PlayerPrefs.GetInt("SceneLevel1") == 12)
            {
                PlayerPrefs.SetInt("UnlockLevel13", 13);
            }
            else
              if (PlayerPrefs.GetInt("SceneLevel1") == 13)
            {
                PlayerPrefs.SetInt("UnlockLevel14", 14);
            }
            else
              if (PlayerPrefs.GetInt("SceneLevel1") == 14)
            {
                PlayerPrefs.SetInt("UnlockLevel15", 15);
            }
            else
              if (PlayerPrefs.GetInt("SceneLevel1") == 15)
            {
                PlayerPrefs.SetInt("UnlockLevel16", 16);
            }
            else
              if (PlayerPrefs.GetInt("SceneLevel1") == 16)
            {
                PlayerPrefs.SetInt("UnlockLevel17", 17);
            }
            else
              if (PlayerPrefs.GetInt("SceneLevel1") == 17)
            {
                PlayerPrefs.SetInt("UnlockLevel18", 18);
            }
            else
              if (PlayerPrefs.GetInt("SceneLevel1") == 18)
            {
                PlayerPrefs.SetInt("UnlockLevel19", 19);
            }
            else
              if (PlayerPrefs.GetInt("SceneLevel1") == 19)
            {
                PlayerPrefs.SetInt("UnlockLevel20", 20);
            }
        }
    }
    /// <summary>
    /// The 1.1 s wait uses scaled time, so it passes while the game is still running; afterwards it
    /// freezes play, shows the win panel and requests the ad.
    /// </summary>
    IEnumerator LevelCompletes()
    {
        yield return new WaitForSeconds(1.1f);
        PlayerButton = false;
        HideGamePlayOptn = true;
        GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled = false;
        Time.timeScale = 0.0f;
        LevelCompltePanel.SetActive(true);
        AddCall();
    }
    /// <summary>
    /// adState limits interstitials to one per scene load across pause, fail and win.
    /// </summary>
    void AddCall()
    {
        if (admobInter != null && adState==1)
        {
            admobInter.showInterstitial();
            adState = 2;
        }
    }
    /// <summary>
    /// Each shot in EnemyRunAttack's BulletInstantiate calls this; AudioSource.Play restarts the
    /// clip if it is already playing.
    /// </summary>
    public void EnemySoundPlay()
    {
        audioclip.Play();
    }
}
