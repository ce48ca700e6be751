/*
 * Runs a menu screen. It switches panels on and off, keeps the player's mission, level and gun
 * picks in private fields and PlayerPrefs, and loads the gameplay scene. Start reads saved unlock
 * values to swap each level's lock object for its unlock object, shows or hides the second
 * mission, and looks up an optional interstitial ad component. ButtonAction, which takes a string
 * key, and GunSlection and SceneLevel1, which take a number, are the public entry points; each
 * pick marks its own button as non-interactable. Update copies the slider into the audio volume
 * and a "SoundPause" pref on every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every reference below is set in the Inspector, except volumeAudio, which Start replaces, and
/// admobInter, which Start may replace. Unset references make the methods that touch them throw.
/// </summary>
public class GamePlayManger : MonoBehaviour
{
    /// <summary>
    /// LevelButtonsFirst10 and LevelButtonsSecnd10 hold the two groups of level buttons, one for
    /// each mission; ButtonAction shows one or neither, never both.
    /// </summary>
    public GameObject MainPlayPanel, SettingPanel, LevelGunPlayPanel, GunsPanel, LevelButtonsFirst10, LevelButtonsSecnd10, LevelSlectionPanel, MissionPanl, Misson2LockSprite, Mission2Butn;
    /// <summary>
    /// Each Lock/Unlock pair is shown or hidden as a pair: "MissionPanl1" and "Levels" (after
    /// mission 1) show the first pair, "MissionPanl2" and "Levels" otherwise show the second, and
    /// "Setting" hides all four.
    /// </summary>
    public GameObject LoadingPanel, FirstTenLockBtn, FirstTenUnlockBtn, SecondTenLockBtn, SecondTenUnlockBtn;
    public Button LevelsButn, GunsButn, SettingBtn;
    /// <summary>
    /// SceneLevel1Btn must hold at least 20 entries, each carrying a Button, because level 20
    /// reaches index 19. GunsButon needs at least 4 such entries. The four Lock/UnLock arrays need
    /// 9 entries each; index i stands for level i+2 in the first set and for level i+12 in the
    /// second.
    /// </summary>
    public GameObject[] SceneLevel1Btn, GunsButon, LevelButtonsFirst9Lock, LevelButtonsSecnd9Lock, LevelButtonsFirst9UnLock, LevelButtonsSecnd9UnLock;
    /// <summary>
    /// The slider value is used directly as AudioSource volume and is compared against 0.2 in
    /// Update, so its range is expected to fall between 0 and 1.
    /// </summary>
    public Slider slider;
    public Text SliderValue;
    /// <summary>
    /// Levels1 and selectedGun hold the current picks. ButtonAction writes them to PlayerPrefs only
    /// when "GamePlayScene" starts a level.
    /// </summary>
    int Levels1, selectedGun, Levels2;
    public GameObject SettingBackBtn;
    /// <summary>
    /// Replaced in Start by the AudioSource on this same GameObject, so whatever the Inspector
    /// assigns is discarded; without such a component, VolumeController and Update have nothing to
    /// set.
    /// </summary>
    public AudioSource volumeAudio;
    /// <summary>
    /// Stays null when no active object with the looked-up name exists at Start; each call site
    /// checks for null, so ads are optional.
    /// </summary>
    public AdmobVNTIS_Interstitial admobInter;
    /// <summary>
    /// Only "MissionPanl1" and "MissionPanl2" set these. "Levels" reads only Mission1PnlActive, so
    /// before any mission is picked (both false) it shows the second mission's pair.
    /// </summary>
    bool Mission1PnlActive, Mission2PnlActive;

    /// <summary>
    /// Sets the volume at once from the slider; Update does the same on every frame anyway, so this
    /// only matters within the frame of the slider change.
    /// </summary>
    public void VolumeController()
    {
        volumeAudio.volume = slider.value;
    }
    // Start is called before the first frame update
    void Start()
    {
        // The three unlock passes run once here and can only turn unlock objects on, so any object
        // not reached keeps its Inspector state. A level unlocked during this scene's lifetime
        // appears only after the scene is loaded again.
        UnlockLevelScene1();
        UnlockMission2();
        UnlockLevelScene2();
        LoadingPanel.SetActive(false);
        // Runs after the unlock passes. Those passes do not touch audio, so this order is
        // harmless, but Update needs this reference from the first frame on.
        volumeAudio = GetComponent<AudioSource>();
        SettingPanel.SetActive(false);
        LevelGunPlayPanel.SetActive(false);

        // GameObject.Find returns only active objects, so an inactive or absent ad object leaves
        // admobInter as it was. The second Find repeats the search rather than reusing the first
        // result.
        if (GameObject.Find("AdmobVNTISInterstitialObject") != null)
        {
            admobInter = GameObject.Find("AdmobVNTISInterstitialObject").GetComponent<AdmobVNTIS_Interstitial>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // "0.0" formats to one decimal, for example 0.456 shows as "0.5".
        SliderValue.text = slider.value.ToString("0.0");
        volumeAudio.volume = slider.value;
        // The pref is written on every frame. At 0.15 it becomes "true" and AudioListener.pause is
        // left as it is. At 0.2 or above it becomes "false" and the global listener is unpaused,
        // which also undoes a pause set elsewhere.
        if (slider.value < 0.2)
            PlayerPrefs.SetString("SoundPause", "true");
        else
        {
            PlayerPrefs.SetString("SoundPause", "false");
            AudioListener.pause = false;
        }
    }

    /// <summary>
    /// The keys are checked by separate if statements, not else-if; because they are distinct
    /// strings, at most one branch runs. An unknown key, or a null key, does nothing.
    /// </summary>
    public void ButtonAction(string key)
    {
        // Leaves the main panel for the mission list and, if an ad component was found, asks it to
        // show an interstitial. "BackMissionPanel" and "Back" do the same.
        if (key == "Play")
        {
            MainPlayPanel.SetActive(false);
            SettingPanel.SetActive(false);
            GunsPanel.SetActive(false);
            // LevelGunPlayPanel is not touched here; it stays as Start or a later key left it.
            MissionPanl.SetActive(true);
            if (admobInter != null)
            {
                admobInter.showInterstitial();
            }
        }
        // Entering mission 1 resets the picks to level 1 and gun 1 through SceneLevel1 and
        // GunSlection, which also rewrite "FirstMissionPanel" and "Gun". "LevelActive" is set to
        // "Active1", so "GamePlayScene" will load a scene straight after this.
        if (key == "MissionPanl1")
        {
            Mission2PnlActive = false;
            Mission1PnlActive = true;
            MissionPanl.SetActive(false);
            LevelGunPlayPanel.SetActive(true);
            LevelButtonsSecnd10.SetActive(false);
            LevelSlectionPanel.SetActive(false);
            LevelButtonsFirst10.SetActive(true);
            SettingBtn.interactable = true;
            GunsButn.interactable = true;
            LevelsButn.interactable = false;
            LevelGunPlayPanel.GetComponent<Image>().enabled = true;
            // Resets Levels1 to 1 and marks the first level button. Any level picked earlier in a
            // mission visit is dropped.
            SceneLevel1(1);
            GunSlection(1);
            FirstTenLockBtn.SetActive(true);
            FirstTenUnlockBtn.SetActive(true);
            SecondTenLockBtn.SetActive(false);
            SecondTenUnlockBtn.SetActive(false);
            // Both mission keys store "Active1" here. Only "Level2" stores "Active2".
            PlayerPrefs.SetString("LevelActive", "Active1");
        }
        // Mirrors "MissionPanl1" for the second set of buttons. It neither hides
        // LevelSlectionPanel nor uses a separate level-pick method, so SceneLevel1 and Levels1
        // serve both missions.
        if (key == "MissionPanl2")
        {
            Mission1PnlActive = false;
            Mission2PnlActive = true;
            MissionPanl.SetActive(false);
            LevelGunPlayPanel.SetActive(true);
            LevelButtonsSecnd10.SetActive(true);
            LevelButtonsFirst10.SetActive(false);
            SettingBtn.interactable = true;
            GunsButn.interactable = true;
            LevelsButn.interactable = false;
            LevelGunPlayPanel.GetComponent<Image>().enabled = true;
            SceneLevel1(1);
            GunSlection(1);
            FirstTenLockBtn.SetActive(false);
            FirstTenUnlockBtn.SetActive(false);
            SecondTenLockBtn.SetActive(true);
            SecondTenUnlockBtn.SetActive(true);
            PlayerPrefs.SetString("LevelActive", "Active1");
        }
        // Opens a fixed store page through Application.OpenURL; it does not change any panel.
        if (key == "RateUs")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.galaxy.sniper.robot.war");
        }
        // Application.Quit has no effect in the editor, so this key only closes a built player.
        if (key == "Exit")
        {
            Application.Quit();
        }
        // Shows settings and hides all level groups and lock pairs. The Image on LevelGunPlayPanel
        // is turned off only here; "GunPanel" and "Levels" turn it back on.
        if (key == "Setting")
        {
            FirstTenLockBtn.SetActive(false);
            FirstTenUnlockBtn.SetActive(false);
            SecondTenLockBtn.SetActive(false);
            SecondTenUnlockBtn.SetActive(false);
            MainPlayPanel.SetActive(false);
            SettingPanel.SetActive(true);
            GunsPanel.SetActive(false);
            LevelButtonsSecnd10.SetActive(false);
            LevelButtonsFirst10.SetActive(false);
            LevelSlectionPanel.SetActive(false);
            GunsButn.interactable = true;
            LevelsButn.interactable = true;
            SettingBtn.interactable = false;
            // Disables only the Image component, so child objects of LevelGunPlayPanel, including
            // the settings panel if it sits under it, stay visible.
            LevelGunPlayPanel.GetComponent<Image>().enabled = false;
        }
        // Returns from the mission list to the main panel. The mission flags and saved picks are
        // kept, so a later "Levels" still reflects the last mission chosen.
        if (key == "BackMissionPanel")
        {
            MainPlayPanel.SetActive(true);
            MissionPanl.SetActive(false);
            SettingPanel.SetActive(false);
            LevelGunPlayPanel.SetActive(false);
            if (admobInter != null)
            {
                admobInter.showInterstitial();
            }
        }
        // Returns from the level/gun panel to the mission list without clearing Mission1PnlActive
        // or Mission2PnlActive, or any pick.
        if (key == "Back")
        {
            MissionPanl.SetActive(true);
            MainPlayPanel.SetActive(false);
            SettingPanel.SetActive(false);
            LevelGunPlayPanel.SetActive(false);
            if (admobInter != null)
            {
                admobInter.showInterstitial();
            }
        }
        // GunSlection(1) runs on each visit to the gun panel, so opening it always resets the pick
        // to gun 1 and overwrites the saved "Gun" value.
        if (key == "GunPanel")
        {
            SettingPanel.SetActive(false);
            GunSlection(1);
            GunsPanel.SetActive(true);
            LevelButtonsSecnd10.SetActive(false);
            LevelButtonsFirst10.SetActive(false);
            LevelSlectionPanel.SetActive(false);
            GunsButn.interactable = false;
            LevelsButn.interactable = true;
            SettingBtn.interactable = true;
            LevelGunPlayPanel.GetComponent<Image>().enabled = true;
        }
        // Choice of lock pair goes by Mission1PnlActive only. Mission2PnlActive is never read, so
        // any state other than "mission 1 chosen" shows the second set.
        if (key == "Levels")
        {
            if (Mission1PnlActive)
            {
                FirstTenLockBtn.SetActive(true);
                FirstTenUnlockBtn.SetActive(true);
                SecondTenLockBtn.SetActive(false);
                SecondTenUnlockBtn.SetActive(false);
            }
            else
            {
                FirstTenLockBtn.SetActive(false);
                FirstTenUnlockBtn.SetActive(false);
                SecondTenLockBtn.SetActive(true);
                SecondTenUnlockBtn.SetActive(true);
            }            
            MainPlayPanel.SetActive(false);
            SettingPanel.SetActive(false);
            GunsPanel.SetActive(false);
            LevelGunPlayPanel.SetActive(true);
            LevelSlectionPanel.SetActive(true);
            GunsButn.interactable = true;
            LevelsButn.interactable = false;
            SettingBtn.interactable = true;
            LevelGunPlayPanel.GetComponent<Image>().enabled = true;
        }
        // "Level1" and "Level2" only write "LevelActive"; neither changes a panel or Levels1.
        if (key == "Level1")
        {
            PlayerPrefs.SetString("LevelActive", "Active1");
        }
        if (key == "Level2")
        {
            PlayerPrefs.SetString("LevelActive", "Active2");
        }
        // The gun is saved first, whatever the mission. If "LevelActive" holds anything other than
        // "Active1" (for example "Active2", or the empty default when the key was never set), no
        // scene loads and the panels stay as they are.
        if (key == "GamePlayScene")
        {
            PlayerPrefs.SetInt("SlectedGun", selectedGun);
            if (PlayerPrefs.GetString("LevelActive") == "Active1")
            {
                // SceneManager.LoadScene in single mode finishes loading in a later frame, so the
                // pref write and panel changes below still run. "SceneLevel1" is therefore in
                // place before the new scene starts.
                SceneManager.LoadScene("GamePlay1");
                // Levels1 is the number last passed to SceneLevel1 with a value from 1 to 20;
                // entering a mission sets it to 1.
                PlayerPrefs.SetInt("SceneLevel1", Levels1);
                LoadingPanel.SetActive(true);
                SettingPanel.SetActive(false);
                LevelGunPlayPanel.SetActive(false);
                LevelSlectionPanel.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Gun 1 and gun 2 can always be picked. Gun 3 needs "UnlockLevel5" to equal 5 and gun 4 needs
    /// "UnlockLevel8" to equal 8, which are the same values that unlock level buttons 5 and 8 in
    /// UnlockLevelScene1. Any other number changes nothing.
    /// </summary>
    public void GunSlection(int gun)
    {
        if (gun == 1)
        {
            PlayerPrefs.SetInt("Gun", 1);

            // The picked gun's button becomes non-interactable so it reads as selected, and the
            // other three are enabled again.
            GunsButon[0].GetComponent<Button>().interactable = false;
            GunsButon[1].GetComponent<Button>().interactable = true;
            GunsButon[2].GetComponent<Button>().interactable = true;
            GunsButon[3].GetComponent<Button>().interactable = true;
        }
        if (gun == 2)
        {
            PlayerPrefs.SetInt("Gun", 2);
            GunsButon[0].GetComponent<Button>().interactable = true;
            GunsButon[1].GetComponent<Button>().interactable = false;
            GunsButon[2].GetComponent<Button>().interactable = true;
            GunsButon[3].GetComponent<Button>().interactable = true;
        }
        // With "UnlockLevel5" missing, GetInt returns 0, so this branch is skipped and the earlier
        // pick stays in effect.
        if (gun == 3 && PlayerPrefs.GetInt("UnlockLevel5") == 5)
        {
            PlayerPrefs.SetInt("Gun", 3);
            GunsButon[0].GetComponent<Button>().interactable = true;
            GunsButon[1].GetComponent<Button>().interactable = true;
            GunsButon[2].GetComponent<Button>().interactable = false;
            GunsButon[3].GetComponent<Button>().interactable = true;
        }
        if (gun == 4 && PlayerPrefs.GetInt("UnlockLevel8") == 8)
        {
            PlayerPrefs.SetInt("Gun", 4);
            GunsButon[0].GetComponent<Button>().interactable = true;
            GunsButon[1].GetComponent<Button>().interactable = true;
            GunsButon[2].GetComponent<Button>().interactable = true;
            GunsButon[3].GetComponent<Button>().interactable = false;
        }
        // A locked gun 3 or 4 leaves the pick as it was, with the saved "Gun" value and the buttons.
        selectedGun = PlayerPrefs.GetInt("Gun");
    }
    /// <summary>
    /// Levels 1 to 20 are handled; any other value, such as 0 or 21, leaves Levels1, the prefs and
    /// the buttons unchanged. Each branch enables every button below the picked one and disables
    /// the picked one. Buttons above it are not touched, so picking 12 and then 5 leaves index 11
    /// still disabled.
    /// </summary>
    public void SceneLevel1(int level)
    {
        // Level 1 writes 1 to "FirstMissionPanel", level 11 writes 3, and every other level from 2
        // to 20 writes 2.
        if (level == 1)
        {
            // Levels1 takes the passed number as is, so level 1 stores 1 and "GamePlayScene" later
            // saves 1 under "SceneLevel1".
            PlayerPrefs.SetInt("FirstMissionPanel", 1);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = false;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
        }
        else if (level == 2)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = false;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
        }
        else if (level == 3)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = false;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
        }
        else if (level == 4)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = false;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
        }
        else if (level == 5)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = false;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
        }
        else if (level == 6)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = false;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
        }
        else if (level == 7)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = false;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
        }
        else if (level == 8)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = false;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
        }
        else if (level == 9)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = false;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
        }
        else if (level == 10)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = false;
        }
        else if (level == 11)
        {
            // This is the only branch that writes 3. From level 11 on, the branches also reach
            // indexes 10 and up, so the array must be long enough for the highest level in use.
            PlayerPrefs.SetInt("FirstMissionPanel", 3);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
            // Index 10 is disabled for level 11, and indexes 0 to 9 are enabled.
            SceneLevel1Btn[10].GetComponent<Button>().interactable = false;
        }
        else if (level == 12)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[10].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[11].GetComponent<Button>().interactable = false;
        }
        else if (level == 13)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[10].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[11].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[12].GetComponent<Button>().interactable = false;
        }
        else if (level == 14)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[10].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[11].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[12].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[13].GetComponent<Button>().interactable = false;
        }
        else if (level == 15)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[10].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[11].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[12].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[13].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[14].GetComponent<Button>().interactable = false;
        }
        else if (level == 16)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[10].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[11].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[12].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[13].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[14].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[15].GetComponent<Button>().interactable = false;
        }
        else if (level == 17)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[10].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[11].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[12].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[13].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[14].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[15].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[16].GetComponent<Button>().interactable = false;
        }
        else if (level == 18)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[10].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[11].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[12].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[13].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[14].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[15].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[16].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[17].GetComponent<Button>().interactable = false;
        }
        else if (level == 19)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[10].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[11].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[12].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[13].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[14].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[15].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[16].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[17].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[18].GetComponent<Button>().interactable = false;
        }
        else if (level == 20)
        {
            PlayerPrefs.SetInt("FirstMissionPanel", 2);
            Levels1 = level;
            SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[10].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[11].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[12].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[13].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[14].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[15].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[16].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[17].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[18].GetComponent<Button>().interactable = true;
            SceneLevel1Btn[19].GetComponent<Button>().interactable = false;
        }
    }
    /// <summary>
    /// Each check requires the saved int to equal its own level number: "UnlockLevel4" must hold 4,
    /// for example. A missing key reads 0, so that level stays locked. Level 1 has no pair and is
    /// never changed. Index n-2 stands for level n, so level 2 maps to index 0 and level 10 to
    /// index 8.
    /// </summary>
    void UnlockLevelScene1()
    {
        // When the value matches, the unlock object is turned on and the lock object off; when it
        // does not, both keep their Inspector state rather than being reset.
        if (PlayerPrefs.GetInt("UnlockLevel2") == 2)
        {
            LevelButtonsFirst9UnLock[0].SetActive(true);
            LevelButtonsFirst9Lock[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockLevel3") == 3)
        {
            LevelButtonsFirst9UnLock[1].SetActive(true);
            LevelButtonsFirst9Lock[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockLevel4") == 4)
        {
            LevelButtonsFirst9UnLock[2].SetActive(true);
            LevelButtonsFirst9Lock[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockLevel5") == 5)
        {
            LevelButtonsFirst9UnLock[3].SetActive(true);
            LevelButtonsFirst9Lock[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockLevel6") == 6)
        {
            LevelButtonsFirst9UnLock[4].SetActive(true);
            LevelButtonsFirst9Lock[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockLevel7") == 7)
        {
            LevelButtonsFirst9UnLock[5].SetActive(true);
            LevelButtonsFirst9Lock[5].SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockLevel8") == 8)
        {
            LevelButtonsFirst9UnLock[6].SetActive(true);
            LevelButtonsFirst9Lock[6].SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockLevel9") == 9)
        {
            LevelButtonsFirst9UnLock[7].SetActive(true);
            LevelButtonsFirst9Lock[7].SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockLevel10") == 10)
        {
            LevelButtonsFirst9UnLock[8].SetActive(true);
            LevelButtonsFirst9Lock[8].SetActive(false);
        }
    }
    /// <summary>
    /// Same rule for the second set, keyed "UnlockLevel12" to "UnlockLevel20"; level 11, like
    /// level 1, has no pair. Both arrays need nine entries.
    /// </summary>
    void UnlockLevelScene2()
    {
        if (PlayerPrefs.GetInt("UnlockLevel12") == 12)
        {
            LevelButtonsSecnd9UnLock[0].SetActive(true);
            LevelButtonsSecnd9Lock[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockLevel13") == 13)
        {
            LevelButtonsSecnd9UnLock[1].SetActive(true);
            LevelButtonsSecnd9Lock[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockLevel14") == 14)
        {
            LevelButtonsSecnd9UnLock[2].SetActive(true);
            LevelButtonsSecnd9Lock[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockLevel15") == 15)
        {
            LevelButtonsSecnd9UnLock[3].SetActive(true);
            LevelButtonsSecnd9Lock[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockLevel16") == 16)
        {
            LevelButtonsSecnd9UnLock[4].SetActive(true);
            LevelButtonsSecnd9Lock[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockLevel17") == 17)
        {
            LevelButtonsSecnd9UnLock[5].SetActive(true);
            LevelButtonsSecnd9Lock[5].SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockLevel18") == 18)
        {
            LevelButtonsSecnd9UnLock[6].SetActive(true);
            LevelButtonsSecnd9Lock[6].SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockLevel19") == 19)
        {
            LevelButtonsSecnd9UnLock[7].SetActive(true);
            LevelButtonsSecnd9Lock[7].SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockLevel20") == 20)
        {
            LevelButtonsSecnd9UnLock[8].SetActive(true);
            LevelButtonsSecnd9Lock[8].SetActive(false);
        }
    }
    /// <summary>
    /// Only the exact string "true" unlocks mission 2. A missing key returns an empty string and,
    /// like any other value, takes the else branch, which forces the locked state either way.
    /// </summary>
    void UnlockMission2()
    {
        // Unlike the level passes, both outcomes set both objects, so the Inspector state of these
        // two is always overridden at Start.
        if (PlayerPrefs.GetString("Mission2Unlock") == "true")
        {
            Misson2LockSprite.SetActive(false);
            Mission2Butn.SetActive(true);
        }
        else
        {
            Mission2Butn.SetActive(false);
            Misson2LockSprite.SetActive(true);
        }
    }
}
