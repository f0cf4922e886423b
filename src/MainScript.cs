/*
 * Drives the main menu. On load it picks or restores a language from a three-entry locale list,
 * loads its text, wires the menu buttons and labels them through changeLang. The same buttons
 * serve two modes chosen by setOn. At 0 they start or continue the game, open the act panel,
 * change language and quit. At 1 they cycle the screen resolution, toggle full screen, change
 * language and go back. Progress flags read from PlayerPrefs live in public static fields, and
 * changeLang writes the language choice back to PlayerPrefs each time it runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class MainScript : MonoBehaviour {
    /// <summary>
    /// One-based position in langArray: 1 is ru_RU, 2 en_US and 3 de_DE, so every lookup subtracts
    /// one.
    /// </summary>
    private int langIndex;
    private string[] langArray = new string[] {"ru_RU", "en_US", "de_DE"};
    /// <summary>
    /// Index into Screen.resolutions for the resolution that settings mode shows and applies; being
    /// static, it keeps its value across scene loads.
    /// </summary>
    public static int resolutionNum = 0;

    /// <summary>
    /// Menu mode: 0 shows the main menu actions, and 1 turns the same buttons into settings
    /// controls; newGame, episods, Exit, settings and changeLang all branch on it.
    /// </summary>
    private int setOn = 0;

    public GameObject actPanel;
    public static int CreateLoad;
    public static int GamePorgress;
    public static int OpenAct;
    public static int ChooseAct;
    public static int fullGame;
    public static int Demo;

    /// <summary>
    /// Runs before this object's Start, so localized text is loaded before changeLang reads any
    /// value from LocalizationManager.
    /// </summary>
    private void Awake () {
        // A missing key means a first launch: only then are the Canvas and Fon animations played
        // and the language guessed from the system language.
        if (!PlayerPrefs.HasKey ("langIndex")) {
            GameObject.Find ("Canvas").GetComponent<Animation> ().Play ();
            GameObject.Find ("Fon").GetComponent<Animation> ().Play ();

            // Portuguese gets 4, which the range check below turns into 2, so it loads en_US.
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
                langIndex = 1;
            } else if (Application.systemLanguage == SystemLanguage.German) {
                langIndex = 3;
            } else if (Application.systemLanguage == SystemLanguage.Portuguese) {
                langIndex = 4;
            } else {
                langIndex = 2;
            }

            // The raw guess is stored before the range check, so a saved 4 is read back on the
            // next launch and corrected again; changeLang later overwrites it with the checked
            // value.
            PlayerPrefs.SetInt ("langIndex", langIndex);
        } else {
            langIndex = PlayerPrefs.GetInt ("langIndex");
        }

        // Any saved or guessed value outside 1..3 falls back to 2, en_US.
        if (langIndex < 1 || langIndex > langArray.Length) {
            langIndex = 2;
        }

        LocalizationManager.instance.LoadLocalizedText (langArray [langIndex - 1]);
    }

    private void Start () {
        // Missing keys read as 0, so on a first launch CreateLoad, OpenAct and fullGame are all 0.
        CreateLoad = PlayerPrefs.GetInt ("CreateLoad");
        OpenAct = PlayerPrefs.GetInt ("OpenAct");
        fullGame = PlayerPrefs.GetInt ("fullGame");

        // Keeps the last resolution whose width equals the current width, because later matches
        // overwrite earlier ones; if none match, resolutionNum keeps its previous static value.
        for (int i = 0; i < Screen.resolutions.Length; i++) {
            if (Screen.currentResolution.width == Screen.resolutions[i].width) {
                resolutionNum = i;
            }
        }

        // newGame is a coroutine started by name so it can wait out the fade; the Settings button
        // calls Language in both menu modes.
        GameObject.Find ("NewGame").GetComponent<Button> ().onClick.AddListener (() => { StartCoroutine ("newGame"); });
        GameObject.Find ("Episods").GetComponent<Button> ().onClick.AddListener (episods);
        GameObject.Find ("Exit").GetComponent<Button> ().onClick.AddListener (Exit);
        GameObject.Find ("Market").GetComponent<Button> ().onClick.AddListener (butMarket);
        GameObject.Find ("Social").GetComponent<Button> ().onClick.AddListener (butSocial);
        GameObject.Find ("Twitter").GetComponent<Button> ().onClick.AddListener (butTwitter);
        GameObject.Find ("Settings").GetComponent<Button> ().onClick.AddListener (Language);

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if (fullGame == 1) {
            Destroy (GameObject.Find ("buyScript"));
        }

        changeLang ();

        // RequireReceiver makes Unity log an error if nothing under the FonSound object handles
        // Check.
        GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.RequireReceiver);
    }

    /// <summary>
    /// sleep, help and run each flip a 0/1 flag held in another class's static field and show it
    /// through their label's alpha: opaque white at 1, half-transparent at 0.
    /// </summary>
    void sleep() {
        GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
        if (Road.wantSleep == 0) {
            Road.wantSleep = 1;
            GameObject.Find ("sleep").GetComponent<Text> ().color = new Color (1f, 1f, 1f, 1f);
        } else {
            Road.wantSleep = 0;
            GameObject.Find ("sleep").GetComponent<Text> ().color = new Color (1f, 1f, 1f, 0.5f);
        }
    }

    void help () {
        GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
        if (RoadFinal.podmoga == 0) {
            RoadFinal.podmoga = 1;
            GameObject.Find ("help").GetComponent<Text> ().color = new Color (1f, 1f, 1f, 1f);
        } else {
            RoadFinal.podmoga = 0;
            GameObject.Find ("help").GetComponent<Text> ().color = new Color (1f, 1f, 1f, 0.5f);
        }
    }

    void run () {
        GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
        if (BasementDoor.demienRun == 0) {
            BasementDoor.demienRun = 1;
            GameObject.Find ("run").GetComponent<Text> ().color = new Color (1f, 1f, 1f, 1f);
        } else {
            BasementDoor.demienRun = 0;
            GameObject.Find ("run").GetComponent<Text> ().color = new Color (1f, 1f, 1f, 0.5f);
        }
    }

    /// <summary>
    /// In settings mode it steps to the next resolution and wraps, so with three resolutions index
    /// 2 goes back to 0. Otherwise it fades out for 0.5 s, then either opens ActChange or asks the
    /// Loading object to restore a position.
    /// </summary>
    IEnumerator newGame () {
        if (setOn == 1) {
            if (resolutionNum >= Screen.resolutions.Length - 1) {
                resolutionNum = 0;
            } else {
                resolutionNum++;
            }

            Debug.Log ("Set Resolution = " + Screen.resolutions[resolutionNum].width);
            // Keeps the current full-screen state while changing size; changeLang then relabels
            // NewGame with the new width and height.
            Screen.SetResolution (Screen.resolutions[resolutionNum].width, Screen.resolutions[resolutionNum].height, Screen.fullScreen);
            Debug.Log ("New Resolution = " + Screen.resolutions[resolutionNum].width);

            GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
            changeLang ();
        } else {
            if (CreateLoad == 0) {
                GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
                // Listeners are removed before the 0.5 s wait so further clicks cannot start the
                // coroutine again during the fade; the other branch below leaves them in place.
                remListeners ();
                GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");
                GameObject.Find ("Script").GetComponent<Animation> ().Play ("SoundOff");

                yield return new WaitForSeconds (0.5f);

                // ChooseAct is static, so it is still set when the ActChange scene loads.
                ChooseAct = 1;
                SceneManager.LoadScene ("ActChange");
            } else {
                GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
                GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");
                GameObject.Find ("Script").GetComponent<Animation> ().Play ("SoundOff");

                yield return new WaitForSeconds (0.5f);

                // RequireReceiver logs an error if no script under Loading handles loadPosition.
                GameObject.Find ("Loading").BroadcastMessage ("loadPosition", SendMessageOptions.RequireReceiver);
            }
        }
    }

    /// <summary>
    /// Only NewGame, Episods and Exit lose their handlers; Market, Social, Twitter and Settings
    /// stay active.
    /// </summary>
    void remListeners () {
        GameObject.Find ("NewGame").GetComponent<Button> ().onClick.RemoveAllListeners ();
        GameObject.Find ("Episods").GetComponent<Button> ().onClick.RemoveAllListeners ();
        GameObject.Find ("Exit").GetComponent<Button> ().onClick.RemoveAllListeners ();
    }

    /// <summary>
    /// In settings mode this toggles full screen and relabels, so the label's alpha follows the new
    /// state; otherwise it adds an actPanel instance as a child of Canvas.
    /// </summary>
    void episods () {
        if (setOn == 1) {
            Screen.fullScreen = !Screen.fullScreen;
            changeLang ();

            GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
        } else {
            GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
            Instantiate (actPanel, GameObject.Find ("Canvas").transform);
        }
    }

    /// <summary>
    /// Resets the saved level and the progress counter before fading to Intro; the 0.5 s wait lets
    /// ScaneOut play first.
    /// </summary>
    IEnumerator newGame2 () {
        controls.savedLevel = 0;
        GamePorgress = 0;
        GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");

        yield return new WaitForSeconds (0.5f);

        SceneManager.LoadScene ("Intro");
    }

    /// <summary>
    /// The first call enters settings mode, and later calls change the language instead.
    /// </summary>
    void settings () {
        if (setOn == 1) {
            Language ();
        } else {
            setOn = 1;
            changeLang ();

            GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
        }
    }

    /// <summary>
    /// Cycles the index 1 → 2 → 3 → 1, loads that locale and relabels; changeLang also saves the
    /// new index.
    /// </summary>
    void Language () {
        GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
        if (langIndex < langArray.Length) {
            langIndex++;
        } else {
            langIndex = 1;
        }

        LocalizationManager.instance.LoadLocalizedText (langArray[langIndex - 1]);
        changeLang ();
        print (langArray[langIndex - 1]);
    }

    /// <summary>
    /// In settings mode Exit acts as Back: it sets setOn to 0 and restores the main labels instead
    /// of quitting.
    /// </summary>
    void Exit () {
        if (setOn == 1) {
            setOn = 0;
            GameObject.Find ("wrong").GetComponent<AudioSource> ().Play ();
            changeLang ();
        } else {
            GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
            Application.Quit ();
        }
    }

    void butMarket () {
        GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
        Analytics.CustomEvent ("openPlayMarket");
        Application.OpenURL ("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
    }

    void butSocial () {
        GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();

        // Index 1 (ru_RU) opens the VK page and every other language opens the Facebook page, each
        // after sending its own analytics event.
        if (langIndex == 1) {
            Analytics.CustomEvent ("openVK");
            Application.OpenURL ("https://vk.com/example_game");
        } else {
            Analytics.CustomEvent ("openFB");
            Application.OpenURL ("https://www.facebook.com/example_game/");
        }
    }

    void butTwitter () {
        GameObject.Find ("ok").GetComponent<AudioSource> ().Play ();
        Analytics.CustomEvent ("openTwitter");
        Application.OpenURL ("https://twitter.com/example_game");
    }

    /// <summary>
    /// Rebuilds every menu label and icon from langIndex, setOn, CreateLoad and the screen state,
    /// so it must run after any of these change and after LoadLocalizedText; it ends by saving
    /// langIndex.
    /// </summary>
    public void changeLang () {
        GameObject.Find ("Market").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Main/gp");
        if (langIndex == 1) {
            GameObject.Find ("Social").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Main/vk");
        } else {
            GameObject.Find ("Social").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Main/fb");
        }

        if (setOn == 1) {
            // Settings mode shows the selected resolution as width x height, for example 1920 x
            // 1080.
            GameObject.Find ("NewGame").GetComponent<Text> ().text = Screen.resolutions[resolutionNum].width + " x " + Screen.resolutions[resolutionNum].height;
            GameObject.Find ("Episods").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("full_screen");
            // The label is half-transparent while full screen is on and opaque while it is off.
            if (Screen.fullScreen) {
                GameObject.Find ("Episods").GetComponent<Text> ().color = new Color (1f, 1f, 1f, 0.5f);
            } else {
                GameObject.Find ("Episods").GetComponent<Text> ().color = new Color (1f, 1f, 1f, 1f);
            }

            GameObject.Find ("Settings").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("language");
            GameObject.Find ("Exit").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("back");
        } else {
            // CreateLoad 1 labels the first button continue, matching the newGame branch that
            // broadcasts to Loading.
            if (CreateLoad == 1) {
                GameObject.Find ("NewGame").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("continue");
            } else {
                GameObject.Find ("NewGame").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("new_game");
            }

            GameObject.Find ("Episods").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("episods");
            GameObject.Find ("Episods").GetComponent<Text> ().color = new Color (1f, 1f, 1f, 1f);

            GameObject.Find ("Settings").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("language");
            GameObject.Find ("Exit").GetComponent<Text> ().text = LocalizationManager.instance.GetLocalizedValue ("exit");
        }

        PlayerPrefs.SetInt ("langIndex", langIndex);
    }
}
