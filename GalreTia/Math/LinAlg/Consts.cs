namespace GalreTia.Math.LinAlg.Consts
{
    /// <summary>
    /// Tolerances of the geometry: lengths closer than Length count as equal.
    /// </summary>
    public static class Tolerances
    {
        public const double Length = 1e-9;
    }
}
