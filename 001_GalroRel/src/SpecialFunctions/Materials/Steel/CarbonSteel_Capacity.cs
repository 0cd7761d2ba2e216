/*
 * Maps a temperature to a steel specific heat over four °C ranges after the caller's temperature
 * is converted to Kelvin. The curve is a cubic up to 600 °C, then two hyperbolic branches that
 * meet in a sharp peak at 735 °C, then a constant from 900 °C. The constructor fixes both unit
 * conversions, and Y, Xmin and Xmax apply them.
 */
using System;
using Declarations2.Math.Functions;
using GalroRel.Units;

namespace GalroRel.SpecialFunctions.Materials.Steel
{
    /// <summary>
    /// Works in Kelvin
    /// </summary>
    public class CarbonSteel_Capacity : Function
    {
        // θ < 600 C   425 + 7.73 ∗ 10^(−1)∗θ − 1.69 ∗ 10^(−3)∗θ^2 + 2.22 ∗ 10^(−6)*θ^3 
        // 600 < θ < 735 C 	666 + 13002 / (738 - θ) 
        // 735 < θ < 900 C 	545 + 17820 / (θ-731) 
        // θ >= 900	C	650	
        private double _capacityScale;
        /// <summary>
        /// Scale and offset pairs from UserUnits, applied as base × scale + offset.
        /// </summary>
        private double _capacityOffset;
        private double _tempScale;
        private double _tempOffset;

        public CarbonSteel_Capacity(double Xmin = 0, double Xmax = 1, Unit Temperature = Unit.Kelvin, Unit HeatCapacity = Unit.JoulePerKgPerKelvin)
        {
            UserUnits.GetScaleAndOffset(Temperature, out _tempScale, out _tempOffset);
            UserUnits.GetScaleAndOffset(HeatCapacity, out _capacityScale, out _capacityOffset);
        }

        #region IFunction Members

        public override double Y(double X)
        {
            X -= _tempOffset;
            X /= _tempScale;

            // Example: 20 °C in the cubic gives 425 + 15.46 - 0.68 + 0.02 ≈ 439.8.
            double temp = X - 273;
            double cp = 0;
            if (temp < 600) cp = 425 + 0.773 * temp - 0.00169 * temp * temp + 0.00000222 * temp * temp * temp;
            else if (temp >= 600 && temp < 735) cp = 666 + 13002 / (738 - temp);
            else if (temp >= 735 && temp < 900) cp = 545 + 17820 / (temp - 731);
            else if (temp >= 900) cp = 650;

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

        #endregion


        #region IFunction Members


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
