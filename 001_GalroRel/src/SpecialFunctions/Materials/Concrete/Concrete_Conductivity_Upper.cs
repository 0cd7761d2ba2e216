/*
 * Maps a temperature to a concrete thermal conductivity with a quadratic in θ/100, where θ is in
 * °C, giving the highest values of the three conductivity curves. The constructor fixes both unit
 * conversions. Y reverses the temperature conversion on entry and applies the conductivity
 * conversion on exit, and Xmin and Xmax use the same temperature conversion.
 */
using System;
using Declarations2.Math.Functions;
using GalroRel.Units;

namespace GalroRel.SpecialFunctions.Materials.Concrete
{
    /// <summary>
    /// Works in Kelvin
    /// </summary>
    public class Concrete_Conductivity_Upper : Function
    {
        //   | 2-0.2451              +0.0107               | W/(m.K)
        //   |    (θ/100)     + (θ/100)^2
        private double _conductScale;
        /// <summary>
        /// Scale and offset pairs from UserUnits, applied as base × scale + offset.
        /// </summary>
        private double _conductOffset;
        private double _tempScale;
        private double _tempOffset;

        public Concrete_Conductivity_Upper(double Xmin = 0, double Xmax = 1, Unit Temperature = Unit.Kelvin, Unit Conductivity = Unit.WattPerMeterPerKelvin)
        {
            UserUnits.GetScaleAndOffset(Temperature, out _tempScale, out _tempOffset);
            UserUnits.GetScaleAndOffset(Conductivity, out _conductScale, out _conductOffset);
        }

        #region IFunction Members

        public override double Y(double X)
        {
            X -= _tempOffset;
            X /= _tempScale;

            // Example: 293 K gives 0.2, so 2 - 0.0490 + 0.0004 ≈ 1.951; at 1200 K, θ/100 = 9.27
            // and the result is about 0.647. Any input is evaluated by the quadratic, with no
            // clamping.
            double temp_non_dim = (X - 273) / 100;
            double cond = 2 - 0.2451 * temp_non_dim + 0.0107 * temp_non_dim * temp_non_dim;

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
            // The upper bound is 1200 K (927 °C), converted to the caller's temperature units.
            get { return 1200 * _tempScale + _tempOffset; }
        }

        #endregion
    }
}
