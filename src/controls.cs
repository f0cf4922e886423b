/*
 * Drives a scene's on-screen interface. Awake looks up a fixed set of named UI objects, and the
 * rest of the component shows, labels, wires and hides them in reply to messages and clicks.
 * Choice buttons get a label and a scene name through the showBut methods. A click goes to the
 * matching pushBut method, which either runs an action picked by build index and
 * MainScript.GamePorgress or fades to black and loads the named scene. Text goes to one shared
 * panel, which can become a skip trigger, fade out on a timer, or return after a blur.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class controls : MonoBehaviour
{
    /// <summary>
    /// Holds the active scene's build index from the latest Awake. Because it is static, other
    /// classes can read it without a reference to this component.
    /// </summary>
    public static int loadedLevel;
    public static int savedLevel;
    /// <summary>
    /// Cached in Awake by object name. Visibility is changed later by enabling or disabling
    /// components, never with SetActive, so these objects stay active and later GameObject.Find
    /// calls by name keep finding them.
    /// </summary>
    GameObject but1, but2, but3, but4, but5, but6, but7, but8, but9, Answbut1, Answbut2, butSkip, textbut1, textbut2, textbut3, textbut4, textbut5, textbut6, textbut7, textbut8, textbut9, Answtextbut1, Answtextbut2, Textfield, Textimage;
    /// <summary>
    /// Counts skip clicks for this component's lifetime and is never reset here. It starts at 0, so
    /// the first skip sends 1 to the receiver, the second sends 2, and so on.
    /// </summary>
    int SkipText;

    void Awake()
    {
        // Taken once at startup. The pushBut and blurOff branches read the build index again on
        // each call instead of using this value.
        loadedLevel = SceneManager.GetActiveScene().buildIndex;
        // GameObject.Find only returns active objects, so every name looked up here must belong to
        // an active object in the scene when Awake runs. Otherwise the field is null and the first
        // later use throws.
        GameObject.Find("Menu").GetComponent<Button>().onClick.AddListener(delegate { loadMenu(); });
        but1 = GameObject.Find("Button1");
        but2 = GameObject.Find("Button2");
        but3 = GameObject.Find("Button3");
        but4 = GameObject.Find("Button4");
        but5 = GameObject.Find("Button5");
        but6 = GameObject.Find("Button6");
        but7 = GameObject.Find("Button7");
        but8 = GameObject.Find("Button8");
        but9 = GameObject.Find("Button9");
        Answbut1 = GameObject.Find("Answ1");
        Answbut2 = GameObject.Find("Answ2");
        butSkip = GameObject.Find("Skip");
        textbut1 = GameObject.Find("TextButton1");
        textbut2 = GameObject.Find("TextButton2");
        textbut3 = GameObject.Find("TextButton3");
        textbut4 = GameObject.Find("TextButton4");
        textbut5 = GameObject.Find("TextButton5");
        textbut6 = GameObject.Find("TextButton6");
        textbut7 = GameObject.Find("TextButton7");
        textbut8 = GameObject.Find("TextButton8");
        textbut9 = GameObject.Find("TextButton9");
        Answtextbut1 = GameObject.Find("Answ1Text");
        Answtextbut2 = GameObject.Find("Answ2Text");
        Textimage = GameObject.Find("TextPanel");
        Textfield = GameObject.Find("Text");
    }

    //  Загрузка меню
    void loadMenu()
    {
        // Starts the coroutine by name so the 0.5 second fade can run across frames before the
        // scene switch.
        StartCoroutine("loadMenu2");
    }
    /// <summary>
    /// Plays the fade-out on the "Black" object, then loads the "Menu" scene. Exit below uses the
    /// same pattern but loads "Main".
    /// </summary>
    IEnumerator loadMenu2()
    {
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOut");
        // The half-second wait lets the fade animation play before LoadScene tears the current
        // scene down.
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Menu");
    }

    //  Смена текста
    void changeText(string NewText)
    {
        // Enables both the panel image and its text, so a call made while the panel is hidden
        // makes it visible again.
        Textimage.GetComponent<Image>().enabled = true;
        Textfield.GetComponent<Text>().enabled = true;
        // Integer division caps the auto-sized font relative to screen width. For example, a width
        // of 1920 gives 1920 / 50 = 38, and 1280 gives 25.
        Textfield.GetComponent<Text>().resizeTextMaxSize = Screen.width / 50;
        // Concatenating with "" turns a null argument into an empty string instead of storing
        // null.
        Textfield.GetComponent<Text>().text = "" + NewText;
    }

    //  Появление кнопок
    void showBut1(object[] tempStorage)
    {
        // Expects at least two elements: index 0 is the label and index 1 is the scene name to
        // load. A shorter array throws IndexOutOfRangeException. Packing both into one object
        // array fits the single argument that Unity's SendMessage allows.
        string type = tempStorage[0].ToString();
        string level = tempStorage[1].ToString();
        but1.GetComponent<Image>().enabled = true;
        but1.GetComponent<Button>().enabled = true;
        textbut1.GetComponent<Text>().enabled = true;
        // Clears old handlers first so showing the button again replaces its target instead of
        // stacking handlers. Without this step, one click would load several scenes in turn.
        but1.GetComponent<Button>().onClick.RemoveAllListeners();
        // The delegate captures this call's local level, so every showBut call binds its own scene
        // name to the click.
        but1.GetComponent<Button>().onClick.AddListener(delegate { pushBut1(level); });
        textbut1.GetComponent<Text>().text = "" + type;
    }
    /// <summary>
    /// Same steps as showBut1, applied to button 2 and routed to pushBut2. The showBut3 to showBut9
    /// methods repeat the pattern for their own buttons.
    /// </summary>
    void showBut2(object[] tempStorage)
    {
        string type = tempStorage[0].ToString();
        string level = tempStorage[1].ToString();
        but2.GetComponent<Image>().enabled = true;
        but2.GetComponent<Button>().enabled = true;
        textbut2.GetComponent<Text>().enabled = true;
        but2.GetComponent<Button>().onClick.RemoveAllListeners();
        but2.GetComponent<Button>().onClick.AddListener(delegate { pushBut2(level); });
        textbut2.GetComponent<Text>().text = "" + type;
    }
    void showBut3(object[] tempStorage)
    {
        string type = tempStorage[0].ToString();
        string level = tempStorage[1].ToString();
        but3.GetComponent<Image>().enabled = true;
        but3.GetComponent<Button>().enabled = true;
        textbut3.GetComponent<Text>().enabled = true;
        but3.GetComponent<Button>().onClick.RemoveAllListeners();
        but3.GetComponent<Button>().onClick.AddListener(delegate { pushBut3(level); });
        textbut3.GetComponent<Text>().text = "" + type;
    }
    void showBut4(object[] tempStorage)
    {
        string type = tempStorage[0].ToString();
        string level = tempStorage[1].ToString();
        but4.GetComponent<Image>().enabled = true;
        but4.GetComponent<Button>().enabled = true;
        textbut4.GetComponent<Text>().enabled = true;
        but4.GetComponent<Button>().onClick.RemoveAllListeners();
        but4.GetComponent<Button>().onClick.AddListener(delegate { pushBut4(level); });
        textbut4.GetComponent<Text>().text = "" + type;
    }
    void showBut5(object[] tempStorage)
    {
        string type = tempStorage[0].ToString();
        string level = tempStorage[1].ToString();
        but5.GetComponent<Image>().enabled = true;
        but5.GetComponent<Button>().enabled = true;
        textbut5.GetComponent<Text>().enabled = true;
        but5.GetComponent<Button>().onClick.RemoveAllListeners();
        but5.GetComponent<Button>().onClick.AddListener(delegate { pushBut5(level); });
        textbut5.GetComponent<Text>().text = "" + type;
    }
    void showBut6(object[] tempStorage)
    {
        string type = tempStorage[0].ToString();
        string level = tempStorage[1].ToString();
        but6.GetComponent<Image>().enabled = true;
        but6.GetComponent<Button>().enabled = true;
        textbut6.GetComponent<Text>().enabled = true;
        but6.GetComponent<Button>().onClick.RemoveAllListeners();
        but6.GetComponent<Button>().onClick.AddListener(delegate { pushBut6(level); });
        textbut6.GetComponent<Text>().text = "" + type;
    }
    void showBut7(object[] tempStorage)
    {
        string type = tempStorage[0].ToString();
        string level = tempStorage[1].ToString();
        but7.GetComponent<Image>().enabled = true;
        but7.GetComponent<Button>().enabled = true;
        textbut7.GetComponent<Text>().enabled = true;
        but7.GetComponent<Button>().onClick.RemoveAllListeners();
        but7.GetComponent<Button>().onClick.AddListener(delegate { pushBut7(level); });
        textbut7.GetComponent<Text>().text = "" + type;
    }
    void showBut8(object[] tempStorage)
    {
        string type = tempStorage[0].ToString();
        string level = tempStorage[1].ToString();
        but8.GetComponent<Image>().enabled = true;
        but8.GetComponent<Button>().enabled = true;
        textbut8.GetComponent<Text>().enabled = true;
        but8.GetComponent<Button>().onClick.RemoveAllListeners();
        but8.GetComponent<Button>().onClick.AddListener(delegate { pushBut8(level); });
        textbut8.GetComponent<Text>().text = "" + type;
    }
    void showBut9(object[] tempStorage)
    {
        string type = tempStorage[0].ToString();
        string level = tempStorage[1].ToString();
        but9.GetComponent<Image>().enabled = true;
        but9.GetComponent<Button>().enabled = true;
        textbut9.GetComponent<Text>().enabled = true;
        but9.GetComponent<Button>().onClick.RemoveAllListeners();
        but9.GetComponent<Button>().onClick.AddListener(delegate { pushBut9(level); });
        textbut9.GetComponent<Text>().text = "" + type;
    }
    void showAnswBut1(object[] tempStorage)
    {
        string type = tempStorage[0].ToString();
        // Element 1 must be text that int.Parse accepts, otherwise a FormatException stops the
        // method before the button is shown.
        int answ = int.Parse(tempStorage[1].ToString());
        Answbut1.GetComponent<Image>().enabled = true;
        Answbut1.GetComponent<Button>().enabled = true;
        Answtextbut1.GetComponent<Text>().enabled = true;
        Answbut1.GetComponent<Button>().onClick.RemoveAllListeners();
        // Old handlers are removed first, so this answer button invokes only the latest handler.
        Answbut1.GetComponent<Button>().onClick.AddListener(delegate { pushAnswBut1(answ); });
        Answtextbut1.GetComponent<Text>().text = "" + type;
    }
    void showAnswBut2(object[] tempStorage)
    {
        string type = tempStorage[0].ToString();
        int answ = int.Parse(tempStorage[1].ToString());
        Answbut2.GetComponent<Image>().enabled = true;
        Answbut2.GetComponent<Button>().enabled = true;
        Answtextbut2.GetComponent<Text>().enabled = true;
        Answbut2.GetComponent<Button>().onClick.RemoveAllListeners();
        Answbut2.GetComponent<Button>().onClick.AddListener(delegate { pushAnswBut2(answ); });
        Answtextbut2.GetComponent<Text>().text = "" + type;
    }
    /// <summary>
    /// Makes the text panel itself the skip trigger after a delay. The panel's Button component
    /// gets enabled and given a single pushButSkip handler.
    /// </summary>
    IEnumerator showButSkip()
    {
        // Nothing becomes clickable for the first 5 seconds, so the player cannot skip a passage
        // straight away.
        yield return new WaitForSeconds(5f);
        butSkip.GetComponent<Text>().enabled = true;
        Textimage.GetComponent<Button>().enabled = true;
        butSkip.GetComponent<Animation>().Play("Skip");
        Textimage.GetComponent<Button>().onClick.RemoveAllListeners();
        Textimage.GetComponent<Button>().onClick.AddListener(delegate { pushButSkip(); });
    }
    /// <summary>
    /// Undoes showButSkip: it hides the skip label, stops its animation, disables the panel button
    /// and drops its handlers.
    /// </summary>
    void hideButSkip()
    {
        butSkip.GetComponent<Text>().enabled = false;
        Textimage.GetComponent<Button>().enabled = false;
        butSkip.GetComponent<Animation>().Stop("Skip");
        Textimage.GetComponent<Button>().onClick.RemoveAllListeners();
    }

    //  Кнопки
    void pushButSkip()
    {
        // The count goes up before it is broadcast, so the receiver gets the new total.
        SkipText++;
        // Dropping the handler means one reveal allows exactly one skip. The panel stays inert
        // until showButSkip runs again and rebinds it.
        Textimage.GetComponent<Button>().onClick.RemoveAllListeners();
        butSkip.GetComponent<Animation>().Stop("Skip");
        butSkip.GetComponent<Text>().enabled = false;
        // Sends the click count to every component under the "Script" object. DontRequireReceiver
        // keeps the call silent when no script there implements ScaneText.
        GameObject.Find("Script").BroadcastMessage("ScaneText", SkipText, SendMessageOptions.DontRequireReceiver);
    }
    void pushBut1(string level)
    {
        // Branches are checked in order and only the first match runs. The final else fades out
        // and loads the bound scene. This first branch covers progress values 27 to 67 in scene
        // 18.
        if (MainScript.GamePorgress > 26 && SceneManager.GetActiveScene().buildIndex == 18 && MainScript.GamePorgress < 68)
        {
            // For progress 27 to 66, the door stays shut: a door sound plays and text9 is shown.
            if (MainScript.GamePorgress < 67)
            {
                GameObject.Find("closeDoor").GetComponent<AudioSource>().Play();
                changeText(LocalizationManager.instance.GetLocalizedValue("hall1_text9"));
            }
            else
            {
                // At exactly 67, progress moves to 68 and text10 is shown. The next click then
                // fails the < 68 test and falls through to the later branches, for example the
                // normal scene load.
                MainScript.GamePorgress = 68;
                changeText(LocalizationManager.instance.GetLocalizedValue("hall1_text10"));
            }
        }
        else if (SceneManager.GetActiveScene().buildIndex == 25)
        {
            // Hands the choice, here 1, to the scene script instead of loading a scene. pushBut2
            // sends 2 for the same scene.
            GameObject.Find("Script").BroadcastMessage("endAct4", 1, SendMessageOptions.DontRequireReceiver);
            GameObject.FindWithTag("StepSound").BroadcastMessage("PlaySound", SendMessageOptions.DontRequireReceiver);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 37)
        {
            GameObject.Find("Script").BroadcastMessage("altarBack", SendMessageOptions.DontRequireReceiver);
        }
        else if (MainScript.GamePorgress > 66 && SceneManager.GetActiveScene().buildIndex == 9)
        {
            // Passing 1 makes closeDoor show a random locked-door line in addition to the sound.
            closeDoor(1);
        }
        else
        {
            // Passes level as the coroutine's single argument. It must name a scene in the build
            // settings for LoadScene to succeed.
            StartCoroutine("LevelBut", level);
            GameObject.FindWithTag("StepSound").BroadcastMessage("PlaySound", SendMessageOptions.DontRequireReceiver);
        }
    }
    /// <summary>
    /// Scene 13 loads the bound scene with a car sound instead of the step sound. Scene 25 sets a
    /// flag and reports choice 2. Any other scene gets the default fade-and-load.
    /// </summary>
    void pushBut2(string level)
    {
        if (SceneManager.GetActiveScene().buildIndex == 13)
        {
            GameObject.Find("carIn").GetComponent<AudioSource>().Play();
            StartCoroutine("LevelBut", level);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 25)
        {
            // Set before the broadcast, because BroadcastMessage calls receivers at once and
            // endAct4 may read this flag.
            Road.wantSleep = 1;
            GameObject.Find("Script").BroadcastMessage("endAct4", 2, SendMessageOptions.DontRequireReceiver);
            GameObject.FindWithTag("StepSound").BroadcastMessage("PlaySound", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            StartCoroutine("LevelBut", level);
            GameObject.FindWithTag("StepSound").BroadcastMessage("PlaySound", SendMessageOptions.DontRequireReceiver);
        }
    }
    /// <summary>
    /// The scene checks come first. The progress == 58 check further down therefore applies only in
    /// scenes not matched above it.
    /// </summary>
    void pushBut3(string level)
    {
        if (SceneManager.GetActiveScene().buildIndex == 3)
        {
            GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
            GameObject.Find("Script").BroadcastMessage("SreamerStart", SendMessageOptions.DontRequireReceiver);
            GameObject.Find("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 4 && MainScript.GamePorgress < 53)
        {
            // The line is sent as a message instead of calling changeText directly, so any
            // component on "ContrlPanel" that has changeText receives it. No scene is loaded in
            // this branch.
            GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("hall2_text2"), SendMessageOptions.DontRequireReceiver);
            GameObject.Find("closeDoor").GetComponent<AudioSource>().Play();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 17)
        {
            Podval.knockPodval = 1;
            StartCoroutine("LevelBut", level);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 40)
        {
            GameObject.Find("Script").BroadcastMessage("endAct6", SendMessageOptions.DontRequireReceiver);
        }
        else if (MainScript.GamePorgress == 58)
        {
            // Applies in any remaining scene while progress is exactly 58. The flag is written to
            // PlayerPrefs so it outlasts the scene load that follows.
            BasementDoor.demienRun = 1;
            PlayerPrefs.SetInt("demienRun", BasementDoor.demienRun);
            StartCoroutine("LevelBut", level);
            GameObject.FindWithTag("StepSound").BroadcastMessage("PlaySound", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            StartCoroutine("LevelBut", level);
            GameObject.FindWithTag("StepSound").BroadcastMessage("PlaySound", SendMessageOptions.DontRequireReceiver);
        }
    }
    void pushBut4(string level)
    {
        if (SceneManager.GetActiveScene().buildIndex == 26)
        {
            // Sets the static flag before the light and screamer effects start and before lightOn
            // is broadcast, so receivers can read it.
            bedroom.clothing = 1;
            GameObject.Find("Light").GetComponent<Animation>().Play();
            GameObject.Find("screamer").GetComponent<AudioSource>().Play();
            // Hides this button so the action cannot be triggered twice.
            Hidebut(4);
            GameObject.Find("Script").BroadcastMessage("lightOn", SendMessageOptions.DontRequireReceiver);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 37)
        {
            GameObject.Find("Script").BroadcastMessage("altarFront", SendMessageOptions.DontRequireReceiver);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 40)
        {
            // Scene 40 sends the same endAct6 message as pushBut3. The two choices differ only in
            // this flag, which is set before the broadcast.
            RoadFinal.podmoga = 1;
            GameObject.Find("Script").BroadcastMessage("endAct6", SendMessageOptions.DontRequireReceiver);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 47)
        {
            GameObject.Find("Script").BroadcastMessage("attackDet", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            StartCoroutine("LevelBut", level);
            GameObject.FindWithTag("StepSound").BroadcastMessage("PlaySound", SendMessageOptions.DontRequireReceiver);
        }
    }
    void pushBut5(string level)
    {
        if (SceneManager.GetActiveScene().buildIndex == 4)
        {
            // In scene 4, progress below 3 means the door is locked. From 3 upward the bound scene
            // loads.
            if (MainScript.GamePorgress < 3)
            {
                closeDoor(1);
            }
            else
            {
                StartCoroutine("LevelBut", level);
                GameObject.FindWithTag("StepSound").BroadcastMessage("PlaySound", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (SceneManager.GetActiveScene().buildIndex == 8)
        {
            // Scene 8 follows the same gate with a threshold of 7. It plays ladderExit instead of
            // the usual step sound when it loads.
            if (MainScript.GamePorgress < 7)
            {
                closeDoor(1);
            }
            else
            {
                StartCoroutine("LevelBut", level);
                GameObject.FindWithTag("StepSound").BroadcastMessage("ladderExit", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (SceneManager.GetActiveScene().buildIndex == 27)
        {
            GameObject.Find("raka").BroadcastMessage("washupStart", SendMessageOptions.DontRequireReceiver);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 28)
        {
            GameObject.Find("Script").BroadcastMessage("Sreamer1Start", SendMessageOptions.DontRequireReceiver);
            // Hidden after the broadcast so the event runs only once per showing.
            Hidebut(5);
        }
        else
        {
            StartCoroutine("LevelBut", level);
            GameObject.FindWithTag("StepSound").BroadcastMessage("PlaySound", SendMessageOptions.DontRequireReceiver);
        }
    }
    void pushBut6(string level)
    {
        if (SceneManager.GetActiveScene().buildIndex == 27)
        {
            GameObject.Find("raka").BroadcastMessage("washHands", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            StartCoroutine("LevelBut", level);
            GameObject.FindWithTag("StepSound").BroadcastMessage("PlaySound", SendMessageOptions.DontRequireReceiver);
        }
    }
    /// <summary>
    /// Buttons 7 to 9 have no special cases and always fade out and load their bound scene with the
    /// step sound.
    /// </summary>
    void pushBut7(string level)
    {
        StartCoroutine("LevelBut", level);
        GameObject.FindWithTag("StepSound").BroadcastMessage("PlaySound", SendMessageOptions.DontRequireReceiver);
    }
    void pushBut8(string level)
    {
        StartCoroutine("LevelBut", level);
        GameObject.FindWithTag("StepSound").BroadcastMessage("PlaySound", SendMessageOptions.DontRequireReceiver);
    }
    void pushBut9(string level)
    {
        StartCoroutine("LevelBut", level);
        GameObject.FindWithTag("StepSound").BroadcastMessage("PlaySound", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// The shared scene-change routine for every pushBut method. It plays the fade on "Black",
    /// waits, then loads by name.
    /// </summary>
    IEnumerator LevelBut(string level)
    {
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOut");
        // The wait gives the fade 0.5 seconds to play before the load replaces the scene.
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(level);
    }
    void pushAnswBut1(int answ)
    {
        // Picks the voice language by comparing the localized "continue" entry with the Russian
        // word for it. Any other localization gets the English clip.
        if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
            GameObject.Find("doctorVoice").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Hospital/Act1/201/Sounds/doctor2");
        else
            GameObject.Find("doctorVoice").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Hospital/Act1/201/Sounds/doc_eng2");
        GameObject.Find("doctorVoice").GetComponent<AudioSource>().Play();

        // The reply text and the skip timer start together, so the skip prompt shows 5 seconds
        // after the doctor's line begins.
        changeText(LocalizationManager.instance.GetLocalizedValue("intro_text6"));
        StartCoroutine("showButSkip");
        // Both answer buttons are disabled whichever one was pressed, so only one answer can be
        // given. pushAnswBut2 does the same with clip 3 and intro_text7.
        Answbut1.GetComponent<Image>().enabled = false;
        Answbut1.GetComponent<Button>().enabled = false;
        Answtextbut1.GetComponent<Text>().enabled = false;
        Answbut2.GetComponent<Image>().enabled = false;
        Answbut2.GetComponent<Button>().enabled = false;
        Answtextbut2.GetComponent<Text>().enabled = false;
    }
    void pushAnswBut2(int answ)
    {
        if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить")
            GameObject.Find("doctorVoice").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Hospital/Act1/201/Sounds/doctor3");
        else
            GameObject.Find("doctorVoice").GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Hospital/Act1/201/Sounds/doc_eng3");
        GameObject.Find("doctorVoice").GetComponent<AudioSource>().Play();

        changeText(LocalizationManager.instance.GetLocalizedValue("intro_text7"));
        StartCoroutine("showButSkip");
        Answbut1.GetComponent<Image>().enabled = false;
        Answbut1.GetComponent<Button>().enabled = false;
        Answtextbut1.GetComponent<Text>().enabled = false;
        Answbut2.GetComponent<Image>().enabled = false;
        Answbut2.GetComponent<Button>().enabled = false;
        Answtextbut2.GetComponent<Text>().enabled = false;
    }

    // Показать кнопки
    void ShowControls()
    {
        // Re-enables only the text panel and the Menu and Bag images. The choice buttons stay as
        // they were and need Showbut calls.
        Textimage.GetComponent<Image>().enabled = true;
        Textfield.GetComponent<Text>().enabled = true;
        GameObject.Find("Menu").GetComponent<Image>().enabled = true;
        GameObject.Find("Bag").GetComponent<Image>().enabled = true;
    }
    // Скрыть кнопки
        void HideControls()
    {
        // Only Image, Button and Text components are disabled. Click handlers stay attached, so a
        // later Showbut brings a button back with its old target.
        but1.GetComponent<Image>().enabled = false;
        but1.GetComponent<Button>().enabled = false;
        textbut1.GetComponent<Text>().enabled = false;
        but2.GetComponent<Image>().enabled = false;
        but2.GetComponent<Button>().enabled = false;
        textbut2.GetComponent<Text>().enabled = false;
        but3.GetComponent<Image>().enabled = false;
        but3.GetComponent<Button>().enabled = false;
        textbut3.GetComponent<Text>().enabled = false;
        but4.GetComponent<Image>().enabled = false;
        but4.GetComponent<Button>().enabled = false;
        textbut4.GetComponent<Text>().enabled = false;
        but5.GetComponent<Image>().enabled = false;
        but5.GetComponent<Button>().enabled = false;
        textbut5.GetComponent<Text>().enabled = false;
        but6.GetComponent<Image>().enabled = false;
        but6.GetComponent<Button>().enabled = false;
        textbut6.GetComponent<Text>().enabled = false;
        but7.GetComponent<Image>().enabled = false;
        but7.GetComponent<Button>().enabled = false;
        textbut7.GetComponent<Text>().enabled = false;
        but8.GetComponent<Image>().enabled = false;
        but8.GetComponent<Button>().enabled = false;
        textbut8.GetComponent<Text>().enabled = false;
        but9.GetComponent<Image>().enabled = false;
        but9.GetComponent<Button>().enabled = false;
        textbut9.GetComponent<Text>().enabled = false;
        // Also hides the text panel and the Menu and Bag images, so the whole interface goes dark.
        // ShowControls reverses these last four.
        Textimage.GetComponent<Image>().enabled = false;
        Textfield.GetComponent<Text>().enabled = false;
        GameObject.Find("Menu").GetComponent<Image>().enabled = false;
        GameObject.Find("Bag").GetComponent<Image>().enabled = false;
    }
    /// <summary>
    /// Brings back only the text panel, leaving the Menu and Bag images hidden.
    /// </summary>
    void ShowText()
    {
        Textimage.GetComponent<Image>().enabled = true;
        Textfield.GetComponent<Text>().enabled = true;
    }
    // Включить кнопку
    void Showbut(int i)
    {
        //  Взаимодействие
        if (i == 1)
        {
            but1.GetComponent<Image>().enabled = true;
            but1.GetComponent<Button>().enabled = true;
            textbut1.GetComponent<Text>().enabled = true;
        }
        //  Взаимодействие 2
        if (i == 2)
        {
            but2.GetComponent<Image>().enabled = true;
            but2.GetComponent<Button>().enabled = true;
            textbut2.GetComponent<Text>().enabled = true;
        }
        //  Движение
        if (i == 3)
        {
            but3.GetComponent<Image>().enabled = true;
            but3.GetComponent<Button>().enabled = true;
            textbut3.GetComponent<Text>().enabled = true;
        }
        //  Осмотр
        if (i == 4)
        {
            but4.GetComponent<Image>().enabled = true;
            but4.GetComponent<Button>().enabled = true;
            textbut4.GetComponent<Text>().enabled = true;
        }
        // Any value outside 1 to 9 matches no branch and changes nothing.
        if (i == 5)
        {
            but5.GetComponent<Image>().enabled = true;
            but5.GetComponent<Button>().enabled = true;
            textbut5.GetComponent<Text>().enabled = true;
        }
        if (i == 6)
        {
            but6.GetComponent<Image>().enabled = true;
            but6.GetComponent<Button>().enabled = true;
            textbut6.GetComponent<Text>().enabled = true;
        }
        if (i == 7)
        {
            but7.GetComponent<Image>().enabled = true;
            but7.GetComponent<Button>().enabled = true;
            textbut7.GetComponent<Text>().enabled = true;
        }
        if (i == 8)
        {
            but8.GetComponent<Image>().enabled = true;
            but8.GetComponent<Button>().enabled = true;
            textbut8.GetComponent<Text>().enabled = true;
        }
        if (i == 9)
        {
            but9.GetComponent<Image>().enabled = true;
            but9.GetComponent<Button>().enabled = true;
            textbut9.GetComponent<Text>().enabled = true;
        }
    }

    /// <summary>
    /// Mirror of Showbut: it disables the image, button and label for one index from 1 to 9 and
    /// ignores other values.
    /// </summary>
    void Hidebut(int i)
    {
        // Listeners are left attached, so the button can be shown again without calling showBut.
        if (i == 1)
        {
            but1.GetComponent<Image>().enabled = false;
            but1.GetComponent<Button>().enabled = false;
            textbut1.GetComponent<Text>().enabled = false;
        }
        if (i == 2)
        {
            but2.GetComponent<Image>().enabled = false;
            but2.GetComponent<Button>().enabled = false;
            textbut2.GetComponent<Text>().enabled = false;
        }
        if (i == 3)
        {
            but3.GetComponent<Image>().enabled = false;
            but3.GetComponent<Button>().enabled = false;
            textbut3.GetComponent<Text>().enabled = false;
        }
        if (i == 4)
        {
            but4.GetComponent<Image>().enabled = false;
            but4.GetComponent<Button>().enabled = false;
            textbut4.GetComponent<Text>().enabled = false;
        }
        if (i == 5)
        {
            but5.GetComponent<Image>().enabled = false;
            but5.GetComponent<Button>().enabled = false;
            textbut5.GetComponent<Text>().enabled = false;
        }
        if (i == 6)
        {
            but6.GetComponent<Image>().enabled = false;
            but6.GetComponent<Button>().enabled = false;
            textbut6.GetComponent<Text>().enabled = false;
        }
        if (i == 7)
        {
            but7.GetComponent<Image>().enabled = false;
            but7.GetComponent<Button>().enabled = false;
            textbut7.GetComponent<Text>().enabled = false;
        }
        if (i == 8)
        {
            but8.GetComponent<Image>().enabled = false;
            but8.GetComponent<Button>().enabled = false;
            textbut8.GetComponent<Text>().enabled = false;
        }
        if (i == 9)
        {
            but9.GetComponent<Image>().enabled = false;
            but9.GetComponent<Button>().enabled = false;
            textbut9.GetComponent<Text>().enabled = false;
        }
    }

    /// <summary>
    /// ShowMenuAll and HideMenuAll toggle both icons together. The methods that follow toggle each
    /// one on its own. Only the Image component changes.
    /// </summary>
    void ShowMenuAll()
    {
        GameObject.Find("Menu").GetComponent<Image>().enabled = true;
        GameObject.Find("Bag").GetComponent<Image>().enabled = true;
    }
    void HideMenuAll()
    {
        GameObject.Find("Menu").GetComponent<Image>().enabled = false;
        GameObject.Find("Bag").GetComponent<Image>().enabled = false;
    }
    void ShowMenu()
    {
        GameObject.Find("Menu").GetComponent<Image>().enabled = true;
    }
    void HideMenu()
    {
        GameObject.Find("Menu").GetComponent<Image>().enabled = false;
    }
    void ShowBag()
    {
        GameObject.Find("Bag").GetComponent<Image>().enabled = true;
    }
    void HideBag()
    {
        GameObject.Find("Bag").GetComponent<Image>().enabled = false;
    }

    void bedItem()
    {
        int type;

        // The integer overload of Random.Range excludes its maximum, so type is 1 to 4. For
        // example, 3 gives the key "move_wrong3".
        type = Random.Range(1, 5);
        changeText(LocalizationManager.instance.GetLocalizedValue("move_wrong" + type));
    }
    /// <summary>
    /// Plays the door sound for any argument. Only i == 1 also shows a random line from
    /// "move_close1" to "move_close4".
    /// </summary>
    void closeDoor(int i)
    {
        GameObject.Find("closeDoor").GetComponent<AudioSource>().Play();
        if (i == 1)
        {
            int type;

            type = Random.Range(1, 5);
            changeText(LocalizationManager.instance.GetLocalizedValue("move_close" + type));
        }
    }
    void openDoor()
    {
        changeText(LocalizationManager.instance.GetLocalizedValue("move_open1"));
    }
    /// <summary>
    /// Starts the blur animation and hides the whole interface with it. blurOff reverses both.
    /// </summary>
    void blurAll()
    {
        GameObject.Find("blur").GetComponent<Animation>().Play("blur");
        HideControls();
    }
    void blurOff()
    {
        // After unblurring, each listed build index gets its own set of buttons. Any index not
        // listed gets only ShowControls, which shows the text panel and icons but no choice
        // buttons.
        GameObject.Find("blur").GetComponent<Animation>().Play("blurOff");

        // Авто врубы для некоторых сцен
        if (SceneManager.GetActiveScene().buildIndex == 2)      //1 этаж 1
        {
            Showbut(4);
            ShowControls();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 3)     //1 этаж 2
        {
            Showbut(4);
            ShowControls();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 5)     //1 этаж холл
        {
            Showbut(1);
            Showbut(3);
            Showbut(4);
            // Button 5 is added only when the static hall2.showLift flag is exactly 1.
            if (hall2.showLift == 1)
                Showbut(5);
            ShowControls();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 6)     //1 этаж холл шкафчик
        {
            Showbut(3);
            ShowControls();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 13)     //01 дорога
        {
            Showbut(1);
            Showbut(2);
            Showbut(5);
            ShowControls();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 14)     //02 дорога
        {
            Showbut(2);
            ShowControls();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 15)     //03 дорога
        {
            Showbut(3);
            ShowControls();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 19)     //дом 1
        {
            Showbut(1);
            if (MainScript.GamePorgress > 32)
                Showbut(4);
            // When an object named "elevator" exists, only the text panel returns and the Menu and
            // Bag icons stay hidden.
            if (GameObject.Find("elevator") == null)
                ShowControls();
            else
                ShowText();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 21)     //2 этаж
        {
            Showbut(1);
            Showbut(2);
            Showbut(4);
            ShowControls();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 31)     // вокруг дома
        {
            Showbut(1);
            ShowControls();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 32)     //рыболовня
        {
            // Only button 2 is shown here. ShowControls is not called, so the text panel and Menu
            // and Bag stay hidden.
            Showbut(2);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 37)     //посещение  folk
        {
            Showbut(2);
            ShowControls();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 38)     //посещение  thomas
        {
            Showbut(2);
            ShowControls();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 39)     //курятня и сарай
        {
            Showbut(2);
            if (MainScript.GamePorgress > 48)
                Showbut(1);
            ShowControls();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 40)     //пристройка
        {
            // At progress 51 or higher nothing is shown after the blur, and the interface stays
            // hidden.
            if (MainScript.GamePorgress < 51)
            {
                Showbut(2);
                ShowControls();
            }
        }
        else if (SceneManager.GetActiveScene().buildIndex == 43)     //дом деда
        {
            Showbut(2);
            ShowControls();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 44)     //треугольник
        {
            // The button and controls return only while the "safe" sprite is hidden. If the object
            // is missing, GetComponent on null throws.
            if (GameObject.Find("safe").GetComponent<SpriteRenderer>().enabled == false)
            {
                Showbut(4);
                ShowControls();
            }
        }
        else if (SceneManager.GetActiveScene().buildIndex == 45)     //квадрат
        {
            Showbut(4);
            ShowControls();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 51)     //уорти
        {
            Showbut(2);
            Showbut(6);
            ShowControls();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 52)     //уорти
        {
            Showbut(2);
            Showbut(3);
            ShowControls();
        }
        else
            ShowControls();
    }

    // Экран смерти
    void ContinueDead()
    {
        // Asks components on "Loading" to restore a saved position. This component does nothing
        // else on Continue.
        GameObject.Find("Loading").BroadcastMessage("loadPosition", SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Fades out and loads the "Main" scene. It is reached from the Exit button that Death wires
    /// up.
    /// </summary>
    IEnumerator Exit()
    {
        GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOut");
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Main");
    }
    /// <summary>
    /// Runs the death screen in timed steps: animation and localized labels first, then removal of
    /// "beast" and a sound, then the button handlers.
    /// </summary>
    IEnumerator Death()
    {
        GameObject.Find("DeadScane").GetComponent<Animation>().Play("deadOn");
        GameObject.Find("Continue").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("continue");
        GameObject.Find("Exit").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("main_menu");
        yield return new WaitForSeconds(1f);
        // The null check prevents Destroy from receiving a missing object when "beast" is absent.
        if (GameObject.Find("beast") != null)
            Destroy(GameObject.Find("beast"));
        GameObject.Find("DeadScane").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(5f);
        // Handlers are attached only after 1 + 5 = 6 seconds, so the Continue and Exit buttons do
        // nothing while the death sequence plays.
        GameObject.Find("Continue").GetComponent<Button>().onClick.AddListener(delegate { ContinueDead(); });
        GameObject.Find("Exit").GetComponent<Button>().onClick.AddListener(delegate { StartCoroutine("Exit"); });
    }

    
    /// <summary>
    /// Stopping before starting restarts the fade timer. Repeated calls keep the text visible for 7
    /// seconds after the latest call instead of running several timers.
    /// </summary>
    void Disable()
    {
        // Stopping by name works because DisableText is always started by name here.
        StopCoroutine("DisableText");
        StartCoroutine("DisableText");
    }
    void stopDisable()
    {
        StopCoroutine("DisableText");
        // An alpha below 0.3 counts as faded, so the panel is brought back. A panel that is
        // already visible is left as it is.
        if (GameObject.Find("TextPanel").GetComponent<Image>().color.a < 0.3f)
            GameObject.Find("TextPanel").GetComponent<Animation>().Play("EnableText");
    }
    IEnumerator DisableText()
    {
        // Restores a faded panel before the countdown, so new text is not shown on an invisible
        // panel.
        if (GameObject.Find("TextPanel").GetComponent<Image>().color.a<0.3f)
            GameObject.Find("TextPanel").GetComponent<Animation>().Play("EnableText");
        // The panel stays up for 7 seconds and then starts its fade-out animation, unless Disable
        // or stopDisable stops this routine first.
        yield return new WaitForSeconds(7f);
        GameObject.Find("TextPanel").GetComponent<Animation>().Play("DisableText");
        yield return new WaitForSeconds(2f);
    }
}
