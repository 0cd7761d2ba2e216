using System;

namespace GalreTia.Math.LinAlg
{
    /// <summary>
    /// A point or direction in the plane. It is a reference type: callers set it to null and
    /// change X and Y in place.
    /// </summary>
    public class Vector2
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Vector2()
        {
        }

        public Vector2(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double Length
        {
            get { return System.Math.Sqrt(X * X + Y * Y); }
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.X + b.X, a.Y + b.Y);
        }

        public static Vector2 operator -(Vector2 a, Vector2 b)
        {
            return new Vector2(a.X - b.X, a.Y - b.Y);
        }

        public static Vector2 operator *(Vector2 a, double f)
        {
            return new Vector2(a.X * f, a.Y * f);
        }

        public double DotProduct(Vector2 other)
        {
            return X * other.X + Y * other.Y;
        }

        /// <summary>
        /// Scales this vector in place to unit length; a zero vector stays zero.
        /// </summary>
        public void Normalize()
        {
            double l = Length;
            if (l > 0)
            {
                X /= l;
                Y /= l;
            }
        }

        /// <summary>
        /// Where the line through (x1, y1) along (dx1, dy1) meets the line through (x2, y2) along
        /// (dx2, dy2). Parallel lines give NaN.
        /// </summary>
        public static void IntersectionOfLines(double x1, double y1, double dx1, double dy1, double x2, double y2, double dx2, double dy2, out double x, out double y)
        {
            double det = dx1 * dy2 - dy1 * dx2;
            if (det == 0)
            {
                x = double.NaN;
                y = double.NaN;
                return;
            }
            double s = ((x2 - x1) * dy2 - (y2 - y1) * dx2) / det;
            x = x1 + s * dx1;
            y = y1 + s * dy1;
        }

        /// <summary>
        /// Where the line through a1 and a2 meets the line through b1 and b2; null when they are
        /// parallel.
        /// </summary>
        public static Vector2 Intersection(Vector2 a1, Vector2 a2, Vector2 b1, Vector2 b2)
        {
            double x, y;
            IntersectionOfLines(a1.X, a1.Y, a2.X - a1.X, a2.Y - a1.Y, b1.X, b1.Y, b2.X - b1.X, b2.Y - b1.Y, out x, out y);
            return double.IsNaN(x) ? null : new Vector2(x, y);
        }

        /// <summary>
        /// Whether the segments a1a2 and b1b2 cross; includeEnds counts a touch at an end point.
        /// </summary>
        public static bool Intersects(Vector2 a1, Vector2 a2, Vector2 b1, Vector2 b2, bool includeEnds)
        {
            double dax = a2.X - a1.X, day = a2.Y - a1.Y, dbx = b2.X - b1.X, dby = b2.Y - b1.Y;
            double det = dax * dby - day * dbx;
            if (det == 0)
                return false;
            double s = ((b1.X - a1.X) * dby - (b1.Y - a1.Y) * dbx) / det;
            double t = ((b1.X - a1.X) * day - (b1.Y - a1.Y) * dax) / det;
            if (includeEnds)
                return s >= 0 && s <= 1 && t >= 0 && t <= 1;
            return s > 0 && s < 1 && t > 0 && t < 1;
        }

        public override string ToString()
        {
            return string.Format("({0}; {1})", X, Y);
        }
    }
}
