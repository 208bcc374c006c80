using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using GameMaps;

namespace CanvasVisualisation
{
    /// <summary>
    /// Background and grid of the map on a Canvas.
    /// </summary>
    public class CanvasCellMapBaseActions : ICellMapBase
    {
        private Canvas canvas;
        private CellMapInfo info;
        private Brush gridColor = Brushes.Black;
        private double gridThickness = 1;
        private List<Line> grid = new List<Line>();

        public CanvasCellMapBaseActions(Canvas _canvas, CellMapInfo _info)
        {
            canvas = _canvas;
            info = _info;
        }

        /// <summary>
        /// The background is a Brush or a library picture; grid colour and thickness hold for the
        /// next DrawGrid.
        /// </summary>
        public void SetMapParam(object value, MapParams param)
        {
            switch (param)
            {
                case MapParams.MapBackBrush:
                    canvas.Background = value is ImageSource ? new ImageBrush((ImageSource)value) : (Brush)value;
                    break;
                case MapParams.GridColor:
                    gridColor = (Brush)value;
                    break;
                case MapParams.GridThickness:
                    gridThickness = Convert.ToDouble(value);
                    break;
            }
        }

        /// <summary>
        /// Lines between the cells, with the border the outer frame too. A new grid replaces the
        /// old one.
        /// </summary>
        public void DrawGrid(bool border)
        {
            foreach (var line in grid)
                canvas.Children.Remove(line);
            grid.Clear();

            int first = border ? 0 : 1, cs = info.CellSize;
            for (int i = first; i <= info.X - first; i++)
                AddGridLine(i * cs, 0, i * cs, info.Y * cs);
            for (int j = first; j <= info.Y - first; j++)
                AddGridLine(0, j * cs, info.X * cs, j * cs);
        }

        private void AddGridLine(int x1, int y1, int x2, int y2)
        {
            var line = new Line
            {
                X1 = x1 + info.Indent,
                Y1 = y1 + info.Indent,
                X2 = x2 + info.Indent,
                Y2 = y2 + info.Indent,
                Stroke = gridColor,
                StrokeThickness = gridThickness
            };
            canvas.Children.Add(line);
            grid.Add(line);
        }
    }
}
