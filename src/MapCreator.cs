/*
 * Builds cell maps drawn on a WPF Canvas and, when asked, places them into a zone layout inside a
 * window. Each builder follows the same steps: size a canvas from the cell counts, create the map,
 * give it the same set of canvas drawing helpers, set up interaction with the window, and paint a
 * wheat background. The text loaders turn a file into a grid indexed [column, row]. The only
 * shared state is the inventory panel kept by the inventory builder, which GetInventoryPanel
 * returns later.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System;
using CanvasVisualisation;
using System.IO;

namespace GameMaps
{
    public static class MapCreator
    {
        /// <summary>
        /// Holds the inventory panel from the latest CreateMapWithInventory call, and each call
        /// replaces it. It stays null until that method has run.
        /// </summary>
        static InventoryPanel iPanel;

        /// <summary>
        /// Does the same building steps as CreateMap but places the map into no layout here.
        /// </summary>
        public static UniversalMap_Wpf GetUniversalMap(Window w, CellMapInfo cellMapInfo, bool attach=false)
        {
            Canvas C;
            CreateCanvas(cellMapInfo.X, cellMapInfo.Y, cellMapInfo.CellSize, cellMapInfo.Indent, out C, attach);
            UniversalMap_Wpf map = new UniversalMap_Wpf(cellMapInfo);
            // Uses the same sizes in pixels rather than cells. For example, 10 by 8 cells of 30
            // give 300 by 240. The free-form drawing helper and the geometry helper work on this
            // pixel version.
            CellMapInfo pixelMapInfo = new CellMapInfo(cellMapInfo.X * cellMapInfo.CellSize, cellMapInfo.Y * cellMapInfo.CellSize, cellMapInfo.CellSize, cellMapInfo.Indent);

            map.Construct_SetVisualisation(
                new CanvasCellMapBaseActions(C, cellMapInfo),
                new CanvasCellImaging(C, cellMapInfo, map.Library),
                new CanvasFreeMapVisualisation(C, pixelMapInfo, map.Library),
                new CanvasGeometry(C, pixelMapInfo),
                new CanvasCellMapText(C, cellMapInfo),
                C);

            map.Construct_SetInteraction(w, cellMapInfo);


            map.SetMapBackground(Brushes.Wheat);


            return map;
        }  
        /// <summary>
        /// Создает карту в заданном окне, панель, где будет карта создается если нужно, 
        /// заполняет поля x,y клеток на карте вообще не разделен на блоки, только с отступом.
        /// </summary>
        public static UniversalMap_Wpf CreateMap(Window w, int x, int y, int CellSize, Panel p = null)
        {
            // Falls back to the window's content, which is used only when that content is a Panel.
            if (p == null) p = w.Content as Panel;

            // The indent around the grid is fixed at 5 pixels.
            CellMapInfo cellMapInfo = new CellMapInfo(x, y, CellSize, 5);
            Canvas C;

            CreateCanvas(cellMapInfo.X, cellMapInfo.Y, cellMapInfo.CellSize, cellMapInfo.Indent, out C, false);

            UniversalMap_Wpf map = new UniversalMap_Wpf(cellMapInfo);
            CellMapInfo pixelMapInfo = new CellMapInfo(cellMapInfo.X * cellMapInfo.CellSize,
                cellMapInfo.Y * cellMapInfo.CellSize, cellMapInfo.CellSize, cellMapInfo.Indent);

            map.Construct_SetVisualisation(
                new CanvasCellMapBaseActions(C, cellMapInfo),
                new CanvasCellImaging(C, cellMapInfo, map.Library),
                new CanvasFreeMapVisualisation(C, pixelMapInfo, map.Library),
                new CanvasGeometry(C, pixelMapInfo),
                new CanvasCellMapText(C, cellMapInfo),
                C);

            map.Construct_SetInteraction(w, cellMapInfo);
            map.SetMapBackground(Brushes.Wheat);


            // A single-zone layout is used, so the map goes into zone 0.
            IGameScreenLayout layout = LayoutsFactory.GetLayout(LayoutType.SingleZone, p);
            layout.Attach(map, 0);

            return map;
        }

        public static UniversalMap_Wpf CreateMapWithInventory(Window w, int x, int y, int CellSize)
        {
            CellMapInfo cellMapInfo = new CellMapInfo(x, y, CellSize, 5);
            Canvas C;

            CreateCanvas(cellMapInfo.X, cellMapInfo.Y, cellMapInfo.CellSize, cellMapInfo.Indent, out C, false);

            UniversalMap_Wpf map = new UniversalMap_Wpf(cellMapInfo);


            CellMapInfo pixelMapInfo = new CellMapInfo(cellMapInfo.X * cellMapInfo.CellSize,
                cellMapInfo.Y * cellMapInfo.CellSize, cellMapInfo.CellSize, cellMapInfo.Indent);

            map.Construct_SetVisualisation(
                new CanvasCellMapBaseActions(C, cellMapInfo),
                new CanvasCellImaging(C, cellMapInfo, map.Library),
                new CanvasFreeMapVisualisation(C, pixelMapInfo, map.Library),
                new CanvasGeometry(C, pixelMapInfo),
                new CanvasCellMapText(C, cellMapInfo),
                C);


            map.Construct_SetInteraction(w, cellMapInfo);


            map.SetMapBackground(Brushes.Wheat);
            // The map goes into zone 0 and the inventory panel into zone 1 of the same layout.
            IGameScreenLayout layout = LayoutsFactory.GetLayout(LayoutType.Vertical_1, w.Content);
            layout.Attach(map, 0);

            // The panel draws with the map's own image library and cell size.
            iPanel = new InventoryPanel(map.Library, map.CellSize, 12);
            layout.Attach(iPanel, 1);

            return map;
        }

        public static InventoryPanel GetInventoryPanel()
        {
            return iPanel;
        }

        /// <summary>
        /// The canvas is as large as the grid plus the indent on both sides. For example, 10 cells
        /// of 30 with indent 5 give a width of 10*30 + 5*2 = 310. Content outside that area is
        /// clipped.
        /// </summary>
        static void CreateCanvas(int xd, int yd, int _cellSize, int _indent, out Canvas mCanvas, bool attach, Panel _p = null, int column = -1)
        {
            mCanvas = new Canvas
            {
                ClipToBounds = true,
                Height = _cellSize * yd + _indent * 2,
                Width = _cellSize * xd + _indent * 2,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top
            };
        }


        /// <summary>
        /// Each line of the file is a row y and each character a column x. The width is the longest
        /// line. A non-space character becomes 1, while spaces and cells past the end of a short
        /// line stay 0. For example, the lines "# #" and "##" give a 3x2 grid where m[1,0] and
        /// m[2,1] are 0. Any failure, including an empty file (lines[0] throws), returns a 2x2 grid
        /// of zeros.
        /// </summary>
        public static int[,] GetIntMapFromFile(string fName)
        {
            int[,] m;
            try
            {
                String[] lines = File.ReadAllLines(fName);
                int x = lines[0].Length;
                for (int j = 1; j < lines.Length; j++)
                    if (x < lines[j].Length) x = lines[j].Length;
                m = new int[x, lines.Length];
                for (int i = 0; i < lines.Length; i++)
                    for (int j = 0; j < lines[i].Length; j++)
                        if (lines[i][j] != ' ') m[j, i] = 1;
            }
            catch
            {
                m = new int[2, 2];
            }
            return m;
        }

        /// <summary>
        /// Copies characters into a grid indexed [column, row], padding short lines with spaces up
        /// to the longest line. An empty file gives a 0x0 array. A read failure gives a 2x2 array
        /// of '\0'.
        /// </summary>
        public static char[,] GetCharMapFromFile(string fName)
        {
            char[,] m;
            try
            {
                int x = 0;
                String[] lines = File.ReadAllLines(fName);
                for (int j = 0; j < lines.Length; j++)
                    if (x < lines[j].Length) x = lines[j].Length;
                m = new char[x, lines.Length];
                for (int i = 0; i < lines.Length; i++)
                    for (int j = 0; j < x; j++)
                        if (j < lines[i].Length)
                            m[j, i] = lines[i][j];
                        else m[j, i] = ' ';
            }
            catch
            {
                m = new char[2, 2];
            }
            return m;
        }
    }
}
