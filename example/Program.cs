using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GameMaps;

namespace GameMapsExample
{
    /// <summary>
    /// A map with an inventory: a grid, a picture in a cell, a line, a container moved by the
    /// arrow keys, and the clicked cell's coordinates printed in that cell.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var app = new Application();
            var window = new Window { Title = "GameMaps example", Width = 800, Height = 480, Content = new Grid() };

            UniversalMap_Wpf map = MapCreator.CreateMapWithInventory(window, 15, 10, 40);
            map.Library.AddPicture("blank", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "placeholder.png"));
            map.Library.AddContainer("hero", "blank");

            map.SetGridColor(Brushes.Gray);
            map.DrawGrid();
            map.DrawInCell("blank", 2, 3);
            map.DrawLine(0, 0, 200, 120, Brushes.Red);
            MapCreator.GetInventoryPanel().AddItem("key", "blank", "Key");

            double x = 100, y = 100;
            map.ContainerSetCoordinate("hero", x, y);
            map.Keyboard.SetKeyDownHandler(key =>
            {
                if (key == Key.Left) x -= 10;
                if (key == Key.Right) x += 10;
                if (key == Key.Up) y -= 10;
                if (key == Key.Down) y += 10;
                map.ContainerSetCoordinate("hero", x, y);
            });
            map.Mouse.SetMouseClickHandler((cx, cy) => map.PrintTextAtCell(cx, cy, cx + "," + cy));

            app.Run(window);
        }
    }
}
