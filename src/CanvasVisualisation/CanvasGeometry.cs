/*
 * Draws lines, rectangles and circles as Shapes on the Canvas and files each under a text key made
 * from its kind and its numbers. A Remove with the same numbers rebuilds that key and takes out
 * the matching shapes. Shapes drawn more than once with equal numbers share one key, so a single
 * Remove takes out all of them.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using GameMaps;

namespace CanvasVisualisation
{
    /// <summary>
    /// Lines, rectangles and circles on a Canvas, in pixels. A Remove takes out the shapes drawn
    /// with the same numbers.
    /// </summary>
    public class CanvasGeometry : I2DGeometry
    {
        private Canvas canvas;
        private CellMapInfo info;
        private Dictionary<string, List<Shape>> shapes = new Dictionary<string, List<Shape>>();

        public CanvasGeometry(Canvas _canvas, CellMapInfo _info)
        {
            canvas = _canvas;
            info = _info;
        }

        public void DrawLine(int x1, int y1, int x2, int y2, object color)
        {
            // The colour must be a Brush, or the cast throws.
            var line = new Line { X1 = x1, Y1 = y1, X2 = x2, Y2 = y2, Stroke = (Brush)color };
            // Line points are measured from the line's own Left and Top, which are set to the
            // indent, so DrawLine(0, 0, 200, 120) with Indent 10 runs from (10, 10) to (210, 130).
            AddShape(Key("line", x1, y1, x2, y2), line, 0, 0);
        }

        /// <summary>
        /// (x, y) is the top-left corner; the fill may be null.
        /// </summary>
        public void DrawRectangle(int x, int y, int width, int height, object lineColor, object fillColor, double opacity)
        {
            // A null fill casts to a null Brush and leaves the rectangle unfilled.
            var rectangle = new Rectangle { Width = width, Height = height, Stroke = (Brush)lineColor, Fill = (Brush)fillColor, Opacity = opacity };
            AddShape(Key("rectangle", x, y, width, height), rectangle, x, y);
        }

        /// <summary>
        /// (x, y) is the centre.
        /// </summary>
        public void DrawCircle(int x, int y, int radius, object lineColor, object fillColor, double opacity)
        {
            var circle = new Ellipse { Width = 2 * radius, Height = 2 * radius, Stroke = (Brush)lineColor, Fill = (Brush)fillColor, Opacity = opacity };
            // With centre (100, 60) and radius 20, the ellipse is 40 by 40 and its top-left corner
            // is at (80, 40) before the indent.
            AddShape(Key("circle", x, y, radius), circle, x - radius, y - radius);
        }

        public void RemoveLine(int x0, int y0, int x1, int y1)
        {
            RemoveShapes(Key("line", x0, y0, x1, y1));
        }

        public void RemoveRectangle(int x0, int y0, int width, int height)
        {
            RemoveShapes(Key("rectangle", x0, y0, width, height));
        }

        public void RemoveCircle(int x0, int y0, int radius)
        {
            RemoveShapes(Key("circle", x0, y0, radius));
        }

        /// <summary>
        /// Drawing and removing with the same numbers give the same key.
        /// </summary>
        private static string Key(string kind, params int[] numbers)
        {
            // DrawRectangle(5, 6, 30, 20) gives "rectangle 5 6 30 20". A line from (10, 20) to (0,
            // 0) gets a different key from a line drawn from (0, 0) to (10, 20), so a removal must
            // give the end points in the order they were drawn.
            return kind + " " + string.Join(" ", numbers);
        }

        private void AddShape(string key, Shape shape, int left, int top)
        {
            Canvas.SetLeft(shape, info.Indent + left);
            Canvas.SetTop(shape, info.Indent + top);
            canvas.Children.Add(shape);
            // Shapes with the same key go into one list, so a duplicate does not replace the
            // earlier shape.
            if (!shapes.ContainsKey(key))
                shapes.Add(key, new List<Shape>());
            shapes[key].Add(shape);
        }

        private void RemoveShapes(string key)
        {
            List<Shape> drawn;
            // A key that was never drawn, or was already removed, does nothing.
            if (shapes.TryGetValue(key, out drawn))
            {
                foreach (var shape in drawn)
                    canvas.Children.Remove(shape);
                shapes.Remove(key);
            }
        }
    }
}
