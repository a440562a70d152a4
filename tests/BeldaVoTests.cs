/*
 * Drives BeldaVo.Main against files in the temporary folder and the stubbed Game state, and checks
 * what it prints. The first test checks the load notice and the ReloadKey setting written to the
 * ini file. The other tests press B at or near a fixed trigger point. They show which mix of
 * distance, money and saved PropertyBought leads to a purchase. Every other case must leave the
 * save file and the money as they were.
 */
using System.IO;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using Xunit;

public class BeldaVoTests : InTempFolder
{
    /// <summary>
    /// The point where pressing B may buy the property. The theory moves away from it only along X.
    /// </summary>
    private static readonly Vector3 Trigger = new Vector3(346.3123f, 3406.681f, 36.51992f);

    [Fact]
    public void FirstTickNotifiesAndSetsTheReloadKey()
    {
        File.WriteAllLines("ScriptHookVDotNet.ini", new[] { "ReloadKey=None", "ScriptsLocation=scripts" });

        var script = new BeldaVo.Main();
        script.RaiseTick();
        // There are two ticks, but the output must hold exactly one notice, so the load message
        // appears only on the first.
        script.RaiseTick();

        Assert.Equal("Notify: B Key Handler 1.0 by Sample Author Loaded\n", Output.ToString().Replace("\r", ""));
        // Only the ReloadKey line changes, from None to Insert. The other lines keep their order.
        Assert.Equal(new[] { "ReloadKey=Insert", "ScriptsLocation=scripts" }, File.ReadAllLines("ScriptHookVDotNet.ini"));
    }

    [Fact]
    public void BAtTheTriggerBuysTheProperty()
    {
        File.WriteAllLines("scripts/TruckingMissions.sav", new[] { "PropertyBought=false", "HaulerBought=true" });
        Game.Player.Character.Position = Trigger;
        Game.Player.Money = 60000;

        new BeldaVo.Main().RaiseKeyDown(Keys.B);

        Assert.Equal("Subtitle: Property Bought\n", Output.ToString().Replace("\r", ""));
        Assert.Equal(new[] { "PropertyBought=true", "HaulerBought=true" }, File.ReadAllLines("scripts/TruckingMissions.sav"));
        // 60000 before and 10000 after shows a price of 50000.
        Assert.Equal(10000, Game.Player.Money);
    }

    [Theory]
    [InlineData(0f, 40000, "PropertyBought=false", "Subtitle: Not Enough Money\n")]
    [InlineData(0f, 60000, "PropertyBought=true", "Subtitle: Property Already Bought\n")]
    [InlineData(0f, 40000, "PropertyBought=true", "Subtitle: Property Already Bought\n")]
    [InlineData(3f, 60000, "PropertyBought=false", "")]
    public void BChangesNothingElse(float distance, int money, string firstLine, string subtitle)
    {
        // A one-line save file is enough. The test then checks that this single line is written
        // back unchanged.
        File.WriteAllLines("scripts/TruckingMissions.sav", new[] { firstLine });
        Game.Player.Character.Position = new Vector3(Trigger.X + distance, Trigger.Y, Trigger.Z);
        Game.Player.Money = money;

        new BeldaVo.Main().RaiseKeyDown(Keys.B);

        Assert.Equal(subtitle, Output.ToString().Replace("\r", ""));
        Assert.Equal(new[] { firstLine }, File.ReadAllLines("scripts/TruckingMissions.sav"));
        Assert.Equal(money, Game.Player.Money);
    }
}
