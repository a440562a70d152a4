/*
 * Checks scripts/TruckingMissions.ini. On a first start the file is created, and names map to Keys
 * values, such as MenuUp to NumPad8 and QuitMission to D2.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class SettingsTests : InTempFolder
{
    [Fact]
    public void FirstStartWritesAndReadsTheDefaults()
    {
        var settings = new Settings();
        settings.InitializeSettings();

        Assert.True(File.Exists("scripts/TruckingMissions.ini"));
        Assert.Equal(Keys.NumPad8, settings.RetrieveSetting("MenuUp"));
        Assert.Equal(Keys.D2, settings.RetrieveSetting("QuitMission"));
    }

    [Fact]
    public void ALineThatNamesNoKeyIsSkipped()
    {
        // "Nothing" is not a key name, and "LogPosition" has no '='. Neither may stop the later
        // MenuSelect line from loading.
        File.WriteAllLines("scripts/TruckingMissions.ini", new[] { "MenuUp=NumPad8", "MenuDown=Nothing", "LogPosition", "MenuSelect=NumPad5" });
        var settings = new Settings();
        settings.InitializeSettings();

        Assert.Equal(Keys.NumPad8, settings.RetrieveSetting("MenuUp"));
        // A skipped line leaves no entry, so RetrieveSetting throws instead of giving a default.
        Assert.Throws<KeyNotFoundException>(() => settings.RetrieveSetting("MenuDown"));
        Assert.Equal(Keys.NumPad5, settings.RetrieveSetting("MenuSelect"));
    }
}
