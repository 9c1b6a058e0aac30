/*
 * Drives the 3D board scene through text commands and checks moves, move history, inventory
 * placement, removal, undo, save slots, board flipping, camera settings, pinch zoom and the
 * sliding panels. Each test first gets GameTest's fresh start with cleared PlayerPrefs. This
 * constructor then presses main menu button 3, which MenuTests shows loading scene index 2, so
 * every test begins on a new 3D game. Each Run call returns only what its own commands printed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Board3DTests : GameTest
{
    /// <summary>
    /// Runs before every Fact, after GameTest's constructor has reset the prefs and started the
    /// engine.
    /// </summary>
    public Board3DTests() => Run("call MainMenu MainMenuButtons 3", "wait 0.2");

    [Fact]
    public void BoardJobsWorkIn3D()
    {
        // E4 takes on D5 as the third move, so the last history line ends with the ':' capture
        // mark and D5 then holds the capturing piece; Counter5 reads 1 afterwards.
        Run("click E2", "click E4", "click D7", "click D5", "click E4", "click D5", "wait 0.2");
        Assert.Equal("piyada_ag", PieceOn("D5"));
        Assert.Equal(new[] { "1. White Pawn   E2 - E4", "2. Black Pawn   D7 - D5", "3. White Pawn   E4 - D5:" }, HistoryLines());
        Assert.Equal("1", Label("Counter5"));

        // InvOpenClose opens the inventory; a piece picked there and dropped on E5 is expected to
        // face 180 degrees about y.
        Run("call Scripts InvOpenClose", "click at_qara", "click E5", "wait 0.2");
        Assert.Equal("at_qara", PieceOn("E5"));
        Assert.Equal(180f, PieceAt("E5").transform.eulerAngles.y);
        Run("call Scripts InvOpenClose");
        Assert.False(Find("Inventory").activeSelf);

        // Selecting the E5 piece and then clicking the table object takes it off the board, so a
        // DeleteFiqur call with nothing selected only prints its prompt.
        Run("click E5", "click table", "wait 0.2");
        Assert.Null(PieceOn("E5"));
        Assert.Contains("Select a figure to remove", Run("call Board DeleteFiqur"));

        Run("click E4");
        // E4 is empty after the capture, and clicking it still moves the fadeSquare marker there;
        // only z is compared, within AssertNear's 0.001 tolerance.
        AssertNear(Find("E4").transform.position.z, Script<PLAY_script_3D>("Board").fadeSquare.position.z);

        // Undo reverses the removal, so the inventory piece comes back on E5 still turned 180
        // degrees.
        Run("call Board Undo");
        Assert.Equal("at_qara", PieceOn("E5"));
        Assert.Equal(180f, PieceAt("E5").transform.eulerAngles.y);

        // SaveGame uses the save dropdown's starting choice, reported as slot 1, while load
        // dropdown value 4 points at a slot with nothing stored.
        Assert.Contains("Game Saved to Slot 1", Run("call Scripts SaveGame"));
        Assert.Contains("Slot is empty", Run("set LoadDropdown 4", "call Scripts LoadGame"));
    }

    [Fact]
    public void UndoAfterLoadLeavesTheLoadedGameAlone()
    {
        // The first save lands in slot 1 after E2-E4 alone. With SaveDropdown set to 1 the later
        // save goes to a different slot, because loading with the default choice restores the
        // one-move position, with D7 occupied and Counter5 back at 0.
        Run("click E2", "click E4", "wait 0.2", "call Scripts SaveGame", "click D7", "click D5", "wait 0.2", "click E4", "click D5", "wait 0.2");
        Run("set SaveDropdown 1", "call Scripts SaveGame");
        Assert.Contains("Game Loaded from Slot 1", Run("call Scripts LoadGame", "wait 0.1"));
        Assert.Equal("piyada_qara", PieceOn("D7"));
        Assert.Equal("0", Label("Counter5"));

        // Undo right after loading must not step back into the moves played before the load, so
        // the loaded position and its single history line stay as they were.
        Run("call Board Undo", "wait 0.1");
        Assert.Equal("piyada_qara", PieceOn("D7"));
        Assert.Equal("piyada_ag", PieceOn("E4"));
        Assert.Equal(new[] { "1. White Pawn   E2 - E4" }, HistoryLines());

        // Undo past an emptied board never brings back the cleared game.
        Run("call Board ClearTable true", "call Scripts InvOpenClose", "click vezir_ag", "click D4", "wait 0.2", "click D4", "call Board DeleteFiqur", "wait 0.2", "click vezir_ag", "click C3", "wait 0.2", "call Board Undo");
        // E4 held a pawn before ClearTable; the final Undo only reverts the C3 placement, so an
        // occupied E4 would mean older history leaked back.
        Assert.Null(PieceOn("E4"));
    }

    [Fact]
    public void FlipSwapsTheLabelsAndTurnsKnightsPlacedAfter()
    {
        // FlipLovhe reverses the letter and number rows, sets the static PLAY_script_3D.flipped
        // and turns the Board object 180 degrees about y.
        Run("call Scripts FlipLovhe");
        Assert.Equal("H          G         F          E          D         C         B          A", Label("Letters"));
        Assert.Equal("1       2       3       4       5       6       7       8", Label("Numbers"));
        Assert.True(PLAY_script_3D.flipped);
        Assert.Equal(180f, Find("Board").transform.eulerAngles.y);

        // A knight placed from the inventory while flipped is also expected at 180 degrees about
        // y.
        Run("call Scripts InvOpenClose", "click at_ag", "click E4", "wait 0.2");
        Assert.Equal(180f, PieceAt("E4").transform.eulerAngles.y);

        // A second flip restores the descending number row and clears the flag.
        Run("call Scripts FlipLovhe");
        Assert.Equal("8       7       6       5       4       3       2       1", Label("Numbers"));
        Assert.False(PLAY_script_3D.flipped);
    }

    [Fact]
    public void CameraSettingsMoveSaveCancelAndReset()
    {
        // TransformCam 11 applies slider values live. CamSlider0 adds to a base height of 1.2, so
        // 0.3 gives y 1.5, while CamSlider3 is used directly as the field of view.
        Transform camera = Find("Camera").transform;
        Slider height = Script<Slider>("CamSlider0"), zoom = Script<Slider>("CamSlider3");
        Run("call Camera TransformCam 11", "set CamSlider0 0.3", "set CamSlider3 40");
        AssertNear(1.5f, camera.position.y);
        Assert.Equal(40f, Script<Camera>("Camera").fieldOfView);

        // EndCamTransform false cancels the edit: the height returns to 1.2 and the sliders go
        // back to 0 and 26.5.
        Run("call Camera EndCamTransform false");
        AssertNear(1.2f, camera.position.y);
        Assert.Equal(0f, height.value);
        Assert.Equal(26.5f, zoom.value);

        // With true the value is kept: 1.2 + 0.2 = 1.4, and 0.2 is stored under posY.
        Run("call Camera TransformCam 11", "set CamSlider0 0.2", "call Camera EndCamTransform true");
        AssertNear(1.4f, camera.position.y);
        AssertNear(0.2f, PlayerPrefs.GetFloat("posY"));

        // TransformCam 10 resets both sliders and Camera_transform.posY to their defaults, even
        // after a saved change.
        Run("call Camera TransformCam 10");
        Assert.Equal(0f, height.value);
        Assert.Equal(26.5f, zoom.value);
        Assert.Equal(0f, Script<Camera_transform>("Camera").posY);
    }

    [Fact]
    public void PinchZoomsWithinLimitsAndTheHintShowsOnce()
    {
        Assert.True(Find("PinchMessage").activeSelf);
        Camera camera = Script<Camera>("Camera");
        // Each pinch changes the field of view and stores it under fov. 300 brings it to 20.5, a
        // second 300 stops at the lower limit 20, and -5000 stops at the upper limit 70.
        Run("pinch 300");
        AssertNear(20.5f, camera.fieldOfView);
        Assert.Equal(camera.fieldOfView, PlayerPrefs.GetFloat("fov"));
        Run("pinch 300");
        Assert.Equal(20f, camera.fieldOfView);
        Run("pinch -5000");
        Assert.Equal(70f, PlayerPrefs.GetFloat("fov"));

        // After GameRestart the hint stays hidden, and the stored fov of 70 is applied to the
        // reloaded camera.
        Run("call Scripts GameRestart", "wait 0.1");
        Assert.False(Find("PinchMessage").activeSelf);
        Assert.Equal(70f, Script<Camera>("Camera").fieldOfView);
    }

    [Fact]
    public void CameraPanelSlidesAndComesBeforeTheMenu()
    {
        GameObject camSet = Find("CamSetDialog");
        // AnimBools cam starts the camera panel's slide, and after the wait its local y is
        // expected at 0.
        Run("call CamSetDialog SetActive true", "call Scripts AnimBools cam", "wait 4.2");
        AssertNear(0f, camSet.transform.localPosition.y);

        // The Menu key closes the open camera panel instead of opening the menu, and Escape below
        // does the same.
        Run("key Menu", "wait 2.2");
        Assert.False(camSet.activeSelf);
        Assert.False(Find("Menu").activeSelf);

        Run("call CamSetDialog SetActive true", "call Scripts AnimBools cam", "wait 4.2", "key Escape", "wait 2.2");
        Assert.False(camSet.activeSelf);
        Assert.False(Find("Menu").activeSelf);

        // With no panel open, Escape slides the menu in to local x 0, and the Menu key then closes
        // it.
        Run("key Escape", "wait 1.5");
        AssertNear(0f, Find("Menu").transform.localPosition.x);
        Run("key Menu", "wait 1.5");
        Assert.False(Find("Menu").activeSelf);

        // The next Menu key opens the History panel, not the menu, and Escape closes it.
        Run("key Menu", "wait 1.5");
        AssertNear(0f, Find("History").transform.localPosition.x);
        Run("key Escape", "wait 1.5");
        Assert.False(Find("History").activeSelf);
    }
}
