/*
 * Places library pictures as Images on the Canvas at cell positions and files each under its cell
 * and picture name. That key lets a later RemoveFromCell find the Image, and it lets DrawInCell
 * skip a picture that is already in the cell. ClearCells removes from the canvas only the Images
 * this dictionary holds.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using GameMaps;

namespace CanvasVisualisation
{
    /// <summary>
    /// Library pictures that fill cells of a Canvas; several may share a cell.
    /// </summary>
    public class CanvasCellImaging : ICellMapImaging
    {
        private Canvas canvas;
        private CellMapInfo info;
        private PictureLibrary library;
        /// <summary>
        /// The key is (x, y, name), so one picture may sit in many cells and one cell may hold many
        /// pictures, but each pair of cell and name has at most one Image.
        /// </summary>
        private Dictionary<(int, int, string), Image> cells = new Dictionary<(int, int, string), Image>();

        public CanvasCellImaging(Canvas _canvas, CellMapInfo _info, PictureLibrary _library)
        {
            canvas = _canvas;
            info = _info;
            library = _library;
        }

        /// <summary>
        /// A picture already in the cell is not added twice.
        /// </summary>
        public void DrawInCell(string name, int x, int y, int zIndex)
        {
            if (cells.ContainsKey((x, y, name)))
                return;
            // The library's picture data must be an ImageSource, or the cast throws.
            var image = new Image
            {
                Source = (ImageSource)library.GetPictureData(name),
                Width = info.CellSize,
                Height = info.CellSize,
                Stretch = Stretch.Fill
            };
            // With Indent 10 and CellSize 40, cell (2, 3) has its top-left corner at (90, 130).
            Canvas.SetLeft(image, info.Indent + x * info.CellSize);
            Canvas.SetTop(image, info.Indent + y * info.CellSize);
            // An Image with a higher zIndex is drawn above the canvas children with lower ones.
            Panel.SetZIndex(image, zIndex);
            canvas.Children.Add(image);
            cells.Add((x, y, name), image);
        }

        public void RemoveFromCell(string name, int x, int y)
        {
            Image image;
            // Removing a picture that is not in the cell does nothing.
            if (cells.TryGetValue((x, y, name), out image))
            {
                canvas.Children.Remove(image);
                cells.Remove((x, y, name));
            }
        }

        /// <summary>
        /// Takes out every cell picture and nothing else.
        /// </summary>
        public void ClearCells()
        {
            foreach (var image in cells.Values)
                canvas.Children.Remove(image);
            cells.Clear();
        }
    }
}
