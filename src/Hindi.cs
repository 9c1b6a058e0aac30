/*
 * Fills the static text fields of langSwitcher with Hindi strings for menu labels, buttons,
 * toasts, quality options and piece names. langSwitcher.LangSwitch calls Switch when the stored
 * "language" value is "Hin". The UI scripts read these fields only when they refresh, for example
 * MainMenu during its setLang handling.
 */
using UnityEngine;

public class Hindi {

    /// <summary>
    /// Writes fields without reading any of them except the two slot ID fields, so repeated calls
    /// leave the same state. aboutHeaderText is not set here; LangSwitch composes it from gameName
    /// and versionTr after this call.
    /// </summary>
    public static void Switch()
    {
        langSwitcher.board2d = "2डी-बोर्ड";
        langSwitcher.board_3d = "3डी-बोर्ड";
        langSwitcher.options = "सेटिंग्स";
        langSwitcher.about = "खेल के बारे में";
        langSwitcher.ok = "ठीक";
        langSwitcher.videoDropdownHeader = "दृश्य गुणवत्ता";
        langSwitcher.mMenu = "मुख्य मेनू";
        // Unlike the other language sets, this value has no \n, so the about text keeps the whole
        // phrase on one line inside the size tag.
        langSwitcher.authorDetails = "<size=65>प्रोग्रामिंग और डिजाइन</size>";
        langSwitcher.versionTr = "संस्करण: ";
        langSwitcher.gameName = "शतरंज बोर्ड";
        langSwitcher.mainMenuHeader = "शतरंज\n<size=85>बोर्ड</size>";
        langSwitcher.switcher3D ="<b>3डी</b>\n<size=17>व्यू</size>";
        langSwitcher.switcher2D = "<b>2डी</b>\n<size=17>व्यू</size>";
        langSwitcher.continueGame = "बायोडाटा";
        langSwitcher.save = "बचाना";
        langSwitcher.load = "भार";
        langSwitcher.clear = "बोर्ड साफ़ करें";
        langSwitcher.restartGame = "रीसेट";
        langSwitcher.exit = "निकास";
        langSwitcher.cancel = "रद्द करें";
        langSwitcher.later = "बाद में";
        langSwitcher.saveAsk = "स्लॉट चुनें और सहेजें";
        langSwitcher.loadAsk = "स्लॉट और लोड चुनें";
        langSwitcher.down = "नीचे";
        langSwitcher.up = "ऊपर";
        langSwitcher.back = "पिछड़ा";
        langSwitcher.forward = "आगे";
        langSwitcher.lookup = "ऊपर\nदेखो";
        langSwitcher.lookdown = "नीचे\nदेखो";
        langSwitcher.narrow = "संकीर्ण\nस्क्रीन";
        langSwitcher.wide = "वाइड\nस्क्रीन";
        // The slot ID is inserted when Switch runs; a null ID yields an empty gap, and later
        // updates to saveSlotID_forToast are not reflected until Switch is called again.
        langSwitcher.savedToast = "गेम स्लॉट "+langSwitcher.saveSlotID_forToast+" में सहेजा गया";
        langSwitcher.loadedToast = "खेल स्लॉट "+langSwitcher.loadSlotID_forToast+" से भरा हुआ";
        langSwitcher.slotIsEmpty = "लिए स्लॉट अभी भी खाली है";
        langSwitcher.nothingToDelete = "निकालने के लिए एक चयन करें";
        langSwitcher.sharePosMessage = "पदों के साथ आंकड़ों की सूची:\n";
        langSwitcher.boardIsEmpty = "बोर्ड खाली है";
        langSwitcher.pinchMessage = "आप बोर्ड से दो उंगलियों के साथ स्केल कर सकते हैं या मेनू से कैमरा ठीक-ठीक कर सकते हैं";
        langSwitcher.donatMessage = "यदि एप्लिकेशन आपके लिए उपयोगी था, तो छोटा भुगतान करके डेवलपर का समर्थन करें।.";
        langSwitcher.donatButtonText = "नोटिस";
        langSwitcher.donated = "धन्यवाद!";
        langSwitcher.low = "निचला";
        langSwitcher.average = "मध्यम";
        langSwitcher.normal = "उच्च";
        langSwitcher.slot = "स्लॉट";
        langSwitcher.movesList = "    चालें सूची\n";

        // Piece names end with a space so any text appended after them stays separated.
        langSwitcher.ag_shah= "व्हाइट किंग ";
        langSwitcher.ag_vezir= "सफेद रानी ";
        langSwitcher.ag_top= "सफेद हुक ";
        langSwitcher.ag_fil= "व्हाइट बिशप ";
        langSwitcher.ag_at= "व्हाइट नाइटt ";
        langSwitcher.ag_piyada= "सफेद प्यादा ";
        langSwitcher.qara_shah= "काला राजा ";
        langSwitcher.qara_vezir= "काली रानी ";
        langSwitcher.qara_top= "काला किश्ती ";
        langSwitcher.qara_fil= "ब्लैक बिशप ";
        langSwitcher.qara_at= "ब्लैक नाइट ";
        langSwitcher.qara_piyada= "काले प्यादा ";
    }
}
