using System;
using GalroRel.Units;

namespace GalroRel.SpecialFunctions.Materials.Steel
{
    /// <summary>
    /// Stainless steel thermal conductivity according to Eurocode 3
    /// </summary>
    public class StainlessSteel_Conductivity : Declarations2.Math.Functions.Function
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
        public StainlessSteel_Conductivity(double Xmin = 0, double Xmax = 1,
            Unit Temperature = Unit.Kelvin, Unit HeatCapacity = Unit.WattPerMeterPerKelvin)
        {
            // HeatCapacity is the conductivity unit here, despite its name.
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
            // Reverse of SI * scale + offset: subtract, then divide.
            X /= _tempScale;

            // The 273 offset makes 293 K equal 20 °C.
            double temp_c = X - 273; //In celcius
            // Linear with no cap: 14.6 + 0.0127 * 20 = 14.854 at 20 °C, rising to about 30.09 at
            // 1220 °C. Unlike carbon steel, it increases with temperature.
            double cond = 14.6 + 0.0127 * temp_c;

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

        /// <summary>
        /// Same name as the carbon steel conductivity curve; setting Name has no effect.
        /// </summary>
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
        /// The bounds 293 and 1493 K are converted to the user's temperature unit.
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
