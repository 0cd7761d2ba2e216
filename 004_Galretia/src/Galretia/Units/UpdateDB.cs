/*
 * Holds only a static constructor. It forces the static initializers of the database, section,
 * progress form, VCL and ADO units it names to run, in the listed order, the first time UpdateDB
 * is initialized. TSectionDB's static constructor triggers it through RunClassConstructor.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using SysUtils = Borland.Vcl.Units.SysUtils;
using Registry = Borland.Vcl.Units.Registry;
using Galretia.Units;
using Classes = Borland.Vcl.Units.Classes;

namespace GalreTia.Units
{
    public sealed class UpdateDB
    {
        /// <summary>
        /// The first call names UpdateDB itself, whose initializer is already running on this
        /// thread, so that call returns without running it again.
        /// </summary>
        static UpdateDB()
        {
            RuntimeHelpers.RunClassConstructor(typeof(UpdateDB).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DatabaseConnection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.EvolutionForm).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Units.VclADODB).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
        }
    }
}
