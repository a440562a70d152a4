using System;
using System.IO;
using System.Linq;
using GTA;
using Xunit;

public class MissionLoaderTests : InTempFolder
{
    private static string Entry(string activated, string name, string trailer)
    {
        // All fields are fixed except activation, name and trailer. TrailerPosX is 1.5 to check
        // that fractions are parsed.
        return "<Mission><Activated>" + activated + "</Activated><Name>" + name + "</Name><Description>d</Description>" +
               "<ID>9</ID><Requirement>0</Requirement><TrailerModel>" + trailer + "</TrailerModel>" +
               "<TrailerPosX>1.5</TrailerPosX><TrailerPosY>2</TrailerPosY><TrailerPosZ>3</TrailerPosZ><TrailerHeading>4</TrailerHeading>" +
               "<DestinationX>5</DestinationX><DestinationY>6</DestinationY><DestinationZ>7</DestinationZ>" +
               "<Payment>100</Payment><MaxDamage>10</MaxDamage><TimeLimit>60</TimeLimit><Wanted>0</Wanted></Mission>";
    }

    [Fact]
    public void FirstStartInstallsAndLoadsTheDefaultMissions()
    {
        var loader = new MissionLoader();
        loader.InitializeMissions();

        // When the default file is missing, the first start writes it.
        Assert.True(File.Exists("scripts/DefaultTruckingMissions.xml"));
        var missions = loader.RetrieveDefaultMissionList();
        Assert.Equal(new[] { "Fuel Delivery", "Log Transport", "Goods Delivery" }, missions.Select(m => m.Name));
        // The third default mission uses livery 2. An entry with no Livery element, as built by
        // Entry, gets 0.
        Assert.Equal(new[] { 0, 0, 2 }, missions.Select(m => m.Livery));
        var logs = missions[1];
        // This is a verbatim string, so the description holds a literal backslash and n, not a
        // line break.
        Assert.Equal(@"Bring the logs to the sawmill.\nDrive carefully.", logs.Description);
        Assert.Equal((Model)VehicleHash.TrailerLogs, logs.TrailerModel);
        Assert.Equal(5248.7f, logs.TrailerSpawn.Y);
        Assert.Equal(-840.4f, logs.Destination.X);
        Assert.Equal(7500, logs.Payout);
        Assert.Equal(2, logs.Id);
        Assert.Empty(loader.RetrieveCustomMissionList());
    }

    [Fact]
    public void CustomMissionsFillTheCustomList()
    {
        File.WriteAllText("scripts/CustomTruckingMissions.xml",
            "<Missions><!-- my jobs -->" + Entry("false", "Off", "Tanker") + Entry("True", "On", "Trailers") + "</Missions>");
        var loader = new MissionLoader();
        loader.InitializeMissions();

        // A custom file does not change the three default missions.
        Assert.Equal(3, loader.RetrieveDefaultMissionList().Length);
        var custom = Assert.Single(loader.RetrieveCustomMissionList());
        Assert.Equal("On", custom.Name);
        Assert.Equal(0, custom.Livery);
        Assert.Equal(1.5f, custom.TrailerSpawn.X);
    }

    [Fact]
    public void AnUnknownTrailerStopsTheLoading()
    {
        File.WriteAllText("scripts/DefaultTruckingMissions.xml", "<Missions>" + Entry("true", "Bad", "Boat") + "</Missions>");

        // A trailer name that is not a known model throws out of InitializeMissions instead of
        // skipping that mission.
        Assert.Throws<ArgumentException>(() => new MissionLoader().InitializeMissions());
    }
}
