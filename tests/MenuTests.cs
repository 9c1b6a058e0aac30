/*
 * Checks the main menu scene of a fresh install: defaults written to PlayerPrefs on the first
 * start and read back on later ones, language switching, options, the board scene buttons, link
 * and share output, the store donation flow and the debug keys. Each test gets GameTest's cleared
 * prefs and a started engine. A second Commands.Start call stands for a later launch over the same
 * prefs. Assertions read labels, PlayerPrefs, engine globals and the text the commands print.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstStartStoresDefaultsAppliesThemAndFillsTheLabels()
    {
        // With the prefs cleared, the first start writes language Eng, video 1 and audio 1. It
        // then applies video as the quality level and audio as the listener volume.
        Assert.Equal("Eng", PlayerPrefs.GetString("language"));
        Assert.Equal(1, PlayerPrefs.GetInt("video"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("audio"));
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("CHESS\n<size=85>Board</size>", Label("Header"));
        Assert.Equal("<b>Chess Board</b>\n<size=60>Version:  1.0</size>", Label("AboutHeader"));
        Assert.Equal("Medium", Label("VideoDropdownLabel"));
        Assert.Equal("Notice", Label("DonatButtonText"));
        Assert.Equal("OK", Label("AboutOK"));
        Assert.Equal("Later...", Label("Later"));
    }

    [Fact]
    public void LaterStartKeepsTheStoredSettings()
    {
        // Values stored before a second Commands.Start take the place of the defaults: Aze picks
        // the header text, 2 becomes the quality level, and 0.4 sets both the volume and the
        // AudioSlider position.
        PlayerPrefs.SetString("language", "Aze");
        PlayerPrefs.SetInt("video", 2);
        PlayerPrefs.SetFloat("audio", 0.4f);
        Commands.Start();

        Assert.Equal("ŞAHMAT\n<size=85>Lövhəsi</size>", Label("Header"));
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal(2, PlayerPrefs.GetInt("video"));
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.Equal(0.4f, Script<UnityEngine.UI.Slider>("AudioSlider").value);
    }

    [Fact]
    public void LanguageButtonRelabelsTheMenuAndTheBoardsAndIsKept()
    {
        // A language code passed to MainMenuButtons is stored under language and relabels the
        // header, the about header and the options OK button at once.
        Run("call MainMenu MainMenuButtons Hin");
        Assert.Equal("Hin", PlayerPrefs.GetString("language"));
        Assert.Equal("शतरंज\n<size=85>बोर्ड</size>", Label("Header"));
        Assert.Equal("<b>शतरंज बोर्ड</b>\n<size=60>संस्करण:  1.0</size>", Label("AboutHeader"));
        Assert.Equal("ठीक", Label("OptionsOK"));

        // A fresh start reads the stored language back instead of writing Eng again.
        Commands.Start();
        Assert.Equal("शतरंज\n<size=85>बोर्ड</size>", Label("Header"));

        // Button 2 loads the board scene, whose own labels use the same language, including the
        // slot name and the header line of the moves list.
        Run("call MainMenu MainMenuButtons 2", "wait 0.1");
        Assert.Equal("मुख्य मेनू", Label("MainMenuText"));
        Assert.Equal("स्लॉट 1", Label("SaveDropdownLabel"));
        Assert.Equal("    चालें सूची\n", Label("MovesList"));
    }

    [Fact]
    public void OptionsSetQualityAndVolumeAndDialogsOpenAndClose()
    {
        // Button o opens the options. VideoDropdown index 0 becomes quality level 0, and the
        // slider value is used directly as the volume; both are saved to the prefs.
        Run("call MainMenu MainMenuButtons o", "set VideoDropdown 0", "set AudioSlider 0.25");
        Assert.True(Find("OptionsDialog").activeSelf);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.Equal(0, PlayerPrefs.GetInt("video"));
        Assert.Equal(0.25f, AudioListener.volume);
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("audio"));

        // The quality label follows the choice when the language changes.
        Run("call MainMenu MainMenuButtons Rus");
        Assert.Equal("Низкое", Label("VideoDropdownLabel"));

        // Opening About with a and then pressing Escape closes the options first and leaves About
        // open; a second Escape closes About.
        Run("call MainMenu MainMenuButtons a", "key Escape");
        Assert.False(Find("OptionsDialog").activeSelf);
        Assert.True(Find("AboutDialog").activeSelf);
        Run("key Escape");
        Assert.False(Find("AboutDialog").activeSelf);
        // The options dialog also closes when it is deactivated directly.
        Run("call MainMenu MainMenuButtons o", "call OptionsDialog SetActive false");
        Assert.False(Find("OptionsDialog").activeSelf);
    }

    [Fact]
    public void BoardButtonsOpenTheirScenes()
    {
        // Button 2 loads scene index 1 with all 32 pieces. Scripts MainMenu returns to the menu,
        // and button 3 then loads index 2 with E1 occupied and the letter row in unflipped order.
        Run("call MainMenu MainMenuButtons 2", "wait 0.2");
        Assert.Equal(1, SceneIndex);
        Assert.Equal(32, Pieces().Length);
        Run("call Scripts MainMenu", "call MainMenu MainMenuButtons 3", "wait 0.2");
        Assert.Equal(2, SceneIndex);
        Assert.Contains("E1 shah_ag", Pieces());
        Assert.Equal("A          B         C          D          E         F         G          H", Label("Letters"));
    }

    [Fact]
    public void AddressButtonsOpenTheirLinksAndQuitEnds()
    {
        // Buttons d, r and e print the address each one would open, and only q sets Engine.quit.
        string printed = Run("call MainMenu MainMenuButtons d", "call MainMenu MainMenuButtons r", "call MainMenu MainMenuButtons e");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/dev?id=DEVELOPER_ID", printed);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.chessboard", printed);
        Assert.Contains("OpenURL: mailto:feedback@chessboard.example?subject=Email about 'Chess Board'", printed);
        Assert.False(Engine.quit);
        Run("call MainMenu MainMenuButtons q");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ShareSendsAPlainTextIntentOnAndroidOnly()
    {
        // With UNITY_PLATFORM unset, the share button prints nothing. Set to Android, the platform
        // calls it makes are printed as text, and Dispose clears the variable again.
        Assert.Equal("", Run("call MainMenu MainMenuButtons sh"));

        System.Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
        string printed = Run("call MainMenu MainMenuButtons sh");
        Assert.Contains("android.content.Intent.setAction(ACTION_SEND)", printed);
        Assert.Contains("android.content.Intent.setType(text/plain)", printed);
        Assert.Contains("android.content.Intent.putExtra(EXTRA_SUBJECT, Chess Board)", printed);
        Assert.Contains("currentActivity.startActivity(android.content.Intent)", printed);
    }

    [Fact]
    public void DonationIsDeclinedByTheStoreUnlessPaid()
    {
        // GameGest's PayForTest(false) makes the store decline, so no donated key is written.
        // Pressing the Eng button afterwards relabels the menu, and the button keeps its default
        // text.
        string printed = Run("call IAP BuyConsumable", "call MainMenu MainMenuButtons Eng");
        Assert.Contains("declined, PaymentDeclined", printed);
        Assert.False(PlayerPrefs.HasKey("donated"));
        Assert.Equal("Notice", Label("DonatButtonText"));

        // Once payment is allowed, the purchase stores donated and the relabel shows the thank-you
        // text.
        UnityPurchasing.PayForTest(true);
        Run("call IAP BuyConsumable", "call MainMenu MainMenuButtons Eng");
        Assert.True(PlayerPrefs.HasKey("donated"));
        Assert.Equal("Thank\nYou!", Label("DonatButtonText"));
    }

    [Fact]
    public void DebugKeysClearPrefsAndTakeAScreenshotAndTheFpsLabelShows()
    {
        // Key C deletes the stored prefs, language included.
        Run("key C");
        Assert.False(PlayerPrefs.HasKey("language"));

        // F10 prints the screenshot's file name. The test finds it by pattern, checks that it
        // exists in the temp folder and deletes it.
        string printed = Run("key F10");
        string file = Regex.Match(printed, @"Screenshot_2160x3840__\S+\.png").Value;
        Assert.True(File.Exists(Path.Combine(Path.GetTempPath(), file)), printed);
        File.Delete(Path.Combine(Path.GetTempPath(), file));

        // After the wait, Engine.label holds the frame rate as a whole fps figure followed by
        // milliseconds with one decimal.
        Run("wait 2");
        Assert.Matches(@"^\d+ fps \( \d+\.\d ms\)$", Engine.label);
    }
}
