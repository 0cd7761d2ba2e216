/*
 * Adds two static methods to partial dglOpenGL; xn just calls InitStubs.
 */
namespace GalreTia.Units
{
    public sealed partial class dglOpenGL
    {
        /// <summary>
        /// Empty body, so calling it does nothing.
        /// </summary>
        static public void Finalization()
        {
        }

        static public void xn()
        {
            InitStubs();
        }
    }
}
