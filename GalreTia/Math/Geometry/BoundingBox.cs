using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    /// <summary>
    /// The axis-aligned box of the points added to it. An empty box has null MinValues and
    /// MaxValues and a zero Size.
    /// </summary>
    public class BoundingBox<T> where T : Vector2, new()
    {
        public T MinValues { get; private set; }
        public T MaxValues { get; private set; }

        public T Size
        {
            get
            {
                return MinValues == null ? new T() : new T { X = MaxValues.X - MinValues.X, Y = MaxValues.Y - MinValues.Y };
            }
        }

        public void AddPoint(T point)
        {
            if (MinValues == null)
            {
                MinValues = new T { X = point.X, Y = point.Y };
                MaxValues = new T { X = point.X, Y = point.Y };
                return;
            }
            MinValues.X = System.Math.Min(MinValues.X, point.X);
            MinValues.Y = System.Math.Min(MinValues.Y, point.Y);
            MaxValues.X = System.Math.Max(MaxValues.X, point.X);
            MaxValues.Y = System.Math.Max(MaxValues.Y, point.Y);
        }
    }
}
