/*
 * Keeps the localised UI strings in static fields shared by all scripts. LangSwitch reads the
 * "language" PlayerPrefs key, lets one language class overwrite the fields, and then composes
 * aboutHeaderText. Any script can read these fields without a reference to an instance, but they
 * hold null until LangSwitch has run.
 */
using UnityEngine;

public class langSwitcher : MonoBehaviour {
    public static string gameName;
    public static string mainMenuHeader;
    public static string versionTr;
    /// <summary>
    /// Set once when the class is first used, from the application version Unity reports.
    /// </summary>
    public static string gameRealVersion = Application.version;
    public static string aboutHeaderText;
    public static string mMenu;
    public static string board2d;
    public static string board_3d;
    public static string options;
    public static string about;


    public static string ok;
    public static string videoDropdownHeader;
    public static string authorDetails;
    public static string switcher3D;
    public static string switcher2D;
    public static string continueGame;
    public static string save;
    public static string load;
    public static string clear;
    public static string restartGame;
    public static string exit;

    public static string down;
    public static string up;
    public static string back;
    public static string forward;

    public static string lookup;
    public static string lookdown;
    public static string narrow;
    public static string wide;

    public static string saveAsk;
    public static string loadAsk;
    public static string cancel;
    public static string later;
    public static string savedToast;
    public static string loadedToast;
    /// <summary>
    /// Read by the language classes during Switch, so they must be set before LangSwitch runs for
    /// the toast texts to include them.
    /// </summary>
    public static string saveSlotID_forToast;
    public static string loadSlotID_forToast;
    public static string slotIsEmpty;
    public static string nothingToDelete;
    public static string sharePosMessage;
    public static string boardIsEmpty;
    public static string pinchMessage;
    public static string donatMessage;
    public static string donatButtonText;
    public static string donated;
    public static string low;
    public static string average;
    public static string normal;
    public static string slot;
    public static string movesList;

    public static string ag_shah;
    public static string ag_vezir;
    public static string ag_top;
    public static string ag_fil;
    public static string ag_at;
    public static string ag_piyada;

    public static string qara_shah;
    public static string qara_vezir;
    public static string qara_top;
    public static string qara_fil;
    public static string qara_at;
    public static string qara_piyada;


    /// <summary>
    /// MainMenu calls this after saving a new language and on Start. A stored value it does not
    /// recognise falls through to English.
    /// </summary>
    public static void LangSwitch()
    {
        switch (PlayerPrefs.GetString("language"))
        {
            case "Aze": Azeri.Switch();
                break;
            
            case "Eng": English.Switch();
                break;
            case "Rus": Russian.Switch();
                break;
            case "Hin": Hindi.Switch();
                break;
            default: English.Switch();
                break;
        }
        // For English, this produces bold "Chess Board", a line break, then a size-60 "Version: "
        // followed by a second space and Application.version. The extra space appears because
        // versionTr already ends in a space.
        aboutHeaderText = "<b>" + gameName + "</b>\n<size=60>"+versionTr+" "+gameRealVersion+"</size>";
    }
}
