namespace GalreTia.Math.Geometry
{
    public partial class Polygon2D
    {
        /// <summary>Turns the vertex order (with their fillets) clockwise when it runs counterclockwise.</summary>
        public void OrderClockwise()
        {
            if (SignedArea(Points()) > 0)
            {
                _vertices.Reverse();
                _fillets.Reverse();
            }
        }
    }
}
