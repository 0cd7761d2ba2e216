/*
 * Holds one set of concrete and reinforcement settings as 23 public fields, and moves them in four
 * ways: copying from another instance, comparing with one, writing to an XML node and reading back
 * from one. Assign and Equals each cover all 23 fields. Each XML writer and reader comes in two
 * overloads, one for GalreTia.TXmlNode and one for IXMLNode, calling differently named
 * GeneralTools helpers but using the same keys in the same order. So a value written through
 * either overload is found under the same key by the reader. The static constructor makes sure the
 * Galretia.Units.Material class constructor has run before any of this is used.
 */
using System;
using GalreTia;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Delphi.Units;


namespace Galretia
{
    using Galretia.Units;

    /// <summary>
    /// Serializable takes in every instance field, so adding, removing or renaming a field changes
    /// what this serialization produces, apart from the XML format handled below.
    /// </summary>
    [Serializable]
    [TUnitName("Galretia.Material")]
    public class TConcreteParameters
    {
        /// <summary>
        /// Norm and NAD are plain integers. They are compared exactly in Equals and stored under
        /// keys of the same name with the integer helpers.
        /// </summary>
        public int Norm;
        public int NAD;
        /// <summary>
        /// The two reinforcement strengths are stored under keys equal to their field names, so
        /// renaming either field is safe only if the key string is kept.
        /// </summary>
        public double LongReinforcement_fyk;
        public double TransReinforcement_fywk;
        /// <summary>
        /// Concrete_fck, Concrete_fct and Concrete_Gammac are stored under the shorter keys "fck",
        /// "fct" and "Gammac", without the Concrete_ prefix. Renaming a field must not change these
        /// strings, or existing XML would no longer match.
        /// </summary>
        public double Concrete_fck;
        public double Concrete_fct;
        public double Concrete_Gammac;
        public double Reinforcement_Gammas;
        /// <summary>
        /// Two creep values are kept apart. Concrete_CreepFactorForStressLimit is stored under the
        /// key "CreepFactor", while Concrete_CreepFactorForDeformation keeps its own name minus the
        /// prefix.
        /// </summary>
        public double Concrete_CreepFactorForStressLimit;
        public double Concrete_CreepFactorForDeformation;
        /// <summary>
        /// The two ratios are independent fields. No code here checks that the minimum is below the
        /// maximum.
        /// </summary>
        public double Reinforcement_MinimumRatio;
        public double Reinforcement_MaximumRatio;
        public double Reinforcement_LimitStressFor_SLS_RC;
        /// <summary>
        /// Each compressive-stress option is split into separate fields: a With... flag, a numeric
        /// limit, and an ...AfterCreep flag. Equals, Assign and the XML methods treat each of them
        /// on its own; none of them links the flag to its value.
        /// </summary>
        public bool Concrete_WithLimitationForCompressiveStressInRareCombination;
        public double Concrete_LimitationForCompressiveStressInConCreteInRareCombination;
        public bool Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep;
        public bool Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination;
        public double Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination;
        public bool Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep;
        /// <summary>
        /// Stored under "ShearResistanceTakenIntoAccount"; when read back, the literal passed
        /// alongside that key is 0.
        /// </summary>
        public double Concrete_ShearResistanceTakenIntoAccount;
        public bool Concrete_WithVerificationOfBucklingForAdditionalExcentricity;
        public double Concrete_AdditionalExcentricityForBucklingVerification;
        /// <summary>
        /// Concrete_Prejudicial is an integer stored under the key "Prejudicial", and Equals
        /// compares it exactly, not with a tolerance.
        /// </summary>
        public int Concrete_Prejudicial;
        /// <summary>
        /// Copies each of the 23 fields from item onto this instance; because every field is a
        /// value type, nothing is shared afterwards. A null item throws NullReferenceException at
        /// the first read. Being virtual, a subclass can extend it, but this version copies only
        /// the fields declared here.
        /// </summary>
        public virtual void Assign(TConcreteParameters item)
        {
            Norm = item.Norm;
            NAD = item.NAD;
            LongReinforcement_fyk = item.LongReinforcement_fyk;
            TransReinforcement_fywk = item.TransReinforcement_fywk;
            Concrete_fck = item.Concrete_fck;
            Concrete_fct = item.Concrete_fct;
            Concrete_Gammac = item.Concrete_Gammac;
            Reinforcement_Gammas = item.Reinforcement_Gammas;
            Concrete_CreepFactorForStressLimit = item.Concrete_CreepFactorForStressLimit;
            Concrete_CreepFactorForDeformation = item.Concrete_CreepFactorForDeformation;
            Reinforcement_MinimumRatio = item.Reinforcement_MinimumRatio;
            Reinforcement_MaximumRatio = item.Reinforcement_MaximumRatio;
            Reinforcement_LimitStressFor_SLS_RC = item.Reinforcement_LimitStressFor_SLS_RC;
            Concrete_WithLimitationForCompressiveStressInRareCombination = item.Concrete_WithLimitationForCompressiveStressInRareCombination;
            Concrete_LimitationForCompressiveStressInConCreteInRareCombination = item.Concrete_LimitationForCompressiveStressInConCreteInRareCombination;
            Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep = item.Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep;
            Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination = item.Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination;
            Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination = item.Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination;
            Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep = item.Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep;
            Concrete_ShearResistanceTakenIntoAccount = item.Concrete_ShearResistanceTakenIntoAccount;
            Concrete_WithVerificationOfBucklingForAdditionalExcentricity = item.Concrete_WithVerificationOfBucklingForAdditionalExcentricity;
            Concrete_AdditionalExcentricityForBucklingVerification = item.Concrete_AdditionalExcentricityForBucklingVerification;
            Concrete_Prejudicial = item.Concrete_Prejudicial;
        }
        /// <summary>
        /// This overloads Equals rather than overriding Equals(object), so collections and
        /// object.Equals calls that go through Equals(object) do not reach it. A null item throws
        /// NullReferenceException at item.GetType().
        /// </summary>
        public virtual bool Equals(TConcreteParameters item)
        {
            // Compares only the short type names as strings. Two TConcreteParameters instances
            // pass this test, but a base instance compared with a subclass instance fails even
            // when every field matches.
            bool result = object.Equals(this.GetType().Name, item.GetType().Name);
            // Each test starts with !result, so once any test fails, result stays false to the
            // end. For example, if the type names and Norm, NAD, fyk and fywk match but
            // Concrete_fck is 25 against 30, result turns false at the fck test, and every later
            // test keeps it false.
            if (!result || (Norm != item.Norm))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || NAD != item.NAD)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            // Double fields go through GeneralTools.CompareReal with 0.000001 as the tolerance
            // argument, not through ==, so values that differ only by rounding noise can still
            // count as equal.
            if (!result || !GeneralTools.CompareReal(LongReinforcement_fyk, item.LongReinforcement_fyk, 0.000001d))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || !GeneralTools.CompareReal(TransReinforcement_fywk, item.TransReinforcement_fywk, 0.000001d))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || !GeneralTools.CompareReal(Concrete_fck, item.Concrete_fck, 0.000001d))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || !GeneralTools.CompareReal(Concrete_fct, item.Concrete_fct, 0.000001d))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || !GeneralTools.CompareReal(Concrete_Gammac, item.Concrete_Gammac, 0.000001d))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || !GeneralTools.CompareReal(Reinforcement_Gammas, item.Reinforcement_Gammas, 0.000001d))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || !GeneralTools.CompareReal(Concrete_CreepFactorForStressLimit, item.Concrete_CreepFactorForStressLimit, 0.000001d))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || !GeneralTools.CompareReal(Concrete_CreepFactorForDeformation, item.Concrete_CreepFactorForDeformation, 0.000001d))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || !GeneralTools.CompareReal(Reinforcement_MinimumRatio, item.Reinforcement_MinimumRatio, 0.000001d))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || !GeneralTools.CompareReal(Reinforcement_MaximumRatio, item.Reinforcement_MaximumRatio, 0.000001d))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || !GeneralTools.CompareReal(Reinforcement_LimitStressFor_SLS_RC, item.Reinforcement_LimitStressFor_SLS_RC, 0.000001d))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            // Booleans and integers are compared with !=, so they must match exactly, unlike the
            // double fields.
            if (!result || Concrete_WithLimitationForCompressiveStressInRareCombination != item.Concrete_WithLimitationForCompressiveStressInRareCombination)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || !GeneralTools.CompareReal(Concrete_LimitationForCompressiveStressInConCreteInRareCombination, item.Concrete_LimitationForCompressiveStressInConCreteInRareCombination, 0.000001d))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep != item.Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination != item.Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || !GeneralTools.CompareReal(Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination, item.Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination, 0.000001d))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep != item.Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || !GeneralTools.CompareReal(Concrete_ShearResistanceTakenIntoAccount, item.Concrete_ShearResistanceTakenIntoAccount, 0.000001d))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || Concrete_WithVerificationOfBucklingForAdditionalExcentricity != item.Concrete_WithVerificationOfBucklingForAdditionalExcentricity)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (!result || !GeneralTools.CompareReal(Concrete_AdditionalExcentricityForBucklingVerification, item.Concrete_AdditionalExcentricityForBucklingVerification, 0.000001d))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            // This is the last of the field checks, so a mismatch in any earlier field or in the
            // type name has already fixed result at false by this point.
            if (!result || Concrete_Prejudicial != item.Concrete_Prejudicial)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            // True only if the type names match and all 23 field tests passed.
            return result;
        }
        /// <summary>
        /// Writes each field under its key with the TXmlNode helpers, passing -1 as the last
        /// argument every time. The key strings here must stay identical to those in the TXmlNode
        /// ReadFromXMLFile, or a round trip loses the value.
        /// </summary>
        public virtual void WriteInXMLFile(GalreTia.TXmlNode ParentObject)
        {
            // Integers use WriteIntegerInXML, doubles use WriteDoubleInXML and booleans use
            // WriteBooleanInXML. A field's type and its helper must agree with the Read call used
            // for the same key.
            GeneralTools.WriteIntegerInXML(ParentObject, "Norm", Norm, -1);
            GeneralTools.WriteIntegerInXML(ParentObject, "NAD", NAD, -1);
            GeneralTools.WriteDoubleInXML(ParentObject, "LongReinforcement_fyk", LongReinforcement_fyk, -1);
            GeneralTools.WriteDoubleInXML(ParentObject, "TransReinforcement_fywk", TransReinforcement_fywk, -1);
            GeneralTools.WriteDoubleInXML(ParentObject, "fck", Concrete_fck, -1);
            GeneralTools.WriteDoubleInXML(ParentObject, "fct", Concrete_fct, -1);
            GeneralTools.WriteDoubleInXML(ParentObject, "Gammac", Concrete_Gammac, -1);
            GeneralTools.WriteDoubleInXML(ParentObject, "Reinforcement_Gammas", Reinforcement_Gammas, -1);
            // The key "CreepFactor" belongs to Concrete_CreepFactorForStressLimit, not to the
            // deformation factor written on the next line.
            GeneralTools.WriteDoubleInXML(ParentObject, "CreepFactor", Concrete_CreepFactorForStressLimit, -1);
            GeneralTools.WriteDoubleInXML(ParentObject, "CreepFactorForDeformation", Concrete_CreepFactorForDeformation, -1);
            GeneralTools.WriteDoubleInXML(ParentObject, "Reinforcement_MinimumRatio", Reinforcement_MinimumRatio, -1);
            GeneralTools.WriteDoubleInXML(ParentObject, "Reinforcement_MaximumRatio", Reinforcement_MaximumRatio, -1);
            GeneralTools.WriteDoubleInXML(ParentObject, "Reinforcement_LimitStressFor_SLS_RC", Reinforcement_LimitStressFor_SLS_RC, -1);
            GeneralTools.WriteBooleanInXML(ParentObject, "WithLimitationForCompressiveStressInRareCombination", Concrete_WithLimitationForCompressiveStressInRareCombination, -1);
            GeneralTools.WriteDoubleInXML(ParentObject, "LimitationForCompressiveStressInConCreteInRareCombination", Concrete_LimitationForCompressiveStressInConCreteInRareCombination, -1);
            GeneralTools.WriteBooleanInXML(ParentObject, "LimitationForCompressiveStressInRareCombinationAfterCreep", Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep, -1);
            GeneralTools.WriteBooleanInXML(ParentObject, "WithLimitationForCompressiveStressInQuasi_PermanentCombination", Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination, -1);
            GeneralTools.WriteDoubleInXML(ParentObject, "LimitationForCompressiveStressInQuasi_PermanentCombination", Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination, -1);
            GeneralTools.WriteBooleanInXML(ParentObject, "LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep", Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep, -1);
            GeneralTools.WriteDoubleInXML(ParentObject, "ShearResistanceTakenIntoAccount", Concrete_ShearResistanceTakenIntoAccount, -1);
            GeneralTools.WriteBooleanInXML(ParentObject, "WithVerificationOfBucklingForAdditionalExcentricity", Concrete_WithVerificationOfBucklingForAdditionalExcentricity, -1);
            GeneralTools.WriteDoubleInXML(ParentObject, "AdditionalExcentricityForBucklingVerification", Concrete_AdditionalExcentricityForBucklingVerification, -1);
            // Prejudicial goes out as an integer, matching ReadIntegerInXML on the read side.
            GeneralTools.WriteIntegerInXML(ParentObject, "Prejudicial", Concrete_Prejudicial, -1);
        }
        /// <summary>
        /// Same keys, order and -1 argument as the TXmlNode writer, but calls the ...InXMLFile
        /// helpers for IXMLNode. A key added to or renamed in one writer has to be changed in the
        /// other writer and in both readers.
        /// </summary>
        public virtual void WriteInXMLFile(IXMLNode ParentObject)
        {
            GeneralTools.WriteIntegerInXMLFile(ParentObject, "Norm", Norm, -1);
            GeneralTools.WriteIntegerInXMLFile(ParentObject, "NAD", NAD, -1);
            GeneralTools.WriteDoubleInXMLFile(ParentObject, "LongReinforcement_fyk", LongReinforcement_fyk, -1);
            GeneralTools.WriteDoubleInXMLFile(ParentObject, "TransReinforcement_fywk", TransReinforcement_fywk, -1);
            GeneralTools.WriteDoubleInXMLFile(ParentObject, "fck", Concrete_fck, -1);
            GeneralTools.WriteDoubleInXMLFile(ParentObject, "fct", Concrete_fct, -1);
            GeneralTools.WriteDoubleInXMLFile(ParentObject, "Gammac", Concrete_Gammac, -1);
            GeneralTools.WriteDoubleInXMLFile(ParentObject, "Reinforcement_Gammas", Reinforcement_Gammas, -1);
            GeneralTools.WriteDoubleInXMLFile(ParentObject, "CreepFactor", Concrete_CreepFactorForStressLimit, -1);
            GeneralTools.WriteDoubleInXMLFile(ParentObject, "CreepFactorForDeformation", Concrete_CreepFactorForDeformation, -1);
            GeneralTools.WriteDoubleInXMLFile(ParentObject, "Reinforcement_MinimumRatio", Reinforcement_MinimumRatio, -1);
            GeneralTools.WriteDoubleInXMLFile(ParentObject, "Reinforcement_MaximumRatio", Reinforcement_MaximumRatio, -1);
            GeneralTools.WriteDoubleInXMLFile(ParentObject, "Reinforcement_LimitStressFor_SLS_RC", Reinforcement_LimitStressFor_SLS_RC, -1);
            GeneralTools.WriteBooleanInXMLFile(ParentObject, "WithLimitationForCompressiveStressInRareCombination", Concrete_WithLimitationForCompressiveStressInRareCombination, -1);
            GeneralTools.WriteDoubleInXMLFile(ParentObject, "LimitationForCompressiveStressInConCreteInRareCombination", Concrete_LimitationForCompressiveStressInConCreteInRareCombination, -1);
            GeneralTools.WriteBooleanInXMLFile(ParentObject, "LimitationForCompressiveStressInRareCombinationAfterCreep", Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep, -1);
            GeneralTools.WriteBooleanInXMLFile(ParentObject, "WithLimitationForCompressiveStressInQuasi_PermanentCombination", Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination, -1);
            GeneralTools.WriteDoubleInXMLFile(ParentObject, "LimitationForCompressiveStressInQuasi_PermanentCombination", Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination, -1);
            GeneralTools.WriteBooleanInXMLFile(ParentObject, "LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep", Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep, -1);
            GeneralTools.WriteDoubleInXMLFile(ParentObject, "ShearResistanceTakenIntoAccount", Concrete_ShearResistanceTakenIntoAccount, -1);
            GeneralTools.WriteBooleanInXMLFile(ParentObject, "WithVerificationOfBucklingForAdditionalExcentricity", Concrete_WithVerificationOfBucklingForAdditionalExcentricity, -1);
            GeneralTools.WriteDoubleInXMLFile(ParentObject, "AdditionalExcentricityForBucklingVerification", Concrete_AdditionalExcentricityForBucklingVerification, -1);
            GeneralTools.WriteIntegerInXMLFile(ParentObject, "Prejudicial", Concrete_Prejudicial, -1);
        }
        /// <summary>
        /// Sets every field from the node through the TXmlNode read helpers, so every field is
        /// overwritten. Each call passes a literal with the key, and the field takes whatever value
        /// GeneralTools returns.
        /// </summary>
        public virtual void ReadFromXMLFile(GalreTia.TXmlNode ParentObject)
        {
            // Norm, NAD and Prejudicial are passed 0 with their keys, and the three integer reads
            // match the three integer writes.
            Norm = GeneralTools.ReadIntegerInXML(ParentObject, "Norm", 0, -1);
            NAD = GeneralTools.ReadIntegerInXML(ParentObject, "NAD", 0, -1);
            // The literals here, such as 500 for both reinforcement strengths and 25 for "fck",
            // are the same ones the IXMLNode reader passes, so both readers give the same values
            // for a given node.
            LongReinforcement_fyk = GeneralTools.ReadDoubleInXML(ParentObject, "LongReinforcement_fyk", 500d, -1);
            TransReinforcement_fywk = GeneralTools.ReadDoubleInXML(ParentObject, "TransReinforcement_fywk", 500d, -1);
            Concrete_fck = GeneralTools.ReadDoubleInXML(ParentObject, "fck", 25d, -1);
            Concrete_fct = GeneralTools.ReadDoubleInXML(ParentObject, "fct", 2.56d, -1);
            Concrete_Gammac = GeneralTools.ReadDoubleInXML(ParentObject, "Gammac", 1.5d, -1);
            Reinforcement_Gammas = GeneralTools.ReadDoubleInXML(ParentObject, "Reinforcement_Gammas", 1.15d, -1);
            // Read under "CreepFactor" to match the writers. Reading under the field name would
            // not find the value that was written.
            Concrete_CreepFactorForStressLimit = GeneralTools.ReadDoubleInXML(ParentObject, "CreepFactor", 1.2854d, -1);
            Concrete_CreepFactorForDeformation = GeneralTools.ReadDoubleInXML(ParentObject, "CreepFactorForDeformation", 2d, -1);
            Reinforcement_MinimumRatio = GeneralTools.ReadDoubleInXML(ParentObject, "Reinforcement_MinimumRatio", 0.0015d, -1);
            Reinforcement_MaximumRatio = GeneralTools.ReadDoubleInXML(ParentObject, "Reinforcement_MaximumRatio", 0.04d, -1);
            Reinforcement_LimitStressFor_SLS_RC = GeneralTools.ReadDoubleInXML(ParentObject, "Reinforcement_LimitStressFor_SLS_RC", 0.8d, -1);
            Concrete_WithLimitationForCompressiveStressInRareCombination = GeneralTools.ReadBooleanInXML(ParentObject, "WithLimitationForCompressiveStressInRareCombination", true, -1);
            Concrete_LimitationForCompressiveStressInConCreteInRareCombination = GeneralTools.ReadDoubleInXML(ParentObject, "LimitationForCompressiveStressInConCreteInRareCombination", 12.5d, -1);
            Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep = GeneralTools.ReadBooleanInXML(ParentObject, "LimitationForCompressiveStressInRareCombinationAfterCreep", true, -1);
            Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination = GeneralTools.ReadBooleanInXML(ParentObject, "WithLimitationForCompressiveStressInQuasi_PermanentCombination", true, -1);
            Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination = GeneralTools.ReadDoubleInXML(ParentObject, "LimitationForCompressiveStressInQuasi_PermanentCombination", 11.25d, -1);
            Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep = GeneralTools.ReadBooleanInXML(ParentObject, "LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep", true, -1);
            // The boolean options are passed true, and their paired limit values are passed 12.5
            // and 11.25. The flag and its value are read independently.
            Concrete_ShearResistanceTakenIntoAccount = GeneralTools.ReadDoubleInXML(ParentObject, "ShearResistanceTakenIntoAccount", 0d, -1);
            Concrete_WithVerificationOfBucklingForAdditionalExcentricity = GeneralTools.ReadBooleanInXML(ParentObject, "WithVerificationOfBucklingForAdditionalExcentricity", true, -1);
            Concrete_AdditionalExcentricityForBucklingVerification = GeneralTools.ReadDoubleInXML(ParentObject, "AdditionalExcentricityForBucklingVerification", 20d, -1);
            // The last read matches the last write, so the key lists of the writers and readers
            // line up one to one.
            Concrete_Prejudicial = GeneralTools.ReadIntegerInXML(ParentObject, "Prejudicial", 0, -1);
        }
        /// <summary>
        /// Mirrors the TXmlNode reader key by key, with the same literals, through the ...InXMLFile
        /// helpers for IXMLNode. Any literal or key changed here should be changed in the TXmlNode
        /// reader as well.
        /// </summary>
        public virtual void ReadFromXMLFile(IXMLNode ParentObject)
        {
            Norm = GeneralTools.ReadIntegerInXMLFile(ParentObject, "Norm", 0, -1);
            NAD = GeneralTools.ReadIntegerInXMLFile(ParentObject, "NAD", 0, -1);
            LongReinforcement_fyk = GeneralTools.ReadDoubleInXMLFile(ParentObject, "LongReinforcement_fyk", 500d, -1);
            TransReinforcement_fywk = GeneralTools.ReadDoubleInXMLFile(ParentObject, "TransReinforcement_fywk", 500d, -1);
            Concrete_fck = GeneralTools.ReadDoubleInXMLFile(ParentObject, "fck", 25d, -1);
            Concrete_fct = GeneralTools.ReadDoubleInXMLFile(ParentObject, "fct", 2.56d, -1);
            Concrete_Gammac = GeneralTools.ReadDoubleInXMLFile(ParentObject, "Gammac", 1.5d, -1);
            Reinforcement_Gammas = GeneralTools.ReadDoubleInXMLFile(ParentObject, "Reinforcement_Gammas", 1.15d, -1);
            Concrete_CreepFactorForStressLimit = GeneralTools.ReadDoubleInXMLFile(ParentObject, "CreepFactor", 1.2854d, -1);
            Concrete_CreepFactorForDeformation = GeneralTools.ReadDoubleInXMLFile(ParentObject, "CreepFactorForDeformation", 2d, -1);
            Reinforcement_MinimumRatio = GeneralTools.ReadDoubleInXMLFile(ParentObject, "Reinforcement_MinimumRatio", 0.0015d, -1);
            Reinforcement_MaximumRatio = GeneralTools.ReadDoubleInXMLFile(ParentObject, "Reinforcement_MaximumRatio", 0.04d, -1);
            Reinforcement_LimitStressFor_SLS_RC = GeneralTools.ReadDoubleInXMLFile(ParentObject, "Reinforcement_LimitStressFor_SLS_RC", 0.8d, -1);
            Concrete_WithLimitationForCompressiveStressInRareCombination = GeneralTools.ReadBooleanInXMLFile(ParentObject, "WithLimitationForCompressiveStressInRareCombination", true, -1);
            Concrete_LimitationForCompressiveStressInConCreteInRareCombination = GeneralTools.ReadDoubleInXMLFile(ParentObject, "LimitationForCompressiveStressInConCreteInRareCombination", 12.5d, -1);
            Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep = GeneralTools.ReadBooleanInXMLFile(ParentObject, "LimitationForCompressiveStressInRareCombinationAfterCreep", true, -1);
            Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination = GeneralTools.ReadBooleanInXMLFile(ParentObject, "WithLimitationForCompressiveStressInQuasi_PermanentCombination", true, -1);
            Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination = GeneralTools.ReadDoubleInXMLFile(ParentObject, "LimitationForCompressiveStressInQuasi_PermanentCombination", 11.25d, -1);
            Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep = GeneralTools.ReadBooleanInXMLFile(ParentObject, "LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep", true, -1);
            Concrete_ShearResistanceTakenIntoAccount = GeneralTools.ReadDoubleInXMLFile(ParentObject, "ShearResistanceTakenIntoAccount", 0d, -1);
            Concrete_WithVerificationOfBucklingForAdditionalExcentricity = GeneralTools.ReadBooleanInXMLFile(ParentObject, "WithVerificationOfBucklingForAdditionalExcentricity", true, -1);
            Concrete_AdditionalExcentricityForBucklingVerification = GeneralTools.ReadDoubleInXMLFile(ParentObject, "AdditionalExcentricityForBucklingVerification", 20d, -1);
            Concrete_Prejudicial = GeneralTools.ReadIntegerInXMLFile(ParentObject, "Prejudicial", 0, -1);
        }
        /// <summary>
        /// Forces the class constructor of Galretia.Units.Material to run before any member of this
        /// class is used, so the unit's initialization has run by the time parameters are read or
        /// compared. Keep it if the class is moved.
        /// </summary>
        static TConcreteParameters()
        {
            System.Type _cls = typeof(Galretia.Units.Material);
            // RuntimeHelpers.RunClassConstructor runs a type's static constructor only if it has
            // not already run, so calling it from here adds no second run.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(_cls.TypeHandle);
        }
    }
}
