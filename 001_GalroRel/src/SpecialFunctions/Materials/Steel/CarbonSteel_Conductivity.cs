using System;
using GalroRel.Units;

namespace GalroRel.SpecialFunctions.Materials.Steel
{
    /// <summary>
    /// Carbon steel thermal conductivity according to Eurocode 3
    /// </summary>
    public class CarbonSteel_Conductivity: Declarations2.Math.Functions.Function
    {
        private double _conductScale;
        private double _conductOffset;
        private double _tempScale;
        private double _tempOffset;

        /// <summary>
        /// Initialize the steel conductivity function.
        /// </summary>
        /// <param name="HeatCapacity">Units to use for thermal conductivity</param>
        /// <param name="Temperature">Units to use for temperature</param>
        public CarbonSteel_Conductivity(double Xmin = 0, double Xmax = 1,
            Unit Temperature = Unit.Kelvin, Unit HeatCapacity = Unit.WattPerMeterPerKelvin)
        {
            // The parameter named HeatCapacity selects the conductivity unit.
            UserUnits.GetScaleAndOffset(Temperature, out _tempScale, out _tempOffset);
            UserUnits.GetScaleAndOffset(HeatCapacity, out _conductScale, out _conductOffset);
        }

        /// <summary>
        /// Return the thermal conductivity of steel.
        /// </summary>
        /// <param name="X">Temperature</param>
        /// <returns>Thermal conductivity</returns>
        public override double Y(double X)
        {
            //Convert the temperature from user units to kelvin
            X -= _tempOffset;
            // Subtract, then divide: this is the inverse of kelvin * scale + offset.
            X /= _tempScale;

            // Uses 273, so 293 K maps to 20 °C.
            double temp_c = X - 273; //In celcius
            double cond = 0;
            // The line reaches 54 - 0.0333 * 800 = 27.36 at 800 °C, which equals the constant
            // above it, so the curve has no jump. At 20 °C it gives about 53.33. A NaN temperature
            // matches neither branch and yields 0.
            if (temp_c < 800)
                cond = 54 - 3.33E-2 * temp_c;
            else if (temp_c >= 800)
                cond = 27.36;

            //Convert the conductivity to user units
            return cond * _conductScale + _conductOffset;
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
                return "Steel thermal conductivity";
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
        /// Valid from 293 to 1493 K, reported in the user's temperature unit.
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
