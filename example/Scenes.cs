/*
 * Builds each scene in code: Register sets the version and gives the engine one builder per build
 * index, which the engine runs once a queued load completes. Menu, Board2D and Board3D create
 * objects through Panel and Label, add the game's scripts, and fill their public fields and
 * listeners. The object names and these assignments are what the scripts and the command host
 * later see. The two boards share the piece, tray and panel helpers but differ in units and
 * parents: the 2D board sits on the scaled canvas with 90-unit cells and 2D colliders, while the
 * 3D board lies in world space on the xz plane with 0.125-unit cells and box colliders.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Does the host's part of the scenes: creates the objects of build indexes 0 (menu), 1 (2D board)
/// and 2 (3D board), attaches the scripts, fills their public fields and wires the listeners.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These are the piece kinds on the outer ranks for files A to H; StartingPieces adds the _ag
    /// or _qara suffix.
    /// </summary>
    static readonly string[] backRank = { "top", "at", "fil", "vezir", "shah", "fil", "at", "top" };
    /// <summary>
    /// The order fixes indexes: prefabs i and i+6 are the _ag and _qara versions of kind i, and
    /// tray slot i holds kind i.
    /// </summary>
    static readonly string[] pieceKinds = { "shah", "vezir", "top", "fil", "at", "piyada" };

    public static void Register()
    {
        Application.version = "1.0";
        Engine.Register(0, Menu);
        Engine.Register(1, Board2D);
        Engine.Register(2, Board3D);
    }

    static void Menu()
    {
        MainCamera(new Vector3(0f, 0f, -10f), 4.8f);
        Transform canvas = Canvas();
        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        new GameObject("IAP").AddComponent<IAP_script>();
        DEBUG_TOOLS debug = new GameObject("DEBUG_TOOLS").AddComponent<DEBUG_TOOLS>();
        debug.fpsBool = debug.screenshotBool = true;
        debug.FPS_textColor = new Color { r = 1f, g = 1f, b = 1f, a = 1f };
        debug.scrPath = Path.GetTempPath();

        menu.header = Label("Header", canvas);
        menu.aboutButtonTxt = Label("AboutButtonText", canvas);
        menu.exit_ButTxt = Label("ExitButtonText", canvas);
        menu.donatButtonText = Label("DonatButtonText", canvas);

        // Dialogs are built inactive with their children already inside, so they start hidden with
        // all their fields filled.
        menu.optionsDialog = Panel("OptionsDialog", canvas, Vector3.zero, false);
        Transform options = menu.optionsDialog.transform;
        menu.opt_headerTxt = Label("OptionsHeader", options);
        menu.videoDropdownHeader = Label("VideoDropdownHeader", options);
        menu.videoDropdown = Panel("VideoDropdown", options, Vector3.zero, true).AddComponent<Dropdown>();
        menu.videoDropdownLabel = menu.videoDropdown.captionText = Label("VideoDropdownLabel", menu.videoDropdown.transform);
        menu.audioSlider = Panel("AudioSlider", options, Vector3.zero, true).AddComponent<Slider>();

        menu.aboutDialog = Panel("AboutDialog", canvas, Vector3.zero, false);
        menu.aboutHeaderText = Label("AboutHeader", menu.aboutDialog.transform);
        menu.aboutText = Label("AboutText", menu.aboutDialog.transform);
        menu.oks = new[] { Label("OptionsOK", options), Label("AboutOK", menu.aboutDialog.transform) };

        Transform donation = Panel("DonationDialog", canvas, Vector3.zero, false).transform;
        menu.donatMessage = Label("DonatMessage", donation);
        menu.later = Label("Later", donation);

        // Both listeners drop the new value and only tell MainMenuButtons which control changed.
        menu.videoDropdown.onValueChanged.AddListener(value => menu.MainMenuButtons("video"));
        menu.audioSlider.onValueChanged.AddListener(value => menu.MainMenuButtons("audio"));
    }

    static void Board2D()
    {
        MainCamera(new Vector3(0f, 0f, -10f), 4.8f);
        Transform canvas = Canvas();
        GameObject scripts = new GameObject("Scripts");
        Scripts_for_2D manager = scripts.AddComponent<Scripts_for_2D>();
        scripts.AddComponent<ToastMessageScript>();
        UI_Elements ui = scripts.AddComponent<UI_Elements>();
        OnlineTools online = scripts.AddComponent<OnlineTools>();

        // As a child of the canvas, the board's local units are scaled by the canvas's 0.005.
        GameObject board = Panel("Board", canvas, Vector3.zero, true);
        PLAY_script_2D play = board.AddComponent<PLAY_script_2D>();
        play.moveSound = board.AddComponent<AudioSource>();
        manager.cells = new Transform[64];
        for (int i = 0; i < 64; i++)
        {
            // Cell i is file i/8 along x and rank i%8 along y, 90 units apart. Cell 0 is A1 at
            // (-315,-315), cell 12 is B5 at (-225,45) and cell 63 is H8 at (315,315).
            GameObject cell = Panel(Square(i), board.transform, new Vector3(-315f + 90f * (i / 8), -315f + 90f * (i % 8), 0f), true);
            cell.tag = "cells";
            cell.AddComponent<BoxCollider2D>().size = new Vector2(90f, 90f);
            manager.cells[i] = cell.transform;
        }
        // Pieces take the cells' local positions and share the board as parent, so each lands on
        // its cell.
        StartingPieces(board.transform, manager.cells, false);
        manager.prefabs_2D = Prefabs(false);
        manager.fiqurCoordinates = new Coordinates[64];
        play.selectionSquare = Marker("SelectionSquare", board.transform);
        play.fadeSquare = Marker("FadeSquare", board.transform);
        // It is named Table so the click command finds it; its local y of -600 becomes world y -3
        // under the canvas scale.
        GameObject table = Panel("Table", canvas, new Vector3(0f, -600f, 1f), true);
        table.tag = "table";
        table.AddComponent<BoxCollider2D>().size = new Vector2(1080f, 300f);

        // The inventory starts inactive. Both trays sit at the same spot inside it, and the _qara
        // tray is also switched off, so of the two only the _ag tray is active.
        GameObject inventory = Panel("Inventory", canvas, new Vector3(1000f, 560f, -5f), false);
        play.ag_inventory = Tray("AgInventory", inventory.transform, "_ag", Vector3.zero, false);
        play.qara_inventory = Tray("QaraInventory", inventory.transform, "_qara", Vector3.zero, false);
        play.qara_inventory.SetActive(false);
        manager.inventory = inventory.transform;

        // Each board passes its own start positions for the menu and history panels, and the
        // dropdown listeners call that board's manager's SlotNameFix.
        BoardUI parts = BoardPanels(canvas, ui, new Vector3(-1000f, 0f, -10f), new Vector3(0f, -2000f, -12f), manager.SlotNameFix);
        manager.menu = parts.menu.transform;
        manager.saveDialogue = parts.save;
        manager.loadDialogue = parts.load;
        manager.clearDialogue = parts.clear;
        manager.restartDialogue = parts.restart;
        manager.exitDialogue = parts.exit;
        manager.historyDialogue = parts.history;
        manager.saveDropdown = parts.saveDropdown;
        manager.loadDropdown = parts.loadDropdown;
        // One moves-list Text is shared by the manager, the play script and the online tools.
        manager.history = play.movesList = online.history = parts.movesList;
        manager.lovhe = play;
        play.counterTexts = parts.counters;
        play.script2d_instance = manager;
    }

    static void Board3D()
    {
        Camera camera = MainCamera(new Vector3(0f, 1.2f, 0f), 1f);
        // Pitched 90 degrees, the camera at height 1.2 looks straight down the y axis onto the
        // board, which is why clicks in scene 2 project with x and z.
        camera.transform.eulerAngles = new Vector3(90f, 0f, 0f);
        camera.fieldOfView = 26.5f;
        Camera_transform cameraSettings = camera.gameObject.AddComponent<Camera_transform>();
        Transform canvas = Canvas();
        GameObject scripts = new GameObject("Scripts");
        Scripts_for_3D manager = scripts.AddComponent<Scripts_for_3D>();
        scripts.AddComponent<ToastMessageScript>();
        UI_Elements ui = scripts.AddComponent<UI_Elements>();
        OnlineTools online = scripts.AddComponent<OnlineTools>();
        manager.mainCamera = camera;

        // Unlike the 2D board, the 3D board, table and inventory have no parent and use world
        // units.
        GameObject board = Panel("Board", null, Vector3.zero, true);
        PLAY_script_3D play = board.AddComponent<PLAY_script_3D>();
        play.moveSound = board.AddComponent<AudioSource>();
        manager.cells = new Transform[64];
        for (int i = 0; i < 64; i++)
        {
            // Cell i is file i/8 along x and rank i%8 along z, 0.125 apart, so the board spans one
            // unit centred on the origin. Cell 12 (B5) is at (-0.3125, 0, 0.0625).
            GameObject cell = Panel(Square(i), board.transform, new Vector3(-0.4375f + 0.125f * (i / 8), 0f, -0.4375f + 0.125f * (i % 8)), true);
            cell.tag = "cells";
            cell.AddComponent<BoxCollider>().size = new Vector3(0.125f, 0.01f, 0.125f);
            manager.cells[i] = cell.transform;
        }
        StartingPieces(board.transform, manager.cells, true);
        manager.prefabs_3D = Prefabs(true);
        manager.fiqurCoordinates = new Coordinates[64];
        play.selectionSquare = Marker("SelectionSquare", board.transform);
        play.fadeSquare = Marker("FadeSquare", board.transform);
        GameObject table = Panel("Table", null, new Vector3(0f, 0f, 0.75f), true);
        table.tag = "table";
        table.AddComponent<BoxCollider>().size = new Vector3(2f, 0.01f, 0.4f);

        manager.inventory = Panel("Inventory", null, new Vector3(0f, 0f, -0.65f), true);
        Tray("AgInventory", manager.inventory.transform, "_ag", Vector3.zero, true);
        // Both trays stay active here, with the _qara row 0.13 behind the _ag row, and they are
        // kept only as children of the inventory.
        Tray("QaraInventory", manager.inventory.transform, "_qara", new Vector3(0f, 0f, -0.13f), true);

        BoardUI parts = BoardPanels(canvas, ui, new Vector3(1000f, 0f, 0f), new Vector3(-1000f, 0f, 0f), manager.SlotNameFix);
        manager.menu = parts.menu;
        manager.saveDialogue = parts.save;
        manager.loadDialogue = parts.load;
        manager.clearDialogue = parts.clear;
        manager.restartDialogue = parts.restart;
        manager.exitDialogue = parts.exit;
        manager.historyDialogue = parts.history;
        manager.saveDropdown = parts.saveDropdown;
        manager.loadDropdown = parts.loadDropdown;
        manager.history = play.movesList = online.history = parts.movesList;
        manager.lovhe = play;
        play.counterTexts = parts.counters;
        play.script3d_instance = manager;

        manager.letters = Label("Letters", canvas, "A          B         C          D          E         F         G          H");
        manager.numbers = Label("Numbers", canvas, "8       7       6       5       4       3       2       1");
        ui.pinchMessage = Label("PinchMessage", canvas);
        manager.pinchMessage = ui.pinchMessage.gameObject;

        manager.camSetDialogue = Panel("CamSetDialog", canvas, new Vector3(0f, 800f, 0f), false);
        Transform camSet = manager.camSetDialogue.transform;
        ui.down = Label("Down", camSet);
        ui.up = Label("Up", camSet);
        ui.backward = Label("Backward", camSet);
        ui.forward = Label("Forward", camSet);
        ui.lookup = Label("LookUp", camSet);
        ui.lookdown = Label("LookDown", camSet);
        ui.narrow = Label("Narrow", camSet);
        ui.wide = Label("Wide", camSet);
        ui.ok_ButTxt = Label("CamOK", camSet);
        ui.camSetSave = Label("CamSave", camSet);
        ui.camSetBack = Label("CamCancel", camSet);
        // The limits are min and max pairs: slider i reads limits[2i] and limits[2i+1]. Sliders 0
        // and 1 range from -0.5 to 0.5, slider 2 from -30 to 30, and slider 3 uses the
        // Camera_transform field of view limits.
        float[] limits = { -0.5f, 0.5f, -0.5f, 0.5f, -30f, 30f, Camera_transform.fovMinLimit, Camera_transform.fovMaxLimit };
        cameraSettings.sliders = new Slider[4];
        for (int i = 0; i < 4; i++)
        {
            // A for loop's variable is shared by all iterations, so without this copy every
            // listener would see 4; id gives each listener its own slider index.
            int id = i;
            Slider slider = Panel("CamSlider" + i, camSet, Vector3.zero, true).AddComponent<Slider>();
            slider.minValue = limits[2 * i];
            slider.maxValue = limits[2 * i + 1];
            // The listener ignores the value and tells TransformCam which slider moved.
            slider.onValueChanged.AddListener(value => cameraSettings.TransformCam(id));
            cameraSettings.sliders[i] = slider;
        }
    }

    /// <summary>
    /// Carries what BoardPanels builds back to each board builder, which copies it into its own
    /// manager's fields.
    /// </summary>
    sealed class BoardUI
    {
        public GameObject menu, history, save, load, clear, restart, exit;
        public Dropdown saveDropdown, loadDropdown;
        public Text movesList;
        public Text[] counters = new Text[10];
    }

    // The in-game menu with its dialogues, the history panel and the capture counters.
    static BoardUI BoardPanels(Transform canvas, UI_Elements ui, Vector3 menuAt, Vector3 historyAt, UnityAction<string> slotNameFix)
    {
        // The menu starts inactive with the five dialogs inside it, each also inactive, so
        // activating the menu alone shows none of them.
        BoardUI parts = new BoardUI();
        parts.menu = Panel("Menu", canvas, menuAt, false);
        Transform menu = parts.menu.transform;
        parts.save = Panel("SaveDialogue", menu, Vector3.zero, false);
        parts.load = Panel("LoadDialogue", menu, Vector3.zero, false);
        parts.clear = Panel("ClearDialogue", menu, Vector3.zero, false);
        parts.restart = Panel("RestartDialogue", menu, Vector3.zero, false);
        parts.exit = Panel("ExitDialogue", menu, Vector3.zero, false);
        parts.saveDropdown = Panel("SaveDropdown", parts.save.transform, Vector3.zero, true).AddComponent<Dropdown>();
        parts.saveDropdown.captionText = Label("SaveDropdownLabel", parts.saveDropdown.transform);
        parts.saveDropdown.onValueChanged.AddListener(value => slotNameFix("save"));
        parts.loadDropdown = Panel("LoadDropdown", parts.load.transform, Vector3.zero, true).AddComponent<Dropdown>();
        parts.loadDropdown.captionText = Label("LoadDropdownLabel", parts.loadDropdown.transform);
        parts.loadDropdown.onValueChanged.AddListener(value => slotNameFix("load"));
        // Save comes first and load second in each of these pairs, so their indexes line up.
        ui.slotDropdowns = new[] { parts.saveDropdown, parts.loadDropdown };
        ui.dropdownLabels = new[] { parts.saveDropdown.captionText, parts.loadDropdown.captionText };
        ui.saveAsk = Label("SaveAsk", parts.save.transform);
        ui.loadAsk = Label("LoadAsk", parts.load.transform);
        ui.save = new[] { Label("SaveText", menu), Label("SaveButtonText", parts.save.transform) };
        ui.backButtons = new[] { Label("SaveBackText", parts.save.transform), Label("LoadBackText", parts.load.transform) };
        ui.load = Label("LoadText", menu);
        ui.restart = Label("RestartText", menu);
        ui.exit = Label("ExitText", menu);
        ui.mMenu = Label("MainMenuText", menu);
        ui.clear = Label("ClearText", menu);

        parts.history = Panel("History", canvas, historyAt, true);
        Transform scroll = Panel("HistoryScroll", parts.history.transform, Vector3.zero, true).AddComponent<ScrollRect>().transform;
        parts.movesList = Label("MovesList", scroll);
        for (int i = 0; i < 10; i++)
            parts.counters[i] = Label("Counter" + i, canvas, "0");
        return parts;
    }

    static void StartingPieces(Transform board, Transform[] cells, bool in3D)
    {
        // Cell file*8 + r is rank r+1 of that file: ranks 1 and 2 get the _ag pieces and ranks 7
        // and 8 the _qara ones. File 3 gives vezir_ag on D1 (cell 24) and vezir_qara on D8 (cell
        // 31).
        for (int file = 0; file < 8; file++)
        {
            Piece(backRank[file] + "_ag", board, cells[file * 8].localPosition, in3D);
            Piece("piyada_ag", board, cells[file * 8 + 1].localPosition, in3D);
            Piece("piyada_qara", board, cells[file * 8 + 6].localPosition, in3D);
            Piece(backRank[file] + "_qara", board, cells[file * 8 + 7].localPosition, in3D);
        }
    }

    // The twelve prefabs, kept under an inactive holder.
    static GameObject[] Prefabs(bool in3D)
    {
        // While the holder is inactive, the twelve pieces under it are not active in the
        // hierarchy, so their scripts get no Awake, Start or Update.
        GameObject holder = Panel("Prefabs", null, Vector3.zero, false);
        GameObject[] prefabs = new GameObject[12];
        for (int i = 0; i < 12; i++)
            prefabs[i] = Piece(pieceKinds[i % 6] + (i < 6 ? "_ag" : "_qara"), holder.transform, Vector3.zero, in3D);
        return prefabs;
    }

    // A row of six tray slots, one of each piece of a colour.
    static GameObject Tray(string name, Transform inventory, string colour, Vector3 at, bool in3D)
    {
        GameObject tray = Panel(name, inventory, at, true);
        for (int i = 0; i < 6; i++)
        {
            // Slots are spaced 100 units apart from -250 in 2D and 0.125 apart from -0.3125 in 3D,
            // so the six are centred on the tray.
            Vector3 slotAt = in3D ? new Vector3(-0.3125f + 0.125f * i, 0f, 0f) : new Vector3(-250f + 100f * i, 0f, 0f);
            // Tagging after Piece replaces fiqur with inv, which the click command uses to find
            // tray slots.
            Piece(pieceKinds[i] + colour, tray.transform, slotAt, in3D).tag = "inv";
        }
        return tray;
    }

    static GameObject Piece(string name, Transform parent, Vector3 at, bool in3D)
    {
        GameObject piece = Panel(name, parent, at, true);
        piece.tag = "fiqur";
        piece.layer = name.EndsWith("_ag") ? 8 : 9;
        piece.AddComponent<OnFiqurClick>();
        if (in3D)
        {
            BoxCollider box = piece.AddComponent<BoxCollider>();
            // A centre at 0.1 with a height of 0.2 puts the box's bottom at the piece's origin.
            box.center = new Vector3(0f, 0.1f, 0f);
            box.size = new Vector3(0.1f, 0.2f, 0.1f);
            // Pieces whose names start with at_ are turned 180 degrees about the vertical axis on
            // layer 9 and left at 0 on layer 8.
            if (name.StartsWith("at_")) piece.transform.eulerAngles = new Vector3(0f, piece.layer == 8 ? 0f : 180f, 0f);
        }
        else
            piece.AddComponent<BoxCollider2D>().size = new Vector2(90f, 90f);
        return piece;
    }

    /// <summary>
    /// The file letter comes from index/8 and the rank from index%8 + 1: 0 gives A1, 12 gives B5
    /// and 63 gives H8.
    /// </summary>
    static string Square(int index) => "ABCDEFGH"[index / 8].ToString() + (index % 8 + 1);

    static Camera MainCamera(Vector3 at, float orthographicSize)
    {
        GameObject cameraObject = Panel("Camera", null, at, true);
        // The MainCamera tag lets Camera.main, used by the click command, find this camera.
        cameraObject.tag = "MainCamera";
        Camera camera = cameraObject.AddComponent<Camera>();
        camera.orthographicSize = orthographicSize;
        return camera;
    }

    // The UI canvas: its small scale makes every panel slide take about a second.
    static Transform Canvas()
    {
        Transform canvas = Panel("Canvas", null, Vector3.zero, true).transform;
        // Children's local positions shrink by this factor in world space: the 2D table at y -600
        // sits at world y -3.
        canvas.localScale = new Vector3(0.005f, 0.005f, 0.005f);
        return canvas;
    }

    static Transform Marker(string name, Transform board)
    {
        Transform marker = Panel(name, board, Vector3.zero, true).transform;
        // This sets the world position, not the local one, so the canvas scale does not move the
        // marker from (0, 0, -1).
        marker.position = Vector3.back;
        return marker;
    }

    static GameObject Panel(string name, Transform parent, Vector3 at, bool active)
    {
        GameObject panel = new GameObject(name);
        panel.transform.SetParent(parent, false);
        panel.transform.localPosition = at;
        panel.SetActive(active);
        return panel;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Panel(name, parent, Vector3.zero, true).AddComponent<Text>();
        label.text = text;
        return label;
    }
}
