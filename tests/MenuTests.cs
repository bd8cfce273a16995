/*
 * Checks the menu screens by driving the MenuScene the example builds, using the same commands the
 * example reads, and asserting on object visibility, script statics, saved values and captured
 * output. Each test starts from empty saved values and a fresh scene, whose constructor resets the
 * frame loop and scene loading. PlayerPrefs, AudioListener.volume and the scripts' statics are
 * still process-wide, which is why the assembly attribute turns off parallel runs.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What each menu screen does, through the menu scene as the example builds it, then the rules those
// screens rest on.
public class MenuTests
{
    // Opens the menu scene on saved progress given as key=value pairs, and runs its first frame.
    static MenuScene Open(bool next = false, params string[] saved)
    {
        // DeleteAll runs first so keys saved by an earlier test cannot leak in; when PLAYERPREFS
        // names a file, that file is emptied too. Each pair splits at "=", so "score=5000" saves
        // score as 5000.
        PlayerPrefs.DeleteAll();
        foreach (string pair in saved)
            PlayerPrefs.SetInt(pair.Split('=')[0], int.Parse(pair.Split('=')[1]));
        var scene = new MenuScene(next);
        // "wait 0" runs exactly one frame, Run's minimum, so every active script has had Start and
        // one Update before the test looks.
        scene.Do("wait 0");
        return scene;
    }

    /// <summary>
    /// A call with only strings, such as Open("level1=1"), binds here because a string cannot
    /// become the bool. Open() with no arguments binds here too, since it needs no default filled
    /// in.
    /// </summary>
    static MenuScene Open(params string[] saved) => Open(false, saved);

    // What the stand-ins printed while the commands ran.
    static string Output(MenuScene scene, params string[] commands)
    {
        // Only standard output is captured, so MonoBehaviour.print, which writes to standard
        // error, never appears in the result. The finally block restores the console even when a
        // command throws.
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
                scene.Do(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    static bool Shown(MenuScene scene, string name) => scene.Find(name).activeSelf;

    [Fact]
    public void Opening_ShowsTheSplashAndAnAdThenTheMainMenuFourSecondsLater()
    {
        // The scene is built by hand rather than through Open, because Open runs and discards the
        // first frame, and that frame's output is what this test checks.
        PlayerPrefs.DeleteAll();
        var scene = new MenuScene();
        string output = Output(scene, "wait 0");
        Assert.Contains("ad: init", output);
        Assert.Contains("ad: interstitial shown", output);
        Assert.True(Shown(scene, "Panels[0]"));
        Assert.False(Shown(scene, "MainMenu"));

        // The first frame ends at 0.05 s. "wait 3.8" adds 76 frames, reaching 3.85 s, still before
        // four seconds; "wait 0.3" adds 6 more, reaching 4.15 s, past it.
        scene.Do("wait 3.8");
        Assert.True(Shown(scene, "Panels[0]"));
        scene.Do("wait 0.3");
        Assert.False(Shown(scene, "Panels[0]"));
        Assert.True(Shown(scene, "MainMenu"));
    }

    [Fact]
    public void Opening_WithRemoveAdsSet_LoadsNoInterstitial()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("remove_ads", 1);
        string output = Output(new MenuScene(), "wait 0");
        Assert.DoesNotContain("interstitial", output);
    }

    [Fact]
    public void Opening_WithNextSet_OpensTheModesAtOnceAndSkipsTheLoadingStep()
    {
        // The named argument selects the two-parameter Open. GameManagerScript.next stays set
        // after this test, but each MenuScene constructor sets it again.
        MenuScene scene = Open(next: true);
        Assert.False(Shown(scene, "Panels[0]"));
        Assert.True(Shown(scene, "ModePanel"));
        Assert.True(Shown(scene, "levelSelectionPanel"));

        // Five more seconds go past the four-second mark, and the main menu is still expected to
        // stay hidden.
        scene.Do("wait 5");
        Assert.False(Shown(scene, "MainMenu"));
        Assert.True(Shown(scene, "ModePanel"));
    }

    [Fact]
    public void PanelButtons_OpenAndCloseTheirPanels()
    {
        MenuScene scene = Open();
        // One frame plus 82 more reaches 4.15 s, past the splash.
        scene.Do("wait 4.1");
        scene.Do("MainMenuManager.MainMenuButtons settings");
        Assert.True(Shown(scene, "Panels[4]"));
        scene.Do("MainMenuManager.MainMenuButtons PrivacyPolicy");
        Assert.False(Shown(scene, "Panels[4]"));
        Assert.True(Shown(scene, "Panels[5]"));
        scene.Do("MainMenuManager.MainMenuButtons BackFromPrivacyPolicy");
        Assert.False(Shown(scene, "Panels[5]"));
        scene.Do("MainMenuManager.MainMenuButtons settings");
        scene.Do("MainMenuManager.MainMenuButtons BackToMainMenu");
        Assert.False(Shown(scene, "Panels[4]"));
        scene.Do("MainMenuManager.MainMenuButtons ExitPanel");
        Assert.True(Shown(scene, "ExitPanel"));
        scene.Do("MainMenuManager.MainMenuButtons no");
        Assert.False(Shown(scene, "ExitPanel"));

        // The method takes any string, so an unknown name is still invoked; the test expects it to
        // change no panel.
        scene.Do("MainMenuManager.MainMenuButtons Unknown");
        Assert.True(Shown(scene, "MainMenu"));
        Assert.False(Shown(scene, "ModePanel"));

        scene.Do("MainMenuManager.MainMenuButtons Play");
        Assert.False(Shown(scene, "MainMenu"));
        Assert.True(Shown(scene, "ModePanel"));
        Assert.True(Shown(scene, "levelSelectionPanel"));
        scene.Do("MainMenuManager.MainMenuButtons BackToMainMenufromGunSelection");
        Assert.True(Shown(scene, "MainMenu"));
        Assert.False(Shown(scene, "ModePanel"));
    }

    [Fact]
    public void Sliders_SetVolumeAndSensitivity_ButNotTheVolumeWhileTheModesAreOpen()
    {
        // These are set before Open, and the test expects the sliders to start at these exact
        // float values.
        AudioListener.volume = 0.6f;
        MainMenuManager.sensitivity = 0.5f;
        MenuScene scene = Open();
        Assert.Equal(0.6f, scene.Find("soundSlider").GetComponent<Slider>().value);
        Assert.Equal(0.5f, scene.Find("sensitivityslider").GetComponent<Slider>().value);

        scene.Do("slider soundSlider 0.3");
        scene.Do("slider sensitivityslider 0.8");
        Assert.Equal(0.3f, AudioListener.volume);
        Assert.Equal(0.8f, MainMenuManager.sensitivity);

        // With the modes open, a new sound slider value is expected not to reach
        // AudioListener.volume.
        scene.Do("MainMenuManager.MainMenuButtons Play");
        scene.Do("slider soundSlider 0.9");
        Assert.Equal(0.3f, AudioListener.volume);
    }

    [Fact]
    public void Yes_AsksToQuit()
    {
        MenuScene scene = Open();
        // Application.Quit only raises isQuitRequested, and Ended reads that flag.
        scene.Do("MainMenuManager.MainMenuButtons yes");
        Assert.True(Application.isQuitRequested);
        Assert.True(scene.Ended);
    }

    [Fact]
    public void RateUsAndMoreGames_OpenTheirStoreAddresses()
    {
        MenuScene scene = Open();
        // Only the start of each printed address is compared.
        Assert.Contains("address opened: https://play.google.com/store/apps/details?id=", Output(scene, "MainMenuManager.MainMenuButtons RateUs"));
        Assert.Contains("address opened: https://play.google.com/store/apps/developer?id=", Output(scene, "MainMenuManager.MainMenuButtons MoreGames"));
    }

    [Fact]
    public void LevelButtons_AreInteractableOnlyWhenTheirLevelIsSaved_AndALockedOneTakesNoClick()
    {
        // Only level1 and level39 are saved, and button 0 is locked by hand before Play. The test
        // expects Play to set button i from the key "level" + i for 1 to 39, and to leave button 0
        // as it finds it.
        MenuScene scene = Open("level1=1", "level39=1");
        scene.levelSelection.levelButtons[0].GetComponent<Button>().interactable = false;
        scene.Do("MainMenuManager.MainMenuButtons Play");
        Assert.False(scene.levelSelection.levelButtons[0].GetComponent<Button>().interactable);
        Assert.True(scene.levelSelection.levelButtons[1].GetComponent<Button>().interactable);
        Assert.True(scene.levelSelection.levelButtons[39].GetComponent<Button>().interactable);
        for (int level = 2; level < 39; level++)
            Assert.False(scene.levelSelection.levelButtons[level].GetComponent<Button>().interactable);

        // Click reports the locked button and invokes nothing, so the loading panel is expected to
        // stay hidden.
        Assert.Contains("level 2 is locked", Output(scene, "LevelSelection.Pistals 2"));
        Assert.False(Shown(scene, "loadingPanel"));
    }

    [Fact]
    public void ModeSelection_ShowsTheModeAndOpensGunSelection()
    {
        MenuScene scene = Open();
        scene.Do("MainMenuManager.MainMenuButtons Play");
        scene.Do("LevelSelection.ModeSelection 2");
        // The test expects ModeSelected to be one more than the index given, here 2 becoming 3.
        Assert.Equal(3, GunSelection.ModeSelected);
        Assert.True(Shown(scene, "modes[2]"));
        Assert.False(Shown(scene, "modes[0]"));
        Assert.True(Shown(scene, "gunselectionPanel"));
        Assert.False(Shown(scene, "levelSelectionPanel"));
        Assert.False(Shown(scene, "ModePanel"));

        // Each mode opens on its first gun, whichever gun the last mode showed.
        scene.Do("LevelSelection.backToModepaenl");
        scene.Do("LevelSelection.ModeSelection 1");
        scene.Do("GunSelection.GunSelectionButtons previous");
        scene.Do("LevelSelection.backToModepaenl");
        scene.Do("LevelSelection.ModeSelection 0");
        Assert.True(Shown(scene, "pistol[0]"));
    }

    [Fact]
    public void BackToModes_RestartsTheIntroAnimations_WhichTurnOffWhenTheirTimerRunsOut()
    {
        MenuScene scene = Open();
        scene.Do("MainMenuManager.MainMenuButtons Play");
        scene.Do("LevelSelection.ModeSelection 0");
        // The mode object must be active for its AnimationOff countdown to advance; 2.1 seconds is
        // 42 frames, enough for a 2-second timer.
        scene.Do("GunSelection.GunSelectionButtons PlayTolevel");
        scene.Do("wait 2.1");
        GameObject mode = scene.Find("modes[0]");
        Assert.False(mode.GetComponent<AnimationOff>().enabled);
        Assert.False(mode.GetComponent<Animator>().enabled);

        scene.Do("LevelSelection.backToModepaenl");
        Assert.True(mode.GetComponent<AnimationOff>().enabled);
        Assert.True(mode.GetComponent<Animator>().enabled);
        Assert.False(mode.activeSelf);
        Assert.True(Shown(scene, "ModePanel"));
        Assert.True(Shown(scene, "levelSelectionPanel"));

        // After backToModepaenl the timer is 2 again and counts from this click's frame. One frame
        // plus 30 is 1.55 s, so the Animator is still on; 12 more frames reach 2.15 s, when it is
        // off.
        scene.Do("LevelSelection.ModeSelection 0");
        scene.Do("wait 1.5");
        Assert.True(mode.GetComponent<Animator>().enabled);
        scene.Do("wait 0.6");
        Assert.False(mode.GetComponent<Animator>().enabled);

        scene.Do("LevelSelection.backToMainMenu");
        Assert.True(Shown(scene, "MainMenu"));
        Assert.False(Shown(scene, "levelSelectionPanel"));
        Assert.False(Shown(scene, "gunselectionPanel"));
    }

    [Theory]
    [InlineData("Pistals", 0, 0, 80, 130)]
    [InlineData("rifles", 15, 1, 50, 60)]
    [InlineData("sniper", 39, 2, 180, 240)]
    public void ALevel_SetsItsTableValues_AndLoadsSceneOneAsTheBarFills(string method, int level, int environment, float timer, int score)
    {
        // The level's key is saved so its button is interactable and the click is not stopped as
        // locked.
        MenuScene scene = Open("level" + level + "=1");
        scene.Do("MainMenuManager.MainMenuButtons Play");
        string output = Output(scene, "LevelSelection." + method + " " + level);
        Assert.Contains("ad: interstitial shown", output);
        Assert.True(Shown(scene, "loadingPanel"));
        // The click's frame raises the load's progress from 0 to 0.3, and the expected 1/3,
        // checked to three places, equals 0.3 over the 0.9 hold point.
        Assert.Equal(1 / 3f, scene.levelSelection.loadingImage.fillAmount, 3);
        Assert.False(scene.Ended);

        // These four frames finish the load: progress goes to 0.6, then 0.9, then the next frame
        // marks it done and sets loadedBuildIndex to 1, leaving one frame spare. Each row then
        // expects its own environment, timer and required score.
        scene.Do("wait 0.2");
        Assert.Equal(1, SceneManager.loadedBuildIndex);
        Assert.Equal(1f, scene.levelSelection.loadingImage.fillAmount);
        Assert.Equal(level, LevelSelection.levelSelected);
        Assert.Equal(environment, LevelSelection.EnviromentSelected);
        Assert.Equal(timer, LevelSelection.timer);
        Assert.Equal(score, LevelSelection.RequiredScore);
    }

    [Fact]
    public void Browsing_ShowsOneGunWithItsPriceAndButtons_AndWrapsRound()
    {
        MenuScene scene = Open();
        scene.Do("MainMenuManager.MainMenuButtons Play");
        scene.Do("LevelSelection.ModeSelection 0");
        Assert.True(Shown(scene, "pistol[0]"));
        Assert.Equal("0", scene.gunSelection.GunPrice.text);
        Assert.True(Shown(scene, "PlayButtonForGunSelection"));
        Assert.False(Shown(scene, "btnEquip"));

        // The first pistol is expected to cost "0" and show the play button, while a gun with a
        // price shows equip instead.
        scene.Do("GunSelection.GunSelectionButtons Next");
        Assert.True(Shown(scene, "pistol[1]"));
        Assert.False(Shown(scene, "pistol[0]"));
        Assert.Equal("400", scene.gunSelection.GunPrice.text);
        Assert.Equal(0.65f, scene.gunSelection.AccuracyImage.fillAmount);
        Assert.True(Shown(scene, "btnEquip"));
        Assert.False(Shown(scene, "PlayButtonForGunSelection"));
        Assert.Equal(1, GunSelection.firstWeapon);

        // There are three pistols, so two more Nexts from pistol[1] go through pistol[2] back to
        // pistol[0], and previous from pistol[0] wraps to pistol[2].
        scene.Do("GunSelection.GunSelectionButtons Next");
        scene.Do("GunSelection.GunSelectionButtons Next");
        Assert.True(Shown(scene, "pistol[0]"));
        scene.Do("GunSelection.GunSelectionButtons previous");
        Assert.True(Shown(scene, "pistol[2]"));
        Assert.Equal("600", scene.gunSelection.GunPrice.text);
    }

    [Theory]
    [InlineData(1, "level10", "imgUnlockLevel11", "rifle[0]")]
    [InlineData(2, "level30", "imgUnlockLevel31", "sniper[0]")]
    public void RiflesAndSnipers_StayLockedUntilTheirLevelIsSaved(int mode, string level, string unlockImage, string firstGun)
    {
        // 5000 is more than either first price, so any lock seen comes from the missing level key,
        // not the score.
        MenuScene scene = Open("score=5000");
        scene.Do("MainMenuManager.MainMenuButtons Play");
        scene.Do("LevelSelection.ModeSelection " + mode);
        Assert.True(Shown(scene, firstGun));
        Assert.True(Shown(scene, unlockImage));
        Assert.False(Shown(scene, "btnEquip"));
        Assert.False(Shown(scene, "PlayButtonForGunSelection"));

        // The key is saved while the panel is open, and one frame is expected to be enough for the
        // lock image to go and equip to show.
        PlayerPrefs.SetInt(level, 1);
        scene.Do("wait 0");
        Assert.False(Shown(scene, unlockImage));
        Assert.True(Shown(scene, "btnEquip"));
    }

    [Fact]
    public void Buying_TakesThePriceSavesTheGunAndShowsThePurchasePanelForAboutASecond()
    {
        // 1000 less the 400 of pistol[1] leaves the expected 600.
        MenuScene scene = Open("score=1000");
        scene.Do("MainMenuManager.MainMenuButtons Play");
        scene.Do("LevelSelection.ModeSelection 0");
        scene.Do("GunSelection.GunSelectionButtons Next");
        scene.Do("GunSelection.GunSelectionButtons playMode");
        Assert.Equal(600, PlayerPrefs.GetInt("score"));
        Assert.Equal(1, PlayerPrefs.GetInt("pistol1"));
        Assert.Equal("600", scene.gunSelection.Score.text);
        Assert.True(Shown(scene, "PurchaseSuccessfullPanel"));
        Assert.True(Shown(scene, "PlayButtonForGunSelection"));
        Assert.False(Shown(scene, "btnEquip"));

        // A second playMode on the owned gun is expected to take nothing more.
        scene.Do("GunSelection.GunSelectionButtons playMode");
        Assert.Equal(600, PlayerPrefs.GetInt("score"));
        // The panel was shown in the purchase frame. One frame plus 16 later is 0.85 s and it is
        // still shown; 6 more frames reach 1.15 s, when it is hidden.
        scene.Do("wait 0.8");
        Assert.True(Shown(scene, "PurchaseSuccessfullPanel"));
        scene.Do("wait 0.3");
        Assert.False(Shown(scene, "PurchaseSuccessfullPanel"));
    }

    [Fact]
    public void Buying_WithTooLittleScore_ChangesNothing()
    {
        // 1499 is one below the first sniper's price of 1500 in the next test, and level30 is
        // saved, so only the score can stop the purchase.
        MenuScene scene = Open("score=1499", "level30=1");
        scene.Do("MainMenuManager.MainMenuButtons Play");
        scene.Do("LevelSelection.ModeSelection 2");
        scene.Do("GunSelection.GunSelectionButtons playMode");
        Assert.Equal(1499, PlayerPrefs.GetInt("score"));
        Assert.Equal(0, PlayerPrefs.GetInt("sniper1"));
        Assert.False(Shown(scene, "PurchaseSuccessfullPanel"));
    }

    [Theory]
    [InlineData(1, "level10", 8, "rifle8", 800)]
    [InlineData(2, "level30", 0, "sniper1", 1500)]
    public void Buying_SavesTheKeyOfTheGunOnScreenAtItsShownPrice(int mode, string level, int nexts, string key, int price)
    {
        // 3000 covers either price. Eight Nexts from rifle[0] reach rifle[8], the last of nine,
        // while the sniper row buys the first sniper without moving.
        MenuScene scene = Open("score=3000", level + "=1");
        scene.Do("MainMenuManager.MainMenuButtons Play");
        scene.Do("LevelSelection.ModeSelection " + mode);
        for (int i = 0; i < nexts; i++)
            scene.Do("GunSelection.GunSelectionButtons Next");
        Assert.Equal(price.ToString(), scene.gunSelection.GunPrice.text);
        scene.Do("GunSelection.GunSelectionButtons playMode");
        Assert.Equal(1, PlayerPrefs.GetInt(key));
        Assert.Equal(3000 - price, PlayerPrefs.GetInt("score"));
        Assert.True(Shown(scene, "PlayButtonForGunSelection"));
    }

    [Fact]
    public void PlayToLevel_OpensTheLevelList_AndBackResetsTheGunAndHidesEveryLevelList()
    {
        MenuScene scene = Open();
        scene.Do("MainMenuManager.MainMenuButtons Play");
        scene.Do("LevelSelection.ModeSelection 0");
        scene.Do("GunSelection.GunSelectionButtons Next");
        scene.Do("GunSelection.GunSelectionButtons PlayTolevel");
        Assert.True(Shown(scene, "levelSelectionPanel"));
        Assert.True(Shown(scene, "modes[0]"));
        Assert.False(Shown(scene, "gunselectionPanel"));

        scene.Do("LevelSelection.ModeSelection 1");
        scene.Do("GunSelection.GunSelectionButtons Next");
        // Going back is expected to reset indexForGun to 0 and hide the list that was opened for
        // the rifles.
        scene.Do("GunSelection.GunSelectionButtons backTomainmeu");
        Assert.Equal(0, GunSelection.indexForGun);
        Assert.True(Shown(scene, "ModePanel"));
        Assert.True(Shown(scene, "levelSelectionPanel"));
        Assert.False(Shown(scene, "modes[1]"));
        Assert.False(Shown(scene, "gunselectionPanel"));

        scene.Do("LevelSelection.ModeSelection 0");
        Assert.True(Shown(scene, "pistol[0]"));
        Assert.Equal(0, GunSelection.firstWeapon);
    }

    [Fact]
    public void AnEffect_IsDestroyedItsTimeAfterItsFirstFrame()
    {
        MenuScene scene = Open();
        scene.Do("spawn 1");
        GameObject effect = scene.Find("effect");
        // After the spawn frame, 16 frames bring 0.8 s and the effect still reads true. Six more
        // bring 1.1 s, and the bool conversion then reads false because the object is destroyed.
        scene.Do("wait 0.8");
        Assert.True(effect);
        scene.Do("wait 0.3");
        Assert.False(effect);
    }
}
