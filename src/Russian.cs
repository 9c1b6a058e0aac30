/*
 * Fills the static text fields of langSwitcher with Russian strings for menu labels, buttons,
 * toasts, quality options and piece names. langSwitcher.LangSwitch calls Switch when the stored
 * "language" value is "Rus". Screens copy these fields into their Text components only when they
 * refresh, as MainMenu does in its setLang case.
 */
using UnityEngine;

public class Russian {

    /// <summary>
    /// Only assigns fields; the one thing it reads is the two slot ID fields, so the result depends
    /// on those and on nothing else. The order of assignments has no effect, and aboutHeaderText is
    /// left for LangSwitch to compose.
    /// </summary>
    public static void Switch()
    {
        langSwitcher.board2d = "2D Доска";
        langSwitcher.board_3d = "3D Доска";
        langSwitcher.options = "Настройки";
        langSwitcher.about = "Об игре";
        langSwitcher.ok = "Хорошо";
        langSwitcher.videoDropdownHeader = "Визуальное Качество";
        langSwitcher.mMenu = "Главное Меню";
        langSwitcher.authorDetails = "<size=65>Програмирование\nи Дизайн</size>";
        langSwitcher.versionTr = "Версия: ";
        langSwitcher.gameName = "Шахматная Доска";
        langSwitcher.mainMenuHeader = "ШАХМАТНАЯ\n<size=85>Доска</size>";
        // Its position in the list does not matter, because every assignment here is independent.
        langSwitcher.pinchMessage = "Можно масштабировать доску двумя пальцами или тонко настроить камеру из меню";
        langSwitcher.switcher3D = "<b>3D</b>\n<size=17>ВИД</size>";
        langSwitcher.switcher2D = "<b>2D</b>\n<size=17>ВИД</size>";
        langSwitcher.continueGame = "Продолжить";
        langSwitcher.save = "Сохранить";
        langSwitcher.load = "Загрузить";
        langSwitcher.clear = "Убрать\nфигуры";
        langSwitcher.restartGame = "Начать\nзаново";
        langSwitcher.exit = "Выход";
        langSwitcher.cancel = "Отмена";
        langSwitcher.later = "Позже...";
        langSwitcher.saveAsk = "Выберите слот и нажмите Сохранить";
        langSwitcher.loadAsk = "Выберите слот и нажмите Загрузить";
        langSwitcher.down = "Вниз";
        langSwitcher.up = "Наверх";
        langSwitcher.back = "Назад";
        langSwitcher.forward = "Вперед";
        langSwitcher.lookup = "Смотреть\nНаверх";
        langSwitcher.lookdown = "Смотреть\nВниз";
        langSwitcher.narrow = "Узкий\nЭкран";
        langSwitcher.wide = "Широкий\nЭкран";
        // The slot ID is concatenated when Switch runs. If it is null, the string has nothing
        // before "-й", and later changes to loadSlotID_forToast or saveSlotID_forToast leave these
        // texts unchanged until Switch runs again.
        langSwitcher.savedToast = "Игра Сохранена на "+langSwitcher.saveSlotID_forToast+"-й Слот";
        langSwitcher.loadedToast = "Игра Загружено с "+langSwitcher.loadSlotID_forToast+"-го слота";
        langSwitcher.slotIsEmpty = "Слот пустой";
        langSwitcher.nothingToDelete = "Не выбрана фигура для удаления";
        langSwitcher.sharePosMessage = "Список фигур с позициями:\n";
        langSwitcher.boardIsEmpty = "Доска пустая";
        // The \n breaks split the message into lines inside the donation Text element.
        langSwitcher.donatMessage = "Рад что решили прочесть :)\n\nЕсли приложение оказалась полезным для Вас,\nподдержите разработчика сделав небольшую оплату.";
        langSwitcher.donatButtonText = "Прочтите";
        langSwitcher.donated = "Спасибо!";
        langSwitcher.low = "Низкое";
        langSwitcher.average = "Среднее";
        langSwitcher.normal = "Хорошее";
        langSwitcher.slot = "Слот";
        langSwitcher.movesList = "    Список ходов\n";
        langSwitcher.ag_shah= "Белый Король ";
        langSwitcher.ag_vezir= "Белый Ферзь ";
        langSwitcher.ag_top= "Белая Ладья ";
        langSwitcher.ag_fil= "Белый Слон ";
        langSwitcher.ag_at= "Белый Конь ";
        langSwitcher.ag_piyada= "Белая Пешка ";
        langSwitcher.qara_shah= "Черный Король ";
        langSwitcher.qara_vezir= "Черный Ферзь ";
        langSwitcher.qara_top= "Черная Ладья ";
        langSwitcher.qara_fil= "Черный Слон ";
        langSwitcher.qara_at= "Черный Конь ";
        langSwitcher.qara_piyada= "Черная Пешка ";
    }
}
