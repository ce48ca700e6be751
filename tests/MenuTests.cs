/*
 * Tests of the main menu, run with no level loaded. They cover panel and tab switching, how saved
 * unlocks are read at start, level and gun picks, the volume slider, the gameplay scene launch,
 * the store and quit buttons, and which buttons show an ad. Each test sends Run commands and
 * checks panel visibility, button interactable state, PlayerPrefs and the printed output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Guns are numbered from 1 while GunsButon is indexed from 0, so Gun(3) is GunsButon[2].
    /// </summary>
    static Button Gun(int n) => Menu.GunsButon[n - 1].GetComponent<Button>();

    [Fact]
    public void MenuKeysSwitchPanelsAndTheCurrentTab()
    {
        var m = Menu;
        Run("Levels");
        // Before any mission panel is opened, Levels shows the second-ten lock button.
        Assert.True(Shown(m.SecondTenLockBtn));
        Assert.False(Shown(m.FirstTenLockBtn));
        Run("Play");
        Assert.True(Shown(m.MissionPanl));
        Assert.False(Shown(m.MainPlayPanel));
        Run("MissionPanl1");
        Assert.True(Shown(m.LevelButtonsFirst10) && Shown(m.FirstTenLockBtn));
        Assert.False(Shown(m.LevelButtonsSecnd10) || Shown(m.SecondTenLockBtn));
        // The button of the open tab is made non-interactable, and switching tab re-enables the
        // previous one, as the GunPanel step below shows.
        Assert.False(m.LevelsButn.interactable);
        Run("GunPanel");
        Assert.True(Shown(m.GunsPanel));
        Assert.False(Shown(m.LevelButtonsFirst10));
        Assert.False(m.GunsButn.interactable);
        Assert.True(m.LevelsButn.interactable);
        Run("Setting");
        Assert.True(Shown(m.SettingPanel));
        Assert.False(Shown(m.FirstTenLockBtn) || Shown(m.SecondTenLockBtn));
        Assert.False(m.SettingBtn.interactable);
        // The Setting tab turns off the Image on the shared LevelGunPlayPanel.
        Assert.False(m.LevelGunPlayPanel.GetComponent<Image>().enabled);
        Run("Levels");
        Assert.True(Shown(m.LevelSlectionPanel) && Shown(m.FirstTenLockBtn));
        Assert.False(Shown(m.SecondTenLockBtn));
        // Back closes LevelGunPlayPanel and returns to the mission panel.
        Run("Back");
        Assert.True(Shown(m.MissionPanl));
        Assert.False(Shown(m.LevelGunPlayPanel));
        Run("MissionPanl2");
        Assert.True(Shown(m.LevelButtonsSecnd10) && Shown(m.SecondTenLockBtn));
        Assert.False(Shown(m.LevelButtonsFirst10));
        Run("BackMissionPanel");
        Assert.True(Shown(m.MainPlayPanel));
        Assert.False(Shown(m.MissionPanl) || Shown(m.LevelGunPlayPanel));
    }

    [Fact]
    public void SavedProgressShowsUnlockedLevelsAndMission2()
    {
        Assert.True(Menu.Misson2LockSprite.activeSelf);
        Assert.False(Menu.Mission2Butn.activeSelf);
        // What winning levels 1 and 10 saves; a key that holds another number unlocks nothing.
        PlayerPrefs.SetInt("UnlockLevel2", 2);
        PlayerPrefs.SetInt("UnlockLevel3", 2);
        PlayerPrefs.SetInt("UnlockLevel11", 11);
        PlayerPrefs.SetString("Mission2Unlock", "true");
        // Saves are read only when the game starts, so Host.Start must come after setting them.
        Host.Start();
        var m = Menu;
        Assert.True(m.LevelButtonsFirst9UnLock[0].activeSelf);
        Assert.False(m.LevelButtonsFirst9Lock[0].activeSelf);
        // Index 1 of the first-nine arrays is level 3, whose key holds 2, so it stays locked.
        Assert.True(m.LevelButtonsFirst9Lock[1].activeSelf);
        Assert.True(m.Mission2Butn.activeSelf);
        Assert.False(m.Misson2LockSprite.activeSelf);
        // Level 11 has no lock; level 12 stays locked until level 11 is won.
        Assert.True(m.LevelButtonsSecnd9Lock[0].activeSelf);
        Assert.False(m.LevelButtonsSecnd9UnLock[0].activeSelf);
        var screen = Run("MissionPanl2");
        // An unlocked level is listed between spaces, while a locked one carries "(locked)".
        Assert.Contains(" Level11 ", screen);
        Assert.Contains("Level12(locked)", screen);
    }

    [Fact]
    public void LevelPickMarksItsButtonAndRecordsIt()
    {
        var buttons = Menu.SceneLevel1Btn;
        Run("MissionPanl2", "level=11");
        // FirstMissionPanel records 3 for level 11, 2 for level 12 and 1 for level 1.
        Assert.Equal(3, PlayerPrefs.GetInt("FirstMissionPanel"));
        Assert.False(buttons[10].GetComponent<Button>().interactable);
        Run("level=12");
        Assert.Equal(2, PlayerPrefs.GetInt("FirstMissionPanel"));
        // Picking another level re-enables the button of the previous pick and disables the new
        // one.
        Assert.True(buttons[10].GetComponent<Button>().interactable);
        Assert.False(buttons[11].GetComponent<Button>().interactable);
        Run("level=1", "level=25");
        // level=25 has no button and leaves the earlier pick of level 1 in place.
        Assert.Equal(1, PlayerPrefs.GetInt("FirstMissionPanel"));
        Assert.False(buttons[0].GetComponent<Button>().interactable);
        Run("GamePlayScene");
        // GamePlayScene saves the picked level under SceneLevel1.
        Assert.Equal(1, PlayerPrefs.GetInt("SceneLevel1"));
    }

    [Fact]
    public void GunsThreeAndFourStayLockedUntilLevelsFiveAndEight()
    {
        Run("MissionPanl1", "GunPanel", "gun=2", "gun=3", "gun=4");
        // Guns 3 and 4 are still locked, so Gun stays at the gun 2 pick.
        Assert.Equal(2, PlayerPrefs.GetInt("Gun"));
        Assert.False(Gun(2).interactable);
        Assert.True(Gun(3).interactable && Gun(4).interactable);
        PlayerPrefs.SetInt("UnlockLevel5", 5);
        Run("gun=3", "gun=4");
        // UnlockLevel5 set to 5 unlocks gun 3, but gun 4 still needs UnlockLevel8.
        Assert.Equal(3, PlayerPrefs.GetInt("Gun"));
        PlayerPrefs.SetInt("UnlockLevel8", 8);
        Run("gun=4");
        Assert.Equal(4, PlayerPrefs.GetInt("Gun"));
        // The picked gun's button is disabled, and the previously picked one is enabled again.
        Assert.False(Gun(4).interactable);
        Assert.True(Gun(3).interactable);
    }

    [Fact]
    public void VolumeSetsTheSoundAndItsLabelAndMutesBelowOneFifth()
    {
        Run("Setting", "volume=0.46");
        // The audio volume takes the exact value, while the label shows it to one decimal place:
        // 0.46 reads "0.5".
        Assert.Equal(0.46f, Menu.volumeAudio.volume, 3);
        Assert.Equal("0.5", Menu.SliderValue.text);
        Assert.Equal("false", PlayerPrefs.GetString("SoundPause"));
        Run("volume=0.2");
        Assert.Equal("false", PlayerPrefs.GetString("SoundPause"));
        Run("volume=0.19");
        // Sound is muted only below 0.2: 0.2 leaves SoundPause "false", while 0.19 sets "true".
        Assert.Equal("true", PlayerPrefs.GetString("SoundPause"));
        Play(2);
        // The level reads SoundPause when it loads and pauses the audio listener.
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void GamePlaySceneSavesThePicksAndLoadsTheLevel()
    {
        // A locked gun 3 leaves the pick at gun 2.
        Run("MissionPanl1", "level=3", "GunPanel", "gun=2", "gun=3", "Level2", "GamePlayScene");
        // After the Level2 command, GamePlayScene saves the gun pick but the scene stays MainMenu.
        Assert.Equal("MainMenu", Engine.SceneName);
        // Gun 3 is locked, so the saved gun stays at the gun 2 pick.
        Assert.Equal(2, PlayerPrefs.GetInt("SlectedGun"));
        Run("Level1", "GamePlayScene");
        // After Level1, GamePlayScene loads GamePlay1 and sets up the level 3 picked earlier.
        Assert.Equal("GamePlay1", Engine.SceneName);
        Assert.Equal(3, PlayerPrefs.GetInt("SceneLevel1"));
        Assert.Equal("Level:3", Game.LevelNum.text);
    }

    [Fact]
    public void RateUsOpensTheStorePageAndExitQuits()
    {
        // RateUs prints that it opened the store page, and Exit prints quit.
        Assert.Contains("opened https://play.google.com/store/apps/details?id=", Run("RateUs"));
        Assert.Contains("quit", Run("Exit"));
    }

    [Fact]
    public void PlayBackAndBackMissionPanelShowAnAd()
    {
        Assert.Contains(Ad, Run("Play"));
        // Opening a mission panel shows no ad, while Play, Back and BackMissionPanel each show
        // one.
        Assert.DoesNotContain(Ad, Run("MissionPanl1"));
        Assert.Contains(Ad, Run("Back"));
        Assert.Contains(Ad, Run("BackMissionPanel"));
    }
}
