// Stands in for the game's script hook: the player and the controls that the host sets.
using System.Collections.Generic;
using GTA.Math;

namespace GTA
{
    public enum Control
    {
        FrontendUp,
        FrontendDown
    }

    public class Ped
    {
        public Vector3 Position { get; set; }
    }

    public class Player
    {
        public int Money { get; set; }

        public Ped Character { get; } = new Ped();
    }

    public static class Game
    {
        public static Player Player { get; } = new Player();

        /// <summary>
        /// The controls that the host pressed in the current frame; the host clears it after the frame.
        /// </summary>
        public static readonly HashSet<Control> ControlsPressed = new HashSet<Control>();

        public static bool IsControlJustPressed(int inputGroup, Control control)
        {
            return ControlsPressed.Contains(control);
        }
    }
}
