using System;
using GalroRel.Units;

namespace GalroRel.SpecialFunctions.Materials.Steel
{
    /// <summary>
    /// Modified carbon steel heat capacity curve.
    /// </summary>
    public class CarbonSteel_ModifiedCapacity : Declarations2.Math.Functions.Function
    {
        /// <summary>
        /// Values convert to user units as SI * scale + offset; a unit without conversion data gets
        /// scale 1 and offset 0.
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
        public CarbonSteel_ModifiedCapacity(double Xmin = 0, double Xmax = 1,
            Unit Temperature = Unit.Kelvin, Unit HeatCapacity = Unit.JoulePerKgPerKelvin)
        {
            UserUnits.GetScaleAndOffset(Temperature, out _tempScale, out _tempOffset);
            UserUnits.GetScaleAndOffset(HeatCapacity, out _capacityScale, out _capacityOffset);
        }

        /// <summary>
        /// Return the specific heat capacity of steel.
        /// </summary>
        /// <param name="X">Temperature</param>
        /// <returns>Specific heat capacity</returns>
        public override double Y(double X)
        {
            //Convert the temperature from user units to kelvin
            X -= _tempOffset;
            // The offset is removed before dividing because this inverts SI * scale + offset; the
            // other order gives the wrong kelvin value for any unit with a nonzero offset.
            X /= _tempScale;

            // Uses 273, not 273.15, so 293 K is exactly 20 °C.
            double temp_c = X - 273; //In celcius
            double cp = 0;
            // The pieces meet: the cubic gives about 961.7 at 735 °C, and the ramp falls from
            // there to 650 at 900 °C. At 20 °C the cubic gives about 439.8. A NaN temperature
            // matches no branch and yields 0 before conversion.
            if (temp_c < 735)
                cp = 425 + 0.773 * temp_c - 1.69E-3 * temp_c * temp_c + 2.22E-6 * temp_c * temp_c * temp_c;
            else if (temp_c >= 735 && temp_c < 900)
                cp = 961.7 - 311.70000000000005 * (temp_c - 735) / 165;
            else if (temp_c >= 900)
                cp = 650;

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
        /// The domain is 293 to 1493 K (20 to 1220 °C), given in the user's temperature unit.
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
