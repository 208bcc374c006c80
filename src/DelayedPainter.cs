using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace GameMaps
{
    /// <summary>
    /// Draws queued actions on the UI thread, the oldest first, one every delay milliseconds.
    /// </summary>
    public class DelayedPainter
    {
        private Queue<DDraw> actions = new Queue<DDraw>();
        // Made on the first start, so that no WPF type is needed before that.
        private DispatcherTimer timer;
        private bool stopping;

        public void AddAction(DDraw action)
        {
            actions.Enqueue(action);
        }

        public void StartDelayedPainter(int delay)
        {
            if (timer == null)
            {
                timer = new DispatcherTimer();
                timer.Tick += Timer_Tick;
            }
            timer.Interval = TimeSpan.FromMilliseconds(delay);
            stopping = false;
            timer.Start();
        }

        /// <summary>
        /// The queue runs out at the same pace, then the timer stops.
        /// </summary>
        public void StopDelayedPainter()
        {
            stopping = true;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (actions.Count > 0)
                actions.Dequeue().Draw();
            if (actions.Count == 0 && stopping)
                timer.Stop();
        }
    }

    /// <summary>
    /// One queued drawing call: it keeps its back end and values, and Draw makes the call.
    /// </summary>
    public abstract class DDraw
    {
        private readonly Action draw;

        protected DDraw(Action _draw)
        {
            draw = _draw;
        }

        public void Draw()
        {
            draw();
        }
    }

    /// <summary>
    /// Draws at the given z-index, 100 by default as in UniversalMap.
    /// </summary>
    public class DDraw_InCell : DDraw
    {
        public DDraw_InCell(ICellMapImaging imaging, int x, int y, string name, int zIndex = 100)
            : base(() => imaging.DrawInCell(name, x, y, zIndex))
        { }
    }

    public class DDraw_RemoveFromCell : DDraw
    {
        public DDraw_RemoveFromCell(ICellMapImaging imaging, int x, int y, string name)
            : base(() => imaging.RemoveFromCell(name, x, y))
        { }
    }

    public class DDraw_Line : DDraw
    {
        public DDraw_Line(I2DGeometry geometry, int x1, int y1, int x2, int y2, object color)
            : base(() => geometry.DrawLine(x1, y1, x2, y2, color))
        { }
    }

    public class DDraw_Rectangle : DDraw
    {
        public DDraw_Rectangle(I2DGeometry geometry, int x, int y, int width, int height, object lineColor, object fillColor, double opacity)
            : base(() => geometry.DrawRectangle(x, y, width, height, lineColor, fillColor, opacity))
        { }
    }

    public class DDraw_Circle : DDraw
    {
        public DDraw_Circle(I2DGeometry geometry, int x, int y, int radius, object lineColor, object fillColor, double opacity)
            : base(() => geometry.DrawCircle(x, y, radius, lineColor, fillColor, opacity))
        { }
    }

    public class DDraw_RemoveLine : DDraw
    {
        public DDraw_RemoveLine(I2DGeometry geometry, int x0, int y0, int x1, int y1)
            : base(() => geometry.RemoveLine(x0, y0, x1, y1))
        { }
    }

    public class DDraw_RemoveRectangle : DDraw
    {
        public DDraw_RemoveRectangle(I2DGeometry geometry, int x0, int y0, int width, int height)
            : base(() => geometry.RemoveRectangle(x0, y0, width, height))
        { }
    }

    public class DDraw_RemoveCircle : DDraw
    {
        public DDraw_RemoveCircle(I2DGeometry geometry, int x0, int y0, int radius)
            : base(() => geometry.RemoveCircle(x0, y0, radius))
        { }
    }
}
