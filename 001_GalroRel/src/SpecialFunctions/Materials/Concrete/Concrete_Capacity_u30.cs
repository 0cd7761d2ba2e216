/*
 * Maps a temperature to a concrete specific heat with a higher peak just above 100 °C, worked out
 * in °C after converting the caller's temperature to Kelvin. The constructor fixes both unit
 * conversions. Y converts its input back, picks a branch and scales the result, and Xmin and Xmax
 * report the domain in the same units.
 */
using System;
using Declarations2.Math.Functions;
using GalroRel.Units;

namespace GalroRel.SpecialFunctions.Materials.Concrete
{
    /// <summary>
    /// Works in Kelvin
    /// </summary>
    public class Concrete_Capacity_u30 : Function
    {
        // 0 < theta < 100
	    // 100 < theta < 115 *2020 J/(kg.K)
        // 115 < theta < 200 *[2020-1020(theta-115)/85] 
	    // 200 < theta < 400 *[1000+0.5(theta-200)]
	    // 400 < theta < 1200 
        private double _capacityScale;
        /// <summary>
        /// Scale and offset pairs from UserUnits, applied as base × scale + offset.
        /// </summary>
        private double _capacityOffset;
        private double _tempScale;
        private double _tempOffset;

        public Concrete_Capacity_u30(double Xmin = 0, double Xmax = 1, Unit Temperature = Unit.Kelvin, Unit HeatCapacity = Unit.JoulePerKgPerKelvin)
        {
            UserUnits.GetScaleAndOffset(Temperature, out _tempScale, out _tempOffset);
            UserUnits.GetScaleAndOffset(HeatCapacity, out _capacityScale, out _capacityOffset);
        }

        #region IFunction Members

        /// <summary>
        /// X is converted from user units to Kelvin, and the output to user units. The peak
        /// of 2020 sits between 100 °C and 115 °C.
        /// </summary>
        public override double Y(double X)
        {
            // Turns the user temperature back into Kelvin; 273 is then subtracted to get °C.
            X -= _tempOffset;
            X /= _tempScale;

            double temp = X - 273;
            double cp = 0;
            // Every temperature up to 100 °C gets 900 through the first two branches, including
            // values below 0 °C.
            if (temp < 20) cp = 900;
            else if (temp >= 20 && temp <= 100) cp = 900;
            else if (temp > 100 && temp <= 115) cp = 2020;
            else if (temp > 115 && temp <= 200) cp = 2020 - 1020 * (temp - 115) / 85;
            else if (temp > 200 && temp <= 400) cp = 1000 + 0.5 * (temp - 200);
            else cp = 1100;

            return cp * _capacityScale + _capacityOffset;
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
                return "Concrete heat capacity";
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion

        #region IFunction Members


        public override double X(double Y)
        {
            throw new NotImplementedException();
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
        /// The domain is fixed at 293 K to 1493 K, that is 20 °C to 1220 °C, in the caller's units.
        /// </summary>
        public override double Xmin
        {
            get { return 293 * _tempScale + _tempOffset; }
        }

        public override double Xmax
        {
            get { return 1493 * _tempScale + _tempOffset; }
        }

        #endregion
    }
}
