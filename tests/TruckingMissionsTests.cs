/*
 * Checks the gate on the menu and the selection it reports. With the default save, the select key
 * (NumPad5) and a tick print nothing. With PropertyBought=true, a new script opens the menu and
 * draws the first mission. One FrontendDown tick then moves to the second mission, and a second
 * select closes the menu and reports its name.
 */
using System.IO;
using System.Windows.Forms;
using GTA;
using Xunit;

public class TruckingMissionsTests : InTempFolder
{
    [Fact]
    public void MenuSelectOpensTheMenuOnlyOnceThePropertyIsBought()
    {
        var script = new TruckingMissions();
        script.RaiseKeyDown(Keys.NumPad5);
        script.RaiseTick();
        Assert.Equal("", Output.ToString());

        File.WriteAllLines("scripts/TruckingMissions.sav", new[] { "PropertyBought=true" });
        script = new TruckingMissions();
        script.RaiseKeyDown(Keys.NumPad5);
        script.RaiseTick();
        Assert.Contains("[Black] Fuel Delivery", Output.ToString());

        Game.ControlsPressed.Add(GTA.Control.FrontendDown);
        script.RaiseTick();
        Game.ControlsPressed.Clear();
        // Clearing the output leaves only what the closing press prints.
        Output.GetStringBuilder().Clear();
        script.RaiseKeyDown(Keys.NumPad5);
        script.RaiseTick();
        Assert.Equal("Notify: Log Transport", Output.ToString().Trim());
    }
}
