using System;

namespace GameMaps
{
    /// <summary>
    /// Line A·x + B·y + C = 0.
    /// </summary>
    public class LineEq
    {
        public double A { get; set; }
        public double B { get; set; }
        public double C { get; set; }
    }

    public static class GameMath
    {
        /// <summary>
        /// Fills the line with the equation of the line through both points.
        /// </summary>
        public static void GetLineEquation(double x1, double y1, double x2, double y2, LineEq line)
        {
            line.A = y2 - y1;
            line.B = x1 - x2;
            line.C = x2 * y1 - x1 * y2;
        }
    }

    /// <summary>
    /// Collisions of container rectangles: the picture rectangle less IndentX on the left and
    /// right and IndentY at the top and bottom, turned by Angle about the centre. An invisible
    /// container collides with nothing.
    /// </summary>
    public static class CollisionDetect
    {
        /// <summary>
        /// True when the rectangles overlap; rectangles that only touch do not.
        /// </summary>
        public static bool ContainersCollision(IImageContainerDescription a, IImageContainerDescription b)
        {
            if (!a.Visible || !b.Visible)
                return false;
            double[] ca = GetCorners(a), cb = GetCorners(b);
            // Separating axes: the sides of both rectangles.
            foreach (double angle in new[] { a.Angle, b.Angle })
            {
                double r = angle * Math.PI / 180;
                if (Separated(ca, cb, Math.Cos(r), Math.Sin(r)) || Separated(ca, cb, -Math.Sin(r), Math.Cos(r)))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True when the point lies inside the rectangle or on its edge.
        /// </summary>
        public static bool PointContainerCollision(IImageContainerDescription d, double px, double py)
        {
            if (!d.Visible)
                return false;
            double r = d.Angle * Math.PI / 180, dx = px - d.X, dy = py - d.Y;
            // The point in the rectangle's own axes.
            double lx = dx * Math.Cos(r) + dy * Math.Sin(r);
            double ly = -dx * Math.Sin(r) + dy * Math.Cos(r);
            return Math.Abs(lx) <= d.Width / 2.0 - d.IndentX && Math.Abs(ly) <= d.Height / 2.0 - d.IndentY;
        }

        /// <summary>
        /// True when the unbounded line crosses or touches the rectangle.
        /// </summary>
        public static bool LineContainerCollision(LineEq line, IImageContainerDescription d)
        {
            if (!d.Visible)
                return false;
            double min, max;
            Project(GetCorners(d), line.A, line.B, out min, out max);
            return min <= -line.C && -line.C <= max;
        }

        /// <summary>
        /// Corners of the collision rectangle as x0, y0, x1, y1, ...
        /// </summary>
        private static double[] GetCorners(IImageContainerDescription d)
        {
            double r = d.Angle * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
            double hw = d.Width / 2.0 - d.IndentX, hh = d.Height / 2.0 - d.IndentY;
            double[] sx = { -1, 1, 1, -1 }, sy = { -1, -1, 1, 1 };
            var corners = new double[8];
            for (int i = 0; i < 4; i++)
            {
                corners[2 * i] = d.X + sx[i] * hw * cos - sy[i] * hh * sin;
                corners[2 * i + 1] = d.Y + sx[i] * hw * sin + sy[i] * hh * cos;
            }
            return corners;
        }

        private static void Project(double[] corners, double ax, double ay, out double min, out double max)
        {
            min = double.MaxValue;
            max = double.MinValue;
            for (int i = 0; i < corners.Length; i += 2)
            {
                double p = corners[i] * ax + corners[i + 1] * ay;
                min = Math.Min(min, p);
                max = Math.Max(max, p);
            }
        }

        private static bool Separated(double[] ca, double[] cb, double ax, double ay)
        {
            double minA, maxA, minB, maxB;
            Project(ca, ax, ay, out minA, out maxA);
            Project(cb, ax, ay, out minB, out maxB);
            return maxA <= minB || maxB <= minA;
        }
    }
}
