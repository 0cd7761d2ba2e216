/*
 * A sampled function: Y interpolates between table entries spaced dx apart from xo, X inverts it
 * by a linear search over the segments, and dYdx gives the slope of one segment.
 */
using System;

namespace Declarations2.Math.Functions
{
    /// <summary>
    /// A table of values at xo, xo + dx, xo + 2·dx, …, read by linear interpolation; outside the
    /// table the end value holds.
    /// </summary>
    [Serializable]
    public class IsoSpaced : Function
    {
        public double[] values;
        public double xo;
        public double dx;

        public IsoSpaced(double[] values, double xo, double dx)
        {
            this.values = values;
            this.xo = xo;
            this.dx = dx;
        }

        public override double Y(double X)
        {
            int n = values.Length;
            // s is the position in table steps. For values {1, 3, 7}, xo = 0, dx = 2 and X = 3, s
            // = 1.5, so i = 1 and Y = 3 + (7 - 3) * 0.5 = 5.
            double s = (X - xo) / dx;
            if (n == 1 || s <= 0)
                return values[0];
            if (s >= n - 1)
                return values[n - 1];
            int i = (int)System.Math.Floor(s);
            return values[i] + (values[i + 1] - values[i]) * (s - i);
        }

        /// <summary>
        /// The first x where the table reaches the value, walking from xo; NaN if it never does.
        /// </summary>
        public override double X(double Y)
        {
            // Segments are checked in order, so on a table that is not monotonic the smallest
            // matching x wins.
            for (int i = 0; i < values.Length - 1; i++)
            {
                double a = values[i], b = values[i + 1];
                // The product is at most 0 when Y lies between a and b. a != b keeps a flat
                // segment out of the division.
                if ((a - Y) * (b - Y) <= 0 && a != b)
                    return xo + dx * (i + (Y - a) / (b - a));
                if (a == Y)
                    return xo + dx * i;
            }
            return values.Length > 0 && values[values.Length - 1] == Y ? Xmax : double.NaN;
        }

        public override double dYdx(double X)
        {
            int n = values.Length;
            if (n < 2)
                return 0;
            int i = (int)System.Math.Floor((X - xo) / dx);
            // Clamping to 0..n-2 gives points outside the table the slope of the first or last
            // segment.
            i = System.Math.Max(0, System.Math.Min(n - 2, i));
            return (values[i + 1] - values[i]) / dx;
        }

        public override object Clone()
        {
            // The values array is cloned, so changing the clone's table leaves this one as it is.
            return new IsoSpaced((double[])values.Clone(), xo, dx) { Index = Index, Name = Name };
        }

        public override int Index { get; set; }

        public override string Name { get; set; }

        public override double Xmin
        {
            get { return xo; }
        }

        public override double Xmax
        {
            get { return xo + dx * (values.Length - 1); }
        }
    }
}
