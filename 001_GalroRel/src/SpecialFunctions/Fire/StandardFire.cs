/*
 * Gives gas temperature for a logarithmic fire curve in seconds and Kelvin, with an exact inverse
 * and a derivative. Each method first removes the caller's unit conversion from its input and then
 * applies the conversion for its output. The three methods therefore agree with one another in any
 * units chosen at construction.
 */
using System;
using Declarations2.Math.Functions;
using GalroRel.Units;

namespace GalroRel.SpecialFunctions.Fire
{
    public class StandardFire : Function
    {
        private double _timeScale;
        private double _timeOffset;
        private double _tempScale;
        private double _tempOffset;
        private int _Index;
        private string _Name;
        private double _Xmin;
        private double _Xmax;

        public StandardFire(double Xmin = 0, double Xmax = 1, Unit time = Unit.Seconds, Unit temperature = Unit.Kelvin)
        {
            _Xmax = Xmax;
            _Xmin = Xmin;
            UserUnits.GetScaleAndOffset(time, out _timeScale, out _timeOffset);
            UserUnits.GetScaleAndOffset(temperature, out _tempScale, out _tempOffset);
        }

        #region IFunction Members

        /// <summary>
        /// At X = 0 the logarithm is 0 and the curve starts at 293 K. Example: X = 600 s gives
        /// log10(81) ≈ 1.9085, so Y ≈ 293 + 345 × 1.9085 ≈ 951.4 K. The log argument stays positive
        /// only for X above -7.5 s.
        /// </summary>
        public override double Y(double X)
        {
            
            X -= _timeOffset;
            X /= _timeScale;

            return (293 + 345 * Math.Log10(8 * X / 60 + 1)) * _tempScale + _tempOffset;
        }

        /// <summary>
        /// Solves the curve for time. Example: 951.4 K gives (951.4 - 293) / 345 ≈ 1.9085, then
        /// 10^1.9085 ≈ 81, and (81 - 1) × 7.5 = 600 s. Temperatures below 293 K give negative
        /// times.
        /// </summary>
        public override double X(double Y)
        {
            Y -= _tempOffset;
            Y /= _tempScale;

            return (Math.Pow(10, (Y - 293) / 345) - 1) * (60.0 / 8) * _timeScale + _timeOffset;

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
            // 46 is 345·8/60, the slope for X in seconds; user time is converted as in Y and the
            // slope scaled to user temperature per user time.
            X -= _timeOffset;
            X /= _timeScale;

            // At X = 0 this is 46 / ln 10 ≈ 19.98 K per second, and it falls as 1 / (8X/60 + 1).
            return (46) / (Math.Log(10) * (8 * X / 60 + 1)) * _tempScale / _timeScale;
        }

        /// <summary>
        /// The copy keeps the same unit conversions, so Y, X and dYdx stay consistent on it.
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
