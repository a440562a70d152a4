using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Keeps key=value progress data in memory and mirrors every change to the .sav file.
/// </summary>
internal class Savegame
{
    private readonly Dictionary<string, string> _savegame = new Dictionary<string, string>();

    /// <summary>
    /// Loads the savegame data from file
    /// </summary>
    public void InitializeSavegame()
    {
        if (File.Exists("scripts/TruckingMissions.sav"))
        {
            // Read in save file
            var saveFile = new StreamReader("scripts/TruckingMissions.sav");

            try
            {
                // The Peek check runs after the first ReadLine, so an empty file still does one
                // read, which returns null and is skipped.
                do
                {
                    string line = saveFile.ReadLine();
                    if (line != null)
                    {
                        // Only the text before the second '=' is kept as the value. A line with no
                        // '=' throws at pair[1], which lands in the catch.
                        var pair = line.Split('=');
                        _savegame[pair[0]] = pair[1];
                    }
                } while (saveFile.Peek() != -1);
            }
            catch
            {
                // A bad line stops reading quietly, so entries after it are not loaded. Entries
                // already read stay in the dictionary.
                return;
            }
            finally
            {
                saveFile.Close();
            }
        }
        else
        {
            // Generate new file
            var nSaveFile = new StreamWriter("scripts/TruckingMissions.sav");
            // Write default data to file
            nSaveFile.WriteLine("PropertyBought=false");
            nSaveFile.WriteLine("HaulerBought=true");
            nSaveFile.WriteLine("PhantomBought=false");
            nSaveFile.WriteLine("PackerBought=false");
            nSaveFile.WriteLine("BarracksBought=false");
            // The default MissionsDone value ends with a '|' separator.
            nSaveFile.WriteLine("MissionsDone=0|");
            nSaveFile.WriteLine("ActiveTruck=Hauler");
            nSaveFile.Close();
            // Generate data again
            InitializeSavegame();
        }
    }

    /// <summary>Retrieves a certain entry of the savegame data</summary>
    /// <param name="key">The string name of the entry</param>
    /// <param name="fallback">optional: default value, in case not found</param>
    /// <returns></returns>
    public string RetrieveSaveData(string key, string fallback = "false")
    {
        try
        {
            // A missing key throws here, and the catch writes the fallback to the file.
            return _savegame[key];
        }
        catch
        {
            // Missing value: store the fallback and return it
            WriteSavedata(key, fallback);
            return fallback;
        }
    }

    /// <summary>
    /// Sets a value in savegame and writes it to default destination
    /// </summary>
    /// <param name="key">String key</param>
    /// <param name="value">String value</param>
    public void WriteSavedata(string key, string value)
    {
        _savegame[key] = value;
        // The whole dictionary is rewritten, replacing the file's contents. The file is then read
        // back into the same dictionary, so entries only change by being overwritten.
        var sg = new StreamWriter("scripts/TruckingMissions.sav");
        //Alles reinschreiben
        foreach (var entry in _savegame)
        {
            sg.WriteLine(entry.Key + "=" + entry.Value);
        }
        sg.Close();
        InitializeSavegame();
    }
}
