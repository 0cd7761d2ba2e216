/*
 * Maps a temperature to a concrete thermal conductivity with a quadratic in θ/100, where θ is in
 * °C. The constructor fixes the temperature and conductivity conversions. Y reverses the first on
 * its input and applies the second to its output, and Xmin and Xmax report the domain in the
 * caller's units.
 */
using System;
using Declarations2.Math.Functions;
using GalroRel.Units;

namespace GalroRel.SpecialFunctions.Materials.Concrete
{
    /// <summary>
    /// Works in Kelvin
    /// </summary>
    public class Concrete_Conductivity_Lower : Function
    {
        //   | 1.36-0.136 ∗ (θ/100) + 0.0057 ∗ (θ/100)^2
        private double _conductScale;
        /// <summary>
        /// Scale and offset pairs from UserUnits, applied as base × scale + offset.
        /// </summary>
        private double _conductOffset;
        private double _tempScale;
        private double _tempOffset;

        public Concrete_Conductivity_Lower(double Xmin = 0, double Xmax = 1, Unit Temperature = Unit.Kelvin, Unit Conductivity = Unit.WattPerMeterPerKelvin)
        {
            UserUnits.GetScaleAndOffset(Temperature, out _tempScale, out _tempOffset);
            UserUnits.GetScaleAndOffset(Conductivity, out _conductScale, out _conductOffset);
        }

        #region IFunction Members

        public override double Y(double X)
        {
            X -= _tempOffset;
            X /= _tempScale;

            // Example: 293 K gives 0.2, so 1.36 - 0.0272 + 0.0002 ≈ 1.333; at 1200 K, θ/100 = 9.27
            // and the result is about 0.589. No branch limits the input, so values outside the
            // domain are extrapolated.
            double temp_non_dim = (X - 273) / 100;
            double cond = 1.36 - 0.136 * temp_non_dim + 0.0057 * temp_non_dim * temp_non_dim;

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
                return "Concrete thermal conductivity";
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

        public override double Xmin
        {
            get { return 293 * _tempScale + _tempOffset; }
        }

        public override double Xmax
        {
            // The upper bound is 1200 K (927 °C), which is lower than the 1493 K used by the
            // capacity curves.
            get { return 1200 * _tempScale + _tempOffset; }
        }

        #endregion
    }
}
