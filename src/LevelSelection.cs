/*
 * Drives the mode, level and gun selection screens and hands the chosen level's settings on
 * through static fields before loading build index 1. Start opens on the mode panel and enables
 * each level button from 1 to 39 only when its saved PlayerPrefs flag is 1. ModeSelection shows
 * one mode's level list with the gun panel, and the back methods return to the mode screen or the
 * main menu. Pistals, rifles and sniper each set the environment, level number, timer and score
 * target, show the loading panel and an interstitial when ads are on and one is ready, then start
 * loadscene. loadscene fills loadingImage with the load progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
    /// <summary>
    /// Public statics written by Pistals, rifles and sniper just before the scene load; as static
    /// fields they keep their values after this menu object is unloaded. EnviromentSelected is 0, 1
    /// or 2 depending on which of those three handlers ran.
    /// </summary>
    public static int levelSelected, EnviromentSelected;
    /// <summary>
    /// Score target for the chosen level, taken from the handler's switch; a level number with no
    /// case leaves the previous value in place.
    /// </summary>
    public static int RequiredScore;
    /// <summary>
    /// Time value for the chosen level, set in the same switch case as RequiredScore, e.g. level 0
    /// gives 80 with a target of 130.
    /// </summary>
    public static float timer;
    /// <summary>
    /// Holds the last mode index given to ModeSelection, which assigns it through this. because its
    /// parameter has the same name.
    /// </summary>
    int levelno;
    public Image loadingImage;
    /// <summary>
    /// One GameObject per mode, indexed by the value passed to ModeSelection; all are hidden in
    /// Start and whenever the player backs out.
    /// </summary>
    public GameObject[] modes;
    public GameObject ModePanel, gunSelection;
    public GameObject leveselectionpanel;
    public GameObject MainMenu;
    /// <summary>
    /// Shown by each level handler just before loadscene starts, so the progress fill is on screen
    /// during the load.
    /// </summary>
    public GameObject loadingPanel;

    bool levelStart;
    float loadingtime;
    /// <summary>
    /// Index N is tied to PlayerPrefs key "levelN" for N from 1 to 39, so the array needs at least
    /// 40 entries; Start never touches index 0, which keeps whatever interactable state it has in
    /// the scene.
    /// </summary>
    public GameObject[] levelButtons;

    void Start()
    {
        loadingPanel.SetActive(false);
        levelStart = false;
        loadingtime = 4f;
        loadingPanel.SetActive(false);

        // Opens on the mode panel: main menu and gun selection are hidden, and every mode's list
        // stays hidden until ModeSelection shows one.
        MainMenu.SetActive(false);
        gunSelection.SetActive(false);

        ModePanel.SetActive(true);
        foreach (GameObject mode in modes)
        {
            mode.SetActive(false);
        }

        // Each level button from 1 to 39 is unlocked only when its key holds exactly 1; GetInt
        // returns 0 for a missing key, so a key never saved, or saved as any other number, locks
        // the button, e.g. no "level5" key makes levelButtons[5] non-interactable.
        if (PlayerPrefs.GetInt("level1") == 1)
        {
            levelButtons[1].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[1].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level2") == 1)
        {
            levelButtons[2].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[2].GetComponent<Button>().interactable = false;
        }

        if (PlayerPrefs.GetInt("level3") == 1)
        {
            levelButtons[3].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[3].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level4") == 1)
        {
            levelButtons[4].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[4].GetComponent<Button>().interactable = false;
        }

        if (PlayerPrefs.GetInt("level5") == 1)
        {
            levelButtons[5].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[5].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level6") == 1)
        {
            levelButtons[6].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[6].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level7") == 1)
        {
            levelButtons[7].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[7].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level8") == 1)
        {
            levelButtons[8].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[8].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level9") == 1)
        {
            levelButtons[9].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[9].GetComponent<Button>().interactable = false;
        }
        // Keys 10 to 29 cover the level numbers that rifles has switch cases for, while 1 to 9
        // fall in the Pistals range.
        if (PlayerPrefs.GetInt("level10") == 1)
        {
            levelButtons[10].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[10].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level11") == 1)
        {
            levelButtons[11].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[11].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level12") == 1)
        {
            levelButtons[12].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[12].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level13") == 1)
        {
            levelButtons[13].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[13].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level14") == 1)
        {
            levelButtons[14].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[14].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level15") == 1)
        {
            levelButtons[15].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[15].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level16") == 1)
        {
            levelButtons[16].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[16].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level17") == 1)
        {
            levelButtons[17].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[17].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level18") == 1)
        {
            levelButtons[18].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[18].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level19") == 1)
        {
            levelButtons[19].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[19].GetComponent<Button>().interactable = false;
        }

        if (PlayerPrefs.GetInt("level20") == 1)
        {
            levelButtons[20].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[20].GetComponent<Button>().interactable = false;
        }

        if (PlayerPrefs.GetInt("level21") == 1)
        {
            levelButtons[21].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[21].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level22") == 1)
        {
            levelButtons[22].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[22].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level23") == 1)
        {
            levelButtons[23].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[23].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level24") == 1)
        {
            levelButtons[24].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[24].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level25") == 1)
        {
            levelButtons[25].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[25].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level26") == 1)
        {
            levelButtons[26].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[26].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level27") == 1)
        {
            levelButtons[27].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[27].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level28") == 1)
        {
            levelButtons[28].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[28].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level29") == 1)
        {
            levelButtons[29].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[29].GetComponent<Button>().interactable = false;
        }
        // Keys 30 to 39 match the level numbers handled by sniper.
        if (PlayerPrefs.GetInt("level30") == 1)
        {
            levelButtons[30].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[30].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level31") == 1)
        {
            levelButtons[31].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[31].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level32") == 1)
        {
            levelButtons[32].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[32].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level33") == 1)
        {
            levelButtons[33].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[33].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level34") == 1)
        {
            levelButtons[34].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[34].GetComponent<Button>().interactable = false;
        }

        if (PlayerPrefs.GetInt("level35") == 1)
        {
            levelButtons[35].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[35].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level36") == 1)
        {
            levelButtons[36].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[36].GetComponent<Button>().interactable = false;
        }

        if (PlayerPrefs.GetInt("level37") == 1)
        {
            levelButtons[37].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[37].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level38") == 1)
        {
            levelButtons[38].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[38].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("level39") == 1)
        {
            levelButtons[39].GetComponent<Button>().interactable = true;
        }
        else
        {
            levelButtons[39].GetComponent<Button>().interactable = false;
        }

        // Clears any banners under the names "MainMenu" and "loadingPanel", then initialises the
        // ad plugin before an interstitial is requested.
        admob.Admob.Instance().removeBanner("MainMenu");
        admob.Admob.Instance().removeBanner("loadingPanel");
        admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_UNIT_ID", "YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
        // remove_ads reads 0 when the key is missing, so an interstitial is preloaded by default
        // and skipped only once another value is stored.
        if (PlayerPrefs.GetInt("remove_ads") == 0)
        { admob.Admob.Instance().loadInterstitial(); }

    }

    void Update()
    {
    }
    

    /// <summary>
    /// Opens the level list for one mode; the parameter is an index into modes, so it must be
    /// within the array's bounds.
    /// </summary>
    public void ModeSelection(int levelno)
    {

        admob.Admob.Instance().removeBanner("Modes");
        admob.Admob.Instance().removeBanner("Levels");

        // Hiding every mode before showing the chosen one keeps a single list active even if
        // another was left open, e.g. levelno 2 leaves only modes[2] visible.
        foreach (GameObject mode in modes)
        {
            mode.SetActive(false);
        }
        modes[levelno].SetActive(true);
        this.levelno = levelno;

        // GunSelection receives a 1-based mode number, so index 2 becomes ModeSelected 3, and its
        // gun index is reset to the first gun for the new mode.
        GunSelection.ModeSelected = levelno + 1;
        GunSelection.indexForGun = 0;

        // getlevelNo is called on a new GunSelection object made with new rather than on a
        // component found in the scene, passing the 0-based index.
        new GunSelection().getlevelNo(levelno);

        gunSelection.SetActive(true);

        leveselectionpanel.SetActive(false);
        ModePanel.SetActive(false);
    }
    /// <summary>
    /// Returns from a mode's list to the mode and level panels, removing the "MainMenu" and
    /// "Levels" banners only when ads are enabled.
    /// </summary>
    public void backToModepaenl()
    {
        if (PlayerPrefs.GetInt("remove_ads") == 0)
        {
            admob.Admob.Instance().removeBanner("MainMenu");
            admob.Admob.Instance().removeBanner("Levels");
        }
        gunSelection.SetActive(false);
        leveselectionpanel.SetActive(true);
        ModePanel.SetActive(true);
        // Each mode is hidden and the AnimationOff and Animator found under it are re-enabled,
        // with AnimationOff.timer set back to 2, so that state is restored before ModeSelection
        // shows the mode again.
        foreach (GameObject m in modes)
        {
            m.SetActive(false);
            m.GetComponentInChildren<AnimationOff>().enabled = true;
            m.GetComponentInChildren<AnimationOff>().timer = 2;
            m.GetComponentInChildren<Animator>().enabled = true;
        }
    }
    /// <summary>
    /// ModePanel is left active and all mode lists are hidden before MainMenu is shown.
    /// </summary>
    public void backToMainMenu()
    {
        admob.Admob.Instance().removeBanner("Modes");
        admob.Admob.Instance().removeBanner("Levels");
        if (PlayerPrefs.GetInt("remove_ads") == 0)
        {
        }
        gunSelection.SetActive(false);
        leveselectionpanel.SetActive(false);
        ModePanel.SetActive(true);
        foreach (GameObject mode in modes)
        {
            mode.SetActive(false);
        }
        MainMenu.SetActive(true);
    }

    /// <summary>
    /// Configures environment 0 for level numbers 0 to 9, then shows the loading panel, offers an
    /// interstitial and loads build index 1.
    /// </summary>
    public void Pistals(int Levelno)
    {
        admob.Admob.Instance().removeBanner("Modes");
        EnviromentSelected = 0;
        levelSelected = Levelno;

        // Each case sets the time and score target for one level, e.g. Levelno 5 gives timer 140
        // and RequiredScore 200; a number outside 0 to 9 keeps the values left by an earlier
        // selection, while levelSelected still takes the new number.
        switch (Levelno)
        {
            case 0:
                timer = 80;
                RequiredScore = 130;
                break;
            case 1:
                timer = 70;
                RequiredScore = 120;
                break;
            case 2:
                timer = 120;
                RequiredScore = 140;
                break;
            case 3:
                timer = 120;
                RequiredScore = 130;
                break;
            case 4:
                timer = 110;
                RequiredScore = 140;
                break;
            case 5:
                timer = 140;
                RequiredScore = 200;
                break;
            case 6:
                timer = 140;
                RequiredScore = 280;
                break;
            case 7:
                timer = 150;
                RequiredScore = 120;
                break;
            case 8:
                timer = 150;
                RequiredScore = 270;
                break;
            case 9:
                timer = 150;
                RequiredScore = 120;
                break;
        }
        admob.Admob.Instance().removeBanner("Levels");
        loadingPanel.SetActive(true);
        // An interstitial is shown only when ads are enabled and one is already loaded; a new one
        // is requested right after showing, so another is loading for the next level start.
        if (PlayerPrefs.GetInt("remove_ads") == 0)
        {
            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();
            }

        }
        // The scene load starts only after the statics above are set, so the values are in place
        // before scene 1 loads.
        StartCoroutine(loadscene(1));
    }

    /// <summary>
    /// Same flow as Pistals for environment 1 and level numbers 10 to 29, except that the "Modes"
    /// banner is not removed here.
    /// </summary>
    public void rifles(int Levelno)
    {

        EnviromentSelected = 1;

        levelSelected = Levelno;
        // Example: Levelno 15 sets timer 50 and RequiredScore 60, and Levelno 18 sets 30 and 60;
        // numbers outside 10 to 29 leave both statics unchanged.
        switch (Levelno)
        {
            case 10:
                timer = 150;
                RequiredScore = 150;
                break;
            case 11:
                timer = 150;
                RequiredScore = 160;
                break;
            case 12:
                timer = 150;
                RequiredScore = 170;
                break;
            case 13:
                timer = 150;
                RequiredScore = 180;
                break;
            case 14:
                timer = 150;
                RequiredScore = 190;
                break;
            case 15:
                timer = 50;
                RequiredScore = 60;
                break;
            case 16:
                timer = 150;
                RequiredScore = 220;
                break;
            case 17:
                timer = 170;
                RequiredScore = 250;
                break;
            case 18:
                timer = 30;
                RequiredScore = 60;
                break;
            case 19:
                timer = 150;
                RequiredScore = 250;
                break;
            case 20:
                timer = 140;
                RequiredScore = 200;
                break;
            case 21:
                timer = 150;
                RequiredScore = 240;
                break;
            case 22:
                timer = 150;
                RequiredScore = 180;
                break;
            case 23:
                timer = 150;
                RequiredScore = 260;
                break;
            case 24:
                timer = 150;
                RequiredScore = 270;
                break;
            case 25:
                timer = 150;
                RequiredScore = 260;
                break;
            case 26:
                timer = 150;
                RequiredScore = 210;
                break;
            case 27:
                timer = 150;
                RequiredScore = 250;
                break;
            case 28:
                timer = 200;
                RequiredScore = 240;
                break;
            case 29:
                timer = 190;
                RequiredScore = 300;
                break;

        }
        admob.Admob.Instance().removeBanner("Levels");
        loadingPanel.SetActive(true);
        // Ads are handled as in Pistals: shown only when enabled and ready, then reloaded.
        if (PlayerPrefs.GetInt("remove_ads") == 0)
        {
            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();
            }

        }
        StartCoroutine(loadscene(1));
    }
    /// <summary>
    /// Same flow again for environment 2 and level numbers 30 to 39.
    /// </summary>
    public void sniper(int Levelno)
    {
        EnviromentSelected = 2;

        levelSelected = Levelno;
        // Most cases here use timer 120; e.g. Levelno 32 gives RequiredScore 50, and Levelno 39
        // gives timer 180 with RequiredScore 240.
        switch (Levelno)
        {
            case 30:
                timer = 120;
                RequiredScore = 120;
                break;
            case 31:
                timer = 120;
                RequiredScore = 70;
                break;
            case 32:
                timer = 120;
                RequiredScore = 50;
                break;
            case 33:
                timer = 120;
                RequiredScore = 120;
                break;
            case 34:
                timer = 120;
                RequiredScore = 60;
                break;
            case 35:
                timer = 120;
                RequiredScore = 90;
                break;
            case 36:
                timer = 120;
                RequiredScore = 70;
                break;
            case 37:
                timer = 140;
                RequiredScore = 120;
                break;
            case 38:
                timer = 140;
                RequiredScore = 60;
                break;
            case 39:
                timer = 180;
                RequiredScore = 240;
                break;

        }
        admob.Admob.Instance().removeBanner("Levels");
        loadingPanel.SetActive(true);
        if (PlayerPrefs.GetInt("remove_ads") == 0)
        {
            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();
            }
            
        }
        StartCoroutine(loadscene(1));
    }
    /// <summary>
    /// Loads a scene by build index asynchronously and mirrors its progress in loadingImage's fill
    /// amount once per frame until the load finishes.
    /// </summary>
    IEnumerator loadscene(int sceneIndex)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);

        while (!operation.isDone)
        {
            // Unity reports progress only up to 0.9 while loading and completes the rest during
            // activation, so dividing by 0.9 and clamping maps that range to a full bar, e.g. 0.45
            // becomes 0.5.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            loadingImage.fillAmount = progress;

            // Yielding null waits one frame, letting the UI redraw between progress checks.
            yield return null;
        }
    }
}
