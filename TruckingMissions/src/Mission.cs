/*
 * Holds the data of one trucking mission: its name and description, its ID and requirement string,
 * the trailer model with its spawn position and heading, the destination, payout, damage
 * threshold, time limit, wanted value and livery. Every value except the livery is set through the
 * constructor. Name, Description and Livery can be changed later, and the rest are read-only.
 */
using GTA;
using GTA.Native;
using GTA.Math;

internal class Mission
{
    string _name;
    string _description;
    Model _trailer;
    Vector3 _trailerSpawn;
    float _trailerHeading;
    Vector3 _destination;
    int _basePayout;
    int _damageThreshold;
    int _timeLimit;
    /// <summary>
    /// Stays -1 when the constructor is called without a wanted argument.
    /// </summary>
    int _wanted;
    string _requirement;
    int _id;
    /// <summary>
    /// The constructor never sets this field, so it stays 0 until the Livery setter is called.
    /// </summary>
    int _livery;

    public Mission(string name, string description, int id, string requirement, Model trailer, Vector3 trailerSpawn,
        float trailerHeading, Vector3 destination, int basePayout, int damageThreshold, int timeLimit,
        int wanted = -1)
    {
        _name = name;
        _description = description;
        _id = id;
        _requirement = requirement;
        _trailer = trailer;
        _trailerSpawn = trailerSpawn;
        _trailerHeading = trailerHeading;
        _destination = destination;
        _basePayout = basePayout;
        _damageThreshold = damageThreshold;
        _timeLimit = timeLimit;
        _wanted = wanted;
    }

    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }

    public string Description
    {
        get { return _description; }
        set { _description = value; }
    }

    public Model TrailerModel
    {
        get { return _trailer; }
    }

    public Vector3 TrailerSpawn
    {
        get { return _trailerSpawn; }
    }

    public float TrailerHeading
    {
        get { return _trailerHeading; }
    }

    public Vector3 Destination
    {
        get { return _destination; }
    }

    /// <summary>
    /// Returns the base payout exactly as it was given, with no change for damage or time.
    /// </summary>
    public int Payout
    {
        get { return _basePayout; }
    }

    public int DamageThreshold
    {
        get { return _damageThreshold; }
    }

    public int TimeLimit
    {
        get { return _timeLimit; }
    }

    public int Wanted
    {
        get { return _wanted; }
    }

    /// <summary>
    /// Returns the requirement string just as it was passed in, without parsing it.
    /// </summary>
    public string MissionsRequired
    {
        get { return _requirement; }
    }

    public int Id
    {
        get { return _id; }
    }

    public int Livery
    {
        get { return _livery; }
        set { _livery = value; }
    }
}
