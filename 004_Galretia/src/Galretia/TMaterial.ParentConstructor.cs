using System;
using GalreTia;
using Borland.Vcl.Units;
using Borland.Vcl;
using Galretia.Units;

namespace Galretia
{
    /// <summary>
    /// Summary description for TMaterial.
    /// </summary>
    public partial class TMaterial : IDisposable
    {
        /// <summary>
        /// Parent is accepted but not used here; the material starts as TMaterial() makes it.
        /// </summary>
        public TMaterial(object Parent) : this()
        {
            
        }
    }
}
