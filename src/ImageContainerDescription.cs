namespace GameMaps
{
    /// <summary>
    /// What collision checks read of a container: its centre in pixels from the top-left corner
    /// of the cell area, its size, its angle in degrees about the centre, the indents that shrink
    /// its collision rectangle on each side, and whether it is visible.
    /// </summary>
    public interface IImageContainerDescription
    {
        double X { get; }
        double Y { get; }
        int Width { get; }
        int Height { get; }
        double Angle { get; }
        int IndentX { get; }
        int IndentY { get; }
        bool Visible { get; }
    }

    /// <summary>
    /// Stored state of one picture container, kept in step with its visual by UniversalMap.
    /// </summary>
    public class ImageContainerDescription : IImageContainerDescription
    {
        public string PictureName { get; }
        public double X { get; private set; }
        public double Y { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public double Angle { get; private set; }
        public int IndentX { get; private set; }
        public int IndentY { get; private set; }
        public bool Visible { get; private set; }

        public ImageContainerDescription(string _pictureName, int _width, int _height)
        {
            PictureName = _pictureName;
            Width = _width;
            Height = _height;
            Visible = true;
        }

        public void SetCoords(double x, double y)
        {
            X = x;
            Y = y;
        }

        public void SetSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public void SetAngle(double angle)
        {
            Angle = angle;
        }

        public void SetVisibility(bool visible)
        {
            Visible = visible;
        }

        public void SetIndents(int ix, int iy)
        {
            IndentX = ix;
            IndentY = iy;
        }
    }
}
