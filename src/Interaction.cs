using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GameMaps
{
    /// <summary>
    /// Hands the window's key presses to the game.
    /// </summary>
    public class KeyboardInteraction
    {
        private Action<Key> keyDownHandler;

        public KeyboardInteraction(Window w)
        {
            w.KeyDown += (s, e) =>
            {
                if (keyDownHandler != null)
                    keyDownHandler(e.Key);
            };
        }

        /// <summary>
        /// The handler of the latest call replaces any earlier one.
        /// </summary>
        public void SetKeyDownHandler(Action<Key> handler)
        {
            keyDownHandler = handler;
        }
    }

    /// <summary>
    /// Hands clicks on the map to the game as the clicked cell's x and y.
    /// </summary>
    public class MouseInteraction
    {
        private Action<int, int> clickHandler;

        public MouseInteraction(Canvas c, CellMapInfo cm)
        {
            c.MouseDown += (s, e) =>
            {
                Point p = e.GetPosition(c);
                double x = (p.X - cm.Indent) / cm.CellSize, y = (p.Y - cm.Indent) / cm.CellSize;
                // A click in the indent, outside every cell, is ignored.
                if (clickHandler != null && x >= 0 && y >= 0 && x < cm.X && y < cm.Y)
                    clickHandler((int)x, (int)y);
            };
        }

        public void SetMouseClickHandler(Action<int, int> handler)
        {
            clickHandler = handler;
        }
    }
}
