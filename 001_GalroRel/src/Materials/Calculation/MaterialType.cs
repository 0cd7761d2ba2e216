using GalroRel;
using GalroRel.Tools;

namespace GalroRel.Materials.Calculation
{
    /// <summary>
    /// Defines the different materials names that 
    /// the tools supports for special calculations
    /// that requires known mechanical properties.
    /// </summary>
    public enum MaterialType
    {
        /// <summary>
        /// Must stay value 0 because EnumUtils.ConvertToEnum returns default(T), which is Custom,
        /// when no localized name matches. Each key is looked up in the Languages.Enums resources.
        /// </summary>
        [LocalizedDescription("Custom", typeof(Languages.Enums))]
        Custom = 0, //Very important that custom is at the top 

        [LocalizedDescription("Concrete", typeof(Languages.Enums))]
        Concrete = 1,

        [LocalizedDescription("Steel", typeof(Languages.Enums))]
        Steel = 2,

        [LocalizedDescription("ReSteel", typeof(Languages.Enums))]
        ReinforcementSteel = 3,

        [LocalizedDescription("Wood", typeof(Languages.Enums))]
        Wood = 4,

        [LocalizedDescription("Aluminium", typeof(Languages.Enums))]
        AluminiumAlloy = 5,

        [LocalizedDescription("Plaster", typeof(Languages.Enums))]
        Plaster = 6,

        [LocalizedDescription("FireBuffer", typeof(Languages.Enums))]
        FireBuffer = 7

    }
}
