/*
 * Sealed class whose static constructor calls an empty Initialize, with a private nested class
 * holding one field of type TUBSMIO.
 */
using Borland.Delphi.Units;
using Borland.Vcl.Units;
namespace GalreTia.GARNONIX.Units
{
    public sealed class IO
    {
        static IO()
        {
            Initialize();
        }
        public static void Initialize()
        {
        }
        private class UnitTypes
        {
        	private TUBSMIO TUBSMIO;
        }
    }
}
