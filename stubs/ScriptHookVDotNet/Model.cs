// Stands in for the game's script hook: vehicle models by name.
namespace GTA
{
    public enum VehicleHash
    {
        Tanker,
        TrailerLogs,
        Trailers
    }

    public struct Model
    {
        private readonly VehicleHash _hash;

        public Model(VehicleHash hash)
        {
            _hash = hash;
        }

        public static implicit operator Model(VehicleHash hash)
        {
            return new Model(hash);
        }
    }
}
