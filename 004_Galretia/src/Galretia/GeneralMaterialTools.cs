/*
 * Serializable data holders for material strength values. The concrete and steel parameter sets
 * have Init methods that copy each argument into the public field with the matching name. The
 * TStrengthItem subclasses pair an UpperLimit with strength values or with a stress and a strain.
 * TNormParameters and TNADParameters extend the steel set, and TNADParameters adds FYN. None of
 * these members computes anything, so every value comes from a caller.
 */
using System;
using Borland.Vcl;

namespace Galretia
{
    [Serializable]
    public class TConcreteParameters
    {
        public double FCK;
        public double FCKCube;
        public double Emodulus;
        public double SamEpsuC;
        public double ReductionFactor;
        public double CompressiveResistance;

        public TConcreteParameters()
        {

        }

        /// <summary>
        /// Init does not touch CompressiveResistance, so that field keeps its previous value, which
        /// is zero on a fresh instance.
        /// </summary>
        public void Init(double aFCK, double aFCKCube, double aEmodulus, double aSamEpsuC, double aReductionFactor)
        {
            FCK = aFCK;
            FCKCube = aFCKCube;
            Emodulus = aEmodulus;
            SamEpsuC = aSamEpsuC;
            ReductionFactor = aReductionFactor;
        }
    }

    [Serializable]
    public class TSteelParameters
    {
        public double FY;
        public double FYk;
        public double FU;
        public double FUk;
        public double EpsPlateau;
        public double EpsUlt;
        public double Emodulus;
        public double YieldStress;

        public TSteelParameters()
        {
        }

        /// <summary>
        /// Parameters are copied one to one in declaration order, and none of them is checked or
        /// derived from another.
        /// </summary>
        public void Init(double aFY, double aFYk, double aFU, double aFUk, double aEpsPlateau, double aEpsUlt,
            double aEmodulus, double aYieldStress)
        {
            FY = aFY;
            FYk = aFYk;
            FU = aFU;
            FUk = aFUk;
            EpsPlateau = aEpsPlateau;
            EpsUlt = aEpsUlt;
            Emodulus = aEmodulus;
            YieldStress = aYieldStress;
        }

    }

    [Serializable]
    public abstract class TStrengthItem
    {
    }


    [Serializable]
    public class TNormParameters : TSteelParameters
    {
        public TNormParameters()
        {
        }
    }



    [Serializable]
    public class TNormItem : TStrengthItem
    {
        public double UpperLimit;
        public double FY;
        public double FU;

        public TNormItem()
        {
        }

        /// <summary>
        /// The argument order is fy, fu, upperLimit, which differs from the order the fields are
        /// declared in, so callers must pass the limit last.
        /// </summary>
        public TNormItem(double fy, double fu, double upperLimit)
        {
            this.UpperLimit = upperLimit;
            this.FY = fy;
            this.FU = fu;
        }
    }

    [Serializable]
    public class TNADParameters : TSteelParameters
    {
        public double FYN;
    }

    [Serializable]
    public class TNADItem : TStrengthItem
    {
        public double UpperLimit;
        public double Stress;
        public double Strain;
    }
}
