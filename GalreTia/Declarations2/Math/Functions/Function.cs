using System;

namespace Declarations2.Math.Functions
{
    /// <summary>
    /// A real function y = Y(x) on the range Xmin..Xmax, with its inverse X and slope dYdx.
    /// </summary>
    [Serializable]
    public abstract class Function : ICloneable
    {
        public abstract double Y(double X);

        public abstract double X(double Y);

        public abstract double dYdx(double X);

        public abstract object Clone();

        public abstract int Index { get; set; }

        public abstract string Name { get; set; }

        public abstract double Xmin { get; }

        public abstract double Xmax { get; }
    }
}
