namespace GameMaps
{
    /// <summary>
    /// Background and grid of the map.
    /// </summary>
    public interface ICellMapBase
    {
        void SetMapParam(object value, MapParams param);
        void DrawGrid(bool border);
    }

    /// <summary>
    /// Library pictures drawn in cells.
    /// </summary>
    public interface ICellMapImaging
    {
        void DrawInCell(string name, int x, int y, int zIndex);
        void RemoveFromCell(string name, int x, int y);
        void ClearCells();
    }

    /// <summary>
    /// Free-moving picture containers, placed by their centre in pixels.
    /// </summary>
    public interface IFreeMapVisualisation
    {
        void DrawContainer(string name, double x, double y);
        void SetContainerFrame(string container, string frame);
        void SetContainerSize(string container, int width, int height);
        void SetContainerZIndex(string container, int zIndex);
        void SetContainerVisibility(string container, bool visible);
        void RotateContainer(string container, int angle);
        void EraseContainer(string container);
    }

    /// <summary>
    /// Text in cells.
    /// </summary>
    public interface ICellMapText
    {
        void PrintTextAtCell(int x, int y, object text, int size);
        void RemoveTextFromCell(int x, int y);
    }

    /// <summary>
    /// Lines and shapes in pixels.
    /// </summary>
    public interface I2DGeometry
    {
        void DrawLine(int x1, int y1, int x2, int y2, object color);
        void DrawRectangle(int x, int y, int width, int height, object lineColor, object fillColor, double opacity);
        void DrawCircle(int x, int y, int radius, object lineColor, object fillColor, double opacity);
        void RemoveLine(int x0, int y0, int x1, int y1);
        void RemoveRectangle(int x0, int y0, int width, int height);
        void RemoveCircle(int x0, int y0, int radius);
    }
}
