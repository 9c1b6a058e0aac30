/*
 * Drives the main menu scene. Start forces portrait orientation, writes defaults for the language,
 * video and audio PlayerPrefs keys when they are missing, and applies them to the UI,
 * QualitySettings and AudioListener. UI buttons call MainMenuButtons with short string codes that
 * load scenes, open dialogs or links, share the app on Android, switch language, or store quality
 * and volume changes. Update closes the open dialog on Escape.
 */
using UnityEngine;
using UnityEngine.SceneManagement; // for LoadScene
using UnityEngine.UI;           // for any kind of Text element

public class MainMenu : MonoBehaviour {

    public GameObject optionsDialog;
    public GameObject aboutDialog;
	public Text header;
    public Text aboutButtonTxt;
    public Text exit_ButTxt;
    public Text[] oks;
    public Text opt_headerTxt;
    public Text aboutHeaderText;
    public Text aboutText;
    public Text donatMessage;
    public Text donatButtonText;
	public Text later;

    public Dropdown videoDropdown;
    public Text videoDropdownHeader;
    public Text videoDropdownLabel;
    int qualityLevel;

    public Slider audioSlider;


    void Start () {
        Screen.orientation = ScreenOrientation.Portrait;
        
        // Writes a default before the setLang call below, because LangSwitch reads this key.
        if (!PlayerPrefs.HasKey("language"))
        {
            PlayerPrefs.SetString("language", "Eng");
            PlayerPrefs.Save();
        }
        // This runs before qualityLevel is read from PlayerPrefs, so the dropdown label is filled
        // using index 0 at first. RefreshShownValue below then redraws the label from the
        // dropdown's real value.
        MainMenuButtons("setLang");


        if (!PlayerPrefs.HasKey("video"))
        {
            PlayerPrefs.SetInt("video", 1);
            PlayerPrefs.Save();
        }

        // The stored index is used both as the Unity quality level and as the dropdown index, so
        // dropdown entries 0, 1 and 2 map to quality levels 0, 1 and 2.
        qualityLevel = PlayerPrefs.GetInt("video");
        QualitySettings.SetQualityLevel(qualityLevel);
        videoDropdown.value = qualityLevel;
        videoDropdown.Select();
        videoDropdown.RefreshShownValue();

        if (!PlayerPrefs.HasKey("audio"))
        {
            PlayerPrefs.SetFloat("audio", 1);
            PlayerPrefs.Save();
        }
        // With a default of 1, the listener plays at full volume and the slider starts at 1.
        float audio = PlayerPrefs.GetFloat("audio");
        AudioListener.volume = audio;
        audioSlider.value = audio;


    }
	/// <summary>
	/// Takes codes bound to UI buttons. Unmatched codes fall to default and do nothing. Language
	/// codes are stored, and "setLang" only reapplies the stored language.
	/// </summary>
	public void MainMenuButtons(string button){
		switch(button)
        {
            // Scene build indices: "2" opens index 1 and "3" opens index 2.
            case "2": SceneManager.LoadScene(1);
                break;
            case "3": SceneManager.LoadScene(2);
                break;
            case "o": optionsDialog.SetActive(true);
                break;
            case "a": aboutDialog.SetActive(true);
               break;
            case "q": Application.Quit();
                break;
            case "d": Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
                break;
            case "r": Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.chessboard");
                break;
            // Builds an Android ACTION_SEND intent with a plain text subject and body and starts
            // it from Unity's current activity. On other platforms this case does nothing.
            case "sh": if (Application.platform == RuntimePlatform.Android)
                      {
                      string subject = langSwitcher.gameName;
                      string text = "Get it from Google Play Store https://play.google.com/store/apps/details?id=com.example.chessboard";
                      AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
                      AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
                      intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
                      intentObject.Call<AndroidJavaObject>("setType", "text/plain");
                      intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
                      intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), text);
                      AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                      AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
                      currentActivity.Call("startActivity", intentObject);
                      }
                       break;
            case "e":string email = "feedback@chessboard.example";
                     string msgSubj = "Email about 'Chess Board'";
                     Application.OpenURL("mailto:"+email+"?subject=" + msgSubj);
                    break;

            case "Eng":
            case "Aze":
            case "Rus":
            case "Hin":
            // The four language codes fall through to this block. The preference is saved first
            // because LangSwitch reads it back from PlayerPrefs.
            case "setLang":if (button != "setLang")
                           {
                            PlayerPrefs.SetString("language", button);
                            PlayerPrefs.Save();
                            }
                            langSwitcher.LangSwitch();
                            header.text = langSwitcher.mainMenuHeader;
                            aboutButtonTxt.text = langSwitcher.about;
                            opt_headerTxt.text = langSwitcher.options;
                            exit_ButTxt.text = langSwitcher.exit;
                            foreach (Text t in oks)
                            {
                                t.text = langSwitcher.ok;
                            }
                            aboutHeaderText.text = langSwitcher.aboutHeaderText;
                            aboutText.text = langSwitcher.authorDetails+"\n\nAlex Sample";
                            videoDropdownHeader.text = langSwitcher.videoDropdownHeader;
                            // The options are rebuilt in the current language, keeping the low,
                            // medium, high order that matches quality indices 0 to 2.
                            videoDropdown.options.Clear();
                            string[] options = { langSwitcher.low, langSwitcher.average, langSwitcher.normal };
                            foreach (string o in options)
                            {
                                videoDropdown.options.Add(new Dropdown.OptionData() { text = o});
                            }
                            // A stored "video" value outside 0 to 2 would index past the end of
                            // this three-item array and throw.
                            videoDropdownLabel.text = options[qualityLevel];

                      
                          donatMessage.text = langSwitcher.donatMessage;

                          // ProcessPurchase in IAP_script sets "donated" after a purchase
                          // completes; only the presence of the key is checked, not its value.
                          if (PlayerPrefs.HasKey("donated"))
                              {
                                donatButtonText.text = langSwitcher.donated;
                           }
                          else{
                                donatButtonText.text = langSwitcher.donatButtonText;
                              }

                      later.text = langSwitcher.later;
                    break;

            // Keeps qualityLevel in step with the dropdown so a later setLang picks the matching
            // label.
            case "video": int value = videoDropdown.value;
                          qualityLevel = value;
                          QualitySettings.SetQualityLevel(value);
                          PlayerPrefs.SetInt("video", value);
                          PlayerPrefs.Save();
                    break;

            // The assignment sets AudioListener.volume and passes that same slider value on to be
            // stored.
            case "audio": PlayerPrefs.SetFloat("audio", AudioListener.volume = audioSlider.value);
                          PlayerPrefs.Save();
                    break;

            default:
                break;

		}
	}
    void Update()
    {
        // GetKey is true on every frame the key is held. Holding Escape therefore closes the
        // options dialog on one frame and the about dialog on a later frame.
        if (Input.GetKey(KeyCode.Escape))
        {
            if (optionsDialog.activeSelf){
                optionsDialog.SetActive(false);
            }
            else if (aboutDialog.activeSelf){
                aboutDialog.SetActive(false);
            }
        }
    }

}
