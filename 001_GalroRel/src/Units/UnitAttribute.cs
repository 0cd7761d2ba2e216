using System;

namespace GalroRel.Units
{
    /// <summary>
    /// Converts SI to display as Scale * SI + Offset, and the reverse divides by Scale, so Scale
    /// must not be 0. With Scale 1000 and Offset 0, 0.25 displays as 250.
    /// </summary>
    [System.AttributeUsage(AttributeTargets.Field)]
    class UnitInformation : Attribute
    {
        /// <summary>
        /// Display text.
        /// </summary>
        public string Text = "";

        /// <summary>
        /// Used to convert between internal values and displayed values.
        /// </summary>
        public double Scale = 1;

        /// <summary>
        /// Used to convert between internal values and displayed values.
        /// </summary>
        public double Offset = 0;
    }//class

    /// <summary>
    /// GetAttribute lookups of this type also match the SI, Imperial and US subclasses below.
    /// </summary>
    [System.AttributeUsage(AttributeTargets.Field)]
    class UnitCategoryDefault : Attribute
    {
        /// <summary>
        /// Defines the default unit.
        /// </summary>
        public Unit Unit;

        /// <summary>
        /// Defines the number of decimals to display.
        /// </summary>
        public int Decimals;
    }//class

    /// <summary>
    /// Defines a measurement category that uses the International System of Units (SI).
    /// </summary>
    [System.AttributeUsage(AttributeTargets.Field)]
    class UnitCategorySI : UnitCategoryDefault
    {
    }

    /// <summary>
    /// Defines a measurement category that uses the British Imperial (BI) system.
    /// </summary>
    [System.AttributeUsage(AttributeTargets.Field)]
    class UnitCategoryImperial : UnitCategoryDefault
    {
    }

    /// <summary>
    /// Defines a measurement category that uses the United States (US) system.
    /// </summary>
    [System.AttributeUsage(AttributeTargets.Field)]
    class UnitCategoryUS : UnitCategoryDefault
    {
    }

    [System.AttributeUsage(AttributeTargets.Field)]
    class UnitCategoryUnits : Attribute
    {
        /// <summary>
        /// Defines the units that appear as options to the user.
        /// </summary>
        public Unit[] Options;

        /// <summary>
        /// Order is kept, and UserUnits falls back to the first option.
        /// </summary>
        public UnitCategoryUnits(params Unit[] options)
        {
            this.Options = options;
        }
    }//class
}
