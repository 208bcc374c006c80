/*
 * Shows each named container as one Image on the Canvas and caches it by name. Every setter goes
 * through GetImage, so frame, size, z-index, visibility and angle can be set before the first
 * DrawContainer adds the Image to the canvas. EraseContainer drops the cached Image. A later call
 * then builds a fresh one from the library's description, without the frame, rotation, z-index or
 * visibility set on the old Image.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GameMaps;

namespace CanvasVisualisation
{
    /// <summary>
    /// Picture containers on a Canvas: Images centred on their coordinates in pixels.
    /// </summary>
    public class CanvasFreeMapVisualisation : IFreeMapVisualisation
    {
        private Canvas canvas;
        private CellMapInfo info;
        private PictureLibrary library;
        private Dictionary<string, Image> containers = new Dictionary<string, Image>();

        public CanvasFreeMapVisualisation(Canvas _canvas, CellMapInfo _info, PictureLibrary _library)
        {
            canvas = _canvas;
            info = _info;
            library = _library;
        }

        /// <summary>
        /// The Image is made from the container's description (picture, size) on first use and
        /// put on the canvas by the first DrawContainer.
        /// </summary>
        private Image GetImage(string name)
        {
            Image image;
            if (!containers.TryGetValue(name, out image))
            {
                // The library must hold an ImageContainerDescription under this name, or the cast
                // throws.
                var description = (ImageContainerDescription)library.GetContainerDescription(name);
                image = new Image
                {
                    Source = (ImageSource)library.GetPictureData(description.PictureName),
                    Width = description.Width,
                    Height = description.Height,
                    Stretch = Stretch.Fill,
                    RenderTransformOrigin = new Point(0.5, 0.5)
                };
                containers.Add(name, image);
            }
            return image;
        }

        public void DrawContainer(string name, double x, double y)
        {
            Image image = GetImage(name);
            // The Image is added to the canvas only once; later calls only move it.
            if (image.Parent == null)
                canvas.Children.Add(image);
            // The current Width and Height centre the Image: with Width 40, Height 30, Indent 10
            // and centre (100, 100), the left edge is 90 and the top edge is 95.
            Canvas.SetLeft(image, info.Indent + x - image.Width / 2);
            Canvas.SetTop(image, info.Indent + y - image.Height / 2);
        }

        public void SetContainerFrame(string container, string frame)
        {
            GetImage(container).Source = (ImageSource)library.GetPictureData(frame);
        }

        public void SetContainerSize(string container, int width, int height)
        {
            Image image = GetImage(container);
            // Canvas.Left and Canvas.Top stay as they were, so the Image grows to the right and
            // down until the next DrawContainer centres it again.
            image.Width = width;
            image.Height = height;
        }

        public void SetContainerZIndex(string container, int zIndex)
        {
            Panel.SetZIndex(GetImage(container), zIndex);
        }

        public void SetContainerVisibility(string container, bool visible)
        {
            // Hidden keeps the Image on the canvas but does not draw it.
            GetImage(container).Visibility = visible ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Turns the container about its centre, in degrees clockwise.
        /// </summary>
        public void RotateContainer(string container, int angle)
        {
            // Each call replaces the earlier RotateTransform, so the angle is absolute rather than
            // added to the last one.
            GetImage(container).RenderTransform = new RotateTransform(angle);
        }

        public void EraseContainer(string container)
        {
            Image image;
            // An unknown or already erased name does nothing.
            if (containers.TryGetValue(container, out image))
            {
                canvas.Children.Remove(image);
                containers.Remove(container);
            }
        }
    }
}
