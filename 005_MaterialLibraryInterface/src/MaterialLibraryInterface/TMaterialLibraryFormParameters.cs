/*
 * Bundles plain public fields for steel, concrete and timber norm and NAD choices, their used-norm
 * sets, a language, a start directory, a material finder and a flag, with no behaviour of its own.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Galretia;

namespace MaterialLibraryInterface
{
    /// <summary>
    /// Auto layout lets the runtime reorder these fields, so the struct must not be passed where a
    /// fixed memory layout is expected.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    [TUnitName("MaterialLibraryInterface")]
    public struct TMaterialLibraryFormParameters
    {
      public int steelNorm;
      public int concreteNorm;
      public int timberNorm;
      public int steelNAD;
      public int concreteNAD;
      public int timberNAD;
      public TUsedSteelNorms steelNormsUsed;
      public TUsedConcreteNorms concreteNormsUsed;
      public TUsedTimberNorms timberNormsUsed;
      public int language;
      /// <summary>
      /// Stays null in a default-constructed instance.
      /// </summary>
      public String initialDir;
      public TUsedMaterialFinder materialFinder;
      public Boolean fromPowerConnect;
    }
}
