/*
 * Fills the static text fields of langSwitcher with English strings for menus, buttons, toasts,
 * quality options and piece names. langSwitcher.LangSwitch calls Switch for the stored value "Eng"
 * and also for any unrecognised value, so these strings are the fallback set. Screens such as
 * MainMenu read the fields afterward and copy them into their Text components.
 */
using UnityEngine;

public class English  {

    /// <summary>
    /// Static and stateless apart from the fields it writes; it reads only the two slot ID fields.
    /// Any field it does not assign keeps its earlier value, and aboutHeaderText is built by
    /// LangSwitch once this returns.
    /// </summary>
    public static void Switch()
    {
        langSwitcher.board2d = "2D Board";
        langSwitcher.board_3d = "3D Board";
        langSwitcher.options = "Settings";
        langSwitcher.about = "About";
        langSwitcher.ok = "OK";
        langSwitcher.videoDropdownHeader = "Visual Quality";
        langSwitcher.mMenu = "Main Menu";
        // The size tag is Unity rich text, and MainMenu appends two line breaks and a name after
        // this string for the about dialog.
        langSwitcher.authorDetails = "<size=65>Programming\nand Design</size>";
        langSwitcher.versionTr = "Version: ";
        langSwitcher.gameName = "Chess Board";
        langSwitcher.mainMenuHeader = "CHESS\n<size=85>Board</size>";
        langSwitcher.switcher3D ="<b>3D</b>\n<size=17>VIEW</size>";
        langSwitcher.switcher2D = "<b>2D</b>\n<size=17>VIEW</size>";
        langSwitcher.continueGame = "Resume";
        langSwitcher.save = "Save";
        langSwitcher.load = "Load";
        langSwitcher.clear = "Clear Board";
        langSwitcher.restartGame = "Restart";
        langSwitcher.exit = "Exit";
        langSwitcher.cancel = "Cancel";
        langSwitcher.later = "Later...";
        langSwitcher.saveAsk = "Choose Slot and Save";
        langSwitcher.loadAsk = "Choose Slot and Load";
        langSwitcher.down = "Down";
        langSwitcher.up = "Up";
        langSwitcher.back = "Back";
        langSwitcher.forward = "Forward";
        langSwitcher.lookup = "Look Up";
        langSwitcher.lookdown = "Look Down";
        langSwitcher.narrow = "Narrow\nScreen";
        langSwitcher.wide = "Wide\nScreen";
        // The slot number is joined here, when Switch runs. A null ID contributes nothing, and
        // changing saveSlotID_forToast later does not alter this string until Switch runs again.
        langSwitcher.savedToast = "Game Saved to Slot " + langSwitcher.saveSlotID_forToast;
        langSwitcher.loadedToast = "Game Loaded from Slot " + langSwitcher.loadSlotID_forToast;
        langSwitcher.slotIsEmpty = "Slot is empty";
        langSwitcher.nothingToDelete = "Select a figure to remove";
        langSwitcher.sharePosMessage = "Pieces list with positions:\n";
        langSwitcher.boardIsEmpty = "Board is empty";
        langSwitcher.pinchMessage = "You can scale the board with two fingers or fine-tune the camera from the menu";
        langSwitcher.donatMessage = "Thank You for noticing\nthis notice :)\n\nIf this application was useful for You, then support the developer by making a small payment.";
        langSwitcher.donatButtonText = "Notice";
        langSwitcher.donated = "Thank\nYou!";
        langSwitcher.low = "Low";
        langSwitcher.average = "Medium";
        langSwitcher.normal = "High";
        // No trailing space here, so anything appended follows the word directly.
        langSwitcher.slot = "Slot";
        langSwitcher.movesList = "    Moves List\n";
        // Each piece name ends in a space, so text appended after it stays separated.
        langSwitcher.ag_shah= "White King ";
        langSwitcher.ag_vezir= "White Queen ";
        langSwitcher.ag_top= "White Rook ";
        langSwitcher.ag_fil= "White Bishop ";
        langSwitcher.ag_at= "White Knight ";
        langSwitcher.ag_piyada= "White Pawn ";
        langSwitcher.qara_shah= "Black King ";
        langSwitcher.qara_vezir= "Black Queen ";
        langSwitcher.qara_top= "Black Rook ";
        langSwitcher.qara_fil= "Black Bishop ";
        langSwitcher.qara_at= "Black Knight ";
        langSwitcher.qara_piyada= "Black Pawn ";





    }
}
