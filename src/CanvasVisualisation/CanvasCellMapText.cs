/*
 * Shows text in cells as TextBlocks on the Canvas and files each one by its cell.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using GameMaps;

namespace CanvasVisualisation
{
    /// <summary>
    /// Text in cells of a Canvas, one text a cell.
    /// </summary>
    public class CanvasCellMapText : ICellMapText
    {
        private Canvas canvas;
        private CellMapInfo info;
        private Dictionary<(int, int), TextBlock> texts = new Dictionary<(int, int), TextBlock>();

        public CanvasCellMapText(Canvas _canvas, CellMapInfo _info)
        {
            canvas = _canvas;
            info = _info;
        }

        /// <summary>
        /// A new text replaces the one already in the cell.
        /// </summary>
        public void PrintTextAtCell(int x, int y, object text, int size)
        {
            // This must come before texts.Add, which would throw for a cell that already holds
            // text.
            RemoveTextFromCell(x, y);
            // A null text throws here.
            var block = new TextBlock { Text = text.ToString(), FontSize = size };
            // The text starts at the cell's top-left corner and, since no width is set, may run
            // past the cell.
            Canvas.SetLeft(block, info.Indent + x * info.CellSize);
            Canvas.SetTop(block, info.Indent + y * info.CellSize);
            canvas.Children.Add(block);
            texts.Add((x, y), block);
        }

        public void RemoveTextFromCell(int x, int y)
        {
            TextBlock block;
            if (texts.TryGetValue((x, y), out block))
            {
                canvas.Children.Remove(block);
                texts.Remove((x, y));
            }
        }
    }
}
