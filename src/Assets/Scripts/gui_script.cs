/*
 * Draws a level's HUD and its end and pause dialogs with Unity's immediate-mode GUI, and decides
 * when the level ends. Each OnGUI call first runs showgui, which advances the elapsed-time counter
 * and, once an end or pause flag is set, hides tagged scene objects and draws the matching dialog.
 * Then, while show is true, showhud draws the pause button, an optional zoom slider, the icons and
 * the target counter, and sets timeOver or levelcomplet when their limits are reached. Static
 * fields such as kill, currentscore and stopescene are reachable from other classes, and Start
 * resets them. Layout is written for an 800 by 480 screen and scaled through GetWidth and
 * GetHeight.
 */
using UnityEngine;
using UnityEngine.UI;

public enum TouchPosition
    {
  Top, Middle,Bottom,TopLeft,TopRight,MiddleLeft,MiddleRight,BottomLeft,BottomRight
}
  
public class gui_script : MonoBehaviour
{
    public GUIStyle labels;
  
    /// <summary>
    /// Despite its name, showgui overwrites this every OnGUI call with seconds since level load
    /// plus one while play runs, and showhud compares it with timeDuration; the Awake value is
    /// replaced on the first call.
    /// </summary>
    double startTime ;
    public int targetscore = 5;
    private int Etimer = 0;
    public bool timeOver = false;
    double timer;
    int w, h; 
    public bool show = true;
    int pauseTime;
   
    public GUISkin SliderSkin;
	 public Texture2D fir;
	    public Texture2D zoom;
    private Texture2D levelfailedtxture;
    private Texture2D TitleTexture;
    private Texture2D LevelPausedTexture;
    public GUIStyle RestartButtonStyle;
    public GUIStyle LevelsButtonStyle;
    public GUIStyle NextButtonStyle;
    public GUIStyle ResumeButtonStyle;
    public GUIStyle PausedButtonStyle;
    public static int HEALTH=120;
    public static int currentscore = 0;
    public static bool kill = false;
    public static bool stopescene = false;
    bool ispaused = false;
    public static bool levelcomplet = false;
    GameObject[] elephant;
    GameObject[] sniper;
    GameObject[] joystack;
    GameObject[] Stags;
    GameObject[] loins;
    GameObject[] wolf;
    Rect GroupRect;
    Rect pauseRect;
    private float vSliderValue;

    public static bool ShowZoomSlider = false;
    /// <summary>
    /// Seconds allowed for the level, measured against startTime; the Resume button adds each
    /// pause's length to it.
    /// </summary>
    public double timeDuration = 160; 
    private bool isDeathAds = true;
    private bool ishyzpAds = true;
    private bool isleadAds = true;
  
    private enum Dialogs
    {
        Success,
        Crashed,
        TimeOver,
        Paused,
        warning
    }
    void Awake()
    {
        startTime = Time.time;
    }
    /// <summary>
    /// Static fields keep their values across LoadLevel, so a restart or the next level would
    /// otherwise inherit kill, levelcomplet, the score and HEALTH from the previous run.
    /// </summary>
    void Start()
    {
        Time.timeScale = 1f;
        timeOver = false;
        levelcomplet = false;
        stopescene = false;
        kill = false;
        show = true;
        ispaused = false;
        currentscore = 0;
        HEALTH = 120;

        labels.normal.textColor = Color.yellow;
        // Font size scales with screen width, e.g. 36 on an 800-wide screen, or 57 on a 1280-wide
        // one (57.6 truncated).
        labels.fontSize = GetWidth(36);
        labels.font = Resources.Load("28 Days Later_0") as Font;
        labels.fontStyle = FontStyle.Bold;

        // Covers the whole screen, since 800 by 480 reference units map to Screen.width by
        // Screen.height; each dialog's rects are relative to this group.
        GroupRect = new Rect(0f, 0f, GetWidth(800f), GetHeight(480f));
        pauseRect = new Rect(GetWidth(730), GetHeight(10), GetWidth(60), GetHeight(59));
        levelfailedtxture = Resources.Load("failed-frame") as Texture2D;
        TitleTexture = Resources.Load("level-cmplted-frame") as Texture2D;
        LevelPausedTexture = Resources.Load("pause-menu-frame") as Texture2D;

        RestartButtonStyle.normal.background = Resources.Load("restart-btn-off") as Texture2D;
        RestartButtonStyle.hover.background = Resources.Load("restart-btn-on") as Texture2D;
        RestartButtonStyle.active.background = Resources.Load("restart-btn-on") as Texture2D;

        LevelsButtonStyle.normal.background = Resources.Load("main-menu-btn-off") as Texture2D;
        LevelsButtonStyle.hover.background = Resources.Load("main-menu-btn-on") as Texture2D;
        LevelsButtonStyle.active.background = Resources.Load("main-menu-btn-on") as Texture2D;

        NextButtonStyle.normal.background = Resources.Load("next-btn-off") as Texture2D;
        NextButtonStyle.hover.background = Resources.Load("next-btn-on") as Texture2D;
        NextButtonStyle.active.background = Resources.Load("next-btn-on") as Texture2D;

        ResumeButtonStyle.normal.background = Resources.Load("resume-btn-off") as Texture2D;
        ResumeButtonStyle.hover.background = Resources.Load("resume-btn-on") as Texture2D;
        ResumeButtonStyle.active.background = Resources.Load("resume-btn-on") as Texture2D;

        PausedButtonStyle.normal.background = Resources.Load("pause") as Texture2D;
        PausedButtonStyle.hover.background = Resources.Load("pause-on") as Texture2D;
        PausedButtonStyle.active.background = Resources.Load("pause-on") as Texture2D;
    }

    void Update()
    {
        // Cached each frame for the zoom slider's rect in showhud.
        w = Screen.width;
        h = Screen.height;

        timer = startTime;

        if (Input.GetKeyDown(KeyCode.Escape))
        {
                 
        }
    }
    void OnApplicationPause(bool pauseStatus)
    {
    }
    void OnGUI()
    {
        // Runs before showhud, so a flag that showhud sets is only turned into a dialog on the
        // next OnGUI call.
        showgui();
        Etimer = (int)(timeDuration - startTime);

        // Each end or pause branch in showgui clears show, so the HUD, including the pause button,
        // stops drawing while a dialog is up.
        if (show)
        {
            showhud();
        }
       
    }

    void showhud() {
       
        // Records the whole-second time of pausing so Resume can extend timeDuration, and sets
        // ispaused, which stops showgui from advancing startTime.
        if (GUI.Button(pauseRect, string.Empty, PausedButtonStyle))
        {
            ispaused = true;
            timer = startTime;
            pauseTime = (int)Time.timeSinceLevelLoad;
            stopescene = true;
        }

        if (ShowZoomSlider) {
            GUI.skin = SliderSkin;
            // The slider runs from 1 at the top to 0 at the bottom and is drawn only while the
            // static ShowZoomSlider is set.
            vSliderValue = GUI.VerticalSlider(new Rect(w * 0.9f, h * 0.3f, w * 0.1f, h * 0.2f), vSliderValue, 1f, 0f);

        }

		// Both icons take their height from the screen width as well, so they stay square whatever
		// the aspect ratio.
		GUI.DrawTexture(new Rect(Screen.width*0.8f, Screen.height*0.76f, Screen.width*0.1f, Screen.width*0.1f), fir);
		GUI.DrawTexture(new Rect(Screen.width*0.785f, Screen.height*0.47f, Screen.width*0.13f, Screen.width*0.13f), zoom);

        // With the defaults, startTime reaches 160 about 159 seconds after load, because showgui
        // adds one to the elapsed time.
        if (startTime < timeDuration)
        {
        }
        else
        {
            timeOver = true;
        }
        if (currentscore < targetscore)
        {
            // Unlike the dialogs, this box has a fixed 200 by 40 pixel size; only its position
            // scales with the screen.
            GUI.Box(new Rect(0.02f * w, 0.11f * h, 200, 40), "Target : " + currentscore + "/" + targetscore, labels);
        }
        else
        {
            levelcomplet = true;
        }
      
    }



    void showgui()
    {
        // Time only advances while no end state or pause is active, which freezes startTime at its
        // last value once any flag is set.
        if (!timeOver && !levelcomplet && !ispaused && !kill)
        {
            startTime = Time.timeSinceLevelLoad + 1;
        }


        // Each branch requires the other flags to be clear, so at most one dialog is drawn per
        // call.
        if (timeOver == true && levelcomplet == false && !ispaused && !kill)
        {
            elephant = GameObject.FindGameObjectsWithTag("dianasor");
            foreach (GameObject g in elephant)
            {
                g.SetActive(false);
            }
            // One-shot flag: it is cleared after the first log, and the Crashed branch shares it,
            // so only the first of these two outcomes logs.
            if (ishyzpAds) {
                Debug.Log("Adof heyzap");
                ishyzpAds = false;
            }
            joystack = GameObject.FindGameObjectsWithTag("joyestack");
            foreach (GameObject gj in joystack)
            {
                gj.SetActive(false);
            }
            sniper = GameObject.FindGameObjectsWithTag("gun");
            foreach (GameObject gs in sniper)
            {
                gs.SetActive(false);
            }

            // Setting stopescene after hiding the objects exposes the end state to other classes
            // through the static field.
            show = false;
            stopescene = true;
            ShowDialog(Dialogs.TimeOver);
           
        }

        if (timeOver == false && levelcomplet == true && !ispaused && !kill)
        {
            print("level complet");
            if (isleadAds) { Debug.Log("admob");
                isleadAds = false;
                }
            // Runs on every OnGUI call while the dialog shows; with build index 2 it stores 3
            // under the key "LockedLevel3".
            PlayerPrefs.SetInt("LockedLevel" + (Application.loadedLevel + 1), (Application.loadedLevel + 1));
            joystack = GameObject.FindGameObjectsWithTag("joyestack");
            foreach (GameObject gj in joystack)
            {
                gj.SetActive(false);
            }
            sniper = GameObject.FindGameObjectsWithTag("gun");
            foreach (GameObject gs in sniper)
            {
                gs.SetActive(false);
            }

            show = false;
            ShowDialog(Dialogs.Success);
            stopescene = true;

        }

        if (kill && timeOver == false && levelcomplet == false && !ispaused)
        {
            elephant = GameObject.FindGameObjectsWithTag("dianasor");
            foreach (GameObject g in elephant)
            {
                g.SetActive(false);
            }
            if (ishyzpAds) {
                Debug.Log("admob");
                ishyzpAds = false;
            }
            sniper = GameObject.FindGameObjectsWithTag("gun");
            foreach (GameObject gs in sniper)
            {
                gs.SetActive(false);
            }
            joystack = GameObject.FindGameObjectsWithTag("joyestack");
            foreach (GameObject gj in joystack)
            {
                gj.SetActive(false);
            }
            show = false;
            ShowDialog(Dialogs.Crashed);
            stopescene = true;
        }

        // Paused hides no objects, unlike the other outcomes, so Resume only needs to restore the
        // flags.
        if (kill == false && timeOver == false && levelcomplet == false && ispaused)
        {
            if (isDeathAds) { Debug.Log("Admob");
                isDeathAds = false;
                }
            show = false;


            ShowDialog(Dialogs.Paused);
        }

       
        }
    /// <summary>
    /// Every dialog draws its frame texture at 140,105 sized 500 by 320 reference units, with 170
    /// by 60 buttons stacked at x 300.
    /// </summary>
    void ShowDialog(Dialogs dialog)
    {
        if (dialog == Dialogs.Success)
        {
            GUI.BeginGroup(GroupRect);
            GUI.DrawTexture(new Rect(GetWidth(140f), GetHeight(105f), GetWidth(500f), GetHeight(320f)), TitleTexture);
         
            if (GUI.Button(new Rect(GetWidth(300f), GetHeight(205f), GetWidth(170f), GetHeight(60f)), string.Empty, NextButtonStyle))
            {
                // Loads the scene at the next build index, so level scenes must be in consecutive
                // build order.
                Application.LoadLevel(Application.loadedLevel + 1);

            }
            if (GUI.Button(new Rect(GetWidth(300f), GetHeight(275f), GetWidth(170f), GetHeight(60f)), string.Empty, RestartButtonStyle))
            {
                show = true;
                levelcomplet = false;
                stopescene = false;
                Time.timeScale = 1;
                // Reloading the scene runs Start again, which resets the static flags as well.
                Application.LoadLevel(Application.loadedLevelName);

            }
            if (GUI.Button(new Rect(GetWidth(300f), GetHeight(345f), GetWidth(170f), GetHeight(60f)), string.Empty, LevelsButtonStyle))
            {
                Application.LoadLevel("manue");

            }
            GUI.EndGroup();
        }
        if (dialog == Dialogs.Crashed)
        {
            GUI.BeginGroup(GroupRect);
            GUI.DrawTexture(new Rect(GetWidth(140f), GetHeight(105f), GetWidth(500f), GetHeight(320f)), levelfailedtxture);
            if (GUI.Button(new Rect(GetWidth(300f), GetHeight(225f), GetWidth(170f), GetHeight(60f)), string.Empty, RestartButtonStyle))
            {
                show = true;
                kill = false;
                stopescene = false;
                Application.LoadLevel(Application.loadedLevelName);

            }
            if (GUI.Button(new Rect(GetWidth(300f), GetHeight(305f), GetWidth(170f), GetHeight(60f)), string.Empty, LevelsButtonStyle))
            {
                Application.LoadLevel("manue");

            }
            GUI.EndGroup();
        }
        else  if (dialog == Dialogs.TimeOver)
        {
            GUI.BeginGroup(GroupRect);
            GUI.DrawTexture(new Rect(GetWidth(140f), GetHeight(105f), GetWidth(500f), GetHeight(320f)), levelfailedtxture);
            if (GUI.Button(new Rect(GetWidth(300f), GetHeight(225f), GetWidth(170f), GetHeight(60f)), string.Empty, RestartButtonStyle))
            {
                show = true;
                timeOver = false;
                stopescene = false;
                Application.LoadLevel(Application.loadedLevelName);
            }
            if (GUI.Button(new Rect(GetWidth(300f), GetHeight(305f), GetWidth(170f), GetHeight(60f)), string.Empty, LevelsButtonStyle))
            {
                Application.LoadLevel("manue");
            }
            GUI.EndGroup();
        }
        else if (dialog == Dialogs.Paused)
        {
            GUI.BeginGroup(GroupRect);
            GUI.DrawTexture(new Rect(GetWidth(140f), GetHeight(105f), GetWidth(500f), GetHeight(320f)), LevelPausedTexture);
            if (GUI.Button(new Rect(GetWidth(300f), GetHeight(205f), GetWidth(170f), GetHeight(60f)), string.Empty, ResumeButtonStyle))
            {
                stopescene = false;
                ispaused = false;
                show = true;
                Time.timeScale = 1;
                // Adds the whole seconds spent paused to the deadline, since startTime resumes
                // from the real elapsed time. Paused at 50.7 (stored as 50) and resumed at 60.2,
                // the addition is (int)10.2 = 10, giving 170 from 160.
                timeDuration = timeDuration + (int)(Time.timeSinceLevelLoad - pauseTime);
            }
            if (GUI.Button(new Rect(GetWidth(300f), GetHeight(275f), GetWidth(170f), GetHeight(60f)), string.Empty, RestartButtonStyle))
            {
                Application.LoadLevel(Application.loadedLevelName);

            }
            if (GUI.Button(new Rect(GetWidth(300f), GetHeight(345f), GetWidth(170f), GetHeight(60f)), string.Empty, LevelsButtonStyle))
            {
                Application.LoadLevel("manue");
            }
            GUI.EndGroup();
        }
    }




    /// <summary>
    /// Converts a y value authored for a 480-high screen to pixels; on a 720-high screen 105
    /// becomes 157 (157.5 truncated).
    /// </summary>
    int GetHeight(float value)
    {
        var p = value * 100 / 480;
        return (int)((Screen.height * p) / 100);
    }
    /// <summary>
    /// Converts an x value authored for an 800-wide screen to pixels; on a 1600-wide screen 140
    /// gives p = 17.5 and returns 280.
    /// </summary>
    int GetWidth(float value)
    {
        var p = value * 100 / 800;
        return (int)((Screen.width * p) / 100);
    }
}
