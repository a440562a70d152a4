/*
 * Checks the save file scripts/TruckingMissions.sav. A first start writes seven default lines,
 * with PropertyBought=false first and MissionsDone=0| sixth. A missing key asked for with a
 * fallback gives back that fallback and adds it to the file. A value written by one instance is
 * seen by a new instance after it initializes.
 */
using System.IO;
using Xunit;

public class SavegameTests : InTempFolder
{
    [Fact]
    public void FirstStartWritesTheDefaults()
    {
        new Savegame().InitializeSavegame();

        var lines = File.ReadAllLines("scripts/TruckingMissions.sav");
        Assert.Equal(7, lines.Length);
        Assert.Equal("PropertyBought=false", lines[0]);
        Assert.Equal("MissionsDone=0|", lines[5]);
    }

    [Fact]
    public void AMissingKeyGetsTheFallbackInTheFile()
    {
        var savegame = new Savegame();
        savegame.InitializeSavegame();

        // The "Level" key is not among the defaults, so the value "7" must come from the fallback
        // argument.
        Assert.Equal("7", savegame.RetrieveSaveData("Level", "7"));
        Assert.Contains("Level=7", File.ReadAllLines("scripts/TruckingMissions.sav"));
    }

    [Fact]
    public void AWrittenValueIsReadByTheNextStart()
    {
        var savegame = new Savegame();
        savegame.InitializeSavegame();
        savegame.WriteSavedata("PropertyBought", "true");

        var next = new Savegame();
        next.InitializeSavegame();
        Assert.Equal("true", next.RetrieveSaveData("PropertyBought"));
    }
}
