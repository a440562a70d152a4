// Stands in for the game's script host: it loads both scripts, places the player, runs their ticks
// and raises the keys typed on standard input, one key name a line.
using System;
using System.Globalization;
using System.IO;
using Keys = System.Windows.Forms.Keys;
using GTA;
using GTA.Math;

internal static class Program
{
    private static Script[] Load()
    {
        return new Script[] { new BeldaVo.Main(), new TruckingMissions() };
    }

    private static void Tick(Script[] scripts)
    {
        foreach (var script in scripts)
        {
            script.RaiseTick();
        }
        Game.ControlsPressed.Clear();
    }

    private static void Main(string[] args)
    {
        Directory.CreateDirectory("scripts");
        if (!File.Exists("ScriptHookVDotNet.ini"))
        {
            File.WriteAllLines("ScriptHookVDotNet.ini", new[] { "ReloadKey=None" });
        }
        Game.Player.Character.Position = new Vector3(float.Parse(args[0], CultureInfo.InvariantCulture),
            float.Parse(args[1], CultureInfo.InvariantCulture), float.Parse(args[2], CultureInfo.InvariantCulture));
        Game.Player.Money = int.Parse(args[3]);

        var scripts = Load();
        Tick(scripts);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var key = (Keys)Enum.Parse(typeof(Keys), line.Trim(), true);
            if (key == Keys.Insert)
            {
                // The reload key: the host loads every script anew.
                scripts = Load();
            }
            else
            {
                foreach (var script in scripts)
                {
                    script.RaiseKeyDown(key);
                }
                if (key == Keys.NumPad8)
                {
                    Game.ControlsPressed.Add(Control.FrontendUp);
                }
                if (key == Keys.NumPad2)
                {
                    Game.ControlsPressed.Add(Control.FrontendDown);
                }
            }
            Tick(scripts);
        }
    }
}
