/*
 * Fills the static text fields of langSwitcher with Azerbaijani strings for menu labels, buttons,
 * toasts, dropdown options and piece names. langSwitcher.LangSwitch calls Switch when the stored
 * "language" value is "Aze". MainMenu and other screens then copy these fields into their Text
 * elements, so the new strings appear only after that UI is refreshed.
 */
using UnityEngine;

public static class Azeri
{

    /// <summary>
    /// Only assigns fields, and reads no field except the two slot ID fields, so calling it twice
    /// gives the same result. Fields it does not set, such as aboutHeaderText, keep their previous
    /// values; LangSwitch builds aboutHeaderText after this returns.
    /// </summary>
    public static void Switch()
    {
        langSwitcher.board2d = "2D Lövhə";
        langSwitcher.board_3d = "3D Lövhə";
        langSwitcher.options = "Tənzimləmələr";
        langSwitcher.about = "Oyun haqda";
        langSwitcher.ok = "Oldu";
        langSwitcher.videoDropdownHeader = "Görüntü Keyfiyyəti";
        langSwitcher.mMenu = "Baş Menyu";
        // Size and bold tags are Unity rich text markup, and each \n splits a label over two
        // lines, so the Text components showing these strings need rich text turned on or the tags
        // show as plain text.
        langSwitcher.authorDetails = "<size=65>Proqramlaşdırma\nvə Dizayn</size>";
        langSwitcher.versionTr = "Versiya: ";
        langSwitcher.gameName = "Şahmat Lövhəsi";
        langSwitcher.mainMenuHeader = "ŞAHMAT\n<size=85>Lövhəsi</size>";
        langSwitcher.switcher3D ="<b>3D</b>\n<size=17>GÖRÜNTÜ</size>";
        langSwitcher.switcher2D = "<b>2D</b>\n<size=17>GÖRÜNTÜ</size>";
        langSwitcher.continueGame = "Davam etmək";
        langSwitcher.save = "Yaddaşa\nvermək";
        langSwitcher.load = "Yaddaşdan\nyükləmək";
        langSwitcher.clear = "Lövhəni\ntəmizləmək";
        langSwitcher.restartGame = "Yenidən\nDüzmək";
        langSwitcher.exit = "Çıxış";
        langSwitcher.cancel = "Geri qayıtmaq";
        langSwitcher.later = "Sonra...";
        langSwitcher.saveAsk = "Slot seçib Yaddaşa ver düyməsinə basın";
        langSwitcher.loadAsk = "Slot seçib Yüklə düyməsinə basın";
        langSwitcher.down = "Aşağı";
        langSwitcher.up = "Yuxarı";
        langSwitcher.back = "Geriyə";
        langSwitcher.forward = "İrəli";
        langSwitcher.lookup = "Yuxarı\nbaxmaq";
        langSwitcher.lookdown = "Aşağı\nbaxmaq";
        langSwitcher.narrow = "Dar\nekran";
        langSwitcher.wide = "Geniş\nekran";
        // The slot ID is joined into the string at the moment Switch runs: a null ID adds nothing,
        // and later changes to saveSlotID_forToast leave this text unchanged until Switch runs
        // again.
        langSwitcher.savedToast = "Oyun " + langSwitcher.saveSlotID_forToast + " nömrəli Slota Yaddaşa verildi";
        langSwitcher.loadedToast = "Oyun " + langSwitcher.loadSlotID_forToast + " nömrəli Slotdan Yükləndi";
        langSwitcher.slotIsEmpty = "Slot boşdur";
        langSwitcher.pinchMessage = "Lövhənin ölçüsünü 2 barmaqla dəyişmək olar. Həmçinin kameranı menyudan tam tənzimləmək olar";
        langSwitcher.nothingToDelete = "Pozulmaq üçün fiqur seçilməyib";
        langSwitcher.sharePosMessage = "Fiqurların adları və onların mövqeləri:\n";
        langSwitcher.boardIsEmpty = "Lövhə boşdur";
        langSwitcher.donatMessage = "Qeydə diqqət etdiyiniz üçün\nçox şadam)\n\n Əgər proqram Sizin üçün faydalı oldusa, kiçik bir miqdarda ödəniş etməklə müəllifi dəstəkləyin.";
        langSwitcher.donatButtonText = "Qeyd";
        langSwitcher.donated = "Təşəkkür\nedirəm!";
        langSwitcher.low = "Aşağı";
        langSwitcher.average = "Orta";
        langSwitcher.normal = "Yüksək";
        // This value ends in a space, so text appended to it stays separated from the word.
        langSwitcher.slot = "Slot ";
        langSwitcher.movesList = "    Gedişlərin siyahısı\n";
        langSwitcher.ag_shah= "Ağ Şah ";
        langSwitcher.ag_vezir= "Ağ Vəzir ";
        langSwitcher.ag_top= "Ağ Top ";
        langSwitcher.ag_fil= "Ağ Fil ";
        langSwitcher.ag_at= "Ağ At ";
        langSwitcher.ag_piyada= "Ağ Piyada ";
        langSwitcher.qara_shah= "Qara Şah ";
        langSwitcher.qara_vezir= "Qara Vəzir ";
        langSwitcher.qara_top= "Qara Top ";
        langSwitcher.qara_fil= "Qara Fil ";
        langSwitcher.qara_at= "Qara At ";
        langSwitcher.qara_piyada= "Qara Piyada ";




    }
}
