// Stands in for the game's script hook: native calls, which do nothing here.
namespace GTA.Native
{
    public enum Hash
    {
        DISABLE_CONTROL_ACTION,
        ENABLE_CONTROL_ACTION
    }

    public class InputArgument
    {
        public static implicit operator InputArgument(int value)
        {
            return new InputArgument();
        }

        public static implicit operator InputArgument(bool value)
        {
            return new InputArgument();
        }
    }

    public static class Function
    {
        public static void Call(Hash hash, params InputArgument[] arguments)
        {
        }
    }
}
