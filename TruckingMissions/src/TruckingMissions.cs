/*
 * Builds a job menu from the default missions followed by the custom ones, and lets it open only
 * when the save data marks the property as bought. Settings, save data and missions are all loaded
 * in the constructor, before any event is hooked. Each tick passes input to the menu only while it
 * is open, but calls Draw on every tick. The select key toggles the menu. Closing it with that key
 * reports the name of the highlighted mission.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GTA;

/// <summary>
/// Starts the delivery jobs: loads the settings, the save data and the missions, and runs the job
/// menu. The menu opens only once the property is bought.
/// </summary>
public class TruckingMissions : Script
{
    private readonly Settings _settings = new Settings();
    private readonly Savegame _savegame = new Savegame();
    private readonly MissionLoader _missionLoader = new MissionLoader();
    private readonly UiMenu _menu = new UiMenu("Trucking Missions");
    private readonly Mission[] _missions;

    public TruckingMissions()
    {
        _settings.InitializeSettings();
        _savegame.InitializeSavegame();
        _missionLoader.InitializeMissions();
        // The menu rows are added in this same order, so _menu.CurrentSelection can index
        // _missions directly. With two default missions and one custom mission, row 2 is the
        // custom one.
        _missions = _missionLoader.RetrieveDefaultMissionList().Concat(_missionLoader.RetrieveCustomMissionList()).ToArray();
        foreach (var mission in _missions)
        {
            _menu.AddItem(mission.Name, mission.Description);
        }
        // The up and down keys are read once here, but the select key is looked up again on every
        // key press.
        _menu.SetMenuUp = _settings.RetrieveSetting("MenuUp");
        _menu.SetMenuDown = _settings.RetrieveSetting("MenuDown");

        Tick += OnTick;
        KeyDown += OnKeyDown;
    }

    private void OnTick(object sender, EventArgs e)
    {
        if (_menu.Visible)
        {
            _menu.ProcessKey();
        }
        _menu.Draw();
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        // The check wants the exact string "true". Any other stored value keeps the menu shut, and
        // then the select key is ignored.
        if (e.KeyCode != _settings.RetrieveSetting("MenuSelect") || _savegame.RetrieveSaveData("PropertyBought") != "true")
        {
            return;
        }
        if (_menu.Visible)
        {
            // Only the name is reported here. The menu then closes.
            UI.Notify(_missions[_menu.CurrentSelection].Name);
        }
        _menu.Visible = !_menu.Visible;
    }
}
