using System.Collections;
using System.Collections.Generic;//for UNDO fn.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;//for Main Menu UnLoad//for gameRestart

public class Scripts_for_2D : MonoBehaviour
{
    //START & AWAKE.
    public Transform[] cells;
    public Coordinates[] fiqurCoordinates;
    public GameObject[] prefabs_2D;

    public Transform inventory;
    public Transform menu;
    public GameObject exitDialogue;
    public GameObject restartDialogue;
    public GameObject clearDialogue;
    public GameObject saveDialogue;
    public GameObject loadDialogue;
    public GameObject historyDialogue;
    private ScrollRect scrollHistory;

    private bool invOpen;//InventoryOpenClose();
    private bool stopInvMotion = true;//AnimBools();

    private bool menuOpen;//MenuOpenClose();
    private bool stopMenuMotion = true;//AnimBools();

    private bool histOpen;//HistOpenClose();
    private bool stopHistMotion = true;//AnimBools();

    public Dropdown saveDropdown;//Panel_Save.
    public Dropdown loadDropdown;//Panel_Load.
    public Text history;
    public PLAY_script_2D lovhe;
    public static int undoCounter;

    void Awake()
    {
        //Set Orientation.
        Screen.orientation = ScreenOrientation.Portrait;//AutoRotation.Portrait.

        //For History Scroll Dialogue.
        scrollHistory = historyDialogue.GetComponentInChildren<ScrollRect>();

        //Load.
        lovhe.takenCounterNumbers = new int[10];//Bütün elemanları 0 olarak gelir.
    }


    void Start()
    {
        //History içeriğine 1. satır açıklaması yapmak IÇIN:
        if (lovhe.movesList.text.Equals(string.Empty))
        {
            lovhe.ResetMovesList();
        }

        //Save & Load:
        SlotNameFix("save");
        SlotNameFix("load");

        //FOR 8*8 = 64 fn. ^^
        for (int x = 0; x < 8; x++)
        {
            int rank = x + 1;
            int fileOffset = 0;

            fiqurCoordinates[x + fileOffset].id = "A" + rank;
            fiqurCoordinates[x + fileOffset].pos = cells[x + fileOffset].localPosition;
            fileOffset = fileOffset + 8;
            fiqurCoordinates[x + fileOffset].id = "B" + rank;
            fiqurCoordinates[x + fileOffset].pos = cells[x + fileOffset].localPosition;
            fileOffset = fileOffset + 8;
            fiqurCoordinates[x + fileOffset].id = "C" + rank;
            fiqurCoordinates[x + fileOffset].pos = cells[x + fileOffset].localPosition;
            fileOffset = fileOffset + 8;
            fiqurCoordinates[x + fileOffset].id = "D" + rank;
            fiqurCoordinates[x + fileOffset].pos = cells[x + fileOffset].localPosition;
            fileOffset = fileOffset + 8;
            fiqurCoordinates[x + fileOffset].id = "E" + rank;
            fiqurCoordinates[x + fileOffset].pos = cells[x + fileOffset].localPosition;
            fileOffset = fileOffset + 8;
            fiqurCoordinates[x + fileOffset].id = "F" + rank;
            fiqurCoordinates[x + fileOffset].pos = cells[x + fileOffset].localPosition;
            fileOffset = fileOffset + 8;
            fiqurCoordinates[x + fileOffset].id = "G" + rank;
            fiqurCoordinates[x + fileOffset].pos = cells[x + fileOffset].localPosition;
            fileOffset = fileOffset + 8;
            fiqurCoordinates[x + fileOffset].id = "H" + rank;
            fiqurCoordinates[x + fileOffset].pos = cells[x + fileOffset].localPosition;
        }//for end

        ////UNDO LОАD..

        if (!PlayerPrefs.HasKey("switch"))
        {
            PlayerPrefs.SetString("switch", "no");
            PlayerPrefs.Save();
        }

        if (PlayerPrefs.GetString("switch") == "yes")
        {
            // Restores undoCounter from the value stored at switch time, so undo keeps counting
            // from where the 2D board left off.
            UndoLoad(true, 0.1f);
            PlayerPrefs.SetString("switch", "no");
            PlayerPrefs.Save();
        }
        else
        {
            undoCounter = 0;
            //Coroutine içindeki IEnun. dışından aktif etmen için Coroutine olarak yapmak zorundasın.
            StartCoroutine(UndoSave(false, 0.1f));
        }
    }
    //UndoSave(); fn. içine "PlayerPrefs.SetString("switch", "no");" tren. komutu yazmamalıyız. Çünkü b.halh. switch=yes tekrar no olarak gönderiyor ve iki sahne geçişinde de bu koşul tetiklenmiyor.

    public void SwitchTo3D()
    {
        lovhe.takenFromInv_Bool = false;
        lovhe.takenFromBoard_Bool = false;
        StartCoroutine(UndoSave(true, 0));
    }


    //FOR 2D & 3D
    public void SlotNameFix(string save_or_load)
    {
        if (save_or_load == "save")
        {
            switch (saveDropdown.value)
            {
                case 0: saveSlotID = string.Empty;
                    langSwitcher.saveSlotID_forToast = "1";
                    break;
                case 1: saveSlotID = "_2";
                    langSwitcher.saveSlotID_forToast = "2";
                    break;
                case 2: saveSlotID = "_3";
                    langSwitcher.saveSlotID_forToast = "3";
                    break;
                case 3: saveSlotID = "_4";
                    langSwitcher.saveSlotID_forToast = "4";
                    break;
                case 4: saveSlotID = "_5";
                    langSwitcher.saveSlotID_forToast = "5";
                    break;
                default: saveSlotID = string.Empty;
                    break;
            }
        }
        else
        {
            switch (loadDropdown.value)
            {
                case 0: loadSlotID = string.Empty;
                    langSwitcher.loadSlotID_forToast = "1";
                    break;
                case 1: loadSlotID = "_2";
                    langSwitcher.loadSlotID_forToast = "2";
                    break;
                case 2: loadSlotID = "_3";
                    langSwitcher.loadSlotID_forToast = "3";
                    break;
                case 3: loadSlotID = "_4";
                    langSwitcher.loadSlotID_forToast = "4";
                    break;
                case 4: loadSlotID = "_5";
                    langSwitcher.loadSlotID_forToast = "5";
                    break;
                default: loadSlotID = string.Empty;
                    break;
            }
        }
    }

    public static string saveSlotID = string.Empty;
    public static string loadSlotID = string.Empty;



    /// <summary>
    /// The board is written as 1-based numbered pairs, for example "3name_2" and "3id_2" for the
    /// third piece in slot 2, plus a count under "savedPiecesCount" + suffix. Old pairs beyond the
    /// new count stay stored but are never read, because loading stops at the count.
    /// </summary>
    public void SaveGame()
    {
        int savedPiecesCount = 0;
        
        //Piyon kod isimleri string isimleri olarak depoluyorlar, oyun içine çağırınca bu text string ismini Prefab(s) i ile match ederek bu isim ile karşılaştığı Proje içindeki Prefab objesini çağırıyor.
        //Sonrada aralarında bağlantı kurdurup int. num. ile koordinat kurarak gerekli yere koyuyor.
        GameObject[] piecesOnBoard = GameObject.FindGameObjectsWithTag("fiqur");
        //No Piece-s on table:
        if (piecesOnBoard.Length == 0)
        {
            GetComponent<ToastMessageScript>().ShowToastOnUiThread(langSwitcher.boardIsEmpty);
            return;
        }

        //Save Bat.
        foreach (GameObject piece in piecesOnBoard)
        {
            savedPiecesCount++;
            pieceName = piece.name;//Prefabs name.s
            pieceID = piece.GetComponent<OnFiqurClick>().cellID;
            PlayerPrefs.SetString(savedPiecesCount + "name" + saveSlotID, pieceName);
            PlayerPrefs.SetString(savedPiecesCount + "id" + saveSlotID, pieceID);
        }
        PlayerPrefs.SetInt("savedPiecesCount" + saveSlotID, savedPiecesCount);

        //Save TakenFigures Counter Numbers:
        for (int x = 0; x < 10; x++)
        {
            PlayerPrefs.SetInt("counterNumbers" + x + saveSlotID, lovhe.takenCounterNumbers[x]);
        }

        //Save HistoryMovesCounter (for int num.) with Moves (for string).
        PlayerPrefs.SetString("historyTemp" + saveSlotID, history.text);
        PlayerPrefs.SetInt("movesCounterTemp" + saveSlotID, lovhe.historyMovesCounter);

        PlayerPrefs.Save();

        langSwitcher.LangSwitch();
        GetComponent<ToastMessageScript>().ShowToastOnUiThread(langSwitcher.savedToast);
    }



    public void LoadGame()
    {
        int savedPiecesCount = 0;

        //Değer.lerine foksis. i olmadan bakmak için önce Exsis. var mı diye bakıyoruz.
        if (PlayerPrefs.HasKey("savedPiecesCount" + loadSlotID))
            savedPiecesCount = PlayerPrefs.GetInt("savedPiecesCount" + loadSlotID);

        //No Piece-s to Load from CurrentSlot:
        if (savedPiecesCount == 0)
        {
            GetComponent<ToastMessageScript>().ShowToastOnUiThread(langSwitcher.slotIsEmpty);
            return;
        }

        //1. önce mevcut strg.lerin hepini sil:
        lovhe.ClearTable(true);

        // (How does it work) 2.KULANIM:
        //The dictionary stores a key value pair: the string the game saves, and the prefab itself.
        //Use the string to retrieve the prefab location, and instantiate a clones of the prefab.
        Dictionary<string, GameObject> instantiateList = new Dictionary<string, GameObject>();
        // Dictionary.Add throws if two prefabs share a name, or below if two coordinates share an
        // id. The indexer lookups in the loop throw if a stored name or cell id has no match.
        for (int i = 0; i < prefabs_2D.Length; i++)
        {
            instantiateList.Add(prefabs_2D[i].name, prefabs_2D[i]);
        }

        Dictionary<string, Vector3> loadPositionList = new Dictionary<string, Vector3>();
        for (int i = 0; i < fiqurCoordinates.Length; i++)
        {
            loadPositionList.Add(fiqurCoordinates[i].id, fiqurCoordinates[i].pos);
        }

        //FOR QUOTE.S : (foreach bile kullanabilirdin; düz mantık, diziyi daha düz/basit düşün; brain-die yapma :D)
        for (int i = 0; i < savedPiecesCount; i++)
        {
            int i_number = i + 1;
            pieceName = PlayerPrefs.GetString(i_number + "name" + loadSlotID);
            pieceID = PlayerPrefs.GetString(i_number + "id" + loadSlotID);

            // Pieces are parented to the board, so local positions from fiqurCoordinates line up
            // with the cells and the pieces turn with the board when it is flipped.
            GameObject instantiatedPiece = Instantiate(instantiateList[pieceName], Vector3.zero, Quaternion.identity, lovhe.transform);
            instantiatedPiece.name = pieceName;
            instantiatedPiece.GetComponent<OnFiqurClick>().cellID = pieceID;
            instantiatedPiece.transform.localPosition = loadPositionList[pieceID];
        }

        //Get HistoryMovesCounter (for int num.) with Moves (for string).
        if (PlayerPrefs.HasKey("historyMovesCounter" + loadSlotID))
        {
            lovhe.historyMovesCounter = PlayerPrefs.GetInt("historyMovesCounter");
            lovhe.movesList.text = PlayerPrefs.GetString("historyMovesCounter");
        }
        else
        {
            lovhe.ResetMovesList();
        }

        //From UnDo Save BAT. for temp.
        history.text = PlayerPrefs.GetString("historyTemp" + loadSlotID);
        lovhe.historyMovesCounter = PlayerPrefs.GetInt("movesCounterTemp" + loadSlotID);

        //LOAD END.

        //Get TakenFigures Counter Numbers:
        if (PlayerPrefs.HasKey("counterNumbers0" + loadSlotID))
        {
            for (int x = 0; x < 10; x++)
            {
                lovhe.takenCounterNumbers[x] = PlayerPrefs.GetInt("counterNumbers" + x + loadSlotID);//Değerleri Almaya yarıyor.
                lovhe.counterTexts[x].text = lovhe.takenCounterNumbers[x].ToString();
            }
        }

        langSwitcher.LangSwitch();
        GetComponent<ToastMessageScript>().ShowToastOnUiThread(langSwitcher.loadedToast);
    }



    //BOARD UnDo.
    public IEnumerator UndoSave(bool isItSwitch, float waitForSec = 0.1f)
    {
        // Runs after the delay, so the snapshot holds the board as it is then, not as it was when
        // the call was made.
        yield return new WaitForSeconds(waitForSec);

        //For Desktop UnDo Normal Saves and For switch 3Dim to 2Dim.
        if (isItSwitch)
        {
            // A switch snapshot always overwrites the single "switch" key set and leaves
            // undoCounter unchanged, so switching adds no undo step.
            saveKeySuffix = "switch";
            PlayerPrefs.SetInt("undoCounter" + saveKeySuffix, undoCounter);
        }
        else
        {
            // The counter is raised before the empty-board check below. An empty board therefore
            // writes a zero piece count under "undo" + n, and UndoLoad stops at that number.
            undoCounter++;
            saveKeySuffix = "undo" + undoCounter;
        }

        int savedPiecesCount = 0;
        //Piyon kod isimleri string isimleri olarak depoluyorlar, oyun içine çağırınca bu text string ismini Prefab(s) i ile match ederek bu isim ile karşılaştığı Proje içindeki Prefab objesini çağırıyor.
        //Sonrada aralarında bağlantı kurdurup int. num. ile koordinat kurarak gerekli yere koyuyor.
        GameObject[] piecesOnBoard = GameObject.FindGameObjectsWithTag("fiqur");
        // On an empty board only the zero count is written, so no older game's snapshot is read,
        // and a switch goes no further than this.
        if (piecesOnBoard.Length == 0)
        {
            PlayerPrefs.SetInt("savedPiecesCount" + saveKeySuffix, 0);
            yield break;//for coroutine. equals to return.
        }
        //Save Bat.
        foreach (GameObject piece in piecesOnBoard)
        {
            savedPiecesCount++;
            pieceName = piece.name;//Prefabs name.s
            pieceID = piece.GetComponent<OnFiqurClick>().cellID;
            PlayerPrefs.SetString(savedPiecesCount + "name" + saveKeySuffix, pieceName);
            PlayerPrefs.SetString(savedPiecesCount + "id" + saveKeySuffix, pieceID);
        }
        PlayerPrefs.SetInt("savedPiecesCount" + saveKeySuffix, savedPiecesCount);

        //Save TakenFigures Counter Numbers:
        for (int x = 0; x < 10; x++)
        {
            PlayerPrefs.SetInt("counterNumbers" + x + saveKeySuffix, lovhe.takenCounterNumbers[x]);
        }

        //Save HistoryMovesCounter (for int num.) with Moves (for string).
        PlayerPrefs.SetString("historyTemp" + saveKeySuffix, history.text);
        PlayerPrefs.SetInt("movesCounterTemp" + saveKeySuffix, lovhe.historyMovesCounter);

        PlayerPrefs.Save();//Save to disk.

        // The scene load comes only after PlayerPrefs.Save, so the 3D scene reads a snapshot that
        // is already on disk.
        if (isItSwitch)
        {
            //Switch After Save!
            PlayerPrefs.SetString("switch", "yes");
            SceneManager.LoadScene(2);
        }
    }



    //UndoLoad
    public void UndoLoad(bool isItSwitch, float waitForSec = 0.1f)
    {
        if (isItSwitch)
        {
            saveKeySuffix = "switch";
            undoCounter = PlayerPrefs.GetInt("undoCounter" + saveKeySuffix);
        }
        else
        {
            if (undoCounter > 1)
                undoCounter--;//azalt.
            if (undoCounter < 1)
                return;
            saveKeySuffix = "undo" + undoCounter;
        }
        int savedPiecesCount = 0;

        //Değer.lerine foksis. i olmadan bakmak için önce Exsis. var mı diye bakıyoruz.
        if (PlayerPrefs.HasKey("savedPiecesCount" + saveKeySuffix))
            savedPiecesCount = PlayerPrefs.GetInt("savedPiecesCount" + saveKeySuffix);

        //No Piece-s saved:
        if (savedPiecesCount == 0)
            return;

        //1. önce mevcut strg.lerin hepini sil:
        lovhe.ClearTable(false);


        // (How does it work) 2.KULANIM:
        //The dictionary stores a key value pair: the string the game saves, and the prefab itself.
        //Use the string to retrieve the prefab location, and instantiate a clones of the prefab.
        Dictionary<string, GameObject> instantiateList = new Dictionary<string, GameObject>();
        for (int i = 0; i < prefabs_2D.Length; i++)
        {
            instantiateList.Add(prefabs_2D[i].name, prefabs_2D[i]);
        }

        Dictionary<string, Vector3> loadPositionList = new Dictionary<string, Vector3>();
        for (int i = 0; i < fiqurCoordinates.Length; i++)
        {
            loadPositionList.Add(fiqurCoordinates[i].id, fiqurCoordinates[i].pos);
        }


        //FOR QUOTE.S : (foreach bile kullanabilirdin; düz mantık, diziyi daha düz/basit düşün; brain-die yapma :D)
        for (int i = 0; i < savedPiecesCount; i++)
        {
            int i_number = i + 1;
            pieceName = PlayerPrefs.GetString(i_number + "name" + saveKeySuffix);
            pieceID = PlayerPrefs.GetString(i_number + "id" + saveKeySuffix);

            GameObject instantiatedPiece = Instantiate(instantiateList[pieceName], Vector3.zero, Quaternion.identity, lovhe.transform);
            instantiatedPiece.name = pieceName;
            instantiatedPiece.GetComponent<OnFiqurClick>().cellID = pieceID;
            instantiatedPiece.transform.localPosition = loadPositionList[pieceID];
        }

        //Get HistoryMovesCounter (for int num.) with Moves (for string).
        if (PlayerPrefs.HasKey("historyMovesCounter"))
        {
            lovhe.historyMovesCounter = PlayerPrefs.GetInt("historyMovesCounter");
            lovhe.movesList.text = PlayerPrefs.GetString("historyMovesCounter");
        }
        else
        {
            lovhe.ResetMovesList();
        }

        //From UnDo Save BAT. for temp.
        history.text = PlayerPrefs.GetString("historyTemp" + saveKeySuffix);
        lovhe.historyMovesCounter = PlayerPrefs.GetInt("movesCounterTemp" + saveKeySuffix);

        //LOAD END.

        //Get TakenFigures Counter Numbers:
        if (PlayerPrefs.HasKey("counterNumbers0" + saveKeySuffix))
        {
            for (int x = 0; x < 10; x++)
            {
                lovhe.takenCounterNumbers[x] = PlayerPrefs.GetInt("counterNumbers" + x + saveKeySuffix);//Değerleri Almaya yarıyor.
                lovhe.counterTexts[x].text = lovhe.takenCounterNumbers[x].ToString();
            }
        }
    }



    //for 3 Dim. script. source; 2 Dim. script. 
    //  MainMenu; GameRestart & UnDo Buttons For all modes.
    public void MainMenu()
    {
        SceneManager.LoadScene(0);//Build Index.
    }



    public void GameRestart()
    {
        // Zeroing the switch snapshot count makes the restore path find nothing. A restart, like a
        // quit, therefore never brings back an old switched board.
        PlayerPrefs.SetInt("savedPiecesCountswitch", 0);
        PlayerPrefs.Save();
        lovhe.takenFromInv_Bool = false;
        lovhe.takenFromBoard_Bool = false;
        undoCounter = 0;

        SceneManager.LoadScene(1);
    }



    public void SharePosition()
    {
        string desPieces = langSwitcher.sharePosMessage;

        GameObject[] piecesOnTable = GameObject.FindGameObjectsWithTag("fiqur");
        foreach (GameObject spot in piecesOnTable)
        {
            string name = spot.name;//Prefabs name.s
            string id = spot.GetComponent<OnFiqurClick>().cellID;

            desPieces = desPieces + "\n";

            // Prefab names with no case here add only a line break and the cell id.
            switch (name)
            {
                case "shah_ag": desPieces = desPieces + langSwitcher.ag_shah; break;
                case "vezir_ag": desPieces = desPieces + langSwitcher.ag_vezir; break;
                case "top_ag": desPieces = desPieces + langSwitcher.ag_top; break;
                case "fil_ag": desPieces = desPieces + langSwitcher.ag_fil; break;
                case "at_ag": desPieces = desPieces + langSwitcher.ag_at; break;
                case "piyada_ag": desPieces = desPieces + langSwitcher.ag_piyada; break;
                case "shah_qara": desPieces = desPieces + langSwitcher.qara_shah; break;
                case "vezir_qara": desPieces = desPieces + langSwitcher.qara_vezir; break;
                case "top_qara": desPieces = desPieces + langSwitcher.qara_top; break;
                case "fil_qara": desPieces = desPieces + langSwitcher.qara_fil; break;
                case "at_qara": desPieces = desPieces + langSwitcher.qara_at; break;
                case "piyada_qara": desPieces = desPieces + langSwitcher.qara_piyada; break;
                default: break;
            }

            desPieces = desPieces + " " + id;
        }

        // Only Android opens the system share sheet with a plain-text ACTION_SEND intent. Other
        // platforms write the text to the log.
        if (Application.platform == RuntimePlatform.Android)
        {
            //For Google.
            string subject = langSwitcher.gameName;
            string body = desPieces;
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
        }
        else
            Debug.Log(desPieces);
    }



    public void FlipLovhe()
    {
        lovhe.transform.eulerAngles += new Vector3(0, 0, 180f);

        GameObject[] piecesOnBoard = GameObject.FindGameObjectsWithTag("fiqur");
        foreach (GameObject piece in piecesOnBoard)
        {
            // The board's own turn already rotates the child pieces 180 degrees. Turning each
            // piece a further 180 brings the total to 360, so the pieces stay upright on screen
            // while their squares move.
            piece.transform.eulerAngles += new Vector3(0, 0, 180f);
        }
    }



    /// <summary>
    /// Setting a stop flag to false starts a slide. The matching OpenClose method picks the
    /// direction from its open flag and sets the stop flag back to true when the panel reaches its
    /// end.
    /// </summary>
    public void AnimBools(string animName)
    {
        if (animName.Equals("inv"))
            stopInvMotion = false;
        else if (animName.Equals("menu"))
            stopMenuMotion = false;
        else if (animName.Equals("hist"))
            stopHistMotion = false;
    }



    void InventoryOpenClose()
    {
        // Translate moves the panel 4.5 units per second along the world axis. The position is
        // then clamped to exactly 0 or 1000 on its local axis, so an overshoot in a long frame
        // does not carry into the next slide.
        if (!invOpen & !stopInvMotion)
        {
            inventory.Translate(Vector3.left * Time.deltaTime * 4.5f);

            if (inventory.localPosition.x < 0f)
            {
                inventory.localPosition = new Vector3(0f, inventory.localPosition.y, -5f);
                invOpen = true;
                stopInvMotion = true;
            }
        }
        //PHASE2:
        else if (invOpen & !stopInvMotion)
        {
            //Current Selected Inv. Cell Invisible 2 Care.
            lovhe.selectionSquare.position = Vector3.back;
            lovhe.currentInventory_Slot = null;
            lovhe.takenFromInv_Bool = false;

            inventory.Translate(Vector3.right * Time.deltaTime * 4.5f);

            if (inventory.localPosition.x > 1000f)
            {
                lovhe.takenFromInv_Bool = false;//Taken From Inv. Bool false because Current Selected Inv. Cell Invisible.

                inventory.localPosition = new Vector3(1000f, inventory.localPosition.y, -5f);
                invOpen = false;
                stopInvMotion = true;

                // The panel is deactivated only after it is fully off screen. Opening it again
                // needs both SetActive(true) and AnimBools("inv").
                inventory.gameObject.SetActive(false);
            }
        }
    }



    void MenuOpenClose()
    {
        if (!menuOpen & !stopMenuMotion)
        {
            menu.Translate(Vector3.right * Time.deltaTime * 5);

            if (menu.localPosition.x > 0f)
            {
                menu.localPosition = new Vector3(0f, menu.localPosition.y, -10f);
                menuOpen = true;
                stopMenuMotion = true;
            }
        }
        else if (menuOpen & !stopMenuMotion)
        {
            menu.Translate(Vector3.left * Time.deltaTime * 5);

            if (menu.localPosition.x < -1000f)
            {
                menu.localPosition = new Vector3(-1000f, menu.localPosition.y, -10f);
                menuOpen = false;
                stopMenuMotion = true;

                menu.gameObject.SetActive(false);
            }
        }
    }



    void HistOpenClose()
    {
        if (!histOpen && !stopHistMotion)
        {
            historyDialogue.transform.Translate(Vector3.up * Time.deltaTime * 10);

            if (historyDialogue.transform.localPosition.y > 0f)
            {
                historyDialogue.transform.localPosition = new Vector3(historyDialogue.transform.localPosition.x, 0f, -12f);
                histOpen = true;
                stopHistMotion = true;

                // Scrolls to the bottom of the history when the panel arrives, so the newest moves
                // are in view.
                scrollHistory.verticalNormalizedPosition = 0;
            }
        }
        else if (histOpen && !stopHistMotion)
        {
            historyDialogue.transform.Translate(Vector3.down * Time.deltaTime * 10);

            if (historyDialogue.transform.localPosition.y < -2000)
            {
                historyDialogue.transform.localPosition = new Vector3(historyDialogue.transform.localPosition.x, -2000f, -12f);
                histOpen = false;
                stopHistMotion = true;

                historyDialogue.SetActive(false);
            }
        }
    }



    void OnApplicationQuit()
    {
        // This is not followed by PlayerPrefs.Save. It clears the switch snapshot count, so the
        // next launch does not restore a board from the last switch.
        PlayerPrefs.SetInt("savedPiecesCountswitch", 0);
    }



    public void AppQuit()
    {
        Application.Quit();
    }



    private string pieceName = string.Empty;//from SaveGame() & LoadGame() fns. & for UnDoSaveBat.
    private string pieceID = string.Empty;//same above.
    private string saveKeySuffix = string.Empty;//for UndoSave() & UndoLoad().

    private void Update()
    {
        InventoryOpenClose();
        MenuOpenClose();
        HistOpenClose();

        // Escape closes the history first. Otherwise it opens the menu. With the menu open, it
        // closes one open dialogue at a time and then the menu itself.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (histOpen)
            {
                AnimBools("hist");
            }
            else if (!menuOpen && !histOpen)
            {
                AnimBools("menu");
                menu.gameObject.SetActive(true);
            }
            else if (menuOpen)
            {
                if (saveDialogue.activeSelf)
                {
                    saveDialogue.SetActive(false);
                }
                else if (loadDialogue.activeSelf)
                {
                    loadDialogue.SetActive(false);
                }
                else if (clearDialogue.activeSelf)
                {
                    clearDialogue.SetActive(false);
                }
                else if (restartDialogue.activeSelf)
                {
                    restartDialogue.SetActive(false);
                }
                else if (exitDialogue.activeSelf)
                {
                    exitDialogue.SetActive(false);
                }
                else
                {
                    AnimBools("menu");
                }
            }
        }

        // The Menu key toggles the history when the menu is closed. With the menu open, it only
        // closes the menu.
        if (Input.GetKeyDown(KeyCode.Menu))
        {
            if (!histOpen && !menuOpen)
            {
                AnimBools("hist");
                historyDialogue.SetActive(true);
            }
            else if (histOpen && !menuOpen)
            {
                AnimBools("hist");
            }
            else if (!histOpen && menuOpen)
            {
                AnimBools("menu");
            }
        }
    }
}
