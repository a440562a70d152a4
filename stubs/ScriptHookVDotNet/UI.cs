// Stands in for the game's script hook: messages and menu elements are printed to the console.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GTA
{
    public static class UI
    {
        public static void Notify(string message)
        {
            Console.WriteLine("Notify: " + message);
        }

        public static void ShowSubtitle(string message)
        {
            Console.WriteLine("Subtitle: " + message);
        }
    }

    public enum Font
    {
        ChaletLondon,
        HouseScript
    }

    public abstract class UIElement
    {
        protected UIElement(Point position, Color color)
        {
            Position = position;
            Color = color;
        }

        public Point Position { get; set; }

        public Color Color { get; set; }

        public abstract void Draw();
    }

    public class UIRectangle : UIElement
    {
        public UIRectangle(Point position, Size size, Color color) : base(position, color)
        {
        }

        /// <summary>
        /// This stub draws nothing. The script hook draws the rectangle on screen.
        /// </summary>
        public override void Draw()
        {
        }
    }

    public class UIText : UIElement
    {
        /// <summary>
        /// This stub ignores scale, font and centering. Its Draw prints the colour and caption
        /// instead of drawing text on screen.
        /// </summary>
        public UIText(string caption, Point position, float scale, Color color, Font font, bool centered)
            : base(position, color)
        {
            Caption = caption;
        }

        public string Caption { get; set; }

        public override void Draw()
        {
            Console.WriteLine("[" + Color.Name + "] " + Caption);
        }
    }

    public class UIContainer : UIRectangle
    {
        public UIContainer(Point position, Size size, Color color) : base(position, size, color)
        {
        }

        public List<UIElement> Items { get; } = new List<UIElement>();

        public override void Draw()
        {
            foreach (var item in Items)
            {
                item.Draw();
            }
        }
    }
}
