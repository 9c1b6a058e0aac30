/*
 * Adds debug helpers switched on from the Inspector: a key that wipes all PlayerPrefs, a smoothed
 * frame-rate readout drawn in OnGUI, and a key that saves an upscaled screenshot. Update keeps the
 * smoothed deltaTime, and OnGUI turns it into fps and milliseconds.
 */
using UnityEngine;

public class DEBUG_TOOLS : MonoBehaviour
{
    public bool fpsBool;
    public Color FPS_textColor;

    [Space(20f)]
    public bool screenshotBool;
    public int ScreenshotSizeMultiplier = 2;
    public KeyCode ScreenshotKey = KeyCode.F10;
    public string scrPath = @"/Users/devuser/Desktop/";
    private float deltaTime;
    private string now;
    private string scr_details;
    public KeyCode clearAll = KeyCode.C;
    void Start()
    {
        deltaTime = 0.0f;
    }
    void Update()
    {
        if (Input.GetKeyDown(clearAll))
        {
            // Removes every stored key, including language, video, audio and donated;
            // MainMenu.Start writes defaults for the first three again on its next run.
            PlayerPrefs.DeleteAll();
            Debug.Log("PlayerPrefs CLEARED");
        }
        if (fpsBool)
            deltaTime += (Time.deltaTime - deltaTime) * 0.1f;

        if (Input.GetKeyDown(ScreenshotKey) && screenshotBool)
        {
            now = System.DateTime.Now.ToString("dd.MM.yy_HH.mm.ss");
            // A 1080x1920 screen with multiplier 2 gives "2160x3840"; the timestamp only resolves
            // to the second.
            scr_details = Screen.width * ScreenshotSizeMultiplier + "x" + Screen.height * ScreenshotSizeMultiplier + "__" + now;
            ScreenCapture.CaptureScreenshot(scrPath + "Screenshot_" + scr_details + ".png", ScreenshotSizeMultiplier);
            Debug.Log("Screenshot_" + scr_details + ".png" + "\nSaved on " + scrPath);

        }

    }
    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;
        if (fpsBool)
        {
            GUIStyle style = new GUIStyle();

            Rect rect = new Rect(0, 0, w, h * 2 / 100);
            style.alignment = TextAnchor.UpperLeft;
            style.fontSize = h * 4 / 100;

            style.normal.textColor = FPS_textColor;
            float msec = deltaTime * 1000.0f;
            float fps = 1.0f / deltaTime;
            string text = string.Format("{1:0.} fps ( {0:0.0} ms)", msec, fps);
            GUI.Label(rect, text, style);
        }



    }
}
