/*
 * Fills the camera-control and in-game menu texts with strings read from langSwitcher, and applies
 * the stored audio volume. Awake calls langSwitcher.LangSwitch, and Unity runs every Awake before
 * Start, so Start reads langSwitcher's fields only after that call. Camera texts are filled only
 * in the scene with build index 2. Menu texts and slot dropdowns are filled in every scene, so
 * those fields must always be assigned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Serializable lets Unity show and store id/pos pairs in the inspector.
/// </summary>
[Serializable]
public struct Coordinates
{
    public string id;
    public Vector3 pos;
}

public class UI_Elements : MonoBehaviour {
    [Header("For 3D Camera")]
    public Text down;
    public Text up, backward, forward, lookup, lookdown, narrow, wide, ok_ButTxt, camSetSave, camSetBack;
    [Space(10f)]
    public Text pinchMessage;
    [Space(10f), Header("Ingame Menu")]
    public Text saveAsk;
    public Text loadAsk;
    public Text[] save, backButtons;
    public Dropdown[] slotDropdowns;
    public Text[] dropdownLabels;
    public Text load, restart, exit, mMenu, clear;

    private void Awake() {
        langSwitcher.LangSwitch();

        //Установка значения громкости
        if (!PlayerPrefs.HasKey("audio")) {
            // On first launch the volume defaults to 1, which is full volume. Save writes the key
            // so the check above passes on later launches.
            PlayerPrefs.SetFloat("audio", 1);
            PlayerPrefs.Save();
        }
        AudioListener.volume = PlayerPrefs.GetFloat("audio");
    }

    void Start () {
        // In other scenes the camera Text fields are never read, so they may stay unassigned
        // there.
        if (SceneManager.GetActiveScene().buildIndex == 2)
        {
            down.text = langSwitcher.down;
            up.text = langSwitcher.up;
            backward.text = langSwitcher.back;
            forward.text = langSwitcher.forward;
            lookup.text = langSwitcher.lookup;
            lookdown.text = langSwitcher.lookdown;
            narrow.text = langSwitcher.narrow;
            wide.text = langSwitcher.wide;
            ok_ButTxt.text = langSwitcher.ok;
            camSetBack.text = langSwitcher.cancel;
            camSetSave.text = langSwitcher.save;
            pinchMessage.text = langSwitcher.pinchMessage;
        }
        
        saveAsk.text = langSwitcher.saveAsk;
        loadAsk.text = langSwitcher.loadAsk;
        foreach (Text currenttextbutton in save)
        {
            currenttextbutton.text = langSwitcher.save;
        }
        foreach (Text currenttextbutton in backButtons)
        {
            currenttextbutton.text = langSwitcher.back;
        }
        load.text = langSwitcher.load;
        restart.text = langSwitcher.restartGame;
        exit.text = langSwitcher.exit;
        clear.text = langSwitcher.clear;
        mMenu.text = langSwitcher.mMenu;

        // List of combobox's
        foreach (Dropdown dropdown in slotDropdowns)
        {
            // Clearing first replaces any options set in the editor instead of appending to them.
            dropdown.options.Clear();

            // Five slot names, e.g. a prefix of "Slot" gives "Slot 1" through "Slot 5".
            string[] localizedSlots = 
            { 
                langSwitcher.slot + " 1", langSwitcher.slot + " 2", langSwitcher.slot + " 3", langSwitcher.slot + " 4", langSwitcher.slot + " 5"
            };
            // Loop for localized slots name
            foreach (string localized in localizedSlots)
            {
                var newOption = new Dropdown.OptionData {text = localized };
                dropdown.options.Add(newOption);
            }

            dropdown.value = 0;
        }
        // dropdownLabels needs at least two entries, or these lines throw
        // IndexOutOfRangeException.
        dropdownLabels[0].text = langSwitcher.slot + " 1";
        dropdownLabels[1].text = langSwitcher.slot + " 1";
    }
}
