/*
 * Drives a chess board scene through text commands given to Run: taps on squares, pieces and tray
 * slots, timed waits, method calls on named objects, dropdown settings and key presses. Each test
 * then checks the pieces, the move history, the capture counters, the stored settings and the text
 * that Run returns. Each test starts from the constructor's full position of 32 pieces. SceneIndex
 * reads 0 for the menu, 1 for this board and 2 for the board reached by SwitchTo3D.
 */
using UnityEngine;
using Xunit;

public class Board2DTests : GameTest
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test begins on a board freshly opened
    /// through the menu's button 2.
    /// </summary>
    public Board2DTests() => Run("call MainMenu MainMenuButtons 2", "wait 0.2");

    [Fact]
    public void MoveWritesTheSquareTheHistoryAndASnapshot()
    {
        // One tap picks the E2 piece and the next moves it. undoCounter is 1 on a fresh board, so
        // this single move makes it 2, and the snapshot key ends in that 2.
        Run("click E2", "click E4", "wait 0.2");
        Assert.Equal("piyada_ag", PieceOn("E4"));
        Assert.Null(PieceOn("E2"));
        Assert.Equal(new[] { "1. White Pawn   E2 - E4" }, HistoryLines());
        Assert.Equal(1, Script<AudioSource>("Board").playCount);
        Assert.Equal(2, Scripts_for_2D.undoCounter);
        Assert.Contains("E2 - E4", PlayerPrefs.GetString("historyTempundo2"));
    }

    [Fact]
    public void CaptureRemovesTheVictimAndCountsIt()
    {
        // White takes on D5, leaving 32 - 1 = 31 pieces. The third history line ends in the colon
        // that marks a capture, and only Counter5 rises, from 0 to 1.
        Run("click E2", "click E4", "click D7", "click D5", "click E4", "click D5", "wait 0.2");
        Assert.Equal("piyada_ag", PieceOn("D5"));
        Assert.Equal(31, Pieces().Length);
        Assert.Equal("3. White Pawn   E4 - D5:", HistoryLines()[2]);
        Assert.Equal("1", Label("Counter5"));
        Assert.Equal("0", Label("Counter0"));
    }

    [Fact]
    public void CapturedKingIsLoggedButNotCounted()
    {
        // D1 to E8 crosses occupied squares, so taps are applied without chess rules. The colon
        // still marks the capture, yet none of Counter0 to Counter9 leaves 0.
        Run("click D1", "click E8", "wait 0.2");
        Assert.Equal("vezir_ag", PieceOn("E8"));
        Assert.Equal(new[] { "1. White Queen   D1 - E8:" }, HistoryLines());
        for (int i = 0; i < 10; i++)
            Assert.Equal("0", Label("Counter" + i));
    }

    [Fact]
    public void SelectionFollowsTheLastPieceAndASecondTapDropsIt()
    {
        // D2 tapped after E2 takes over the selection, so the D2 pawn goes to D4 and E2 stays.
        // Below, tapping E2 twice drops it, and E4 stays empty.
        Run("click E2", "click D2", "click D4");
        Assert.Equal("piyada_ag", PieceOn("D4"));
        Assert.Equal("piyada_ag", PieceOn("E2"));

        Run("click E2", "click E2", "click E4");
        Assert.Equal("piyada_ag", PieceOn("E2"));
        Assert.Null(PieceOn("E4"));
    }

    [Fact]
    public void TrayPlacesNewPiecesSwitchesColourAndCancels()
    {
        Run("call Inventory SetActive true", "call Scripts AnimBools inv", "wait 1.5");
        // The tray slides in over 1.5 seconds to x = 0, and a piece taken from slot vezir_ag adds
        // a 33rd piece on E4.
        AssertNear(0f, Find("Inventory").transform.localPosition.x);

        Run("click vezir_ag", "click E4", "wait 0.2");
        Assert.Equal("vezir_ag", PieceOn("E4"));
        Assert.Equal(33, Pieces().Length);

        Run("call Board SwitchInventoryColor", "click at_qara", "click table", "click E5");
        // After the colour switch, tapping the table while slot at_qara is picked clears
        // takenFromInv_Bool, so the E5 tap places nothing.
        Assert.False(Script<PLAY_script_2D>("Board").takenFromInv_Bool);
        Assert.Null(PieceOn("E5"));

        // A piece tapped while a slot is picked takes the selection.
        Run("click at_qara", "click D7", "click D5");
        Assert.Equal("piyada_qara", PieceOn("D5"));

        Run("call Scripts AnimBools inv", "wait 1.5");
        Assert.False(Find("Inventory").activeSelf);
    }

    [Fact]
    public void DeleteRemovesTheSelectedPieceOrAsksForOne()
    {
        Run("click E2", "click table", "click D7", "call Board DeleteFiqur");
        // This sequence leaves both E2 and D7 empty, 32 - 2 = 30. With nothing selected, a second
        // DeleteFiqur only prints its prompt.
        Assert.Null(PieceOn("E2"));
        Assert.Null(PieceOn("D7"));
        Assert.Equal(30, Pieces().Length);

        Assert.Contains("Select a figure to remove", Run("call Board DeleteFiqur"));
        Assert.Equal(30, Pieces().Length);
    }

    [Fact]
    public void EmptySquareTappedWithNothingSelectedBlinks()
    {
        Run("click E4");
        Transform fade = Script<PLAY_script_2D>("Board").fadeSquare;
        // The fade square jumps to E4's y at once. After 0.5 seconds its z reads -1, and no piece
        // is added or removed.
        AssertNear(Find("E4").transform.position.y, fade.position.y);
        Run("wait 0.5");
        AssertNear(-1f, fade.position.z);
        Assert.Equal(32, Pieces().Length);
    }

    [Fact]
    public void UndoStepsBackOneSnapshotNeverBelowTheFirst()
    {
        Run("click E2", "click E4", "wait 0.2", "click D7", "click D5", "wait 0.2", "call Board Undo");
        // After two moves, one Undo brings back the D7 pawn, keeps the E4 pawn and drops the
        // second history line.
        Assert.Equal("piyada_qara", PieceOn("D7"));
        Assert.Equal("piyada_ag", PieceOn("E4"));
        Assert.Equal(new[] { "1. White Pawn   E2 - E4" }, HistoryLines());

        // A new game from the menu starts its own undo chain.
        Run("call Scripts MainMenu", "call MainMenu MainMenuButtons 2", "wait 0.2", "call Board Undo", "wait 0.2");
        // Undo on the first snapshot of a new game changes nothing and leaves undoCounter at 1.
        Assert.Equal("piyada_ag", PieceOn("E2"));
        Assert.Equal(32, Pieces().Length);
        Assert.Empty(HistoryLines());
        Assert.Equal(1, Scripts_for_2D.undoCounter);

        // Undo past an emptied board never brings back the cleared game.
        Run("call Board ClearTable true", "call Inventory SetActive true", "click vezir_ag", "click D4", "wait 0.2", "click D4", "call Board DeleteFiqur", "wait 0.2", "click vezir_ag", "click C3", "wait 0.2", "call Board Undo");
        // E4 held a pawn only in the game played before the menu call, so an empty E4 shows that
        // Undo did not reach that game's snapshots.
        Assert.Null(PieceOn("E4"));
    }

    [Fact]
    public void ClearRestartMainMenuAndQuit()
    {
        Run("click E2", "click E4", "call Board ClearTable true");
        Assert.Empty(Pieces());
        Assert.Empty(HistoryLines());

        Run("call Scripts GameRestart", "wait 0.2");
        // ClearTable true removes every piece and the history, and GameRestart then reloads scene
        // 1 in its starting position.
        Assert.Equal(1, SceneIndex);
        Assert.Equal("piyada_ag", PieceOn("E2"));

        Run("call Scripts MainMenu");
        Assert.Equal(0, SceneIndex);

        Run("call MainMenu MainMenuButtons 2", "wait 0.2", "call Scripts SwitchTo3D", "wait 0.1", "call Scripts AppQuit");
        Assert.True(Engine.quit);
        // GetInt gives 0 for a missing key too, so either a removed key or a zeroed key passes
        // here.
        Assert.Equal(0, PlayerPrefs.GetInt("savedPiecesCountswitch"));
    }

    [Fact]
    public void SaveAndLoadBringBackBoardHistoryAndCounters()
    {
        Run("click E2", "click E4", "click D7", "click D5", "click E4", "click D5", "wait 0.2");
        // Dropdown index 1 is reported as Slot 2, one more than the index.
        Assert.Contains("Game Saved to Slot 2", Run("set SaveDropdown 1", "call Scripts SaveGame"));

        Run("call Scripts GameRestart", "wait 0.2", "call Scripts SaveGame");
        Assert.Equal("0", Label("Counter5"));
        // Loading from index 1 restores the 31 pieces, the third history line and Counter5 = 1,
        // which the restart had set back to 0.
        Assert.Contains("Game Loaded from Slot 2", Run("set LoadDropdown 1", "call Scripts LoadGame", "wait 0.1"));
        Assert.Equal(31, Pieces().Length);
        Assert.Equal("piyada_ag", PieceOn("D5"));
        Assert.Equal("3. White Pawn   E4 - D5:", HistoryLines()[2]);
        Assert.Equal("1", Label("Counter5"));
    }

    [Fact]
    public void EmptyBoardAndEmptySlotAreRefused()
    {
        Assert.Contains("Slot is empty", Run("set LoadDropdown 4", "call Scripts LoadGame"));
        // A load from index 4 is refused as empty, and the board keeps its 32 pieces.
        Assert.Equal(32, Pieces().Length);

        Run("call Board ClearTable true", "wait 0.1");
        Assert.Contains("Board is empty", Run("call Scripts SaveGame"));
        Assert.False(PlayerPrefs.HasKey("savedPiecesCount"));
    }

    [Fact]
    public void SwitchingTo3DAndBackKeepsBoardHistoryCountersAndUndo()
    {
        Run("click E2", "click E4", "wait 0.2", "click D7", "click D5", "wait 0.2", "click E4", "click D5", "wait 0.2", "call Scripts SwitchTo3D", "wait 0.2");
        // The switch carries the position, the three history lines and Counter5 = 1 over to scene
        // 2.
        Assert.Equal(2, SceneIndex);
        Assert.Equal("piyada_ag", PieceOn("D5"));
        Assert.Equal(31, Pieces().Length);
        Assert.Equal(3, HistoryLines().Length);
        Assert.Equal("1", Label("Counter5"));

        Run("click G8", "click F6", "wait 0.2", "call Scripts SwitchTo2D", "wait 0.2");
        Assert.Equal(1, SceneIndex);
        Assert.Equal("at_qara", PieceOn("F6"));
        Assert.Equal("4. Black Knight   G8 - F6", HistoryLines()[3]);

        Run("call Board Undo", "call Board Undo");
        // Two undos cross the switch: first G8 to F6, then the E4 to D5 capture, which returns
        // Counter5 to 0.
        Assert.Equal("piyada_ag", PieceOn("E4"));
        Assert.Equal("piyada_qara", PieceOn("D5"));
        Assert.Equal("at_qara", PieceOn("G8"));
        Assert.Equal("0", Label("Counter5"));

        // Entered from the menu, not through a switch, each board starts a new undo chain.
        Run("call Scripts SwitchTo3D", "wait 0.2", "call Scripts MainMenu", "call MainMenu MainMenuButtons 2", "wait 0.2", "call Board Undo");
        // With no earlier snapshot in the new chain, Undo leaves the E2 pawn in place, here after
        // button 2 and below after button 3.
        Assert.Equal("piyada_ag", PieceOn("E2"));
        Run("call Scripts MainMenu", "call MainMenu MainMenuButtons 3", "wait 0.2", "call Board Undo");
        Assert.Equal("piyada_ag", PieceOn("E2"));

        // An empty board leaves no switch behind for the next board to restore.
        Run("call Board ClearTable true", "call Scripts InvOpenClose", "click vezir_ag", "click D4", "wait 0.2", "click D4", "call Board DeleteFiqur", "wait 0.2");
        // The board is empty when SwitchTo2D runs, so the board later opened from the menu still
        // starts from the full position.
        Run("call Scripts SwitchTo2D", "wait 0.2", "call Scripts MainMenu", "call MainMenu MainMenuButtons 2", "wait 0.2", "call Board Undo");
        Assert.Equal("piyada_ag", PieceOn("E2"));
        Run("call Board ClearTable true", "call Inventory SetActive true", "click vezir_ag", "click D4", "wait 0.2", "click D4", "call Board DeleteFiqur", "wait 0.2");
        Run("call Scripts SwitchTo3D", "wait 0.2", "call Scripts MainMenu", "call MainMenu MainMenuButtons 3", "wait 0.2", "call Board Undo");
        Assert.Equal("piyada_ag", PieceOn("E2"));
    }

    [Fact]
    public void SharingLogsThePositionOrSendsIntentsOnAndroid()
    {
        string printed = Run("click E2", "click E4", "wait 0.2", "call Scripts SharePosition");
        // Off Android, SharePosition prints one line per piece, such as White Pawn followed by two
        // spaces and E4, and SendMoveHistory prints nothing.
        Assert.StartsWith("Pieces list with positions:\n", printed);
        Assert.Contains("\nWhite Pawn  E4\n", printed);
        Assert.Equal("", Run("call Scripts SendMoveHistory"));

        System.Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
        // With UNITY_PLATFORM set to Android, both commands print intent calls instead. The
        // position list goes in EXTRA_TEXT, and the history goes under the subject Chess Board
        // position.
        printed = Run("call Scripts SharePosition");
        Assert.Contains("android.content.Intent.putExtra(EXTRA_TEXT, Pieces list with positions:", printed);
        Assert.Contains("currentActivity.startActivity(android.content.Intent)", printed);
        printed = Run("call Scripts SendMoveHistory");
        Assert.Contains("android.content.Intent.putExtra(EXTRA_SUBJECT, Chess Board position)", printed);
        Assert.Contains("1. White Pawn   E2 - E4)", printed);
    }

    [Fact]
    public void FlipTurnsTheBoardAndKeepsThePiecesUpright()
    {
        Run("call Scripts FlipLovhe");
        // One flip turns the board and the first object tagged fiqur to 180 degrees. Wrap maps 360
        // to 0, so the second flip reads 0 whether it adds 180 or sets 0.
        Assert.Equal(180f, Find("Board").transform.eulerAngles.z);
        Assert.Equal(180f, GameObject.FindGameObjectsWithTag("fiqur")[0].transform.eulerAngles.z);
        Run("call Scripts FlipLovhe");
        Assert.Equal(0f, Find("Board").transform.eulerAngles.z);
    }

    [Fact]
    public void PanelsSlideAndEscapeClosesDialoguesFirst()
    {
        Transform menu = Find("Menu").transform, history = Find("History").transform;
        Run("key Escape", "wait 1.2");
        // Escape opens the menu, which has slid to x = 0 by the end of the 1.2 second wait.
        Assert.True(menu.gameObject.activeSelf);
        AssertNear(0f, menu.localPosition.x);

        Run("call SaveDialogue SetActive true", "key Escape");
        // With the save dialogue open, Escape closes only the dialogue and leaves the menu open.
        // The next Escape closes the menu.
        Assert.False(Find("SaveDialogue").activeSelf);
        Assert.True(menu.gameObject.activeSelf);
        Run("key Escape", "wait 1.2");
        Assert.False(menu.gameObject.activeSelf);

        Run("key Menu", "wait 1.2");
        // The Menu key opens the history panel scrolled to normalized position 0, its bottom. One
        // Escape then closes it and leaves the menu closed.
        AssertNear(0f, history.localPosition.y);
        Assert.Equal(0f, history.GetComponentInChildren<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition);
        Run("key Escape", "wait 1.2");
        Assert.False(history.gameObject.activeSelf);
        Assert.False(menu.gameObject.activeSelf);
    }

    [Fact]
    public void AndroidTapsActAsClicks()
    {
        System.Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
        // With UNITY_PLATFORM set to Android, taps still move pieces after a restart and on the
        // board reached by SwitchTo3D.
        Run("call Scripts GameRestart", "wait 0.2", "click E2", "click E4");
        Assert.Equal("piyada_ag", PieceOn("E4"));

        Run("call Scripts SwitchTo3D", "wait 0.2", "click D7", "click D5");
        Assert.Equal("piyada_qara", PieceOn("D5"));
        // Nothing is selected after the move to D5, so the removal prompt goes out as an Android
        // toast, run on the UI thread with length 0.
        string printed = Run("call Board DeleteFiqur");
        Assert.Contains("currentActivity.runOnUiThread(runnable)", printed);
        Assert.Contains("android.widget.Toast.makeText(currentActivity, Select a figure to remove, 0)", printed);
        Assert.Contains("android.widget.Toast.show()", printed);
    }
}
