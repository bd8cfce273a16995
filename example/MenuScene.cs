// The example plays the engine's part for the menu scene: it builds the scene's objects as the
// inspector would, runs frames and passes typed clicks to the scripts. The tests use it too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuScene
{
    /// <summary>
    /// Make adds every object the scene builds here, in creation order, and Screen reports them
    /// while Find searches them. Nothing is ever removed, so a destroyed object stays in the list
    /// and is reported as "destroyed".
    /// </summary>
    public readonly List<GameObject> objects = new List<GameObject>();
    public readonly MainMenuManager mainMenu;
    public readonly LevelSelection levelSelection;
    public readonly GunSelection gunSelection;
    readonly Dictionary<string, MonoBehaviour> scripts;

    // With next set, the menu is opened as the gameplay scene opens it when it returns.
    public MenuScene(bool next = false)
    {
        // This must run first. It clears every registered behaviour, pending Invoke, coroutine and
        // pending Destroy, and resets the game clock, timeScale, the quit flag and any scene load.
        // AddComponent registers behaviours as it goes, so a reset after the scripts below were
        // built would drop them.
        FrameLoop.NewScene();
        GameManagerScript.next = next;

        // One object where two scripts name one thing: Panels[1] is MainMenu, Panels[2] the modes
        // panel, Panels[6] the exit panel; MainMenuManager.modes is the level selection panel.
        GameObject mainMenuPanel = Make("MainMenu");
        GameObject modePanel = Make("ModePanel");
        GameObject levelSelectionPanel = Make("levelSelectionPanel", false);
        GameObject gunselectionPanel = Make("gunselectionPanel", false);
        GameObject exitPanel = Make("ExitPanel");

        mainMenu = Make("MainMenuManager").AddComponent<MainMenuManager>();
        // Slots 0, 3, 4 and 5 get placeholder objects named after their slot, so Screen prints
        // them by that name. The tests treat Panels[0] as the splash, [4] as settings and [5] as
        // the privacy policy.
        mainMenu.Panels = new[] { Make("Panels[0]"), mainMenuPanel, modePanel, Make("Panels[3]"), Make("Panels[4]"), Make("Panels[5]"), exitPanel };
        mainMenu.modes = levelSelectionPanel;
        mainMenu.soundSlider = WithComponent<Slider>("soundSlider").gameObject;
        mainMenu.sensitivityslider = WithComponent<Slider>("sensitivityslider").gameObject;
        mainMenu.ExitPanel = exitPanel;

        // LevelSelection and GunSelection sit on their own panels. FrameLoop only runs behaviours
        // whose object is active, so each script's Start and Update wait while its panel is
        // hidden.
        levelSelection = levelSelectionPanel.AddComponent<LevelSelection>();
        levelSelection.modes = Numbered("modes", 3);
        foreach (GameObject mode in levelSelection.modes)
        {
            // This is a countdown of 2 seconds. It only advances in frames where the mode object
            // is active, for the same reason.
            mode.AddComponent<AnimationOff>().timer = 2;
            mode.AddComponent<Animator>();
        }
        // There are forty buttons, indexes 0 to 39. Click checks a level index against this length
        // and reads that button's interactable flag.
        levelSelection.levelButtons = Enumerable.Range(0, 40).Select(i => WithComponent<Button>("levelButtons[" + i + "]").gameObject).ToArray();
        levelSelection.ModePanel = modePanel;
        levelSelection.gunSelection = gunselectionPanel;
        levelSelection.leveselectionpanel = levelSelectionPanel;
        levelSelection.MainMenu = mainMenuPanel;
        levelSelection.loadingPanel = Make("loadingPanel");
        levelSelection.loadingImage = WithComponent<Image>("loadingImage");

        gunSelection = gunselectionPanel.AddComponent<GunSelection>();
        gunSelection.pistol = Numbered("pistol", 3);
        gunSelection.rifle = Numbered("rifle", 9);
        gunSelection.sniper = Numbered("sniper", 3);
        gunSelection.MainMenu = mainMenuPanel;
        gunSelection.gunselectionPanel = gunselectionPanel;
        gunSelection.levelSelectionPanel = levelSelectionPanel;
        gunSelection.guns = Make("guns");
        gunSelection.levelModes = levelSelection.modes;
        gunSelection.modesPanel = modePanel;
        gunSelection.Score = WithComponent<Text>("Score");
        gunSelection.GunPrice = WithComponent<Text>("GunPrice");
        gunSelection.btnEquip = Make("btnEquip");
        gunSelection.PlayButtonForGunSelection = Make("PlayButtonForGunSelection");
        gunSelection.imgUnlockLevel11 = Make("imgUnlockLevel11");
        gunSelection.imgUnlockLevel31 = Make("imgUnlockLevel31");
        gunSelection.AccuracyImage = WithComponent<Image>("AccuracyImage");
        gunSelection.clipsize = WithComponent<Image>("clipsize");
        gunSelection.RateOfFire = WithComponent<Image>("RateOfFire");
        gunSelection.PurchaseSuccessfullPanel = Make("PurchaseSuccessfullPanel");

        scripts = new Dictionary<string, MonoBehaviour> { ["MainMenuManager"] = mainMenu, ["LevelSelection"] = levelSelection, ["GunSelection"] = gunSelection };
    }

    // Scene 1, the gameplay scene, has loaded, or quitting was asked.
    public bool Ended => SceneManager.loadedBuildIndex == 1 || Application.isQuitRequested;

    public GameObject Find(string name) => objects.First(o => o.name == name);

    // Carries out one command, runs at least one frame and prints what changed.
    public void Do(string line)
    {
        // Do snapshots the screen before and after the command, then prints only entries that are
        // new or whose text changed. Since objects only grows, no entry disappears between
        // snapshots.
        Dictionary<string, string> before = Screen();
        if (!Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
            Console.WriteLine("cannot read: " + line);
        Dictionary<string, string> after = Screen();
        foreach (var item in after.Where(i => !before.TryGetValue(i.Key, out string old) || old != i.Value))
            Console.WriteLine("  " + item.Key + ": " + item.Value);
        if (Application.isQuitRequested)
            Console.WriteLine("quit asked");
        // loadedBuildIndex stays 1 until the next NewScene, so every later Do prints this line
        // again; Program stops reading once Ended turns true.
        if (SceneManager.loadedBuildIndex == 1)
            Console.WriteLine("scene 1 loaded: levelSelected " + LevelSelection.levelSelected + ", EnviromentSelected " + LevelSelection.EnviromentSelected
                + ", timer " + LevelSelection.timer + ", RequiredScore " + LevelSelection.RequiredScore + ", ModeSelected " + GunSelection.ModeSelected
                + ", firstWeapon " + GunSelection.firstWeapon + ", sensitivity " + Number(MainMenuManager.sensitivity));
    }

    bool Command(string[] words)
    {
        // Invariant culture keeps "0.3" readable whatever the locale. Run rounds to 0.05-second
        // frames with a minimum of one, so "wait 0" runs one frame, "wait 3.8" runs 76 and "wait
        // 0.3" runs 6.
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            FrameLoop.Run(seconds);
            return true;
        }
        // The spawned object gets its timeofDestruction before the single Step below, so its first
        // frame already sees that value.
        if (words.Length == 2 && words[0] == "spawn" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            Make("effect").AddComponent<DestoryThisGameObject>().timeofDestruction = seconds;
        else if (words.Length == 3 && words[0] == "slider" && (words[1] == "soundSlider" || words[1] == "sensitivityslider")
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
            Find(words[1]).GetComponent<Slider>().value = value;
        else if (!Click(words))
            return false;
        // Every accepted command other than "wait" runs exactly one frame. That frame advances
        // Update, due Invokes, the scene load and coroutines once.
        FrameLoop.Step();
        return true;
    }

    // A button's event: a public method of a script with at most one string or int argument.
    bool Click(string[] words)
    {
        string[] target = words.Length > 0 ? words[0].Split('.') : new string[0];
        if (target.Length != 2 || !scripts.TryGetValue(target[0], out MonoBehaviour script))
            return false;
        // Only public instance methods declared on the script's own class match. MonoBehaviour
        // members such as Invoke or StartCoroutine therefore cannot be called as commands.
        MethodInfo method = script.GetType().GetMethod(target[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
        // The word count must match the parameter count: "X.M" calls a method with no parameters,
        // "X.M 3" one with a single parameter, and anything longer is rejected.
        if (method == null || method.GetParameters().Length != words.Length - 1)
            return false;
        object[] arguments = new object[words.Length - 1];
        if (arguments.Length == 1)
        {
            // A string parameter takes the word as typed. Any other parameter type is filled by
            // int.TryParse, and a word that is not an integer rejects the command.
            if (method.GetParameters()[0].ParameterType == typeof(string))
                arguments[0] = words[1];
            else if (int.TryParse(words[1], out int number))
                arguments[0] = number;
            else
                return false;
        }
        // These three methods take the level index. A locked level is reported but still counts as
        // read, so Command runs its frame. An index outside 0 to 39 is rejected as unreadable.
        if (method.Name == "Pistals" || method.Name == "rifles" || method.Name == "sniper")
        {
            int level = (int)arguments[0];
            if (level < 0 || level >= levelSelection.levelButtons.Length)
                return false;
            // A locked level button takes no click.
            if (!levelSelection.levelButtons[level].GetComponent<Button>().interactable)
            {
                Console.WriteLine("level " + level + " is locked");
                return true;
            }
        }
        try
        {
            method.Invoke(script, arguments);
        }
        catch (TargetInvocationException e)
        {
            // As the engine does, the exception of a button's event is logged and the run goes on.
            Console.WriteLine("error in " + words[0] + ": " + e.InnerException.Message);
        }
        return true;
    }

    // What the screen shows, and what the sliders have set.
    Dictionary<string, string> Screen()
    {
        // Keys are object names, so a repeated name, such as a second "effect", overwrites the
        // first object's entries; only the last object of that name shows.
        var screen = new Dictionary<string, string>();
        foreach (GameObject o in objects)
        {
            screen[o.name] = !o ? "destroyed" : o.activeSelf ? "shown" : "hidden";
            if (o.GetComponent<Text>() is Text text)
                screen[o.name + ".text"] = text.text;
            if (o.GetComponent<Image>() is Image image)
                screen[o.name + ".fillAmount"] = Number(image.fillAmount);
            if (o.GetComponent<Slider>() is Slider slider)
                screen[o.name + ".value"] = Number(slider.value);
            if (o.GetComponent<Button>() is Button button)
                screen[o.name + ".interactable"] = button.interactable.ToString();
        }
        screen["AudioListener.volume"] = Number(AudioListener.volume);
        screen["MainMenuManager.sensitivity"] = Number(MainMenuManager.sensitivity);
        return screen;
    }

    /// <summary>
    /// This prints up to three decimals with trailing zeros dropped, in invariant culture: 1/3
    /// prints "0.333", 1 prints "1" and 0.65 prints "0.65".
    /// </summary>
    static string Number(float value) => value.ToString("0.###", CultureInfo.InvariantCulture);

    GameObject Make(string name, bool active = true)
    {
        var o = new GameObject(name);
        o.SetActive(active);
        objects.Add(o);
        return o;
    }

    T WithComponent<T>(string name) where T : Component, new() => Make(name).AddComponent<T>();

    GameObject[] Numbered(string name, int count) => Enumerable.Range(0, count).Select(i => Make(name + "[" + i + "]")).ToArray();
}
