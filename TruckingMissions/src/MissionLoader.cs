/*
 * Builds Mission objects from two XML files in the scripts folder and keeps them in two lists, one
 * for default missions and one for custom missions. Each child element of a file's root element is
 * one mission. The mission's own child elements are collected as name-to-text pairs, and the
 * mission is loaded only when its Activated element is "true", in any letter case. When the
 * default file is missing or a rewrite is requested, the file is first written from an embedded
 * resource and the loading starts again. The lists are never cleared, so each call to
 * InitializeMissions adds its entries again.
 */
using System;
using System.IO;
using System.Xml;
using GTA;
using GTA.Native;
using GTA.Math;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

internal class MissionLoader
{
    /// <summary>
    /// Filled only from DefaultTruckingMissions.xml.
    /// </summary>
    private List<Mission> _missions = new List<Mission>();
    /// <summary>
    /// Filled only from CustomTruckingMissions.xml, which may be absent.
    /// </summary>
    private List<Mission> _customMissions = new List<Mission>();

    /// <summary>
    /// Initializes the missions.
    /// </summary>
    /// <param name="writeNewFile">If true, then the mission file will be written again to counter a potential error</param>
    public void InitializeMissions(bool writeNewFile = false)
    {
        // Check if file already exists. If not, the embedded file is copied to plugin-directory
        if (File.Exists("scripts/DefaultTruckingMissions.xml") && !writeNewFile)
        {
            XmlDocument fileXml = new XmlDocument();
            fileXml.Load("scripts/DefaultTruckingMissions.xml");
            foreach (XmlNode xNode in fileXml.DocumentElement.ChildNodes)
            {
                // Loop through child nodes
                Dictionary<string, string> values = new Dictionary<string, string>();
                foreach (XmlNode child in xNode.ChildNodes)
                {
                    // If an element name appears twice in one mission, the later text overwrites
                    // the earlier one.
                    values[child.Name] = child.InnerText;
                }
                // If entry isn't activated or file is corrupted don't load
                if (values.ContainsKey("Activated") && values["Activated"].ToLower() == "true")
                {
                    Mission m;
                    // Every element used here must exist, or the dictionary lookup throws. Number
                    // text that can't be parsed also throws. Nothing here catches these errors, so
                    // one bad active entry stops the whole load. The float values are read with
                    // the invariant culture, so "12.5" parses the same on any locale. Wanted is
                    // always read from the file, so the constructor's default of -1 never applies
                    // here.
                    m = new Mission(values["Name"], values["Description"], Convert.ToInt32(values["ID"]), values["Requirement"], GetTrailerHashFromString(values["TrailerModel"]),
                        new Vector3(float.Parse(values["TrailerPosX"], CultureInfo.InvariantCulture.NumberFormat),
                        float.Parse(values["TrailerPosY"], CultureInfo.InvariantCulture.NumberFormat),
                        float.Parse(values["TrailerPosZ"], CultureInfo.InvariantCulture.NumberFormat)),
                        float.Parse(values["TrailerHeading"], CultureInfo.InvariantCulture.NumberFormat),
                        new Vector3(float.Parse(values["DestinationX"], CultureInfo.InvariantCulture.NumberFormat),
                        float.Parse(values["DestinationY"], CultureInfo.InvariantCulture.NumberFormat),
                        float.Parse(values["DestinationZ"], CultureInfo.InvariantCulture.NumberFormat)),
                        Convert.ToInt32(values["Payment"]), Convert.ToInt32(values["MaxDamage"]), Convert.ToInt32(values["TimeLimit"]),
                        Convert.ToInt32(values["Wanted"]));
                    // Livery is optional. Without it the mission keeps livery 0.
                    if (values.ContainsKey("Livery"))
                    {
                        m.Livery = Convert.ToInt32(values["Livery"]);
                    }
                    _missions.Add(m);
                }
            }
        }
        else
        {
            /* Either the first loading/installation of this plugin, or the default-truckingmissions-file is
             * playfully corrupted and should be reinstalled */
            // Putting embedded resource into text
            var file = new StreamWriter("scripts/DefaultTruckingMissions.xml");
            var assembly = Assembly.GetExecutingAssembly();
            // The embedded resource must be stored under exactly this name.
            const string resourceName = "TruckingMissions.DefaultMissions.xml";
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            using (var reader = new StreamReader(stream))
            {
                // Copies the whole resource text and replaces any existing default file.
                file.Write(reader.ReadToEnd());
            }
            file.Close();
            // Try Loading the missions again
            InitializeMissions();
            return;
        }

        // Initialization of custom missions
        if (File.Exists("scripts/CustomTruckingMissions.xml"))
        {
            // Custom entries use the same element names and the same parsing rules as the default
            // file.
            XmlDocument fileXml = new XmlDocument();
            fileXml.Load("scripts/CustomTruckingMissions.xml");
            foreach (XmlNode xNode in fileXml.DocumentElement.ChildNodes)
            {
                // Loop through child nodes
                Dictionary<string, string> values = new Dictionary<string, string>();
                foreach (XmlNode child in xNode.ChildNodes)
                {
                    values[child.Name] = child.InnerText;
                }
                // If entry isn't activated or file is corrupted don't load
                if (values.ContainsKey("Activated") && values["Activated"].ToLower() == "true")
                {
                    Mission m;
                    // Same parsing as the default missions. A missing element or a bad number
                    // throws, and the error goes to the caller.
                    m = new Mission(values["Name"], values["Description"], Convert.ToInt32(values["ID"]), values["Requirement"], GetTrailerHashFromString(values["TrailerModel"]),
                        new Vector3(float.Parse(values["TrailerPosX"], CultureInfo.InvariantCulture.NumberFormat),
                        float.Parse(values["TrailerPosY"], CultureInfo.InvariantCulture.NumberFormat),
                        float.Parse(values["TrailerPosZ"], CultureInfo.InvariantCulture.NumberFormat)),
                        float.Parse(values["TrailerHeading"], CultureInfo.InvariantCulture.NumberFormat),
                        new Vector3(float.Parse(values["DestinationX"], CultureInfo.InvariantCulture.NumberFormat),
                        float.Parse(values["DestinationY"], CultureInfo.InvariantCulture.NumberFormat),
                        float.Parse(values["DestinationZ"], CultureInfo.InvariantCulture.NumberFormat)),
                        Convert.ToInt32(values["Payment"]), Convert.ToInt32(values["MaxDamage"]), Convert.ToInt32(values["TimeLimit"]),
                        Convert.ToInt32(values["Wanted"]));
                    if (values.ContainsKey("Livery"))
                    {
                        m.Livery = Convert.ToInt32(values["Livery"]);
                    }
                    // Custom missions are kept apart from the default ones. The two lists are
                    // never merged, and no ID is checked for duplicates.
                    _customMissions.Add(m);
                }
            }
        }
    }

    public Mission[] RetrieveDefaultMissionList()
    {
        // Returns a new array each time, but it holds the same Mission objects, so changing one
        // changes the loaded mission.
        return _missions.ToArray();
    }

    public Mission[] RetrieveCustomMissionList()
    {
        return _customMissions.ToArray();
    }

    /// <summary>
    /// Takes a human-readable trailer name and translates it into the associated hash
    /// </summary>
    /// <param name="trailerName">The name of the trailer as string</param>
    /// <returns>VehicleHash Hash of the trailer</returns>
    public VehicleHash GetTrailerHashFromString(string trailerName)
    {
        // The name must match a VehicleHash member exactly in letter case, or be a numeric string.
        // Any other name throws an ArgumentException.
        return (VehicleHash) Enum.Parse(typeof (VehicleHash), trailerName);
    }

    void LogToFile(string text)
    {
        // AppendText creates the log file if it doesn't exist yet. Each call adds the text
        // followed by "\n".
        using (var writer = File.AppendText("scripts/TruckingMissionCreatorLog.txt"))
        {
            writer.Write(text + "\n");
        }
    }
}
