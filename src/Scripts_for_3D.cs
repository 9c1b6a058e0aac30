/*
 * Runs the 3D board scene. It builds a table from cell names such as "C4" to local positions, and
 * uses that table to rebuild pieces from PlayerPrefs. Board state is written in one numbered-key
 * layout under three kinds of suffix: user save slots, an undo chain "undo1", "undo2"…, and a
 * single "switch" snapshot used to carry the board across scene loads. saveKeySuffix and the
 * static undoCounter are the state the undo and switch paths share. Update drives the sliding
 * menu, history and camera panels, the Escape and Menu keys, and two-finger pinch zoom on the
 * "fov" key.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Scripts_for_3D : MonoBehaviour
{
    /// <summary>
    /// Start reads 64 entries from both arrays, at index letter*8 + row-1, so A1 is 0, A8 is 7, B1
    /// is 8 and H8 is 63.
    /// </summary>
    public Transform[] cells;
    public Coordinates[] fiqurCoordinates;
    public GameObject[] prefabs_3D;

    public Camera mainCamera;
    public Text letters, numbers;

    public GameObject menu, saveDialogue, loadDialogue,  clearDialogue,
                      restartDialogue, exitDialogue, historyDialogue,
                         camSetDialogue, inventory;

    ScrollRect scrollHistory;
    /// <summary>
    /// The open flags say which end a panel rests at; a stop flag set to true means the panel is
    /// idle. AnimBools clears it to start a slide in the direction opposite to the open flag.
    /// </summary>
    bool menuOpen, histOpen, camSetOpen;
    bool stopMenuMotion = true;
    bool stopHistMotion = true;
    bool stopCamSetMotion = true;
    public Dropdown saveDropdown, loadDropdown;
    public Text history;

    string pieceName = string.Empty;
    string pieceID = string.Empty;
    /// <summary>
    /// Suffix of the last undo or switch snapshot read or written; UndoSave and UndoLoad set it
    /// before using any key.
    /// </summary>
    string saveKeySuffix = string.Empty;

    /// <summary>
    /// Key suffixes for the chosen slots: empty for slot 1, "_2" to "_5" for the rest.
    /// </summary>
    public static string saveSlotID = string.Empty;
    public static string loadSlotID = string.Empty;

    public PLAY_script_3D lovhe;

    public GameObject pinchMessage;

    /// <summary>
    /// Static, so the undo count survives reloading this scene; it is also stored under
    /// "undoCounterswitch" for the switch round trip.
    /// </summary>
    public static int undoCounter;

    public float perspectiveZoomSpeed = 0.02F;

    void Awake()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        scrollHistory = historyDialogue.GetComponentInChildren<ScrollRect>();
        if (!PlayerPrefs.HasKey("fov"))
        {
            PlayerPrefs.SetFloat("fov", 26.5f);
            mainCamera.fieldOfView = 26.5f;
        }
        mainCamera.fieldOfView = PlayerPrefs.GetFloat("fov");
        PLAY_script_3D.flipped = false;
        // Allocated here so the first UndoSave, started from Start, has ten counters to read.
        lovhe.takenCounterNumbers = new int[10];
        inventory.SetActive(false);
    }

    void Start()
    {
        if (lovhe.movesList.text.Equals(string.Empty))
            lovhe.ResetMovesList();
        SlotNameFix("save"); SlotNameFix("load");
        // Example: at i = 3 the fourth statement has k = 24, so index 27 gets id "D4" and the
        // position of cells[27].
        for (var i = 0; i < 8; i++)
        {
            var j = i + 1; var k = 0;
            fiqurCoordinates[i + k].id = "A" + j; fiqurCoordinates[i + k].pos = cells[i + k].localPosition; k = k + 8;
            fiqurCoordinates[i + k].id = "B" + j; fiqurCoordinates[i + k].pos = cells[i + k].localPosition; k = k + 8;
            fiqurCoordinates[i + k].id = "C" + j; fiqurCoordinates[i + k].pos = cells[i + k].localPosition; k = k + 8;
            fiqurCoordinates[i + k].id = "D" + j; fiqurCoordinates[i + k].pos = cells[i + k].localPosition; k = k + 8;
            fiqurCoordinates[i + k].id = "E" + j; fiqurCoordinates[i + k].pos = cells[i + k].localPosition; k = k + 8;
            fiqurCoordinates[i + k].id = "F" + j; fiqurCoordinates[i + k].pos = cells[i + k].localPosition; k = k + 8;
            fiqurCoordinates[i + k].id = "G" + j; fiqurCoordinates[i + k].pos = cells[i + k].localPosition; k = k + 8;
            fiqurCoordinates[i + k].id = "H" + j; fiqurCoordinates[i + k].pos = cells[i + k].localPosition;
        }

        // "yes" means UndoSave just wrote a "switch" snapshot and then loaded a scene. That
        // snapshot is restored once and the flag cleared. Otherwise a fresh undo chain starts,
        // with its first snapshot, "undo1", taken after the coroutine's 0.1 s wait.
        if (!PlayerPrefs.HasKey("switch"))
        { PlayerPrefs.SetString("switch", "no"); PlayerPrefs.Save(); }
        if (PlayerPrefs.GetString("switch") == "yes")
        {
            UndoLoad(true);
            PlayerPrefs.SetString("switch", "no"); PlayerPrefs.Save();
        }
        else
        {
            undoCounter = 0;
            StartCoroutine(UndoSave(false));
        }
        // The pinch hint shows only while the "pinchMessage" key is absent, so only on the first
        // run.
        if (!PlayerPrefs.HasKey("pinchMessage"))
        {
            PlayerPrefs.SetString("pinchMessage", "passed"); PlayerPrefs.Save();
            pinchMessage.SetActive(true);
        }
        else
            pinchMessage.SetActive(false);
    }

    /// <summary>
    /// The selection flags are cleared before the snapshot, and the zero wait writes it at once.
    /// </summary>
    public void SwitchTo2D()
    {
        lovhe.takenFromInv_Bool = false;
        lovhe.takenFromBoard_Bool = false;
        StartCoroutine(UndoSave(true, 0f));
    }

    /// <summary>
    /// Maps dropdown index to a key suffix and to the slot number shown in toasts. Example: index 2
    /// gives suffix "_3", so the count key becomes "savedPiecesCount_3". An index outside 0 to 4
    /// falls back to slot 1's empty suffix and leaves the toast number unchanged.
    /// </summary>
    public void SlotNameFix(string save_or_load)
    {
        if (save_or_load == "save")
        {
            switch (saveDropdown.value)
            {
                case 0:
                    saveSlotID = string.Empty;
                    langSwitcher.saveSlotID_forToast = "1";
                    break;
                case 1:
                    saveSlotID = "_2";
                    langSwitcher.saveSlotID_forToast = "2";
                    break;
                case 2:
                    saveSlotID = "_3";
                    langSwitcher.saveSlotID_forToast = "3";
                    break;
                case 3:
                    saveSlotID = "_4";
                    langSwitcher.saveSlotID_forToast = "4";
                    break;
                case 4:
                    saveSlotID = "_5";
                    langSwitcher.saveSlotID_forToast = "5";
                    break;
                default:
                    saveSlotID = string.Empty;
                    break;
            }
        }
        else
        {
            switch (loadDropdown.value)
            {
                case 0:
                    loadSlotID = string.Empty;
                    langSwitcher.loadSlotID_forToast = "1";
                    break;
                case 1:
                    loadSlotID = "_2";
                    langSwitcher.loadSlotID_forToast = "2";
                    break;
                case 2:
                    loadSlotID = "_3";
                    langSwitcher.loadSlotID_forToast = "3";
                    break;
                case 3:
                    loadSlotID = "_4";
                    langSwitcher.loadSlotID_forToast = "4";
                    break;
                case 4:
                    loadSlotID = "_5";
                    langSwitcher.loadSlotID_forToast = "5";
                    break;
                default:
                    loadSlotID = string.Empty;
                    break;
            }
        }
    }

    /// <summary>
    /// Writes every object tagged "fiqur" as numbered pairs starting at 1, e.g. "1name_3" and
    /// "1id_3", then the count, the ten captured counters and the history. An empty board shows a
    /// toast and writes nothing. Only the first savedPiecesCount pairs are ever read back.
    /// </summary>
    public void SaveGame()
    {
        var savedPiecesCount = 0;
        var piecesOnBoard = GameObject.FindGameObjectsWithTag("fiqur");
        if (piecesOnBoard.Length == 0)
        {
            GetComponent<ToastMessageScript>().ShowToastOnUiThread(langSwitcher.boardIsEmpty);
            return;
        }
        foreach (var fiqur in piecesOnBoard)
        {
            savedPiecesCount++;
            pieceName = fiqur.name;
            pieceID = fiqur.GetComponent<OnFiqurClick>().cellID;
            PlayerPrefs.SetString(savedPiecesCount + "name" + saveSlotID, pieceName);
            PlayerPrefs.SetString(savedPiecesCount + "id" + saveSlotID, pieceID);

        }
        PlayerPrefs.SetInt("savedPiecesCount" + saveSlotID, savedPiecesCount);
        for (var i = 0; i < 10; i++)
        {
            PlayerPrefs.SetInt("counterNumbers" + i + saveSlotID, lovhe.takenCounterNumbers[i]);
        }
        PlayerPrefs.SetString("historyTemp" + saveSlotID, history.text);
        PlayerPrefs.SetInt("movesCounterTemp" + saveSlotID, lovhe.historyMovesCounter);
        PlayerPrefs.Save();
        langSwitcher.LangSwitch();
        GetComponent<ToastMessageScript>().ShowToastOnUiThread(langSwitcher.savedToast);
    }

    /// <summary>
    /// Rebuilds the board from the load slot after clearing it. Both lookup tables use
    /// Dictionary.Add, so duplicate prefab names or cell ids throw. A stored name or cell missing
    /// from them makes the indexer throw before the rest of the pieces load.
    /// </summary>
    public void LoadGame()
    {
        var savedPiecesCount = 0;
        if (PlayerPrefs.HasKey("savedPiecesCount" + loadSlotID))
            savedPiecesCount = PlayerPrefs.GetInt("savedPiecesCount" + loadSlotID);
        else
        {
            GetComponent<ToastMessageScript>().ShowToastOnUiThread(langSwitcher.slotIsEmpty);
            return;
        }
        lovhe.ClearTable(true);
        var nameLookup = new Dictionary<string, GameObject>();
        for (var i = 0; i < prefabs_3D.Length; i++)
        {
            nameLookup.Add(prefabs_3D[i].name, prefabs_3D[i]);
        }
        var positionLookup = new Dictionary<string, Vector3>();
        for (var k = 0; k < fiqurCoordinates.Length; k++)
        {
            positionLookup.Add(fiqurCoordinates[k].id, fiqurCoordinates[k].pos);
        }
        for (var i = 0; i < savedPiecesCount; i++)
        {
            var j = i + 1;
            pieceName = PlayerPrefs.GetString(j + "name" + loadSlotID);
            pieceID = PlayerPrefs.GetString(j + "id" + loadSlotID);
            // Pieces are parented to the board and placed by local position, so the board's own
            // rotation from FlipLovhe carries over.
            var savedPiece = Instantiate(nameLookup[pieceName], Vector3.zero, Quaternion.identity, lovhe.transform);
            savedPiece.name = pieceName;
            savedPiece.GetComponent<OnFiqurClick>().cellID = pieceID;
            savedPiece.transform.localPosition = positionLookup[pieceID];
            // Any name containing "at" gets FlipHorses applied after placement.
            if (savedPiece.name.Contains("at"))
                lovhe.FlipHorses(savedPiece.transform);
        }
        // saveKeySuffix holds whatever the last undo or switch call set, not the load slot. Both
        // counter and text come from the same key, and the movesCounterTemp read below then
        // overwrites the counter.
        if (PlayerPrefs.HasKey("historyMovesCounter" + saveKeySuffix))
        {
            lovhe.historyMovesCounter = PlayerPrefs.GetInt("historyMovesCounter" + saveKeySuffix);
            lovhe.movesList.text = PlayerPrefs.GetString("historyMovesCounter" + saveKeySuffix);
        }
        else
            lovhe.ResetMovesList();
        // History and counter come from the load slot regardless of the branch above.
        history.text = PlayerPrefs.GetString("historyTemp" + loadSlotID);
        lovhe.historyMovesCounter = PlayerPrefs.GetInt("movesCounterTemp" + loadSlotID);
        // Counters are only restored when the slot has them; otherwise the current counts and
        // their texts are kept.
        if (PlayerPrefs.HasKey("counterNumbers0" + loadSlotID))
        {
            for (var i = 0; i < 10; i++)
            {
                lovhe.takenCounterNumbers[i] = PlayerPrefs.GetInt("counterNumbers" + i + loadSlotID);
                lovhe.counterTexts[i].text = lovhe.takenCounterNumbers[i].ToString();
            }
        }
        langSwitcher.LangSwitch();
        GetComponent<ToastMessageScript>().ShowToastOnUiThread(langSwitcher.loadedToast);
    }

    /// <summary>
    /// Takes a board snapshot after the given wait. A switch writes the fixed "switch" suffix and
    /// stores undoCounter so the chain can continue after the scene load. Otherwise the counter is
    /// incremented first, so the first snapshot is "undo1". Older snapshots stay in PlayerPrefs and
    /// are overwritten when the counter reaches their number again.
    /// </summary>
    public IEnumerator UndoSave(bool isItSwitch, float waitForSec = .1f)
    {
        yield return new WaitForSeconds(waitForSec);
        if (isItSwitch)
        {
            saveKeySuffix = "switch";
            PlayerPrefs.SetInt("undoCounter" + saveKeySuffix, undoCounter);
        }
        else
        {
            undoCounter++;
            saveKeySuffix = "undo" + undoCounter;
        }
        var savedPiecesCount = 0;
        var piecesOnBoard = GameObject.FindGameObjectsWithTag("fiqur");
        // An empty board stores only a zero count, so UndoLoad stops there instead of reading an
        // older game's snapshot, and a switch goes no further than this.
        if (piecesOnBoard.Length == 0)
        {
            PlayerPrefs.SetInt("savedPiecesCount" + saveKeySuffix, 0);
            yield break;
        }
        foreach (var fiqur in piecesOnBoard)
        {
            savedPiecesCount++;
            pieceName = fiqur.name;
            pieceID = fiqur.GetComponent<OnFiqurClick>().cellID;
            PlayerPrefs.SetString(savedPiecesCount + "name" + saveKeySuffix, pieceName);
            PlayerPrefs.SetString(savedPiecesCount + "id" + saveKeySuffix, pieceID);
        }
        PlayerPrefs.SetInt("savedPiecesCount" + saveKeySuffix, savedPiecesCount);
        // Same layout as SaveGame, so UndoLoad reads a snapshot the way LoadGame reads a slot.
        for (var i = 0; i < 10; i++)
        {
            PlayerPrefs.SetInt("counterNumbers" + i + saveKeySuffix, lovhe.takenCounterNumbers[i]);
        }
        PlayerPrefs.SetString("historyTemp" + saveKeySuffix, history.text);
        PlayerPrefs.SetInt("movesCounterTemp" + saveKeySuffix, lovhe.historyMovesCounter);
        PlayerPrefs.Save();
        // The flag is set only after the snapshot is written, and the scene then reloads into
        // Start's "yes" branch.
        if (isItSwitch)
        {
            PlayerPrefs.SetString("switch", "yes");
            SceneManager.LoadScene(1);
        }
    }

    /// <summary>
    /// For undo, the counter drops only while above 1. From 3 it loads "undo2", from 1 it reloads
    /// "undo1", and at 0 it returns at once. A missing or zero count returns before ClearTable, so
    /// the current pieces stay.
    /// </summary>
    public void UndoLoad(bool isItSwitch, float waitForSec = .1f)
    {
        if (isItSwitch)
        {
            saveKeySuffix = "switch";
            undoCounter = PlayerPrefs.GetInt("undoCounter" + saveKeySuffix);
        }
        else
        {
            if (undoCounter > 1) undoCounter--;
            if (undoCounter < 1)
                return;
            saveKeySuffix = "undo" + undoCounter;
        }
        var savedPiecesCount = 0;
        if (PlayerPrefs.HasKey("savedPiecesCount" + saveKeySuffix))
            savedPiecesCount = PlayerPrefs.GetInt("savedPiecesCount" + saveKeySuffix);
        if (savedPiecesCount == 0) return;
        lovhe.ClearTable(false);
        var nameLookup = new Dictionary<string, GameObject>();
        for (var i = 0; i < prefabs_3D.Length; i++)
        {
            nameLookup.Add(prefabs_3D[i].name, prefabs_3D[i]);
        }
        var positionLookup = new Dictionary<string, Vector3>();
        for (var k = 0; k < fiqurCoordinates.Length; k++)
        {
            positionLookup.Add(fiqurCoordinates[k].id, fiqurCoordinates[k].pos);
        }
        for (var i = 0; i < savedPiecesCount; i++)
        {
            var j = i + 1;
            pieceName = PlayerPrefs.GetString(j + "name" + saveKeySuffix);
            pieceID = PlayerPrefs.GetString(j + "id" + saveKeySuffix);
            var savedPiece = Instantiate(nameLookup[pieceName], Vector3.zero, Quaternion.identity, lovhe.transform);
            savedPiece.name = pieceName;
            savedPiece.GetComponent<OnFiqurClick>().cellID = pieceID;
            savedPiece.transform.localPosition = positionLookup[pieceID];
            if (savedPiece.name.Contains("at"))
                lovhe.FlipHorses(savedPiece.transform);
        }
        // These read unsuffixed keys; the counter is replaced again from movesCounterTemp two
        // statements later.
        if (PlayerPrefs.HasKey("historyMovesCounter"))
        {
            lovhe.historyMovesCounter = PlayerPrefs.GetInt("historyMovesCounter");
            lovhe.movesList.text = PlayerPrefs.GetString("historyMovesCounter");
        }
        else
            lovhe.ResetMovesList();
        history.text = PlayerPrefs.GetString("historyTemp" + saveKeySuffix);
        lovhe.historyMovesCounter = PlayerPrefs.GetInt("movesCounterTemp" + saveKeySuffix);
        if (PlayerPrefs.HasKey("counterNumbers0" + saveKeySuffix))
        {
            for (var i = 0; i < 10; i++)
            {
                lovhe.takenCounterNumbers[i] = PlayerPrefs.GetInt("counterNumbers" + i + saveKeySuffix);
                lovhe.counterTexts[i].text = lovhe.takenCounterNumbers[i].ToString();
            }
        }
    }

    public void MainMenu() { SceneManager.LoadScene(0); }

    /// <summary>
    /// Zeroing the "switch" count makes any leftover switch snapshot restore nothing. The undo
    /// counter is reset before scene 2 loads.
    /// </summary>
    public void GameRestart()
    {
        PlayerPrefs.SetInt("savedPiecesCountswitch", 0);
        PlayerPrefs.Save();
        lovhe.takenFromInv_Bool = false;
        lovhe.takenFromBoard_Bool = false;
        undoCounter = 0;
        SceneManager.LoadScene(2);
    }

    /// <summary>
    /// Builds one line per piece, the localized piece name, then a space and the cell id. A name
    /// not in the switch adds just the space and cell. On Android the text goes out through an
    /// ACTION_SEND plain-text intent from the current Unity activity; elsewhere it is logged.
    /// </summary>
    public void SharePosition()
    {
        string myShare = langSwitcher.sharePosMessage;
        var piecesOnBoard = GameObject.FindGameObjectsWithTag("fiqur");
        foreach (var fiqur in piecesOnBoard)
        {
            string pieceName = fiqur.name;
            string pieceID = fiqur.GetComponent<OnFiqurClick>().cellID;
            myShare += "\n";
            switch (pieceName)
            {
                case "shah_ag":
                    myShare += langSwitcher.ag_shah;
                    break;
                case "vezir_ag":
                    myShare += langSwitcher.ag_vezir;
                    break;
                case "top_ag":
                    myShare += langSwitcher.ag_top;
                    break;
                case "fil_ag":
                    myShare += langSwitcher.ag_fil;
                    break;
                case "at_ag":
                    myShare += langSwitcher.ag_at;
                    break;
                case "piyada_ag":
                    myShare += langSwitcher.ag_piyada;
                    break;
                case "shah_qara":
                    myShare += langSwitcher.qara_shah;
                    break;
                case "vezir_qara":
                    myShare += langSwitcher.qara_vezir;
                    break;
                case "top_qara":
                    myShare += langSwitcher.qara_top;
                    break;
                case "fil_qara":
                    myShare += langSwitcher.qara_fil;
                    break;
                case "at_qara":
                    myShare += langSwitcher.qara_at;
                    break;
                case "piyada_qara":
                    myShare += langSwitcher.qara_piyada;
                    break;
                default:
                    break;
            }
            myShare += " " + pieceID;
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            string gameName = langSwitcher.gameName;
            string message = myShare;
            var intentClass = new AndroidJavaClass("android.content.Intent");
            var intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), gameName);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message);
            var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
            unityActivity.Call("startActivity", intentObject);
        }
        else
            Debug.Log(myShare);
    }

    /// <summary>
    /// Turns the board 180° about Y and swaps the edge labels by exact string match. If the letters
    /// text matches neither string, the board still turns but the labels and the flipped flag stay
    /// as they were.
    /// </summary>
    public void FlipLovhe()
    {
        lovhe.transform.eulerAngles += new Vector3(0f, 180f, 0f);
        if (letters.text == "A          B         C          D          E         F         G          H")
        {
            PLAY_script_3D.flipped = true;
            letters.text = "H          G         F          E          D         C         B          A";
            numbers.text = "1       2       3       4       5       6       7       8";
        }
        else if (letters.text == "H          G         F          E          D         C         B          A")
        {
            PLAY_script_3D.flipped = false;
            letters.text = "A          B         C          D          E         F         G          H";
            numbers.text = "8       7       6       5       4       3       2       1";
        }
    }

    /// <summary>
    /// Only starts motion; which way the panel moves is decided each frame by its open flag.
    /// </summary>
    public void AnimBools(string animName)
    {
        switch (animName)
        {
            case "cam":
                stopCamSetMotion = false;
                break;
            case "menu":
                stopMenuMotion = false;
                break;
            case "hist":
                stopHistMotion = false;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Closing parks the selection marker at Vector3.back and drops any slot picked from the
    /// inventory.
    /// </summary>
    public void InvOpenClose()
    {
        if (!inventory.activeSelf)
        {
            inventory.SetActive(true);
        }
        else
        {
            lovhe.selectionSquare.position = Vector3.back;
            lovhe.currentInventory_Slot = null;
            lovhe.takenFromInv_Bool = false;
            inventory.SetActive(false);
        }
    }

    /// <summary>
    /// Called every frame and moves the panel by 4 units per second. Crossing local x 0 ends the
    /// opening slide, and crossing 1000 ends the closing one. The position is snapped to that bound
    /// and, on close, the panel is deactivated.
    /// </summary>
    void MenuOpenClose()
    {
        if (!menuOpen && !stopMenuMotion)
        {
            menu.transform.Translate(Vector3.left * Time.deltaTime * 4f);
            if (menu.transform.localPosition.x < 0f)
            {
                menu.transform.localPosition = new Vector2(0f, menu.transform.localPosition.y);
                menuOpen = true;
                stopMenuMotion = true;
            }
        }
        else if (menuOpen && !stopMenuMotion)
        {
            menu.transform.Translate(Vector3.right * Time.deltaTime * 4f);
            if (menu.transform.localPosition.x > 1000f)
            {
                menu.transform.localPosition = new Vector2(1000f, menu.transform.localPosition.y);
                menuOpen = false;
                stopMenuMotion = true;
                menu.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Mirror of the menu slide from the left, bounded by 0 and -1000. On open it scrolls the
    /// history to the bottom (normalized 0).
    /// </summary>
    void HistOpenClose()
    {
        if (!histOpen && !stopHistMotion)
        {
            historyDialogue.transform.Translate(Vector3.right * Time.deltaTime * 4f);
            if (historyDialogue.transform.localPosition.x > 0f)
            {
                historyDialogue.transform.localPosition = new Vector2(0f, historyDialogue.transform.localPosition.y);
                histOpen = true;
                stopHistMotion = true;
                scrollHistory.verticalNormalizedPosition = 0f;
            }
        }
        else if (histOpen && !stopHistMotion)
        {
            historyDialogue.transform.Translate(Vector3.left * Time.deltaTime * 4f);
            if (historyDialogue.transform.localPosition.x < -1000f)
            {
                historyDialogue.transform.localPosition = new Vector2(-1000f, historyDialogue.transform.localPosition.y);
                histOpen = false;
                stopHistMotion = true;
                historyDialogue.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens downward at 1 unit per second and closes upward at 2, bounded by local y 0 and 800.
    /// </summary>
    void CamSetOpenClose()
    {
        if (!camSetOpen && !stopCamSetMotion)
        {
            camSetDialogue.transform.Translate(Vector3.down * Time.deltaTime * 1f);
            if (camSetDialogue.transform.localPosition.y < 0f)
            {
                camSetDialogue.transform.localPosition = new Vector2(camSetDialogue.transform.localPosition.x, 0f);
                camSetOpen = true;
                stopCamSetMotion = true;
            }
        }
        else if (camSetOpen && !stopCamSetMotion)
        {
            camSetDialogue.transform.Translate(Vector3.up * Time.deltaTime * 2f);
            if (camSetDialogue.transform.localPosition.y > 800f)
            {
                camSetDialogue.transform.localPosition = new Vector2(camSetDialogue.transform.localPosition.x, 800f);
                camSetOpen = false;
                stopCamSetMotion = true;
                camSetDialogue.SetActive(false);
            }
        }
    }

    void OnApplicationQuit()
    {
        // A zero switch count makes a later UndoLoad(true) return without touching the board.
        PlayerPrefs.SetInt("savedPiecesCountswitch", 0);
    }

    public void AppQuit() { Application.Quit(); }

    void Update()
    {
        MenuOpenClose();
        HistOpenClose();
        CamSetOpenClose();

        // Escape closes the history first, then the camera panel, and opens the menu if none is
        // open. With the menu open it closes the first active dialogue in the listed order, and
        // only then the menu itself.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (histOpen)
                AnimBools("hist");
            else if (camSetOpen)
                AnimBools("cam");
            else if (!menuOpen && !histOpen)
            {
                AnimBools("menu");
                menu.gameObject.SetActive(true);
            }
            else if (menuOpen)
            {
                if (saveDialogue.activeSelf)
                    saveDialogue.SetActive(false);
                else if (loadDialogue.activeSelf)
                    loadDialogue.SetActive(false);
                else if (clearDialogue.activeSelf)
                    clearDialogue.SetActive(false);
                else if (restartDialogue.activeSelf)
                    restartDialogue.SetActive(false);
                else if (exitDialogue.activeSelf)
                    exitDialogue.SetActive(false);
                else
                    AnimBools("menu");
            }
        }

        // The Menu key opens the history when nothing is open; otherwise it closes the camera
        // panel, the menu or the history, in that order.
        if (Input.GetKeyDown(KeyCode.Menu))
        {
            if (!histOpen && !menuOpen && !camSetOpen)
            {
                AnimBools("hist");
                historyDialogue.SetActive(true);
            }
            else if (camSetOpen)
                AnimBools("cam");
            else if (menuOpen)
                AnimBools("menu");
            else if (histOpen)
                AnimBools("hist");
        }

        // Compares finger spacing with the previous frame. Example: 300 px before and 350 px now
        // gives -50 × 0.02 = -1°, so spreading the fingers zooms in. The result is clamped to
        // 20–70 and written to the "fov" key that Camera_transform loads as zoom.
        if (Input.touchCount == 2)
        {
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
            mainCamera.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;
            mainCamera.fieldOfView = Mathf.Clamp(mainCamera.fieldOfView, 0.1f, 179.9f);
            if (mainCamera.fieldOfView < Camera_transform.fovMinLimit)
                mainCamera.fieldOfView = Camera_transform.fovMinLimit;
            else if (mainCamera.fieldOfView > Camera_transform.fovMaxLimit)
                mainCamera.fieldOfView = Camera_transform.fovMaxLimit;
            if (Input.GetTouch(1).phase == TouchPhase.Ended)
                PlayerPrefs.SetFloat("fov", mainCamera.fieldOfView);
            PlayerPrefs.SetFloat("fov", mainCamera.fieldOfView);
        }
    }

}
