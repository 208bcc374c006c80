/*
 * Front end for a cell-based game map that forwards drawing, container, text, animation and
 * collision calls to interchangeable visualisation components. The constructor derives the map
 * size from the cell info. Construct_SetVisualisation must then supply the components before any
 * drawing call, because the methods use those fields directly, and Construct_SetPictureLibrary may
 * replace the default library. While delayed drawing is on, shape and cell-image calls are wrapped
 * in command objects and queued in a DelayedPainter instead of being drawn at once. Several
 * container methods update the visual and also record the new state in the library's container
 * description, which the collision tests read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;


namespace GameMaps
{
    public class UniversalMap
    {
        /// <summary>
        /// Pairs a runtime error code with a text description; instances are kept in the map's
        /// Errors list.
        /// </summary>
        public class Error
        {
            public RuntimeErrors Code { get; }
            public string Description { get; }

            public Error(RuntimeErrors _r, string _d)
            {
                Code= _r;
                Description= _d;
            }
        }

        protected ICellMapBase cellMapBase;
        protected ICellMapImaging cellMapImaging;
        protected IFreeMapVisualisation freeMapVisualisation;
        protected ICellMapText cellMapText;
        protected I2DGeometry twoDimGeometry;

        /// <summary>
        /// Drives container animations; Construct_SetVisualisation points it at the same free-map
        /// visualisation that the container methods use.
        /// </summary>
        protected Animator animator = new Animator();

        private DelayedPainter delayedPainter = new DelayedPainter();
        /// <summary>
        /// When true, the drawing and removal methods that check this flag queue commands instead
        /// of drawing; StartDelayedDrawing sets it and StopDelayedDrawing clears it.
        /// </summary>
        private bool delayedDrawing;

        public UniversalMap(CellMapInfo cm)
        {
            XCells = cm.X;
            YCells = cm.Y;
            CellSize = cm.CellSize;
            // Pixel size is cells times cell size; for example, 20 cells of 32 pixels give an
            // XAbsolute of 640.
            XAbsolute = XCells * cm.CellSize;
            YAbsolute = YCells * cm.CellSize;
            Errors = new List<Error>();

            // A default library, so Library holds a usable object even if
            // Construct_SetPictureLibrary is never called.
            Library = new PictureLibrary();
        }

        public void Construct_SetVisualisation(ICellMapBase icmb, 
                                               ICellMapImaging icmi,
                                               IFreeMapVisualisation ifmv,
                                               I2DGeometry icg,
                                               ICellMapText icmt,
                                               object _visObj)
        {
            cellMapBase = icmb;
            cellMapImaging = icmi;
            freeMapVisualisation = ifmv;
            twoDimGeometry = icg;
            cellMapText = icmt;
            VisualisationObject = _visObj;
            // The animator draws through the free-map visualisation, so it is updated together
            // with the other components.
            animator.Visualisation = ifmv;
        }

        public void Construct_SetPictureLibrary(PictureLibrary pic)
        {
            Library = pic;
        }

        /// <summary>
        /// Starts empty in the constructor; the map only exposes the list.
        /// </summary>
        public List<Error> Errors { get; }
        
        public int XCells { get; private set; }
        public int YCells { get; private set; }
        public int CellSize { get; private set; }
        public int XAbsolute { get; private set; }
        public int YAbsolute { get; private set; }

        public PictureLibrary Library { get; protected set; }
        public object VisualisationObject { get; protected set; }


        public void SetMapBackground(object background)
        {
            // A string is taken as a picture name and replaced by that picture's data; any other
            // object goes to SetMapParam unchanged.
            if (background is string)
            {
                background = Library.GetPictureData((string)background);
            }
            cellMapBase.SetMapParam(background, MapParams.MapBackBrush);
        }

        public void SetGridColor(object color)
        {
            cellMapBase.SetMapParam(color, MapParams.GridColor);
        }

        public void DrawGrid( bool border = true)
        {
            cellMapBase.DrawGrid(border);
        }

        public void SetGridThickness(object thickness)
        {
            cellMapBase.SetMapParam(thickness, MapParams.GridThickness);
        }

        #region Работа с картинками ячеек. Методы
        /// <summary>
        /// The Coordinate overload forwards to the x, y version, so it follows the same
        /// delayed-drawing rule.
        /// </summary>
        public void DrawInCell(string name, Coordinate c, int zIndex = 100)
        {
            DrawInCell(name, c.X, c.Y, zIndex);
        }

        public void DrawInCell(string name, int x, int y, int zIndex = 100)
        {
            // While delayed drawing is on, the call is captured with its arguments and run later
            // by the painter; otherwise it draws immediately.
            if (delayedDrawing)
            {
                delayedPainter.AddAction(new DDraw_InCell(cellMapImaging, x, y, name, zIndex));
            }
            else
            {
                cellMapImaging.DrawInCell(name, x, y, zIndex);
            }
        }

        public void RemoveFromCell(string name, int x, int y)
        {
            if (delayedDrawing)
            {
                // Removal follows the same rule as DrawInCell: it is queued while delayed drawing
                // is on and applied at once otherwise.
                delayedPainter.AddAction(new DDraw_RemoveFromCell(cellMapImaging, x, y, name));
            }
            else
            {
                cellMapImaging.RemoveFromCell(name, x, y);
            }
        }

        public void RemoveFromCell(string name, Coordinate c)
        {
            RemoveFromCell(name, c.X, c.Y);
        }

        /// <summary>
        /// Unlike the per-cell methods, this clears at once even while delayed drawing is on.
        /// </summary>
        public void RemoveAllImagesInCells()
        {
            cellMapImaging.ClearCells();
        }
        #endregion

        #region Работа с Контейнерами-изображениями. Методы.
        public void ContainerSetCoordinate(string name, double x, double y)
        {
            // The visual is moved first, and then the same coordinates are stored in the container
            // description that the collision checks read.
            freeMapVisualisation.DrawContainer(name, x, y);
            var cont = (Library.GetContainerDescription(name) as ImageContainerDescription);
            cont.SetCoords(x, y);
        }

        /// <summary>
        /// Stores a proposed position and angle in the library without moving the visual; the
        /// collision methods read it when their preview flag is set.
        /// </summary>
        public void ContainerMovePreview(string name, double Xnew, double Ynew, double AngleNew)
        {
            Library.SetMovePreview(name, Xnew, Ynew, AngleNew);
        }

        public void ContainerSetCoordinate(string name, ICoordinate c)
        {
            // ICoordinate values are read through getX and getY and passed as doubles to the main
            // overload.
            ContainerSetCoordinate(name, c.getX(), c.getY());
        }

        public void ContainerSetFrame(string containerName, string frameName)
        {
            // Frame switching goes only to the visual; the container description is not updated
            // here.
            freeMapVisualisation.SetContainerFrame(containerName, frameName);
        }

        public void ContainerSetSize(string containerName, int width, int height = 0)
        {
            // A height of 0 means a square; for example, ContainerSetSize(name, 40) gives 40 by
            // 40.
            if (height == 0)
                height = width;
            freeMapVisualisation.SetContainerSize(containerName, width, height);
            var cont = (Library.GetContainerDescription(containerName) as ImageContainerDescription);
            cont.SetSize(width, height);
            // Re-sends the stored coordinates so the container is redrawn at its recorded position
            // after the size change.
            ContainerSetCoordinate(containerName, cont.X, cont.Y);
        }

        public void ContainerSetSize(string containerName)
        {
            // Falls back to the library's default container width and height.
            ContainerSetSize(containerName, Library.contDefWidth, Library.contDefHeight);
        }


        public void ContainerSetZIndex(string containerName, int zIndex)
        {
            // Z-order is applied to the visual only and is not recorded in the description.
            freeMapVisualisation.SetContainerZIndex(containerName, zIndex);
        }

        public void ContainerSetVisibility(string containerName, bool vis)
        {
            freeMapVisualisation.SetContainerVisibility(containerName, vis);
            var cont = (Library.GetContainerDescription(containerName) as ImageContainerDescription);
            cont.SetVisibility(vis);
        }

        public void ContainerSetAngle(string containerName, int Angle)
        {
            // Rotation is applied to the visual and then stored in the description, as the
            // coordinate and size methods also do.
            freeMapVisualisation.RotateContainer(containerName, Angle);
            var cont = (Library.GetContainerDescription(containerName) as ImageContainerDescription);
            cont.SetAngle(Angle);

        }

        public void ContainerRemove(string containerName)
        {
            // Only the visual is erased here; the library's container description is not touched.
            freeMapVisualisation.EraseContainer(containerName);
        }

        public void ContainerSetIndents(string containerName, int ix = 0, int iy = 0)
        {
            var cont = (Library.GetContainerDescription(containerName) as ImageContainerDescription);
            // Only the description is changed here; this call does not redraw the visual.
            cont.SetIndents(ix, iy);
        }

        #endregion

        #region Работа с текстовыми объектами. Методы.
        public void PrintTextAtCell(int x, int y, object text, int size = 14)
        {
            // Text calls are never queued; they go straight to the text component even during
            // delayed drawing.
            cellMapText.PrintTextAtCell(x, y, text, size);
        }

        public void PrintTextAtCell(Coordinate c, object text, int size = 14)
        {
            cellMapText.PrintTextAtCell(c.X, c.Y, text, size);
        }

        public void RemoveTextFromCell(int x, int y)
        {
            cellMapText.RemoveTextFromCell(x, y);
        }

        public void RemoveTextFromCell(Coordinate c)
        {
            cellMapText.RemoveTextFromCell(c.X, c.Y);
        }

        #endregion

        #region Работа с 2D - геометрией. Методы.
        public void DrawLine(int x1, int y1, int x2, int y2, object color)
        {
            if (delayedDrawing)
            {
                delayedPainter.AddAction(new DDraw_Line(twoDimGeometry, x1, y1, x2, y2, color));
            }
            else
            {
                twoDimGeometry.DrawLine(x1, y1, x2, y2, color);
            }
        }

        public void DrawLine(double x1, double y1, double x2, double y2, object color)
        {
            // Casting to int truncates toward zero, so 3.9 becomes 3 and -1.5 becomes -1 before
            // the integer overload runs.
            DrawLine((int)x1, (int)y1, (int)x2, (int)y2, color);
        }
        
        public void DrawLine(DoubleCoordinate c1, DoubleCoordinate c2, object color)
        {
            DrawLine((int)c1.X, (int)c1.Y, (int)c2.X, (int)c2.Y, color);
        }

        public void DrawLine(Coordinate c1, Coordinate c2, object color)
        {
            DrawLine(c1.X, c1.Y, c2.X, c2.Y, color);
        }

        /// <summary>
        /// A null fillColor and an opacity of 1 are defaults that are passed unchanged to the
        /// geometry component or to the queued command.
        /// </summary>
        public void DrawRectangle(int x, int y, int width, int height, object lineColor, object fillColor = null, double _opacity = 1)
        {
            if (delayedDrawing)
            {
                delayedPainter.AddAction(new DDraw_Rectangle(twoDimGeometry, x, y, width, height, lineColor, fillColor, _opacity));
            }
            else
            {
                twoDimGeometry.DrawRectangle(x, y, width, height, lineColor, fillColor, _opacity);
            }
            
        }

        public void DrawRectangle(Coordinate c1, int width, int height, object lineColor, object fillColor = null, double _opacity = 1)
        {
            DrawRectangle(c1.X, c1.Y, width, height, lineColor, fillColor, _opacity);
        }

        public void DrawCircle(int x, int y, int radius, object lineColor, object fillColor = null, double _opacity = 1)
        {
            if (delayedDrawing)
            {
                delayedPainter.AddAction(new DDraw_Circle(twoDimGeometry, x, y, radius, lineColor, fillColor, _opacity));
            }
            else
            {
                twoDimGeometry.DrawCircle(x, y, radius, lineColor, fillColor, _opacity);
            }
        }

        public void DrawCircle(Coordinate c1, int radius, object lineColor, object fillColor = null, double _opacity = 1)
        {
            DrawCircle(c1.X, c1.Y, radius, lineColor, fillColor, _opacity);
        }

        public void RemoveLine(int x0, int y0, int x1, int y1)
        {
            // Shape removals are queued during delayed drawing in the same way as the draw calls.
            if (delayedDrawing)
            {
                delayedPainter.AddAction(new DDraw_RemoveLine(twoDimGeometry, x0, y0, x1, y1));
            }
            else
            {
                twoDimGeometry.RemoveLine(x0, y0, x1, y1);
            }
        }

        public void RemoveLine(Coordinate c1, Coordinate c2)
        {
            RemoveLine(c1.X, c1.Y, c2.X, c2.Y);
        }

        public void RemoveRectangle(int x0, int y0, int width, int height)
        {
            if (delayedDrawing)
            {
                delayedPainter.AddAction(new DDraw_RemoveRectangle(twoDimGeometry, x0, y0, width, height));
            }
            else
            {
                twoDimGeometry.RemoveRectangle(x0, y0, width, height);
            }
        }

        public void RemoveRectangle(Coordinate c1, int width, int height)
        {
            RemoveRectangle(c1.X, c1.Y, width, height);
        }

        public void RemoveCircle(int x0, int y0, int radius)
        {
            if (delayedDrawing)
            {
                delayedPainter.AddAction(new DDraw_RemoveCircle(twoDimGeometry, x0, y0, radius));
            }
            else
            {
                twoDimGeometry.RemoveCircle(x0, y0, radius);
            }
        }

        public void RemoveCircle(Coordinate c, int radius)
        {
            RemoveCircle(c.X, c.Y, radius);
        }
        #endregion

        #region Работа с анимациями. Методы.
        public void AnimationStart(string container, string animation, int cycles, System.Action followingAction = null)
        {
            // The cycle count and the follow-up action are set on the library's animation object
            // before the animator receives it.
            var containerAnimation = Library.GetAnimation(container, animation);
            containerAnimation.SetAnimationParams(cycles);
            containerAnimation.SetAnimationParams(followingAction);
            animator.Animate(containerAnimation);
        }

        public void AnimationStop(string container, string animation)
        {
            var containerAnimation = Library.GetAnimation(container, animation); 
            // The same animation object is looked up by container and animation name, so the pair
            // must match the one given to AnimationStart.
            animator.StopAnimation(containerAnimation);
        }

        #endregion

        #region Работа с коллизиями. Методы.
        
        public bool CollisionContainers(string container1, string container2, bool preview = false)
        {
            IImageContainerDescription im1;
            // With preview set, only the first container is read through GetMovePreview, the
            // counterpart of the SetMovePreview call in ContainerMovePreview; the second is always
            // read from its current description.
            if (preview)
            {
                im1 = Library.GetMovePreview(container1);
            }
            else
            {
                im1 = Library.GetContainerDescription(container1);
            }
            return CollisionDetect.ContainersCollision(im1, Library.GetContainerDescription(container2));
        }

        public bool CollisionLineContainer(ICoordinate point1, ICoordinate point2, string container, bool preview = false)
        {
            // The endpoints are read as doubles and passed on with the same preview flag.
            return CollisionLineContainer(point1.getX(), point1.getY(), point2.getX(), point2.getY(), container, preview);
        }

        public bool CollisionLineContainer(double px1, double py1, double px2, double py2, string container, bool preview = false)
        {
            IImageContainerDescription im;
            if (preview)
            {
                im = Library.GetMovePreview(container);
            }
            else
            {
                im = Library.GetContainerDescription(container);
            }
                     

            LineEq line=new LineEq();
            // The segment's endpoints are turned into a line equation written into line, which is
            // then tested against the container description.
            GameMath.GetLineEquation(px1, py1, px2, py2, line);
            return CollisionDetect.LineContainerCollision(line, im);
        }

        public bool CollisionPointContainer(double px, double py, string container, bool preview = false)
        {
            IImageContainerDescription im;
            // preview works as in CollisionContainers and reads the move preview instead of the
            // current description.
            if (preview)
            {
                im = Library.GetMovePreview(container);
            }
            else
            {
                im = Library.GetContainerDescription(container);
            }

            return CollisionDetect.PointContainerCollision(im, px, py);
        }

        public bool CollisionPointContainer(ICoordinate c, string container, bool preview = false)
        {
            return CollisionPointContainer(c.getX(), c.getY(), container, preview);
        }
        #endregion

        #region Работа отложенного рисования. Методы.
        public void StartDelayedDrawing(int delay)
        {
            // The painter is started before the flag is set, so no command is queued before the
            // painter is running.
            delayedPainter.StartDelayedPainter(delay);
            delayedDrawing = true;
        }

        public void StopDelayedDrawing()
        {
            // After this the flag is false, and drawing calls go straight to the components again.
            delayedPainter.StopDelayedPainter();
            delayedDrawing = false;
        }

        #endregion

    }
}
