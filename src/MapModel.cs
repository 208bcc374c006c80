namespace GameMaps
{
    /// <summary>
    /// Size of a map: X by Y cells of CellSize pixels, drawn Indent pixels from the canvas edges.
    /// </summary>
    public class CellMapInfo
    {
        public int X { get; }
        public int Y { get; }
        public int CellSize { get; }
        public int Indent { get; }

        public CellMapInfo(int x, int y, int cellSize, int indent)
        {
            X = x;
            Y = y;
            CellSize = cellSize;
            Indent = indent;
        }
    }

    public interface ICoordinate
    {
        double getX();
        double getY();
    }

    /// <summary>
    /// Whole-number coordinate, usually of a cell.
    /// </summary>
    public class Coordinate : ICoordinate
    {
        public int X { get; }
        public int Y { get; }

        public Coordinate(int x, int y)
        {
            X = x;
            Y = y;
        }

        public double getX()
        {
            return X;
        }

        public double getY()
        {
            return Y;
        }
    }

    /// <summary>
    /// Coordinate in pixels, usually of a container.
    /// </summary>
    public class DoubleCoordinate : ICoordinate
    {
        public double X { get; }
        public double Y { get; }

        public DoubleCoordinate(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double getX()
        {
            return X;
        }

        public double getY()
        {
            return Y;
        }
    }

    public enum MapParams { MapBackBrush, GridColor, GridThickness }

    /// <summary>
    /// Codes of UniversalMap.Error. Nothing reports errors yet.
    /// </summary>
    public enum RuntimeErrors { }

    public interface ITextBlockAutoPosition
    {
    }
}
