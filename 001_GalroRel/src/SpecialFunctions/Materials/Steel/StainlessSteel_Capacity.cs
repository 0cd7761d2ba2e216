using System;
using GalroRel.Units;

namespace GalroRel.SpecialFunctions.Materials.Steel
{
    /// <summary>
    /// Stainless steel heat capacity according to Eurocode 3
    /// </summary>
    public class StainlessSteel_Capacity : Declarations2.Math.Functions.Function
    {
        /// <summary>
        /// SI values convert to user units as SI * scale + offset.
        /// </summary>
        private double _capacityScale;
        private double _capacityOffset;
        private double _tempScale;
        private double _tempOffset;

        /// <summary>
        /// Initialize the steel heat capacity function.
        /// </summary>
        /// <param name="HeatCapacity">Units to use for capacity</param>
        /// <param name="Temperature">Units to use for temperature</param>
        public StainlessSteel_Capacity(double Xmin = 0, double Xmax = 1,
            Unit Temperature = Unit.Kelvin, Unit HeatCapacity = Unit.JoulePerKgPerKelvin)
        {
            // An unknown unit falls back to scale 1 and offset 0, which leaves values in SI.
            UserUnits.GetScaleAndOffset(Temperature, out _tempScale, out _tempOffset);
            UserUnits.GetScaleAndOffset(HeatCapacity, out _capacityScale, out _capacityOffset);
        }

        /// <summary>
        /// Return the specific heat capacity of stainless steel.
        /// </summary>
        /// <param name="X">Temperature</param>
        /// <returns>Specific heat capacity</returns>
        public override double Y(double X)
        {
            //Convert the temperature from user units to kelvin
            X -= _tempOffset;
            // Offset first, then scale, which inverts the forward conversion into kelvin.
            X /= _tempScale;

            double temp_c = X - 273; //In celcius
            // One cubic covers the whole range: about 455.5 at 20 °C and about 601.8 at 1220 °C,
            // the Xmax bound.
            double cp = 450 + 0.28 * temp_c - 2.91E-4 * temp_c * temp_c + 1.34E-7 * temp_c * temp_c * temp_c;

            //Convert the capacity to user units
            return cp * _capacityScale + _capacityOffset;
        }

        public override double X(double Y)
        {
            throw new NotImplementedException();
        }

        public override int Index
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Shares its name with the carbon steel capacity curve; assigned names are discarded.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Steel heat capacity";
            }
            set
            {
            }
        }

        public override double dYdx(double X)
        {
            throw new NotImplementedException();
        }

        public override object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Domain is 293 to 1493 K, expressed in user units.
        /// </summary>
        public override double Xmin
        {
            get
            {
                return 293 * _tempScale + _tempOffset;
            }
        }

        public override double Xmax
        {
            get
            {
                return 1493 * _tempScale + _tempOffset;
            }
        }
    }//class
}//ns
