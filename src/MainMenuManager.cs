/*
 * Runs the main menu as a set of screens in Panels: by the button names used here, 0 is shown
 * first, 1 after a delay, 2 holds mode selection, 4 settings, 5 the privacy policy and 6 the exit
 * prompt. Start resets the time scale, offers an interstitial when ads are on, and either jumps
 * straight to panel 2 when GameManagerScript.next is set or calls loading after 4 seconds. Update
 * copies the sound slider into AudioListener.volume, except while panel 2 is active, and the
 * sensitivity slider into the static sensitivity. MainMenuButtons maps button names to panel
 * switches.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MainMenuManager : MonoBehaviour
{
    public GameObject[] Panels;
    float timeForLoading;
    bool mainmenuactive;
    int levelno;
    public GameObject modes;
    public GameObject soundSlider, sensitivityslider;
    public GameObject ExitPanel;
    /// <summary>
    /// Static so the value outlives this object; Start copies it back into the slider, and Update
    /// writes the slider into it while that slider exists.
    /// </summary>
    public static float sensitivity=1;
    static Dictionary<string, int> mv;
    
    void Start()
    {
        admob.Admob.Instance().removeBanner("completefail");
        admob.Admob.Instance().removeBanner("puase");
        ExitPanel.SetActive(false);
        // Normal time scale is needed because the Invoke below counts scaled time and would not
        // fire at a scale of 0.
        Time.timeScale = 1.0f;
        mainmenuactive = true;
        foreach (GameObject Panel in Panels)
        {
            Panel.SetActive(false);
        }
        Panels[0].SetActive(true);
        Time.timeScale = 1.0f;
        levelno = 0;
        timeForLoading = 3;
        admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_UNIT_ID", "YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
        if (PlayerPrefs.GetInt("remove_ads") == 0)
        {
            admob.Admob.Instance().loadInterstitial();
            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();

            }
        }



        // When GameManagerScript.next is set, the delay is skipped and the mode selection panel
        // opens at once.
        if (GameManagerScript.next)
        {
            foreach (GameObject Panel in Panels)
            {
                Panel.SetActive(false);
            }
            Panels[2].SetActive(true);
            modes.SetActive(true);
        }
        else
        {
            Invoke("loading", 4);
        }
        // The slider is set from the current volume before Update starts copying it back, so the
        // first frame keeps the existing volume.
        soundSlider.GetComponent<Slider>().value = AudioListener.volume;
        if (sensitivityslider)
        {
            sensitivityslider.GetComponent<Slider>().value = sensitivity;
        }
    }

    void Update()
    {
        if (!Panels[2].activeSelf)
        {
            if (soundSlider)
            {
                AudioListener.volume = soundSlider.GetComponent<Slider>().value;
            }

        }
        if (sensitivityslider)
        {
            sensitivity = sensitivityslider.GetComponent<Slider>().value;
        }
    }

    /// <summary>
    /// Button names are matched exactly, case included; an unknown name, or "GunSelection", does
    /// nothing.
    /// </summary>
    public void MainMenuButtons(string inputForButtons)
    {
        switch (inputForButtons)
        {
            case "Play":
                
                admob.Admob.Instance().removeBanner("MainMenu");
                if (PlayerPrefs.GetInt("remove_ads") == 0)
                {
                }
                foreach (GameObject Panel in Panels)
                {
                    Panel.SetActive(false);
                }
                Panels[2].SetActive(true);
                modes.SetActive(true);
                break;
            case "GunSelection":
                break;
            case "BackToMainMenu":

                Panels[4].SetActive(false);
                break;
            case "BackToMainMenufromGunSelection":

                foreach (GameObject Panel in Panels)
                {
                    Panel.SetActive(false);
                }
                Panels[1].SetActive(true);
                break;
            case "PrivacyPolicy":
                Panels[4].SetActive(false);
                Panels[5].SetActive(true);
                ExitPanel.SetActive(false);
                break;
            case "BackFromPrivacyPolicy":
                Panels[5].SetActive(false);
                break;
            case "settings":
                Panels[4].SetActive(true);
                Panels[5].SetActive(false);
                ExitPanel.SetActive(false);
                break;
            case "ExitPanel":
                Panels[4].SetActive(false);
                Panels[5].SetActive(false);
                Panels[6].SetActive(true);
                break;
            case "yes":
                Application.Quit();
                break;
            case "no":
                Panels[6].SetActive(false);
                break;
            case "RateUs":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.dortanorgames.real.shooting.training.apps");
                break;
            case "MoreGames":
                Application.OpenURL("https://play.google.com/store/apps/developer?id=DortaNor+Games");
                break;
        }
    }

    /// <summary>
    /// Called by name from Start after 4 seconds; it replaces whatever panel is showing with
    /// Panels[1].
    /// </summary>
    private void loading()
    {
        if (PlayerPrefs.GetInt("remove_ads") == 0)
        {
        }
        foreach (GameObject Panel in Panels)
        {
            Panel.SetActive(false);
        }
        Panels[1].SetActive(true);
    }

}
