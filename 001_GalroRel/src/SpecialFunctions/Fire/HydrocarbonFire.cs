/*
 * Gives gas temperature against time for a hydrocarbon fire, working internally in seconds and
 * Kelvin. The constructor fixes the unit conversions for time and temperature. Y applies them
 * around a two-exponential curve.
 */
using System;
using Declarations2.Math.Functions;
using GalroRel.Units;

namespace GalroRel.SpecialFunctions.Fire
{
    public class HydrocarbonFire : Function
    {
        /// <summary>
        /// Scale and offset pairs for time and temperature, applied as base × scale + offset when
        /// leaving Y and reversed on entry.
        /// </summary>
        private double _timeScale;
        private double _timeOffset;
        private double _tempScale;
        private double _tempOffset;
        private int _Index;
        private string _Name;
        private double _Xmin;
        private double _Xmax;

        /// <summary>
        /// The stored Xmin and Xmax are reported only; Y evaluates any X it receives.
        /// </summary>
        public HydrocarbonFire(double Xmin = 0, double Xmax = 1, Unit time = Unit.Seconds, Unit temperature = Unit.Kelvin)
        {
            _Xmax = Xmax;
            _Xmin = Xmin;
            UserUnits.GetScaleAndOffset(time, out _timeScale, out _timeOffset);
            UserUnits.GetScaleAndOffset(temperature, out _tempScale, out _tempOffset);
        }

        #region IFunction Members

        /// <summary>
        /// Time constants are 359.281 s and 24 s. At X = 0 the curve gives 1373 - 351 - 729 = 293 K
        /// and it rises toward 1373 K. Example: X = 600 s gives e^(-1.670) ≈ 0.188 and e^(-25) ≈ 0,
        /// so Y ≈ 1373 - 66 ≈ 1307 K before conversion.
        /// </summary>
        public override double Y(double X)
        {
            X -= _timeOffset;
            X /= _timeScale;

            return (1373 - 351 * Math.Exp(-1 * X / 359.281) - 729 * Math.Exp(-1 * X / 24)) * _tempScale + _tempOffset;
        }

        public override double X(double Y)
        {
            throw new NotImplementedException();
        }

        public override int Index
        {
            get
            {
                return _Index;
            }
            set
            {
                _Index = value;
            }
        }

        public override string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        #endregion


        #region IFunction Members


        public override double dYdx(double X)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// All fields are values or a string, so the clone keeps the same conversions and domain.
        /// </summary>
        public override object Clone()
        {
            return MemberwiseClone();
        }

        public override double Xmin
        {
            get 
            {
                return _Xmin;
            }
        }

        public override double Xmax
        {
            get 
            {
                return _Xmax;
            }
        }

        #endregion
    }
}
