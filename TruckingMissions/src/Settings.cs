using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Maps action names to Windows Forms keys read from the .ini file.
/// </summary>
internal class Settings
{
    /// <summary>
    /// Contains all game settings
    /// </summary>
    private readonly Dictionary<string, Keys>
        _settings = new Dictionary<string, Keys>();

    /// <summary>
    /// Loads settings from file
    /// </summary>
    public void InitializeSettings()
    {
        if (File.Exists("scripts/TruckingMissions.ini"))
        {
            // Read in settings file
            var settings = new StreamReader("scripts/TruckingMissions.ini");

            try
            {
                do
                {
                    string line = settings.ReadLine();
                    if (line != null)
                    {
                        var pair = line.Split('=');
                        // The value must be a Keys name that TypeDescriptor can convert, such as
                        // "NumPad8" or "H". A line without "=" or with a name it can't parse is
                        // skipped, and RetrieveSetting then throws for its action.
                        try
                        {
                            var key = TypeDescriptor.GetConverter(typeof (Keys)).ConvertFromString(pair[1]);
                            if (key != null)
                            {
                                _settings[pair[0]] = (Keys) key;
                            }
                        }
                        catch
                        {
                        }
                    }
                } while (settings.Peek() != -1);
            }
            catch
            {
                // A read error skips the remaining lines, and RetrieveSetting then throws for their keys.
                return;
            }
            finally
            {
                settings.Close();
            }
        }
        else
        {
            // Generate new file
            var nSettings = new StreamWriter("scripts/TruckingMissions.ini");
            // Write default data to file
            nSettings.WriteLine("QuitMission=2");
            nSettings.WriteLine("AttachTrailer=H");
            nSettings.WriteLine("LogPosition=I");
            nSettings.WriteLine("MenuUp=NumPad8");
            nSettings.WriteLine("MenuDown=NumPad2");
            nSettings.WriteLine("MenuSelect=NumPad5");
            nSettings.Close();
            // Generate data again
            InitializeSettings();
        }
    }

    public Keys RetrieveSetting(string key)
    {
        // Throws KeyNotFoundException for an action that was not loaded. There is no fallback.
        return _settings[key];
    }
}
