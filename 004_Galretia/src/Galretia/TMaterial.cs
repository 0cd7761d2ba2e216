namespace Galretia;

using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using GalreTia;
using GalreTia.Gateway.Client;
using GalreTia.GARNONIX;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using Galretia.Units;
using Borland.Delphi;
using Borland.Vcl;
using MaterialItem = GalreTia.Gateway.Client.Data.MaterialItem;

/// <summary>Eigenschappen van <c>Material</c></summary>
/// <history>14/03/2018 Coded in C#</history>
[Serializable, TUnitName("Galretia.Material")]
public partial class TMaterial : TDatabaseItem, IDisposable
{
    internal int FMaterialVersion;
    internal PropertyChangedEventHandler FOnPropertyChanged;

    internal MaterialItem data;
    internal GalreTia.Gateway.Client.MaterialItem notifyData;
    internal TCommonGARNONIX tools;
    protected internal TPropertyNotFoundEventHandler FOnPropertyNotFound;
    protected internal bool Disposed_;

    internal void set_OldMaterialType([In] int value)
    {
        MaterialType = NewMaterialType(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as gm, value);
    }

    internal int get_OldMaterialType()
    {
        return OldMaterialType(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as gm, MaterialType);
    }

    /// <summary>Geef de Youngmodulus voor de norm s</summary>
    internal double GetYoungModulus(Standards s)
    {
        return (double)GetValue(s, "Young Modulus", true, true);
    }

    /// <summary>Geef de Géwijzigde Youngmodulus voor de norm s</summary>
    internal double GetTransversalYoungModulus(Standards s)
    {
        return (double)GetValue(s, "Transversal Young Modulus", true, true);
    }

    /// <summary>Geef de Poissonratio voor de norm s</summary>
    internal double GetPoissonRatio(Standards s)
    {
        return (double)GetValue(s, "Poisson Ratio", true, true);
    }

    /// <summary>Geef de dichtheid voor de norm s</summary>
    internal double GetDensity(Standards s)
    {
        return (double)GetValue(s, "Density", true, true);
    }

    /// <summary>Geef de thermische dilatatie voor de norm s</summary>
    internal double GetThermalDilatation(Standards s)
    {
        return (double)GetValue(s, "Thermal Dilatation Coefficient", true, true);
    }

    /// <summary>Zet de Youngmodulus voor de norm s</summary>
    internal void SetYoungModulus(Standards s, double value)
    {
        SetValue(value, s, "Young Modulus");
    }

    /// <summary>Zet de gewijzigde Youngmodulus voor de norm s</summary>
    internal void SetTransversalYoungModulus(Standards s, double value)
    {
        SetValue(value, s, "Transversal Young Modulus");
    }

    /// <summary>Zet de Poissonratio voor de norm s</summary>
    internal void SetPoissonRatio(Standards s, double value)
    {
        SetValue(value, s, "Poisson Ratio");
    }

    /// <summary>Zet de dichtheid voor de norm s</summary>
    internal void SetDensity(Standards s, double value)
    {
        SetValue(value, s, "Density");
    }

    /// <summary>Zet de thermische dilatatie voor de norm s</summary>
    internal void SetThermalDilatation(Standards s, double value)
    {
        SetValue(value, s, "Thermal Dilatation Coefficient");
    }

    /// <summary>Geeft de emissiviteit voor de norm standard </summary>
    /// <param name="standard"><c>(<c>TStandards</c><c>)</c>) </c> is de geselecteerde norm</param>
    internal double getEmissivity(Standards standard)
    {
        return (double)GetValue(standard, "Emissivity", true, true);
    }

    /// <summary>Zet de emissiviteit voor de norm standard</summary>
    internal void setEmissivity(Standards standard, [In] double Value)
    {
        SetValue(Value, standard, "Emissivity");
    }

    internal ECapacityType GetCapacityType(Standards standard)
    {
        return (ECapacityType)Enum.Parse(typeof(ECapacityType), tools.GetTextValue("Capacitytype", standard));
    }

    internal EConductivityType GetConductivityType(Standards standard)
    {
        return (EConductivityType)Enum.Parse(typeof(EConductivityType), tools.GetTextValue("Conductivitytype", standard));
    }

    internal TFunctionData GetCustomCapacityData(Standards standard)
    {
        return GetFunction("CustomCapacityFunction", "CustomCapacityName", standard);
    }

    internal TFunctionData GetCustomConductivityData(Standards standard)
    {
        return GetFunction("CustomConductivityFunction", "CustomConductivityName", standard);
    }

    internal void SetCapacityType(Standards standard, [In] ECapacityType Value)
    {
        SetValue(Borland.Vcl.Units.TypInfo.GetEnumName(typeof(ECapacityType), (sbyte)Value), standard, "Capacitytype");
    }

    internal void SetConductivityType(Standards standard, [In] EConductivityType Value)
    {
        SetValue(Borland.Vcl.Units.TypInfo.GetEnumName(typeof(EConductivityType), (sbyte)Value), standard, "Conductivitytype");
    }

    internal void SetCustomCapacityData(Standards standard, [In] TFunctionData Value)
    {
        SetFunction("CustomCapacityFunction", "CustomCapacityName", standard, Value);
    }

    internal void SetCustomConductivityData(Standards standard, [In] TFunctionData Value)
    {
        SetFunction("CustomConductivityFunction", "CustomConductivityName", standard, Value);
    }

    /// <summary>
    /// Accepts either a plain data item or an observable one; any other value, null included,
    /// leaves the current state unchanged. The tools object is rebuilt to match the wrapper in use.
    /// </summary>
    internal void SetData(object value)
    {
        if (value is MaterialItem)
        {
            data = (MaterialItem)value;
            notifyData = null;
            tools = new GalreTia.GARNONIX.TUBSMMaterialTools(data);
            // The properties must carry the definition's ID, so a mismatch is repaired on load.
            if ((data.Definition != null) && (data.Properties != null) && (data.Properties.MaterialID != data.Definition.ID))
                data.Properties.MaterialID = data.Definition.ID;
        }
        else if (value is GalreTia.Gateway.Client.MaterialItem)
        {
            // In observable mode, data points at the wrapped item, so reads can use data while
            // writes go through notifyData to raise notifications.
            data = (value as GalreTia.Gateway.Client.MaterialItem).Data;
            notifyData = (GalreTia.Gateway.Client.MaterialItem)value;
            tools = new GalreTia.MVVM.TUBSMMaterialTools(notifyData);
            if ((data.Definition != null) && (data.Properties != null) && (notifyData.Properties.MaterialID != notifyData.Definition.ID))
                notifyData.Properties.MaterialID = notifyData.Definition.ID;
        }
    }

    /// <summary>
    /// Returns the index of the property group for the standard. On a miss it tries the parent
    /// standard one level up, exact match only, and then the general group. It returns -1 when all
    /// of these fail.
    /// </summary>
    internal int IndexOf(Standards value, bool useDefault, bool useParent)
    {
        int I, result = -1, index;
        MaterialPropertyGroup aItem;

        index = -1;
        // The loop stops at the first exact match. The general group's index is only needed when
        // nothing matched, and then the whole list has been scanned.
        for (I = 0; result == -1 && I < data.Properties.PropertyGroups.Count; I++)
        {
            aItem = data.Properties.PropertyGroups[I];
            if (aItem.Standard == value)
                result = I;
            if (aItem.Standard == Standards.snGeneral)
                index = I;
        }
        if (result == -1 && useParent)
        {
            Standards parent = NormInformation.GetParent(value);
            // NormInformation.GetParent returning the same standard means it has no parent, which
            // also ends the recursion.
            if (parent != value)
                result = IndexOf(parent, false, false);
        }
        if (result == -1 && useDefault)
            result = index;
        return result;
    }

    /// <summary>Geef de subtype van een roestvast staal materiaal</summary>
    internal EStainlessSubType GetMatSubType()
    {
        return (EStainlessSubType)Enum.Parse(typeof(EStainlessSubType), tools.GetTextValue("MaterialSubType", Standards.snGeneral));
    }

    /// <summary>Zet de subtype van een roestvast staal materiaal</summary>
    internal void SetMatSubType(EStainlessSubType Value)
    {
        SetValue(Borland.Vcl.Units.TypInfo.GetEnumName(typeof(EStainlessSubType), (byte)Value), Standards.snGeneral, "MaterialSubType");
    }


    /// <summary>Geef de waarde van de kruipfactor voor eigensgewichten en blijvende belastingen (deformaties) voor de norm standard</summary>
    internal double GetConcrete_CreepFactorForDeformation(Standards standard)
    {
        return (double)GetValue(standard, "Phi_deformation", true, true);
    }

    /// <summary>Geef de waarde van de kruipfactor voor blijvende belastingen (spanning) voor de norm standard</summary>
    internal double GetConcrete_CreepFactorForStressLimit(Standards standard)
    {
        return (double)GetValue(standard, "Phi_stress", true, true);
    }

    /// <summary>Geef de rekenwaarde van de beperking van de betondrukspanning voor de karakteristieke combinatie voor de norm standard</summary>
    internal double GetConcrete_LimitationForCompressiveStressInConCreteInRareCombination(Standards standard)
    {
        return (double)GetValue(standard, "Sigma_max_compressive_stress_rc", true, true);
    }

    /// <summary>Geef de rekenwaarde van de beperking van de betondrukspanning voor de quasi_blijvende combinatie voor de norm standard</summary>
    internal double GetConcrete_LimitationForCompressiveStressInQuasi_PermanentCombination(Standards standard)
    {
        return (double)GetValue(standard, "Sigma_max_compressive_stress_qpc", true, true);
    }

    /// <summary>Geef of de spanningscontrole voor quasi-blijvende belastingen gebruikmaakt van het kruipeffect voor de norm standard</summary>
    internal bool GetConcrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep(Standards standard)
    {
        return (bool)GetValue(standard, "WithLimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep", true, true);
    }

    /// <summary>Geef of de spanningscontrole voor gecombineerde belastingen gebruikmaakt van het kruipeffect voor de norm standard</summary>
    internal bool GetConcrete_LimitationForCompressiveStressInRareCombinationAfterCreep(Standards standard)
    {
        return (bool)GetValue(standard, "WithLimitationForCompressiveStressInRareCombinationAfterCreep", true, true);
    }

    internal int GetConcrete_Prejudicial(Standards standard)
    {
        return (int)GetValue(standard, "Prejudicial", true, true);
    }

    internal double GetConcrete_ShearResistanceTakenIntoAccount(Standards standard)
    {
        return (double)GetValue(standard, "ShearResistanceTakenIntoAccount", true, true);
    }

    internal bool GetConcrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination(Standards standard)
    {
        return (bool)GetValue(standard, "WithLimitationForCompressiveStressInQuasi_PermanentCombination", true, true);
    }

    internal bool GetConcrete_WithLimitationForCompressiveStressInRareCombination(Standards standard)
    {
        return (bool)GetValue(standard, "WithLimitationForCompressiveStressInRareCombination", true, true);
    }

    /// <summary>Geef de rekenwaarde van de vloeigrens van langsversterking voor de norm standard</summary>
    internal double GetLongReinforcement_fyk(Standards standard)
    {
        return (double)GetValue(standard, "Fyk_reinf_long", true, true);
    }

    internal double GetReinforcement_Gammas(Standards standard)
    {
        return (double)GetValue(standard, "Gamma_S", true, true);
    }

    /// <summary>Geef de maximale spanning voor SLS van wapening voor de norm standard</summary>
    internal double GetReinforcement_LimitStressFor_SLS_RC(Standards standard)
    {
        return (double)GetValue(standard, "MaxRatio_fyk_sls_rc", true, true);
    }

    /// <summary>Geef de maximale verhouding der versterking voor liggers en kolommen voor de norm standard</summary>
    internal double GetReinforcement_MaximumRatio(Standards standard)
    {
        return (double)GetValue(standard, "MaxRatio_reinf", true, true);
    }

    /// <summary>Geef de minimale verhouding der versterking voor liggers en kolommen voor de norm standard</summary>
    internal double GetReinforcement_MinimumRatio(Standards standard)
    {
        return (double)GetValue(standard, "MinRatio_reinf", true, true);
    }

    /// <summary>Geef de rekenwaarde van de vloeigrens van dwarsversterking voor de norm standard</summary>
    internal double GetTransReinforcement_fywk(Standards standard)
    {
        return (double)GetValue(standard, "Fywk_reinf_trans", true, true);
    }

    /// <summary>Zet de waarde voor de kruipfactor voor eigensgewichten en blijvende belastingen (deformaties) voor de norm standard</summary>
    internal void SetConcrete_CreepFactorForDeformation(Standards standard, [In] double Value)
    {
        SetValue(Value, standard, "Phi_deformation");
    }

    /// <summary>Zet de waarde van de kruipfactor voor blijvende belastingen (spanning) voor de norm standard</summary>
    internal void SetConcrete_CreepFactorForStressLimit(Standards standard, [In] double Value)
    {
        SetValue(Value, standard, "Phi_stress");
    }

    /// <summary>Zet de rekenwaarde van de beperking van de betondrukspanning voor de karakteristieke combinatie voor de norm standard</summary>
    internal void SetConcrete_LimitationForCompressiveStressInConCreteInRareCombination(Standards standard, [In] double Value)
    {
        SetValue(Value, standard, "Sigma_max_compressive_stress_rc");
    }

    /// <summary>Zet de rekenwaarde van de beperking van de betondrukspanning voor de quasi_blijvende combinatie voor de norm standard</summary>
    internal void SetConcrete_LimitationForCompressiveStressInQuasi_PermanentCombination(Standards standard, [In] double Value)
    {
        SetValue(Value, standard, "Sigma_max_compressive_stress_qpc");
    }

    /// <summary>Zet of de spanningscontrole voor quasi-blijvende belastingen gebruikmaakt van het kruipeffect voor de norm standard</summary>
    internal void SetConcrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep(Standards standard, [In] bool Value)
    {
        SetValue(Value, standard, "WithLimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep");
    }

    /// <summary>Zet of de spanningscontrole voor gecombineerde belastingen gebruikmaakt van het kruipeffect voor de norm standard</summary>
    internal void SetConcrete_LimitationForCompressiveStressInRareCombinationAfterCreep(Standards standard, [In] bool Value)
    {
        SetValue(Value, standard, "WithLimitationForCompressiveStressInRareCombinationAfterCreep");
    }

    internal void SetConcrete_Prejudicial(Standards standard, [In] int Value)
    {
        SetValue(Value, standard, "Prejudicial");
    }

    /// <summary>Zet of hoeveel wringweerstand er bij schuif in rekening wordt gebracht voor de norm standard</summary>
    internal void SetConcrete_ShearResistanceTakenIntoAccount(Standards standard, [In] double Value)
    {
        SetValue(Value, standard, "ShearResistanceTakenIntoAccount");
    }

    /// <summary>Zet of er rekening gehouden wordt met de quasi-blijvende belastingscombinatie bij het controleren van de betondrukspanning voor de norm standard</summary>
    internal void SetConcrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination(Standards standard, [In] bool Value)
    {
        SetValue(Value, standard, "WithLimitationForCompressiveStressInQuasi_PermanentCombination");
    }


    /// <summary>Zet of er rekening gehouden wordt met de karakteristieke belastingscombinatie bij het controleren van de betondrukspanning voor de norm standard</summary>
    internal void SetConcrete_WithLimitationForCompressiveStressInRareCombination(Standards standard, [In] bool Value)
    {
        SetValue(Value, standard, "WithLimitationForCompressiveStressInRareCombination");
    }

    /// <summary>Zet de rekenwaarde van de vloeigrens van langsversterking voor de norm standard</summary>
    internal void SetLongReinforcement_fyk(Standards standard, [In] double Value)
    {
        SetValue(Value, standard, "Fyk_reinf_long");
    }

    internal void SetReinforcement_Gammas(Standards standard, [In] double Value)
    {
        SetValue(Value, standard, "Gamma_S");
    }

    /// <summary>Zet de maximale spanning voor SLS van wapening voor de norm standard</summary>
    internal void SetReinforcement_LimitStressFor_SLS_RC(Standards standard, [In] double Value)
    {
        SetValue(Value, standard, "MaxRatio_fyk_sls_rc");
    }

    /// <summary>Zet de maximale verhouding der versterking voor de norm standard</summary>
    internal void SetReinforcement_MaximumRatio(Standards standard, [In] double Value)
    {
        SetValue(Value, standard, "MaxRatio_reinf");
    }
    /// <summary>Zet de minimale verhouding der versterking voor liggers en kolommen voor de norm standard</summary>
    internal void SetReinforcement_MinimumRatio(Standards standard, [In] double Value)
    {
        SetValue(Value, standard, "MinRatio_reinf");
    }

    /// <summary>Zet de rekenwaarde van de vloeigrens van dwarsversterking voor de norm standard</summary>
    internal void SetTransReinforcement_fywk(Standards standard, [In] double Value)
    {
        SetValue(Value, standard, "Fywk_reinf_trans");
    }


    internal void OnPropertyChanged(object Sender, PropertyChangedEventArgs e)
    {
        if (FOnPropertyChanged != null)
            FOnPropertyChanged(Sender, e);
    }

    internal void ClearProperties()
    {
        // Every mutator checks notifyData first, so that changes to an observable item go through
        // its wrapper collections.
        if (notifyData == null)
            data.Properties.PropertyGroups.Clear();
        else
            notifyData.Properties.PropertyGroups.Clear();
    }

    internal void AddPropertyGroup(MaterialPropertyGroup value)
    {
        if (notifyData == null)
            data.Properties.PropertyGroups.Add(value);
        else
        {
            // The observable list holds wrappers, so the plain group is wrapped before it is
            // added.
            GalreTia.MVVM.GARNONIX.Analysis.MaterialPropertyGroup item = new();
            item.Data = value;
            notifyData.Properties.PropertyGroups.Add(item);
        }
    }

    internal void SetPropertyGroup(int index, MaterialPropertyGroup value)
    {
        if (notifyData == null)
            data.Properties.PropertyGroups[index] = value;
        else
            notifyData.Properties.PropertyGroups[index].Data = value;
    }

    protected internal override Guid GetID()
    {
        return data.Definition.ID;
    }

    protected internal override void SetID([In] Guid value)
    {
        if (notifyData == null)
        {
            data.Definition.ID = value;
            data.Properties.MaterialID = value;
        }
        else
        {
            notifyData.Definition.ID = value;
            notifyData.Properties.MaterialID = value;
        }
    }

    protected internal override int GetVersion()
    {
        return MaterialItem.Definition.Version;
    }

    protected internal override void SetVersion([In] int value)
    {
        if (notifyData == null)
            data.Definition.Version = value;
        else
            notifyData.Definition.Version = value;
    }

    /// <summary>
    /// Returns null when no data item is set.
    /// </summary>
    protected internal override string GetDefaultItemName()
    {
        return data?.Definition.Name.Default;
    }

    protected internal override void SetDefaultName([In] string Value)
    {
        if (notifyData == null)
            data.Definition.Name.Default = Value;
        else
            notifyData.Definition.Name.Default = Value;
    }

    protected internal override string GetItemName(string culture)
    {
        return TCommonGARNONIX.GetName(TCommonGARNONIX.fq.rv, culture, MaterialItem.Definition.Name);
    }

    protected internal override void SetName(string culture, [In] string Value)
    {
        if (notifyData == null)
            TCommonGARNONIX.SetName(TCommonGARNONIX.fq.rv, Value, culture, data.Definition.Name);
        else
            GalreTia.MVVM.TMVVMTools.SetName(GalreTia.MVVM.TMVVMTools.ft.sa, Value, culture, notifyData.Definition.Name);
    }

    protected internal override bool GetIsReadOnly()
    {
        return data.Definition.ReadOnly;
    }

    protected internal override void SetIsReadOnly([In] bool Value)
    {
        if (notifyData == null)
            data.Definition.ReadOnly = Value;
        else
            notifyData.Definition.ReadOnly = Value;
    }

    /// <summary>
    /// Only dsAvailable counts as visible.
    /// </summary>
    protected internal override bool GetIsVisible()
    {
        return (data.Definition.Status == DatabaseStatus.dsAvailable);
    }

    protected internal override void SetIsVisible([In] bool Value)
    {
        DatabaseStatus status;
        // Hiding marks the definition dsReadyToDelete rather than removing it.
        if (Value)
            status = DatabaseStatus.dsAvailable;
        else
            status = DatabaseStatus.dsReadyToDelete;
        if (notifyData == null)
            data.Definition.Status = status;
        else
            notifyData.Definition.Status = status;
    }


    /// <summary>Vergelijk dit desbetreffende eigenschappen</summary>
    /// <param name="obj"><c>(<c>Object</c><c>)</c>) De te vergelijken </c><c>TMaterial</c> eigenschappen</param>
    /// <returns><c>(<c>Boolean</c><c>)</c>) True als beide eigenschappen gelijk zijn anders false</c></returns>
    public override bool Equals(object obj)
    {
        // Hash codes are compared first as a cheap filter. Full Equals runs only on a hash match,
        // first for the definition and then for the properties.
        bool result = false;
        if (obj is TMaterial && data.Definition.GetStaticHashCode() == (obj as TMaterial).data.Definition.GetStaticHashCode())
        {
            result = data.Definition.Equals((obj as TMaterial).data.Definition);
            if (result)
            {
                result = data.Properties.GetStaticHashCode() == (obj as TMaterial).data.Properties.GetStaticHashCode();
                if (result)
                    result = data.Properties.Equals((obj as TMaterial).data.Properties);
            }
        }
        return result;
    }

    public override bool EqualContent(object obj)
    {
        bool result = false;
        // This works like Equals but uses the content hash and content comparison of the
        // definition and the properties.
        if (obj is TMaterial && data.Definition.GetContentHashCode() == (obj as TMaterial).data.Definition.GetContentHashCode())
        {
            result = data.Definition.HasEqualContent((obj as TMaterial).data.Definition);
            if (result)
            {
                result = data.Properties.GetContentHashCode() == (obj as TMaterial).data.Properties.GetContentHashCode();
                if (result)
                    result = data.Properties.HasEqualContent((obj as TMaterial).data.Properties);
            }
        }
        return result;
    }

    /// <summary>Maak een dubbele kopie van dit object</summary>
    public override object Clone()
    {
        TMaterial item;
        object result = default;

        try
        {
            item = new();
            if (data == null)
                item.SetData(null);
            else if (notifyData == null)
                item.SetData((MaterialItem)data.Clone());
            else
                item.SetData((MaterialItem)notifyData.Data.Clone());
            // The material version is not part of the data item, so it is copied by hand.
            item.FMaterialVersion = FMaterialVersion;
            result = item;
        }
        catch (Exception E)
        {
            GalreTia.Units.Dlg_ErrorBox.ErrorBox.Show(E, "");
        }

        return result;
    }

    public override void ClearAliases()
    {
        if (notifyData == null)
            data.Definition.Name.Aliases.Clear();
        else
            notifyData.Definition.Name.Aliases.Clear();
    }

    /// <summary>
    /// Values are stored divided by the property's conversion factor and GetValue multiplies them
    /// back, so callers always work in display units. With a factor of 1000, for example, 210000 is
    /// stored as 210 and read back as 210000.
    /// </summary>
    public void SetValue(object value, Standards standard, string prop)
    {
        Type aProperty;
        double factor;

        factor = EMaterialProperties.GetConversionFactor(EMaterialProperties.hd.tj, prop);
        aProperty = EMaterialProperties.GetType(EMaterialProperties.hd.tj, prop);
        // The boxed value has to match the property's registered type exactly. A double property
        // needs a boxed double and an int property a boxed int; any other boxed type makes the
        // unboxing cast throw InvalidCastException.
        if (Equals(aProperty, typeof(double)))
            tools.SetValue(double.IsFinite((double)value / factor) ? (double)value / factor : throw new OverflowException(), prop, standard);
        else if (Equals(aProperty, typeof(int)))
            tools.SetValue((double)(int)value, prop, standard);
        else if (Equals(aProperty, typeof(bool)))
            tools.SetValue((bool)value, prop, standard);
        else if (Equals(aProperty, typeof(string)))
            tools.SetValue((string)value, prop, standard);
    }

    /// <summary>
    /// Returns null when the property is missing and no PropertyNotFound handler is set. The typed
    /// getters unbox the result directly, so in that case they throw instead of returning zero.
    /// </summary>
    public object GetValue(Standards standard, string prop,[DefaultParameterValue(true)] bool useDefault,[DefaultParameterValue(true)] bool useParent)
    {
        object result = default;
        double factor;
        Type aProperty;

        // The lookup falls back to the parent standard and then to the general group, depending on
        // the two flags, before the handler is asked.
        if (Exists(prop, standard, useDefault, useParent))
        {
            factor = EMaterialProperties.GetConversionFactor(EMaterialProperties.hd.tj, prop);
            aProperty = EMaterialProperties.GetType(EMaterialProperties.hd.tj, prop);

            if (Equals(aProperty, typeof(double)))
                result = tools.GetValue(prop, standard) * factor;
            else if (Equals(aProperty, typeof(int)))
                result = tools.GetIntegerValue(prop, standard);
            else if (Equals(aProperty, typeof(bool)))
                result = tools.GetFlag(prop, standard);
            else if (Equals(aProperty, typeof(string)))
                result = tools.GetTextValue(prop, standard);
        }
        else if (FOnPropertyNotFound != null)
            result = FOnPropertyNotFound(this, new TPropertyNotFoundEventArgs(prop));
        return result;
    }

    /// <summary>Het type van de materiaal</summary>
    [Browsable(false)]
    public MaterialType MaterialType
    {
        get
        {
            return data.Definition.MaterialType;
        }

        // Changing the type also drops every property group whose standard does not support the
        // new type.
        [param: In]
        set
        {
            if (notifyData == null)
                data.Definition.MaterialType = value;
            else
                notifyData.Definition.MaterialType = value;

            int I, startI, endI;
            MaterialPropertyGroup item;
            ArrayList delList = new();

            // Standards to drop are collected first, because Remove changes the list being
            // scanned.
            startI = 0;
            // The scan reads data, which in observable mode is the wrapped item, so it sees the
            // same groups that Remove deletes from.
            endI = data.Properties.PropertyGroups.Count - 1;
            for (I = startI; I <= endI; I++)
            {
                item = data.Properties.PropertyGroups[I];
                if (!NormInformation.GetMaterialTypes(item.Standard).Contains(value))
                    delList.Add(item.Standard);
            }
            startI = 0;
            endI = delList.Count - 1;
            for (I = startI; I <= endI; I++)
                Remove((Standards)delList[I]);
        }
    }


    public void SetMaterialItem([In] MaterialItem Value)
    {
        SetData(Value);
    }

    public void SetNotifyMaterialItem([In] GalreTia.Gateway.Client.MaterialItem Value)
    {
        SetData(Value);
    }

    public bool GetIsStructural()
    {
        return data.Properties.IsStructural;
    }

    [Browsable(false)]
    public int MaterialVersion
    {
        get
        {
            return FMaterialVersion;
        }
    }

    [Browsable(false)]
    public int MaterialTypeIndex
    {
        get
        {
            return get_OldMaterialType();
        }

        [param: In]
        set
        {
            set_OldMaterialType(value);
        }
    }

    /// <summary>Youngmodulus of materiaal met standardcode <c>s</c></summary>
    [IndexerName("YoungModulus")]
    [Browsable(false)]
    public double this[Standards s]
    {
        get
        {
            return GetYoungModulus(s);
        }
        set
        {
            SetYoungModulus(s, value);
        }
    }

    /// <summary>Gewijzigde Youngmodulus of materiaal met standardcode <c>s</c></summary>
    public double get_TransversalYoungModulus(Standards s)
    {
        return GetTransversalYoungModulus(s);
    }


    public void set_TransversalYoungModulus(Standards s, double value)
    {
        SetTransversalYoungModulus(s, value);
    }

    /// <summary>Poissonratio of materiaal met standardcode <c>s</c></summary>
    public double get_PoissonRatio(Standards s)
    {
        return GetPoissonRatio(s);
    }

    public void set_PoissonRatio(Standards s, double value)
    {
        SetPoissonRatio(s, value);
    }

    /// <summary>Dichtheid of materiaal met standardcode <c>s</c></summary>
    public double get_Density(Standards s)
    {
        return GetDensity(s);
    }

    public void set_Density(Standards s, double value)
    {
        SetDensity(s, value);
    }

    /// <summary>Geef de thermische dilatatie coëfficiënt van het materiaal met standard code <c>s</c></summary>
    public double get_ThermalDilatation(Standards s)
    {
        return GetThermalDilatation(s);
    }

    public void set_ThermalDilatation(Standards s, double value)
    {
        SetThermalDilatation(s, value);
    }

    public double get_Emissivity(Standards standard)
    {
        return getEmissivity(standard);
    }

    public void set_Emissivity(Standards standard, [In] double Value)
    {
        setEmissivity(standard, Value);
    }

    /// <summary>True if the thermal dilatation coefficient is available for the standard.</summary>
    public bool ThermalDilatationExists(Standards s)
    {
        return Exists("Thermal Dilatation Coefficient", s, true, true);
    }

    /// <summary>True if the Youngmodulus is available for the standard.</summary>
    public bool YoungModulusExists(Standards s)
    {
        return Exists("Young Modulus", s, true, true);
    }

    public bool PoissonRatioExists(Standards s)
    {
        return Exists("Poisson Ratio", s, true, true);
    }

    public bool TransversalYoungModulusExists(Standards s)
    {
        return Exists("Transversal Young Modulus", s, true, true);
    }

    /// <summary>Geeft de capaciteitsaanduiding van het materiaal voor de norm standard</summary>
    public ECapacityType get_CapacityType(Standards standard)
    {
        return GetCapacityType(standard);
    }

    /// <summary>Geeft de capaciteitsaanduiding van het materiaal voor de norm standard</summary>
    public void set_CapacityType(Standards standard, [In] ECapacityType Value)
    {
        SetCapacityType(standard, Value);
    }

    /// <summary>Geeft de geleidbaarheidsaanduiding van het materiaal voor de norm standard</summary>
    public EConductivityType get_ConductivityType(Standards standard)
    {
        return GetConductivityType(standard);
    }

    /// <summary>Geeft de geleidbaarheidsaanduiding van het materiaal voor de norm standard</summary>
    public void set_ConductivityType(Standards standard, [In] EConductivityType Value)
    {
        SetConductivityType(standard, Value);
    }

    /// <summary>Geeft de aangepaste capaciteitsgegevens van het materiaal voor de norm standard</summary>
    public TFunctionData get_CustomCapacityData(Standards standard)
    {
        return GetCustomCapacityData(standard);
    }

    /// <summary>Geeft de aangepaste capaciteitsgegevens van het materiaal voor de norm standard</summary>
    public void set_CustomCapacityData(Standards standard, [In] TFunctionData Value)
    {
        SetCustomCapacityData(standard, Value);
    }

    /// <summary>Geeft de aangepaste geleidbaarheidsgegevens van het materiaal voor de norm standard</summary>
    public TFunctionData get_CustomConductivityData(Standards standard)
    {
        return GetCustomConductivityData(standard);
    }

    /// <summary>Geeft de aangepaste geleidbaarheidsgegevens van het materiaal voor de norm standard</summary>
    public void set_CustomConductivityData(Standards standard, [In] TFunctionData Value)
    {
        SetCustomConductivityData(standard, Value);
    }

    [Browsable(false)]
    public MaterialItem MaterialItem
    {
        get
        {
            return data;
        }

        [param: In]
        set
        {
            SetMaterialItem(value);
        }
    }


    /// <summary>
    /// Observable dataitem object
    /// </summary>
    [Browsable(false)]
    public GalreTia.Gateway.Client.MaterialItem NotifyMaterialItem
    {
        get
        {
            return notifyData;
        }

        [param: In]
        set
        {
            SetNotifyMaterialItem(value);
        }

    }

    /// <summary>Geef aan of het geselecteerde materiaal een constructieve bijdrage kan leveren.</summary>
    /// <value><c>(<c>Boolean</c><c>)</c>) </c></value>
    [Browsable(false)]
    public bool IsStructural
    {
        get
        {
            return GetIsStructural();
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TPropertyNotFoundEventHandler get_PropertyNotFound()
    {
        return FOnPropertyNotFound;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_PropertyNotFound(TPropertyNotFoundEventHandler Value)
    {
        FOnPropertyNotFound = Value;
    }

    [Browsable(false)]
    public event TPropertyNotFoundEventHandler PropertyNotFound
    {
        // Adding replaces the single stored handler, and removing does nothing.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => set_PropertyNotFound(value);
        remove { }
    }

    [Browsable(false)]
    public EStainlessSubType MatSubType
    {
        get
        {
            return GetMatSubType();
        }

        set
        {
            SetMatSubType(value);
        }
    }


    public double get_LongReinforcement_fyk(Standards standard)
    {
        return GetLongReinforcement_fyk(standard);
    }

    public void set_LongReinforcement_fyk(Standards standard, [In] double Value)
    {
        SetLongReinforcement_fyk(standard, Value);
    }

    public double get_TransReinforcement_fywk(Standards standard)
    {
        return GetTransReinforcement_fywk(standard);
    }

    public void set_TransReinforcement_fywk(Standards standard, [In] double Value)
    {
        SetTransReinforcement_fywk(standard, Value);
    }

    /// <summary>Return the gamma_s value of Eurocode2</summary>
    public double get_Reinforcement_Gammas(Standards standard)
    {
        return GetReinforcement_Gammas(standard);
    }

    /// <summary>Set the gamma_s value of Eurocode2</summary>
    public void set_Reinforcement_Gammas(Standards standard, [In] double Value)
    {
        SetReinforcement_Gammas(standard, Value);
    }

    public double get_Concrete_CreepFactorForStressLimit(Standards standard)
    {
        return GetConcrete_CreepFactorForStressLimit(standard);
    }

    public void set_Concrete_CreepFactorForStressLimit(Standards standard, [In] double Value)
    {
        SetConcrete_CreepFactorForStressLimit(standard, Value);
    }

    public double get_Concrete_CreepFactorForDeformation(Standards standard)
    {
        return GetConcrete_CreepFactorForDeformation(standard);
    }

    public void set_Concrete_CreepFactorForDeformation(Standards standard, [In] double Value)
    {
        SetConcrete_CreepFactorForDeformation(standard, Value);
    }

    /// <summary>Geef de minimale verhouding der versterking voor liggers en kolommen voor de norm standard</summary>
    public double get_Reinforcement_MinimumRatio(Standards standard)
    {
        return GetReinforcement_MinimumRatio(standard);
    }

    /// <summary>Zet de minimale verhouding der versterking voor liggers en kolommen voor de norm standard</summary>
    public void set_Reinforcement_MinimumRatio(Standards standard, [In] double Value)
    {
        SetReinforcement_MinimumRatio(standard, Value);
    }

    /// <summary>Geef de maximale verhouding der versterking voor liggers en kolommen voor de norm standard</summary>
    public double get_Reinforcement_MaximumRatio(Standards standard)
    {
        return GetReinforcement_MaximumRatio(standard);
    }

    /// <summary>Zet de maximale verhouding der versterking voor liggers en kolommen voor de norm standard</summary>
    public void set_Reinforcement_MaximumRatio(Standards standard, [In] double Value)
    {
        SetReinforcement_MaximumRatio(standard, Value);
    }

    /// <summary>Geef de waarde voor de maximale spanning voor deformaties voor de norm standard</summary>
    public double get_Reinforcement_LimitStressFor_SLS_RC(Standards standard)
    {
        return GetReinforcement_LimitStressFor_SLS_RC(standard);
    }

    /// <summary>Zet de maximale spanning voor SLS van wapening voor de norm standard</summary>
    public void set_Reinforcement_LimitStressFor_SLS_RC(Standards standard, [In] double Value)
    {
        SetReinforcement_LimitStressFor_SLS_RC(standard, Value);
    }

    public bool get_Concrete_WithLimitationForCompressiveStressInRareCombination(Standards standard)
    {
        return GetConcrete_WithLimitationForCompressiveStressInRareCombination(standard);
    }

    public void set_Concrete_WithLimitationForCompressiveStressInRareCombination(Standards standard, [In] bool Value)
    {
        SetConcrete_WithLimitationForCompressiveStressInRareCombination(standard, Value);
    }

    /// <summary>Geef de rekenwaarde van de beperking van de betondrukspanning voor de karakteristieke combinatie voor de norm standard</summary>
    public double get_Concrete_LimitationForCompressiveStressInConCreteInRareCombination(Standards standard)
    {
        return GetConcrete_LimitationForCompressiveStressInConCreteInRareCombination(standard);
    }

    /// <summary>Zet de rekenwaarde van de beperking van de betondrukspanning voor de karakteristieke combinatie voor de norm standard</summary>
    public void set_Concrete_LimitationForCompressiveStressInConCreteInRareCombination(Standards standard, [In] double Value)
    {
        SetConcrete_LimitationForCompressiveStressInConCreteInRareCombination(standard, Value);
    }

    public bool get_Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep(Standards standard)
    {
        return GetConcrete_LimitationForCompressiveStressInRareCombinationAfterCreep(standard);
    }

    public void set_Concrete_LimitationForCompressiveStressInRareCombinationAfterCreep(Standards standard, [In] bool Value)
    {
        SetConcrete_LimitationForCompressiveStressInRareCombinationAfterCreep(standard, Value);
    }

    public bool get_Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination(Standards standard)
    {
        return GetConcrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination(standard);
    }

    public void set_Concrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination(Standards standard, [In] bool Value)
    {
        SetConcrete_WithLimitationForCompressiveStressInQuasi_PermanentCombination(standard, Value);
    }

    /// <summary>Geef de rekenwaarde van de beperking van de betondrukspanning voor de quasi_blijvende combinatie voor de norm standard</summary>
    public double get_Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination(Standards standard)
    {
        return GetConcrete_LimitationForCompressiveStressInQuasi_PermanentCombination(standard);
    }

    /// <summary>Zet de rekenwaarde van de beperking van de betondrukspanning voor de quasi_blijvende combinatie voor de norm standard</summary>
    public void set_Concrete_LimitationForCompressiveStressInQuasi_PermanentCombination(Standards standard, [In] double Value)
    {
        SetConcrete_LimitationForCompressiveStressInQuasi_PermanentCombination(standard, Value);
    }

    public bool get_Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep(Standards standard)
    {
        return GetConcrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep(standard);
    }

    public void set_Concrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep(Standards standard, [In] bool Value)
    {
        SetConcrete_LimitationForCompressiveStressInQuasi_PermanentCombinationAfterCreep(standard, Value);
    }

    public double get_Concrete_ShearResistanceTakenIntoAccount(Standards standard)
    {
        return GetConcrete_ShearResistanceTakenIntoAccount(standard);
    }

    public void set_Concrete_ShearResistanceTakenIntoAccount(Standards standard, [In] double Value)
    {
        SetConcrete_ShearResistanceTakenIntoAccount(standard, Value);
    }

    public int get_Concrete_Prejudicial(Standards standard)
    {
        return GetConcrete_Prejudicial(standard);
    }

    public void set_Concrete_Prejudicial(Standards standard, [In] int Value)
    {
        SetConcrete_Prejudicial(standard, Value);
    }


    /// <summary>Maakt een <c>TMaterial</c> record.</summary>
    public TMaterial()
    {
        // -1 is the version for a new material; EqualDefinition compares definitions in full only
        // when both versions are -1.
        FMaterialVersion = -1;
        data = new();
        data.Definition = new GalreTia.GARNONIX.Physical.Material();
        data.Properties = new MaterialProperties();
        tools = new TUBSMMaterialTools(data);
    }


    /// <summary>Destructor for Disposing Memory</summary>
    public virtual void Dispose()
    {
        // Only sets the flag; repeated calls return early.
        if (Disposed_)
            return;
        Disposed_ = true;
    }

    /// <summary>Initieer de materiaal met fabrieksstandaarden</summary>
    public void InitialisationWithDefaultValuesWithoutLibrary(MaterialType MatType)
    {
        // Init clears all groups first, so setting MaterialType afterwards prunes nothing and the
        // loops below add the groups fresh.
        int I;
        Standards s;

        Init();
        MaterialType = MatType;
        switch (MatType)
        {
            case MaterialType.mtSteel:
                if (DefaultName.Equals(""))
                    DefaultName = "New steel";
                // Steel takes the standards numbered 1 to 12, matching
                // GetNumberOfSteelStandardsAvailable.
                for (I = 0; I < 12; I++)
                {
                    s = NormInformation.GetStandard(I + 1, 0, MatType);
                    SetYoungModulus(s, 210000);
                    SetPoissonRatio(s, 0.300000);
                    SetThermalDilatation(s, 0.000012);
                    SetDensity(s, 7850);
                    // 80769 follows from E/(2(1+ν)): 210000/(2·1.3) = 80769.2.
                    SetTransversalYoungModulus(s, 80769);
                    // The yield strength is stored as a thickness table with thickness in metres
                    // and stress in Pa, each point holding the value of the range that starts at
                    // it. For example, 0.016 → 225000000 reads back through Getfy as 225 for a
                    // 40 mm plate.
                    tools.AddFunction(TCommonGARNONIX.CreatePropertyFunction(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(tools) as TCommonGARNONIX.fq, "f_yFunction", new doublexy[] { new(0, 235000000), new(0.016, 225000000), new(0.04, 215000000), new(0.063, 215000000), new(0.08, 215000000), new(0.1, 195000000), new(0.15, 195000000) }), s);
                    tools.AddFunction(TCommonGARNONIX.CreatePropertyFunction(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(tools) as TCommonGARNONIX.fq, "f_uFunction", new doublexy[] { new(0, 360000000), new(0.016, 360000000), new(0.04, 340000000), new(0.063, 340000000), new(0.08, 340000000), new(0.1, 340000000), new(0.15, 340000000) }), s);
                    // Each listed standard gets its own set of gamma_M0..M7; any other standard
                    // gets 1 for all eight.
                    switch (s)
                    {
                        case Standards.snEN_1993_1_1_2005_NA_20140401:
                            SetSteel_GammaM0(s, 1.1d);
                            SetSteel_GammaM1(s, 1.1d);
                            SetSteel_GammaM2(s, 1.25d);
                            SetSteel_GammaM3(s, 1.25d);
                            SetSteel_GammaM4(s, 1d);
                            SetSteel_GammaM5(s, 1d);
                            SetSteel_GammaM6(s, 1d);
                            SetSteel_GammaM7(s, 1.1d);
                            break;
                        case Standards.snEN_1993_1_1_2005_NA_20110107:
                            SetSteel_GammaM0(s, 1d);
                            SetSteel_GammaM1(s, 1d);
                            SetSteel_GammaM2(s, 1.25d);
                            SetSteel_GammaM3(s, 1.25d);
                            SetSteel_GammaM4(s, 1d);
                            SetSteel_GammaM5(s, 1d);
                            SetSteel_GammaM6(s, 1d);
                            SetSteel_GammaM7(s, 1.1d);
                            break;
                        case Standards.snEN_1993_1_1_2007:
                            SetSteel_GammaM0(s, 1.1d);
                            SetSteel_GammaM1(s, 1.25d);
                            SetSteel_GammaM2(s, 1.25d);
                            SetSteel_GammaM3(s, 1.25d);
                            SetSteel_GammaM4(s, 1.25d);
                            SetSteel_GammaM5(s, 0d);
                            SetSteel_GammaM6(s, 0d);
                            SetSteel_GammaM7(s, 0d);
                            break;
                        case Standards.snEN_1993_1_5_2007:
                            SetSteel_GammaM0(s, 1.05d);
                            SetSteel_GammaM1(s, 1.05d);
                            SetSteel_GammaM2(s, 1.25d);
                            SetSteel_GammaM3(s, 1.25d);
                            SetSteel_GammaM4(s, 1);
                            SetSteel_GammaM5(s, 1);
                            SetSteel_GammaM6(s, 1);
                            SetSteel_GammaM7(s, 1.1d);
                            break;
                        case Standards.snAPP1_2013:
                            SetSteel_GammaM0(s, 1);
                            SetSteel_GammaM1(s, 1);
                            SetSteel_GammaM2(s, 0);
                            SetSteel_GammaM3(s, 0);
                            SetSteel_GammaM4(s, 0d);
                            SetSteel_GammaM5(s, 0d);
                            SetSteel_GammaM6(s, 0d);
                            SetSteel_GammaM7(s, 0d);
                            break;
                        case Standards.snAPP3_2013:
                            SetSteel_GammaM0(s, 0);
                            SetSteel_GammaM1(s, 0);
                            SetSteel_GammaM2(s, 0);
                            SetSteel_GammaM3(s, 0);
                            SetSteel_GammaM4(s, 0d);
                            SetSteel_GammaM5(s, 0d);
                            SetSteel_GammaM6(s, 0d);
                            SetSteel_GammaM7(s, 0d);
                            break;
                        default:
                            SetSteel_GammaM0(s, 1d);
                            SetSteel_GammaM1(s, 1d);
                            SetSteel_GammaM2(s, 1d);
                            SetSteel_GammaM3(s, 1d);
                            SetSteel_GammaM4(s, 1d);
                            SetSteel_GammaM5(s, 1d);
                            SetSteel_GammaM6(s, 1d);
                            SetSteel_GammaM7(s, 1d);
                            break;
                    }
                }
                break;
            case MaterialType.mtConcrete:
                if (DefaultName.Equals(""))
                    DefaultName = "New concrete";
                // Concrete takes the standards numbered 1 to 14, matching
                // GetNumberOfConcreteStandardsAvailable.
                for (I = 0; I < 14; I++)
                {
                    s = NormInformation.GetStandard(I + 1, 0, MatType);
                    SetYoungModulus(s, 30472);
                    SetPoissonRatio(s, 0.200000);
                    SetThermalDilatation(s, 0.000010);
                    SetDensity(s, 2452.5);
                    // 12697 follows from 30472/(2·1.2) = 12696.7, rounded.
                    SetTransversalYoungModulus(s, 12697);
                    switch (s)
                    {
                        // Both branches set the same values, so today the listed standards do not
                        // differ from the default.
                        case Standards.snEN_1992_1_1_2011:
                        case Standards.snEN_1992_1_1_2011_NA_20130725:
                        case Standards.snEN_1992_1_1_2005:
                        case Standards.snNBN_1996_1_1_2004:
                            SetConcrete_fck(s, 25);
                            SetConcrete_fct(s, 2.56);
                            SetConcrete_Gammac(s, 1.5d);
                            break;
                        default:
                            SetConcrete_fck(s, 25);
                            SetConcrete_fct(s, 2.56);
                            SetConcrete_Gammac(s, 1.5d);
                            break;
                    }
                }
                break;
            case MaterialType.mtTimber:
                if (DefaultName.Equals(""))
                    DefaultName = "New timber";
                for (I = 0; I < 2; I++)
                {
                    s = NormInformation.GetStandard(I + 1, 0, MatType);
                    SetYoungModulus(s, 11000);
                    SetPoissonRatio(s, 0.000000);
                    SetThermalDilatation(s, 0.000005);
                    SetDensity(s, 420);
                    SetTransversalYoungModulus(s, 690);
                    SetTimber_class(s, 24);
                    SetTimber_fy_tension(s, 14);
                    SetTimber_fy_compression(s, 21);
                    SetTimber_fy90_tension(s, 0.500000);
                    SetTimber_fy90_compression(s, 2.500000);
                    SetTimber_fy_moment(s, 24);
                    SetTimber_fy_shear(s, 2.500000);
                    // The second argument is the service class, 0 to 2; classes 0 and 1 share one
                    // set of kmod values and class 2 has lower ones.
                    SetTimber_kMod_Permanent(s, 0, 0.600000);
                    SetTimber_kMod_LongTerm(s, 0, 0.700000);
                    SetTimber_kMod_MediumTerm(s, 0, 0.800000);
                    SetTimber_kMod_ShortTerm(s, 0, 0.900000);
                    SetTimber_kMod_Instantaneous(s, 0, 1.100000);
                    SetTimber_kMod_Permanent(s, 1, 0.600000);
                    SetTimber_kMod_LongTerm(s, 1, 0.700000);
                    SetTimber_kMod_MediumTerm(s, 1, 0.800000);
                    SetTimber_kMod_ShortTerm(s, 1, 0.900000);
                    SetTimber_kMod_Instantaneous(s, 1, 1.100000);
                    SetTimber_kMod_Permanent(s, 2, 0.500000);
                    SetTimber_kMod_LongTerm(s, 2, 0.550000);
                    SetTimber_kMod_MediumTerm(s, 2, 0.650000);
                    SetTimber_kMod_ShortTerm(s, 2, 0.700000);
                    SetTimber_kMod_Instantaneous(s, 2, 0.900000);

                    SetTimber_GammaM(s, 1.3);
                }
                break;
            default:
                if (DefaultName.Equals(""))
                    DefaultName = "New material";
                // Types without defaults fall back to mtNone. That in turn prunes groups whose
                // standard does not list mtNone.
                MaterialType = MaterialType.mtNone;
                break;
        }
    }

    /// <summary>Initiezeer dit object zonder materiaaleigenschappen te verliezen</summary>
    public void Init()
    {
        // The version goes back to -1, the same state a freshly built material has.
        FMaterialVersion = -1;
        DefaultMaterial = NotToKeepInLib = false;
        ClearProperties();
    }

    /// <summary>Geeft de standaarden van material van het andere materiaal</summary>
    public void AssignDefaultProperties(TMaterial value)
    {
        int I;
        MaterialPropertyGroup aItem;

        // Only the general group of the source is taken. If the source has none, this material
        // ends up with no groups at all.
        I = value.IndexOf(Standards.snGeneral, false, false);
        ClearProperties();
        if (I != -1)
        {
            aItem = (MaterialPropertyGroup)value.data.Properties.PropertyGroups[I].Clone();
            // ID -1 makes the copy count as a new record instead of pointing at the source's row.
            aItem.ID = -1;
            AddPropertyGroup(aItem);
        }
    }

    /// <summary>Geeft de standaarden van material van het andere materiaal</summary>
    public void AssignDefaultProperties(MaterialItem value)
    {
        // A wrapper is built only so that the TMaterial overload can do the lookup.
        TMaterial temp = new();
        temp.SetData(value);
        AssignDefaultProperties(temp);
    }

    /// <summary>Vergelijkt het materiaal is gelijk aan het te vergelijken materiaal</summary>
    /// <param name="MaterialToCompare"><c>(<c>TMaterial</c><c>)</c>) Het te vergelijken </c><c>TMaterial</c> eigenschappen</param>
    /// <param name="WithName"><c>(<c>Boolean</c><c>)</c>) Of de namen gelijk moeten zijn</c></param>
    /// <returns><c>(<c>Boolean</c><c>)</c>) True als beide eigenschappen gelijk zijn anders false</c></returns>
    public bool Compare(TMaterial MaterialToCompare,bool WithName,bool OnlyFirstSteel=default,bool FromPowerConnect= false)
    {
        bool result = true, again = true;

        // When both materials are at version 3 or higher and both read-only, they are treated as
        // library entries and compared by ID alone.
        if (FMaterialVersion >= 3 && MaterialToCompare.FMaterialVersion >= 3 && IsReadOnly && MaterialToCompare.IsReadOnly)
        {
            result = (ID == MaterialToCompare.ID);
            // Skips the content comparison below.
            again = false;
        }
        if (again)
        {
            ArrayList stds = new();
            bool compVersions = false;

            if (WithName)
                result = result && (DefaultName == MaterialToCompare.DefaultName);
            result = result && this.MaterialType == MaterialToCompare.MaterialType;
            if (result)
            {
                switch (this.MaterialType)
                {
                    case MaterialType.mtConcrete:
                        // This is true only when one concrete version is 1 or lower and the other
                        // is 2 or higher. Such mixed versions are compared through their parent
                        // standards.
                        compVersions = !(FMaterialVersion <= 1 && MaterialToCompare.FMaterialVersion <= 1 || FMaterialVersion >= 2 && MaterialToCompare.FMaterialVersion >= 2);
                        break;
                    case MaterialType.mtSteel:
                        // This is true only when one steel version is exactly 0 and the other is
                        // positive. The value -1 counts with 0 as "both ≤ 0" and with positives as
                        // "both ≠ 0".
                        compVersions = !(FMaterialVersion <= 0 && MaterialToCompare.FMaterialVersion <= 0 || FMaterialVersion != 0 && MaterialToCompare.FMaterialVersion != 0);
                        if (OnlyFirstSteel && !FromPowerConnect)
                            stds.Add(Standards.snEN_1993_1_1_2005_NA_20140401);
                        break;
                }
                // A standard list, when present, takes priority over the version rule; otherwise
                // the full property sets must be equal.
                if (stds.Count > 0)
                    result = Galretia.Units.Material.CompareStandards(this, MaterialToCompare, stds);
                else if (compVersions)
                    result = Galretia.Units.Material.CompareParents(this, MaterialToCompare);
                else
                    result = data.Properties.Equals(MaterialToCompare.data.Properties);
            }
        }
        return result;
    }

    public bool CompleteSteelParameters(bool FromPowerConnect=false)
    {
        return false;
    }

    public bool CompareConcreteParameters(TMaterial materialToCompare)
    {
        return default;
    }



    /// <summary>Schrijf de XML informatie weg naar het bestand.</summary>
    public void WriteToXMLDocument(IXMLNode Objet,[Optional, DefaultParameterValue(true)] bool complete)
    {
        try {
            // With complete false nothing is written. Errors are shown in a message and are not
            // passed to the caller.
            if (complete)
            {
                TUBSMXMLGenerator.WriteMaterialInXMLFile(TUBSMXMLGenerator.ha.tg, data.Definition, Objet);
                // The properties go under their own child node, after the definition has been
                // written into Objet.
                IXMLNode temp1 = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "MATERIALPROPERTIES", -1);
                TUBSMXMLGenerator.WriteMaterialPropertiesInXMLFile(TUBSMXMLGenerator.ha.tg, data.Properties, temp1);
            }
        }
        catch (Exception E) {
            Borland.Vcl.Units.Dialogs.ShowMessage("Problem in TMaterial.WriteToXMLDocument\n\r" + E.Message);
        }
    }


    /// <summary>Schrijf de XML informatie weg naar het bestand.</summary>
    public void WriteToXMLDoc(TXmlNode Objet,[Optional, DefaultParameterValue(true)] bool complete) {
        try {
            if (complete)
            {
                TUBSMXMLGenerator.WriteMaterialInXMLFile(TUBSMXMLGenerator.ha.tg, data.Definition, Objet);
                TXmlNode temp1 = Galretia.Units.GeneralTools.SetXMLChild(Objet, "MATERIALPROPERTIES", -1);
                TUBSMXMLGenerator.WriteMaterialPropertiesInXMLFile(TUBSMXMLGenerator.ha.tg, data.Properties, temp1);
            }
        }
        catch {
            Borland.Vcl.Units.Dialogs.ShowMessage("Problem in TMaterial.WriteToXMLDoc");
        }
    }


    /// <history>
    ///  2.3.4.0.64 Added
    /// </history>
    /// <summary>
    /// Return the complete name of the material. This means, material name and standards.
    /// </summary>
    public string GetCompleteName(int languageIndex)
    {
        string result;
        string stemp1 = Galretia.Units.Material.GetMaterialTypeName(MaterialType, languageIndex, "");
        string stemp2 = DefaultName;

        // The type name is skipped when empty, so no leading space appears. For example, "Steel"
        // plus "S235" gives "Steel S235", and an empty type name gives "S235".
        result = Borland.Vcl.Units.StrUtils.IfThen(stemp1.Equals(""), "", stemp1 + " ") + stemp2;
        
        return result;
    }

    public string GetCompleteListName(int languageIndex)
    {
        string result;
        // Read-only entries get two leading spaces and editable ones a \x0007 character, so list
        // code can tell them apart by the prefix.
        if (IsReadOnly)
            result = "  " + this.GetCompleteName(languageIndex);
        else
            result = "\x0007" + this.GetCompleteName(languageIndex);
        return result;
    }

    public string get_CompleteName(int languageIndex)
    {
        return this.GetCompleteName(languageIndex);
    }

    /// <summary>
    /// Geeft het aantal staalnormen die aan het materiaal kunnen opgehangen.
    /// </summary>
    public int GetNumberOfSteelStandardsAvailable()
    {
        return 12;
    }

    /// <summary>
    /// Geeft het aantal betonnormen die aan het materiaal kunnen opgehangen.
    /// </summary>
    public int GetNumberOfConcreteStandardsAvailable()
    {
        return 14;
    }

    /// <summary>
    /// Zet de M0_Factor in de database voor de standaard s
    /// </summary>
    public void SetSteel_GammaM0(Standards s, double Value)
    {
        SetSteel_Gamma(0, s, Value);
    }

    /// <summary>
    /// Zet de M1_Factor in de database voor de standaard s
    /// </summary>
    public void SetSteel_GammaM1(Standards s, double Value)
    {
        SetSteel_Gamma(1, s, Value);
    }

    /// <summary>
    /// Zet de M2_Factor in de database voor de standaard s
    /// </summary>
    public void SetSteel_GammaM2(Standards s, double Value)
    {
        SetSteel_Gamma(2, s, Value);
    }

    /// <summary>
    /// Zet de M3_Factor in de database voor de standaard s
    /// </summary>
    public void SetSteel_GammaM3(Standards s, double Value)
    {
        SetSteel_Gamma(3, s, Value);
    }

    /// <summary>
    /// Zet de M4_Factor in de database voor de standaard s
    /// </summary>
    public void SetSteel_GammaM4(Standards s, double Value)
    {
        SetSteel_Gamma(4, s, Value);
    }

    /// <summary>
    /// Zet de M5_Factor in de database voor de standaard s
    /// </summary>
    public void SetSteel_GammaM5(Standards s, double Value)
    {
        SetSteel_Gamma(5, s, Value);
    }

    /// <summary>
    /// Zet de M6_Factor in de database voor de standaard s
    /// </summary>
    public void SetSteel_GammaM6(Standards s, double Value)
    {
        SetSteel_Gamma(6, s, Value);
    }

    /// <summary>
    /// Zet de M7_Factor in de database voor de standaard s
    /// </summary>
    public void SetSteel_GammaM7(Standards s, double Value)
    {
        SetSteel_Gamma(7, s, Value);
    }

    /// <summary>
    /// Zet de verklaarde spanning.
    /// </summary>
    /// <remarks>
    /// <seealso cref="SetSteel_GammaM0(Standards,double)"/>
    /// <seealso cref="SetSteel_GammaM1(Standards,double)"/>
    /// <seealso cref="SetSteel_GammaM2(Standards,double)"/>
    /// <seealso cref="SetSteel_GammaM3(Standards,double)"/>
    /// <seealso cref="SetSteel_GammaM4(Standards,double)"/>
    /// <seealso cref="SetSteel_GammaM5(Standards,double)"/>
    /// <seealso cref="SetSteel_GammaM6(Standards,double)"/>
    /// <seealso cref="SetSteel_GammaM7(Standards,double)"/>
    /// </remarks>
    /// <history>
    /// 2.3.5.2.30 Replaced the material var with a set material procedure
    /// </history>
    public void SetSteel_Gamma(int gammaIndex, Standards s, double value)
    {
        // The gamma key is "gamma_m" followed by the index, for example 3 gives "gamma_m3". Only
        // indices 0 to 7 are set anywhere here.
        SetValue(value, s, "gamma_m" + gammaIndex.ToString());
    }

    public void SetSteelStrengthFunction(doublexy[] f, TSteelParameterType strengthType, Standards s)
    {
        // The caller's array is cloned before it is passed on.
        if (f != null)
            f = (doublexy[])f.Clone();
        tools.AddFunction(TCommonGARNONIX.CreatePropertyFunction(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(tools) as TCommonGARNONIX.fq, EMaterialProperties.ToString(EMaterialProperties.hd.tj, strengthType), f), s);
    }

    public void SetSteelStrengthFunction(ArrayList f, TSteelParameterType strengthType, Standards s)
    {
        tools.AddFunction(TCommonGARNONIX.CreatePropertyFunction(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(tools) as TCommonGARNONIX.fq, EMaterialProperties.ToString(EMaterialProperties.hd.tj, strengthType), f), s);
    }

    /// <summary>
    /// Zet de constante sterktegraad tot moment van bezwijken
    /// </summary>
    public void SetConcrete_fck(Standards s, double Value)
    {
        SetValue(Value, s, "Fck");
    }

    /// <summary>
    /// Zet de constante treksterktegraad
    /// </summary>
    public void SetConcrete_fct(Standards s, double Value)
    {
        SetValue(Value, s, "Fct");
    }

    /// <summary>
    /// Zet de materiaalvermindering voor beton
    /// </summary>
    public void SetConcrete_Gammac(Standards s, double Value)
    {
        SetValue(Value, s, "Gamma_C");
    }

    /// <summary>
    /// Zet de constante sterktegraad tot moment van bezwijken
    /// </summary>
    public void SetTimber_class(Standards s, int Value)
    {
        SetValue(Value, s, "Timber Class");
    }

    /// <summary>
    /// Zet de constante sterktegraad tot moment van bezwijken
    /// </summary>
    public void SetTimber_fy_compression(Standards s, double Value)
    {
        SetValue(Value, s, "f_y,compression");
    }

        /// <summary>
        /// Zet de ontwerpwaarde van de buigterkte
        /// </summary>
    public void SetTimber_fy_moment(Standards s, double Value)
    {
        SetValue(Value, s, "f_y,moment");
    }

    /// <summary>
    /// Zet de constante sterktegraad tot moment van bezwijken
    /// </summary>
    public void SetTimber_fy_shear(Standards s, double Value)
    {
        SetValue(Value, s, "f_y,shear");
    }

    /// <summary>
    /// Zet de constante sterktegraad tot moment van bezwijken
    /// </summary>
    public void SetTimber_fy_tension(Standards s, double Value)
    {
        SetValue(Value, s, "f_y,tension");
    }

    /// <summary>
    /// Zet de treksterkte tot moment van bezwijken loodrecht op de vezelrichting
    /// </summary>
    public void SetTimber_fy90_tension(Standards s, double Value)
    {
        SetValue(Value, s, "f_y90,tension");
    }

    /// <summary>
    /// Zet de Druksterkte tot moment van bezwijken loodrecht op de vezelrichting
    /// </summary>
    public void SetTimber_fy90_compression(Standards s, double Value)
    {
        SetValue(Value, s, "f_y90,compression");
    }

    /// <summary>
    /// Zet kmod, permanent voor de opgegeven s standard en dagperiode
    /// </summary>   
    public void SetTimber_kMod_Permanent(Standards s, int ServiceClass, double Value)
    {
        SetValue(Value, s, EMaterialProperties.GetKmod(EMaterialProperties.hd.tj, ServiceClass, "permanent"));
    }

    /// <summary>
    /// Zet kmod, longterm voor de opgegeven s standard en dagperiode
    /// </summary>   
    public void SetTimber_kMod_LongTerm(Standards s, int ServiceClass, double Value)
    {
        SetValue(Value, s, EMaterialProperties.GetKmod(EMaterialProperties.hd.tj, ServiceClass, "longterm"));
    }

    /// <summary>
    /// Zet kmod, mediumterm voor de opgegeven s standard en dagperiode
    /// </summary>   
    public void SetTimber_kMod_MediumTerm(Standards s, int ServiceClass, double Value)
    {
        SetValue(Value, s, EMaterialProperties.GetKmod(EMaterialProperties.hd.tj, ServiceClass, "mediumterm"));
    }

    /// <summary>
    /// Zet kmod, shortterm voor de opgegeven s standard en dagperiode
    /// </summary>   
    public void SetTimber_kMod_ShortTerm(Standards s, int ServiceClass, double Value)
    {
        SetValue(Value, s, EMaterialProperties.GetKmod(EMaterialProperties.hd.tj, ServiceClass, "shortterm"));
    }

    /// <summary>
    /// Zet kmod, instantaneous voor de opgegeven s standard en dagperiode
    /// </summary>   
    public void SetTimber_kMod_Instantaneous(Standards s, int ServiceClass, double Value)
    {
        SetValue(Value, s, EMaterialProperties.GetKmod(EMaterialProperties.hd.tj, ServiceClass, "instantaneous"));
    }

    public void SetTimber_GammaM(Standards s, double Value)
    {
        SetValue(Value, s, "gamma_m");
    }

    /// <summary>
    /// Zet de deformatie-factor voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public void SetTimber_kdef(Standards s, int serviceClass, double value)
    {
        SetValue(value, s, EMaterialProperties.GetKdef(EMaterialProperties.hd.tj, serviceClass));
    }

    public void SetTimber_GammaMOverEtaM(Standards s, double Value)
    {
        SetValue(Value, s, "gamma_m over eta_m");
    }

    public void SetTimber_EtaT(Standards s, double Value)
    {
        SetValue(Value, s, "eta_t");
    }

    /// <summary>
    /// Zet oStiffness voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public void SetTimber_EtaWStiffness(Standards s, int ServiceClass, double Value)
    {
        SetValue(Value, s, EMaterialProperties.GetEtaWStiffness(EMaterialProperties.hd.tj, ServiceClass));
    }

    /// <summary>
    /// Zet oStrength voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public void SetTimber_EtaWStrength(Standards s, int ServiceClass, double Value)
    {
        SetValue(Value, s, EMaterialProperties.GetEtaWStrength(EMaterialProperties.hd.tj, ServiceClass));
    }

    /// <summary>
    /// Zet phi voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public void SetTimber_phi(Standards s, int ServiceClass, double Value)
    {
        SetValue(Value, s, EMaterialProperties.GetPhi(EMaterialProperties.hd.tj, ServiceClass));
    }

    /// <summary>
    /// Zet etaMod, permanent voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public void SetTimber_EtaMod_Permanent(Standards s, int ServiceClass, double Value)
    {
        SetValue(Value, s, EMaterialProperties.GetEtaMod(EMaterialProperties.hd.tj, ServiceClass, "permanent"));
    }

    /// <summary>
    /// Zet etaMod, longterm voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public void SetTimber_EtaMod_LongTerm(Standards s, int ServiceClass, double Value)
    {
        SetValue(Value, s, EMaterialProperties.GetEtaMod(EMaterialProperties.hd.tj, ServiceClass, "longterm"));
    }

    /// <summary>
    /// Zet etaMod, mediumterm voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public void SetTimber_EtaMod_MediumTerm(Standards s, int ServiceClass, double Value)
    {
        SetValue(Value, s, EMaterialProperties.GetEtaMod(EMaterialProperties.hd.tj, ServiceClass, "mediumterm"));
    }

    /// <summary>
    /// Zet etaMod, shortterm voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public void SetTimber_EtaMod_ShortTerm(Standards s, int ServiceClass, double Value)
    {
        SetValue(Value, s, EMaterialProperties.GetEtaMod(EMaterialProperties.hd.tj, ServiceClass, "shortterm"));
    }

    /// <summary>
    /// Zet etaMod, instantaneous voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public void SetTimber_EtaMod_Instantaneous(Standards s, int ServiceClass, double Value)
    {
        SetValue(Value, s, EMaterialProperties.GetEtaMod(EMaterialProperties.hd.tj, ServiceClass, "instantaneous"));
    }

    /// <summary>
    /// Zet stainless n.
    /// </summary>
    public void SetStainless_n(Standards s, int Value)
    {
        SetValue(Value, s, "n");
    }

    public double Getfy(Standards s, double Thickness)
    {
        return GetStrengthValue(TSteelParameterType.sptFy, s, Thickness);
    }

    public double Getfu(Standards s, double Thickness)
    {
        return GetStrengthValue(TSteelParameterType.sptFu, s, Thickness);
    }

    /// <history>
    /// 23/05/2018 Modified
    /// </history>
    public double GetStrengthValue(TSteelParameterType strengthType, Standards s, double thickness)
    {
        // Thickness is divided by 1000 and the table value by 1000000, each checked for overflow;
        // '<' is passed as the lookup mode. For example, thickness 40 gives 0.04, and a stored
        // 225000000 returns 225.
        return double.IsFinite(tools.GetValue(double.IsFinite(thickness / 1000) ? thickness / 1000 : throw new OverflowException(), EMaterialProperties.ToString(EMaterialProperties.hd.tj, strengthType), s, '<') / 1000000)? tools.GetValue(double.IsFinite(thickness / 1000) ? thickness / 1000 : throw new OverflowException(), EMaterialProperties.ToString(EMaterialProperties.hd.tj, strengthType), s, '<') / 1000000 : throw new OverflowException();
    }

    /// <summary>
    /// Geef de M0_Factor in de database voor de standaard s terug
    /// </summary>
    public double GetSteel_GammaM0(Standards s)
    {
        return GetSteel_Gamma(0, s);
    }

    /// <summary>
    /// Geef de M1_Factor in de database voor de standaard s terug
    /// </summary>
    public double GetSteel_GammaM1(Standards s)
    {
        return GetSteel_Gamma(1, s);
    }

    /// <summary>
    /// Geef de M2_Factor in de database voor de standaard s terug
    /// </summary>
    public double GetSteel_GammaM2(Standards s)
    {
        return GetSteel_Gamma(2, s);
    }

    /// <summary>
    /// Geef de M3_Factor in de database voor de standaard s terug
    /// </summary>
    public double GetSteel_GammaM3(Standards s)
    {
        return GetSteel_Gamma(3, s);
    }

    /// <summary>
    /// Geef de M4_Factor in de database voor de standaard s terug
    /// </summary>
    public double GetSteel_GammaM4(Standards s)
    {
        return GetSteel_Gamma(4, s);
    }

    /// <summary>
    /// Geef de M5_Factor in de database voor de standaard s terug
    /// </summary>
    public double GetSteel_GammaM5(Standards s)
    {
        return GetSteel_Gamma(5, s);
    }

    /// <summary>
    /// Geef de M6_Factor in de database voor de standaard s terug
    /// </summary>
    public double GetSteel_GammaM6(Standards s)
    {
        return GetSteel_Gamma(6, s);
    }

    /// <summary>
    /// Geef de M7_Factor in de database voor de standaard s terug
    /// </summary>
    public double GetSteel_GammaM7(Standards s)
    {
        return GetSteel_Gamma(7, s);
    }

    /// <summary>
    /// Geef de verklaarde spanning.
    /// </summary>
    /// <remarks>
    /// <seealso cref="GetSteel_GammaM0(Standards)"/>
    /// <seealso cref="GetSteel_GammaM1(Standards)"/>
    /// <seealso cref="GetSteel_GammaM2(Standards)"/>
    /// <seealso cref="GetSteel_GammaM3(Standards)"/>
    /// <seealso cref="GetSteel_GammaM4(Standards)"/>
    /// <seealso cref="GetSteel_GammaM5(Standards)"/>
    /// <seealso cref="GetSteel_GammaM6(Standards)"/>
    /// <seealso cref="GetSteel_GammaM7(Standards)"/>
    /// </remarks>
    public double GetSteel_Gamma(int gammaIndex, Standards s)
    {
        return (double)GetValue(s, "gamma_m" + gammaIndex.ToString(),true,true);
    }

    /// <summary>
    /// Geef de constante sterktegraad tot moment van bezwijken
    /// </summary>
    public double GetConcrete_fck(Standards s)
    {
        return (double)GetValue(s, "Fck", true, true);
    }

    /// <summary>
    /// Geef de constante treksterktegraad
    /// </summary>
    public double GetConcrete_fct(Standards s)
    {
        return (double)GetValue(standard: s, prop: "Fct",true, true);
    }

    /// <summary>
    /// Geef de materiaalvermindering voor beton
    /// </summary>
    public double GetConcrete_Gammac(Standards s)
    {
        return (double)GetValue(standard: s, prop: "Gamma_C",true, true);
    }

    /// <summary>
    /// Geef de constante sterktegraad tot moment van bezwijken
    /// </summary>
    public int GetTimber_class(Standards s)
    {
        return (int)GetValue(s, "Timber Class",true, true);
    }

    /// <summary>
    /// Geef de druksterkte tot moment van bezwijken
    /// </summary>
    public double GetTimber_fy_compression(Standards s)
    {
        return (double)GetValue(s, "f_y,compression",true, true);
    }

        /// <summary>
        /// Geef de ontwerpwaarde van de buigterkte
        /// </summary>
    public double GetTimber_fy_moment(Standards s)
    {
        return (double)GetValue(s, "f_y,moment",true,true);
    }

    /// <summary>
    /// Geef de constante sterktegraad tot moment van bezwijken
    /// </summary>
    public double GetTimber_fy_shear(Standards s)
    {
        return (double)GetValue(s, "f_y,shear",true,true);
    }

    /// <summary>
    /// Geef de constante sterktegraad tot moment van bezwijken
    /// </summary>
    public double GetTimber_fy_tension(Standards s)
    {
        return (double)GetValue(s, "f_y,tension", true, true);
    }

    /// <summary>
    /// Geef de treksterkte tot moment van bezwijken
    /// </summary>
    public double GetTimber_fy90_tension(Standards s)
    {
        return (double)GetValue(s, "f_y90,tension",true,true);
    }

    /// <summary>
    /// Geef de druksterkte tot moment van bezwijken
    /// </summary>
    public double GetTimber_fy90_compression(Standards s)
    {
        return (double)GetValue(s, "f_y90,compression",true,true);
    }

    /// <summary>
    /// Geef kmod, permanent terug voor de opgegeven standard en dagperiode
    /// </summary>   
    public double GetTimber_kMod_Permanent(Standards s, int ServiceClass)
    {
        return (double)GetValue(s, EMaterialProperties.GetKmod(EMaterialProperties.hd.tj, ServiceClass, "permanent"),true,true);
    }

    /// <summary>
    /// Geef kmod, longterm terug voor de opgegeven standard en dagperiode
    /// </summary>   
    public double GetTimber_kMod_LongTerm(Standards s, int ServiceClass)
    {
        return (double)GetValue(s, EMaterialProperties.GetKmod(EMaterialProperties.hd.tj, ServiceClass, "longterm"),true,true);
    }

    /// <summary>
    /// Geef kmod, mediumterm terug voor de opgegeven standard en dagperiode
    /// </summary>   
    public double GetTimber_kMod_MediumTerm(Standards s, int ServiceClass)
    {
        return (double)GetValue(s, EMaterialProperties.GetKmod(EMaterialProperties.hd.tj, ServiceClass, "mediumterm"),true,true);
    }

    /// <summary>
    /// Geef kmod, shortterm terug voor de opgegeven standard en dagperiode
    /// </summary>   
    public double GetTimber_kMod_ShortTerm(Standards s, int ServiceClass)
    {
        return (double)GetValue(s, EMaterialProperties.GetKmod(EMaterialProperties.hd.tj, ServiceClass, "shortterm"),true,true);
    }

    /// <summary>
    /// Geef kmod, instantaneous terug voor de opgegeven standard en dagperiode
    /// </summary>   
    public double GetTimber_kMod_Instantaneous(Standards s, int ServiceClass)
    {
        return (double)GetValue(s, EMaterialProperties.GetKmod(EMaterialProperties.hd.tj, ServiceClass, "instantaneous"),true,true);
    }

    public double GetTimber_GammaM(Standards s)
    {
        return (double)GetValue(s, "gamma_m", true, true);
    }

    /// <summary>
    /// Geef de deformatie-factor terug voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public double GetTimber_kdef(Standards s, int ServiceClass)
    {
        return (double)GetValue(s, EMaterialProperties.GetKdef(EMaterialProperties.hd.tj, ServiceClass),true,true);
    }

    public double GetTimber_GammaMOverEtaM(Standards s)
    {
        return (double)GetValue(s, "gamma_m over eta_m",true,true);
    }

    public double GetTimber_EtaT(Standards s)
    {
        return (double)GetValue(s, "eta_t",true,true);
    }

    /// <summary>
    /// Geef oStiffness terug voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public double GetTimber_EtaWStiffness(Standards s, int ServiceClass)
    {
        return (double)GetValue(s, EMaterialProperties.GetEtaWStiffness(EMaterialProperties.hd.tj, ServiceClass),true,true);
    }

    /// <summary>
    /// Geef oStrength terug voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public double GetTimber_EtaWStrength(Standards s, int ServiceClass)
    {
        return (double)GetValue(s, EMaterialProperties.GetEtaWStrength(EMaterialProperties.hd.tj, ServiceClass),true,true);
    }

    /// <summary>
    /// Geef phi terug voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public double GetTimber_phi(Standards s, int ServiceClass)
    {
        return (double)GetValue(s, EMaterialProperties.GetPhi(EMaterialProperties.hd.tj, ServiceClass),true,true);
    }

    /// <summary>
    /// Geef etaMod, permanent terug voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public double GetTimber_EtaMod_Permanent(Standards s, int ServiceClass)
    {
        return (double)GetValue(s, EMaterialProperties.GetEtaMod(EMaterialProperties.hd.tj, ServiceClass, "permanent"),true,true);
    }

    /// <summary>
    /// Geef etaMod, longterm terug voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public double GetTimber_EtaMod_LongTerm(Standards s, int ServiceClass)
    {
        return (double)GetValue(s, EMaterialProperties.GetEtaMod(EMaterialProperties.hd.tj, ServiceClass, "longterm"),true,true);
    }

    /// <summary>
    /// Geef etaMod, mediumterm terug voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public double GetTimber_EtaMod_MediumTerm(Standards s, int ServiceClass)
    {
        return (double)GetValue(s, EMaterialProperties.GetEtaMod(EMaterialProperties.hd.tj, ServiceClass, "mediumterm"),true,true);
    }

    /// <summary>
    /// Geef etaMod, shortterm terug voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public double GetTimber_EtaMod_ShortTerm(Standards s, int ServiceClass)
    {
        return (double)GetValue(s, EMaterialProperties.GetEtaMod(EMaterialProperties.hd.tj, ServiceClass, "shortterm"),true,true);
    }

    /// <summary>
    /// Geef etaMod, instantaneous terug voor de opgegeven serviceklasse en de standard
    /// </summary>   
    public double GetTimber_EtaMod_Instantaneous(Standards s, int ServiceClass)
    {
        return (double)GetValue(s, EMaterialProperties.GetEtaMod(EMaterialProperties.hd.tj, ServiceClass, "instantaneous"),true,true);
    }

    /// <summary>
    /// Geef stainless n terug.
    /// </summary>   
    public int GetStainless_n(Standards s)
    {
        return (int)GetValue(s, "n",true,true);
    }

    /// <history>
    /// 23/05/2018 Added
    /// </history>
    /// <summary>
    /// Get the possible boundritys for a material strenght
    /// </summary>
    public TAdvListDouble GetRangeZones(Standards s, TSteelParameterType spt)
    {
        // Each range yields two numbers, its start and end thickness multiplied by 1000. The
        // default f_y table gives 0,16, 16,40, 40,63, 63,80, 80,100, 100,150.
        PropertyFunction f;
        int I;
        TAdvListDouble result = new();

        f = tools.GetFunction(EMaterialProperties.ToString(EMaterialProperties.hd.tj, spt), s);
        if (f != null)
        {
            // The last point only closes the final range, so a function with n points gives n-1
            // ranges.
            int endI = f.Points.Count - 2;
            int startI = 0;
            for (I = startI; I <= endI; I++)
            {
                result.Add(double.IsFinite(f.Points[I].X * 1000) ? f.Points[I].X * 1000 : throw new OverflowException());
                result.Add(double.IsFinite(f.Points[I + 1].X * 1000) ? f.Points[I + 1].X * 1000 : throw new OverflowException());
            }
        }
        return result;
    }

    public double GetRangeValue(Standards s, int rangeIndex, TSteelParameterType spt)
    {
        double result = default;
        PropertyFunction f;

        try
        {
            result = 0;
            f = tools.GetFunction(EMaterialProperties.ToString(EMaterialProperties.hd.tj, spt), s);
            // Range i reads the Y of the point where it starts. An index outside 0..Count-2, or a
            // missing function, returns 0.
            if ((f != null) && rangeIndex >= 0 && rangeIndex < f.Points.Count - 1)
                result = double.IsFinite(f.Points[rangeIndex].Y / 1000000) ? f.Points[rangeIndex].Y / 1000000 : throw new OverflowException();
        }
        catch (Exception) {
            Borland.Vcl.Units.Dialogs.ShowMessage("Could not find " + Galretia.Units.Material.GetStrengthTypeSymbol(spt) + " at range " + rangeIndex.ToString());
        }
        return result;
    }

    public double GetRangeValue(Standards s, int rangeIndex, int spt)
    {
        return GetRangeValue(s, rangeIndex, (TSteelParameterType)spt);
    }

    public void SetRangeValue(Standards s, int rangeIndex, TSteelParameterType spt, double value)
    {
        PropertyFunction f;
        int j, k;

        try
        {
            f = tools.GetFunction(EMaterialProperties.ToString(EMaterialProperties.hd.tj, spt), s);
            if ((f != null) && rangeIndex >= 0 && rangeIndex < f.Points.Count - 1)
            {
                // The value is converted back to storage units: 235 becomes 235000000.
                f.Points[rangeIndex].Y = double.IsFinite(value * 1000000) ? value * 1000000 : throw new OverflowException();
                // The group index is found with default and parent fallback, so the edit can be
                // written into the general or parent group rather than the standard that was asked
                // for.
                j = tools.IndexOf(s, true, true);
                k = TCommonGARNONIX.FunctionIndex(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(tools) as TCommonGARNONIX.fq, EMaterialProperties.ToString(EMaterialProperties.hd.tj, spt), tools.GetFunctions(j));
                // The function is appended if that group lacks it, otherwise it replaces the
                // existing entry.
                if (k == -1)
                    tools.AddItem(j, f);
                else
                    tools.SetItem(j, k, f);
            }
        }
        catch (Exception) {
            Borland.Vcl.Units.Dialogs.ShowMessage("Could not find " + Galretia.Units.Material.GetStrengthTypeSymbol(spt) + " at range " + rangeIndex.ToString());
        }
    }

    public bool IsNormAvailable(Standards s)
    {
        return false;
    }

    public bool Exists(string key, Standards s, bool useDefault, bool useParent)
    {
        return tools.Exists(key, s, useDefault, useParent);
    }

    /// <summary>
    /// Only Fy and Fu have a strength function; any other type reports false.
    /// </summary>
    public bool Exists(TSteelParameterType spt, Standards s, bool useDefault, bool useParent)
    {
        bool result;
        switch (spt)
        {
            case TSteelParameterType.sptFy:
                result = Exists("f_yFunction", s, useDefault, useParent);
                break;
            case TSteelParameterType.sptFu:
                result = Exists("f_uFunction", s, useDefault, useParent);
                break;
            default:
                result = false;
                break;
        }
        return result;
    }

    /// <summary>
    /// Matches the exact standard only, with no parent or general fallback.
    /// </summary>
    public bool Exists(Standards s)
    {
        return IndexOf(s, false, false) != -1;
    }


    public void Remove(string key,Standards s)
    {
        tools.Remove(key, s);
    }

    /// <summary>Remove the description fields</summary>
    public void Remove(string[] keys,Standards s)
    {
        if (keys != null)
            keys = (string[])keys.Clone();
        tools.Remove(keys, s);
    }

    public void Remove(Standards s)
    {
        int I;

        // Only the exact standard's group is removed; a missing one is ignored.
        I = IndexOf(s, false, false);
        if ((I != (-1)))
            if (notifyData == null)
                data.Properties.PropertyGroups.RemoveAt(I);
            else
                notifyData.Properties.PropertyGroups.RemoveAt(I);
    }

    public void Add(Standards s, [DefaultParameterValue(false)] bool useDefaults)
    {
        int I, Index;

        // A group is only created if the exact standard has none. For the two APP standards the
        // eight gammas are then zeroed, even when the group already existed.
        Index = IndexOf(s, false, false);
        if (Index == -1)
        {
            MaterialPropertyGroup item = new();
            item.Standard = s;
            AddPropertyGroup(item);
        }
        switch (s)
        {
            case Standards.snAPP1_2013:
            case Standards.snAPP3_2013:
                for (I = 0; I < 8; I++)
                    SetSteel_Gamma(I, s, 0);
                break;
        }
    }

    public void Copy(Standards sFrom, Standards sTo)
    {
        // Nothing happens if the source standard has no group of its own.
        int Index = IndexOf(sFrom, false, false);
        if (Index == (-1))
            return;

        MaterialPropertyGroup item;
        item = (MaterialPropertyGroup)data.Properties.PropertyGroups[Index].Clone();
        item.Standard = sTo;
        int Index2 = IndexOf(sTo, false, false);

        // A new target gets ID -1. An existing target keeps its record ID, so the overwrite
        // updates that row.
        if (Index2 == (-1))
        {
            item.ID = -1;
            MaterialPropertyGroup value = new();
            value = item;
            AddPropertyGroup(value);
        }
        else
        {
            item.ID = (data.Properties.PropertyGroups[Index2].ID);
            SetPropertyGroup(Index2, item);
        }
    }

    public bool ContainsProperties()
    {
        return data.Properties.PropertyGroups.Count > 0;
    }

    public void AssignProperties([In] TMaterial value)
    {
        // This works on data directly, so in observable mode the wrapper collections are bypassed.
        data.Properties.PropertyGroups.Clear();
        MaterialPropertyGroup item;
        foreach (MaterialPropertyGroup oldItem in value.data.Properties.PropertyGroups)
        {
            item = (MaterialPropertyGroup)oldItem.Clone();
            // The cloned groups get ID -1 so they are not tied to the source's records.
            item.ID = -1;
            data.Properties.PropertyGroups.Add(item);
        }
    }

    /// <summary>
    /// Verkrijg de functielijn met de eenheid met naam functieenheid en faktoreenheid.
    /// </summary>
    public TFunctionData GetFunction([In] string enumFunction, [In] string enumName, Standards standard)
    {
        string retText;
        // Only a name stored on the exact standard is read; there is no fallback.
        if (Exists(enumName, standard, false, false))
            retText = tools.GetTextValue(enumName, standard);
        else
            retText = "";

        TAxisXY aXY = GetAxis(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as gm, enumFunction);
        PropertyFunction aFunction = tools.GetFunction(enumFunction, standard);
        return TFunctionData.Convert(TFunctionData.fk.rq, enumName, aFunction, aXY);
    }

    /// <summary>De faktoreenheid irrelevant, kan de vaste faktoreenheid of de huidige eenheid zijn.</summary>
    public void SetFunction([In] string enumFunction, [In] string enumName, Standards standard, [In] TFunctionData Value)
    {
        string retText = default;
        PropertyFunction aFunction = default;
        TAxisXY axis = GetAxis(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as gm, enumFunction);

        TFunctionData.Convert(TFunctionData.fk.rq, Value, ref retText, ref aFunction, axis);
        // An empty name key skips storing the name, and only the function is saved.
        if (enumName != "")
            SetValue(retText, standard, enumName);
        // The key is forced to enumFunction, so the function is stored under the requested slot
        // whatever key the converted data carried.
        aFunction.Key = enumFunction;
        tools.AddFunction(aFunction, standard);
    }

    public virtual void AddPropertyChangedEventHandler(PropertyChangedEventHandler value)
    {
        // Only one handler is kept; adding replaces the previous one.
        FOnPropertyChanged = value;
    }

    public virtual void RemovePropertyChangedEventHandler(PropertyChangedEventHandler value)
    {
        // This clears the handler whichever value is passed.
        FOnPropertyChanged = null;
    }

    [TMethod(TMethodFlag.obeyGuiMockup)]
    public static int OldMaterialType(gm Self, MaterialType value)
    {
        // Steel, masonry, glass, aluminium and composite all map to 1. Rebar and unlisted types
        // map to 0.
        int result = 0;
        switch (value)
        {
            case MaterialType.mtConcrete:
                result = 2;
                break;
            case MaterialType.mtSteel:
            case MaterialType.mtMasonry:
            case MaterialType.mtGlass:
            case MaterialType.mtAluminium:
            case MaterialType.mtComposite:
                result = 1;
                break;
            case MaterialType.mtStainlessSteel:
                result = 4;
                break;
            case MaterialType.mtTimber:
                result = 3;
                break;
        }
        return result;
    }

    [TMethod(TMethodFlag.obeyGuiMockup)]
    public static MaterialType NewMaterialType(gm Self, int value)
    {
        // The reverse mapping is not symmetric. 1 always returns steel, so masonry and the others
        // become steel, and 5 gives rebar although rebar maps forward to 0. Unknown values give
        // mtNone.
        MaterialType result = MaterialType.mtNone;
        switch (value)
        {
            case 1:
                result = MaterialType.mtSteel;
                break;
            case 2:
                result = MaterialType.mtConcrete;
                break;
            case 3:
                result = MaterialType.mtTimber;
                break;
            case 4:
                result = MaterialType.mtStainlessSteel;
                break;
            case 5:
                result = MaterialType.mtRebar;
                break;
        }
        return result;
    }

    [TMethod(TMethodFlag.obeyGuiMockup)]
    public static double GetDefaultGamma(gm Self, int gammaIndex, int norm)
    {

        // Unknown gamma indices keep 1. Norms 1 and 7 share one table, and any norm beyond 7 uses
        // the same values as norm 2.
        double result = 1;
        switch (norm)
        {
            case 0:
                switch (gammaIndex)
                {
                    case 0:
                        result = 1.1;
                        break;
                    case 1:
                        result = 1.1;
                        break;
                    case 2:
                        result = 1.25;
                        break;
                    case 3:
                        result = 1.25;
                        break;
                    case 4:
                        result = 1d;
                        break;
                    case 5:
                        result = 1d;
                        break;
                    case 6:
                        result = 1d;
                        break;
                    case 7:
                        result = 1.1;
                        break;
                }
                break;
            case 1:
            case 7:
                switch (gammaIndex)
                {
                    case 0:
                        result = 1d;
                        break;
                    case 1:
                        result = 1d;
                        break;
                    case 2:
                        result = 1.25;
                        break;
                    case 3:
                        result = 1.25;
                        break;

                    case 4:
                        result = 1d;
                        break;
                    case 5:
                        result = 1d;
                        break;
                    case 6:
                        result = 1d;
                        break;
                    case 7:
                        result = 1.1;
                        break;
                }
                break;
            case 2:
                switch (gammaIndex)
                {
                    case 0:
                        result = 1.1;
                        break;
                    case 1:
                        result = 1.25;
                        break;
                    case 2:
                        result = 1.25;
                        break;
                    case 3:
                        result = 1.25;
                        break;
                    case 4:
                        result = 1.25;
                        break;
                    case 5:
                        result = 0d;
                        break;
                    case 6:
                        result = 0d;
                        break;
                    case 7:
                        result = 0d;
                        break;
                }
                break;
            case 3:
                switch (gammaIndex)
                {
                    case 0:
                        result = 1.05;
                        break;
                    case 1:
                        result = 1.05;
                        break;
                    case 2:
                        result = 1.25;
                        break;
                    case 3:
                        result = 1.25;
                        break;

                    case 4:
                        result = 1d;
                        break;
                    case 5:
                        result = 1d;
                        break;
                    case 6:
                        result = 1d;
                        break;
                    case 7:
                        result = 1.1;
                        break;
                }
                break;
            case 4:
                switch (gammaIndex)
                {
                    case 0:
                        result = 1d;
                        break;
                    case 1:
                        result = 1d;
                        break;
                    case 2:
                        result = 0d;
                        break;
                    case 3:
                        result = 0d;
                        break;

                    case 4:
                        result = 0d;
                        break;
                    case 5:
                        result = 0d;
                        break;
                    case 6:
                        result = 0d;
                        break;
                    case 7:
                        result = 0d;
                        break;
                }
                break;
            case 5:
                switch (gammaIndex)
                {
                    case 0:
                        result = 0d;
                        break;
                    case 1:
                        result = 0d;
                        break;
                    case 2:
                        result = 0d;
                        break;
                    case 3:
                        result = 0d;
                        break;

                    case 4:
                        result = 0d;
                        break;
                    case 5:
                        result = 0d;
                        break;
                    case 6:
                        result = 0d;
                        break;
                    case 7:
                        result = 0d;
                        break;
                }
                break;
            case 6:
                switch (gammaIndex)
                {
                    case 0:
                        result = 1.05;
                        break;
                    case 1:
                        result = 1.05;
                        break;
                    case 2:
                        result = 1.25;
                        break;
                    case 3:
                        result = 1.25;
                        break;

                    case 4:
                        result = 1d;
                        break;
                    case 5:
                        result = 1d;
                        break;
                    case 6:
                        result = 1d;
                        break;
                    case 7:
                        result = 1.1;
                        break;
                }
                break;
            default:
                switch (gammaIndex)
                {
                    case 0:
                        result = 1.1;
                        break;
                    case 1:
                        result = 1.25;
                        break;
                    case 2:
                        result = 1.25;
                        break;
                    case 3:
                        result = 1.25;
                        break;

                    case 4:
                        result = 1.25;
                        break;
                    case 5:
                        result = 0d;
                        break;
                    case 6:
                        result = 0d;
                        break;
                    case 7:
                        result = 0d;
                        break;
                }
                break;
        }
        return result;
    }

    [TMethod(TMethodFlag.obeyGuiMockup)]
    public static MaterialItem Default(gm Self, MaterialType value)
    {
        return new();
    }

    [TMethod(TMethodFlag.obeyGuiMockup)]
    public static bool Equals(gm Self, TMaterial value1, TMaterial value2)
    {
        bool result;

        // Two read-only materials with the same ID are equal without looking at any content.
        if (EqualStandardMaterial(Self, value1, value2))
            result = true;
        else
        {
            result = EqualDefinition(Self, value1, value2);
            if (result)
            {
                MaterialProperties aProps1 = value1.data.Properties;
                MaterialProperties aProps2 = value2.data.Properties;
                result = aProps1.HasEqualContent(aProps2);
            }
        }
        return result;
    }

    [TMethod(TMethodFlag.obeyGuiMockup)]
    public static bool EqualContent(gm Self, TMaterial value1, TMaterial value2)
    {
        bool result;

        // Matching library entries count as equal even when their content differs between
        // versions.
        if (EqualStandardMaterial(Self, value1, value2))
            // Hou er rekening mee dat ID's gelijk kunnen zijn bij verschillende versies
            result = true;
        else
        {
            result = value1.data.Definition.MaterialType == value2.data.Definition.MaterialType;
            if (result)
                result = value1.data.Properties.HasEqualContent(value2.data.Properties);
        }
        return result;
    }

    [TMethod(TMethodFlag.obeyGuiMockup)]
    public static bool HasSameName(gm Self, TMaterial value1, TMaterial value2)
    {
        int I, J;
        bool result;
       System.Collections.Generic.List<string> aliasen = new();

        // Aliases are only compared for keys present in both materials, so a key found on one side
        // alone does not make the names differ. Keys already checked are skipped on the second
        // pass.
        result = value1.data.Definition.Name.Default.Equals(value2.data.Definition.Name.Default);
        for (I = 0; I < value1.data.Definition.Name.Aliases.Count && result; I++)
            if (!aliasen.Contains(value1.data.Definition.Name.Aliases[I].Key))
            {
                for (J = 0; J < value2.data.Definition.Name.Aliases.Count && result; J++)
                    if (value1.data.Definition.Name.Aliases[I].Key.Equals(value2.data.Definition.Name.Aliases[J].Key))
                        result = value1.data.Definition.Name.Aliases[I].Value.Equals(value2.data.Definition.Name.Aliases[J].Value);
                aliasen.Add(value1.data.Definition.Name.Aliases[I].Key);
            }
        for (I = 0; I < value2.data.Definition.Name.Aliases.Count && result; I++)
            if (!aliasen.Contains(value2.data.Definition.Name.Aliases[I].Key))
            {
                for (J = 0; J < value1.data.Definition.Name.Aliases.Count && result; J++)
                    if (value2.data.Definition.Name.Aliases[I].Key.Equals(value1.data.Definition.Name.Aliases[J].Key))
                        result = value2.data.Definition.Name.Aliases[I].Value.Equals(value1.data.Definition.Name.Aliases[J].Value);
                aliasen.Add(value2.data.Definition.Name.Aliases[I].Key);
            }
        return result;
    }


    [TMethod(TMethodFlag.obeyGuiMockup)]
    public static bool EqualDefinition(gm Self, TMaterial value1, TMaterial value2)
    {
        bool result;
        
        // A full definition comparison is done only when both versions are -1. Otherwise only the
        // default name and the material type have to match.
        if (EqualStandardMaterial(Self, value1, value2))
            result = true;
        else
            if (value1.MaterialVersion == -1 && value2.MaterialVersion == -1)
        {
            GalreTia.GARNONIX.Physical.Material trecord1, trecord2;

            trecord1 = value1.data.Definition;
            trecord2 = value2.data.Definition;
            result = trecord1.Name.Equals(trecord2.Name);
            result = result && trecord1.Equals(trecord2);
        }
        else
        {
            result = true;
            result = result && value1.data.Definition.Name.Default.Equals(value2.data.Definition.Name.Default);

            result = result && value1.data.Definition.MaterialType == value2.data.Definition.MaterialType;

        }
        return result;
    }

    [TMethod(TMethodFlag.obeyGuiMockup)]
    public static bool EqualStandardMaterial(gm Self, TMaterial value1, TMaterial value2)
    {

        // Requires the same ID and both read-only.
        return value1.ID.Equals(value2.ID) && value1.IsReadOnly && value2.IsReadOnly;
    }

    /// <history>
    /// 2.4.0.2.26 Added
    /// </history>
    [TMethod(TMethodFlag.obeyGuiMockup)]
    public static string GetCompleteName(gm Self, MaterialOverviewItem item, int languageIndex)
    {
        string result;
        string stemp1 = Galretia.Units.Material.GetMaterialTypeName(item.MaterialType, languageIndex, "");
        string stemp2 = TGlobalVariables.GetCulture(TGlobalVariables.es.qy, languageIndex);
        string itemName = TCommonGARNONIX.GetName(TCommonGARNONIX.fq.rv, stemp2, item.Name.Data);
        string stemp3 = TDatabaseItem.GetPossibleNameAnnex((TDatabaseItem.gn)Self, itemName, item.ReadOnly, typeof(TMaterial));
        result = (Borland.Vcl.Units.StrUtils.IfThen(stemp1.Equals(""), "", stemp1 + " ") + itemName) + stemp3;
        return result;
    }

    [TMethod(TMethodFlag.obeyGuiMockup)]
    public static string GetName(gm Self, MaterialOverviewItem item, int languageIndex)
    {
        string result;
        string stemp1 = TGlobalVariables.GetCulture(TGlobalVariables.es.qy, languageIndex);
        string itemName = TCommonGARNONIX.GetName(TCommonGARNONIX.fq.rv, stemp1, item.Name.Data);
        string stemp3 = TDatabaseItem.GetPossibleNameAnnex((TDatabaseItem.gn)Self, itemName, item.ReadOnly, typeof(TMaterial));
        result = itemName + stemp3;
        return result;
    }

    /// <summary>
    /// Info for the default galretia materials.
    /// </summary>
    [TMethod(TMethodFlag.obeyGuiMockup)]
    public static System.Collections.Generic.List<Guid> GetStandardMaterials(gm Self)
    {
        // The list contains Guid.Empty twice and repeats its last GUID, so code that reads it must
        // expect empty and duplicate entries.
        System.Collections.Generic.List < Guid> result = new()
        {
            new("f441852e-31aa-4768-9a1f-6e06861e03e9"),
            new("67a60881-0d71-443c-b2cb-b5cb0960d2fa"),
            new("7f8a234f-eee3-49a1-98e9-1fb7afdd29c4"),
            new("15c43def-5c7a-48bd-89d9-37d023453d0a"),
            new("15b8b2cf-f7eb-4fce-9ac3-ee3e0e6950d1"),
            new("61ce7b36-3446-4ee4-9dd0-8412ca242776"),
            new("436a2a2d-1712-475f-8a97-b958219e6362"),
            new("5eb8478f-c4b2-46b4-b17f-beda508f990c"),
            new("520e4386-8392-45bc-a61c-6e0042d673be"),
            new("43158f30-ef2a-4fa9-a9a2-e2b976370885"),
            new("dbd11576-d4c2-45a4-87ee-5370f49b1261"),
            new("3496f5b3-f1cf-4b89-966f-c9ce64ea0eab"),
            new("e261f163-c094-4974-99e1-a972c8b53ea2"),
            new("af1aba1d-49eb-4afc-b1c1-1694306db29d"),
            new("26b3a195-f405-4ef1-b458-90a568c6058e"),
            new("af38a146-dd21-4bd9-a968-418488428aad"),
            new("1185c7de-43c6-4177-9a5a-fb5491f67c57"),
            new("99740121-757f-48dd-8813-245326a22b38"),
            new("a20c0dcb-cb5e-4bf0-b9ee-4dde807ced7c"),
            new("89aee5cb-f87a-42fd-bf23-e51ef1d35d86"),
            new("5e5533e8-ec82-4e1e-b9e8-6080bd6af928"),
            new("a3209359-33a0-423c-a3a0-302cdecce773"),
            new("6938ba73-c7a9-4fdc-9306-d920459bbadb"),
            new("01701549-4b1f-497f-b9f9-d77c15331943"),
            new("f175a630-d640-4567-b993-e98415054079"),
            new("0b056006-e42e-4060-a93c-0dcc770a6861"),
            new("3508a987-f49f-4ef6-acd9-9aaf57fbbabb"),
            new("add9491e-fafd-48e1-8e86-5f43528ae280"),
            new("69b3fce8-7df3-4601-8db9-b6347477bb36"),
            new("c9a77234-57ba-468a-a1a0-64c6b4014910"),
            new("248d4c13-200e-46e8-8fac-21808f060c2b"),
            new("25ab2a22-31be-42d9-9913-e5a40712c175"),
            new("ec139680-426e-4fb4-887b-89fae5f52a2f"),
            new("2cd22bdb-19d8-495d-b1b7-6b272277ab02"),
            new("27e3209c-fd40-4cc9-9cef-9b08378a1f56"),
            Guid.Empty,
            new("19299fdf-248f-4515-bfef-41bc94631d6f"),
            new("252cc190-c33c-40c5-8a31-bfcc62f1318a"),
            new("67ad2684-1b2a-4e62-abfa-4a57cd9ba5f2"),
            Guid.Empty,
            new("fd63878f-5a07-433c-844c-804682362390"),
            new("025f0404-6cc0-4ecd-8f11-9f7ee09fa780"),
            new("55bd1ea6-2a19-4438-a265-4bf14c8e0f72"),
            new("184de140-760c-4141-b123-99950b7bae02"),
            new("2ca437ff-4a77-46ca-99f0-ea7a420ee1f2"),
            new("67691460-1fbe-4062-8a4a-620ed4a7ee97"),
            new("b8308784-2d78-4f2b-bf32-c3f05dc6458b"),
            new("dbc6c00d-ea24-4a71-9cc4-220c42b0d3fb"),
            new("f4613a64-8dee-4dc3-96e4-fbed062c7f45"),
            new("dc74d23a-3361-4953-a0ef-a927ca478651"),
            new("411a8ce5-de64-4700-b8ff-24bc201d9111"),
            new("c480acc8-c50c-465d-b564-b2364f8080bd"),
            new("ec1257d8-298c-4d34-aacd-5cee25c47e4a"),
            new("1348c0d7-d533-4a06-844a-0a83ce73ca54"),
            new("c08cda41-d6b1-49eb-a1c0-dc6e935d3952"),
            new("111ffcce-427e-4bc6-bece-77d0e63f4c92"),
            new("87505ddf-7ccd-445e-be3f-f0fd48339db5"),
            new("7d0e5d3c-6636-48de-99f9-12d4465f6e3f"),
            new("214e22dd-29fc-4001-9603-1c590d660ea0"),
            new("e2da761d-13c8-4cda-8149-e9d306cd2dc8"),
            new("dfc325bb-1f2e-4961-b82a-d43b7099fd0c"),
            new("3a54f11b-be07-4623-8418-6ccde5308d57"),
            new("70d4258c-1ff7-40dd-b701-b27fed271f63"),
            new("cd8e62c3-eac8-4b06-bdb4-60c03b2d9c88"),
            new("a53e5dd2-a043-403a-86f9-d4541e52704b"),
            new("be1bbfa5-e3a1-47b2-a6a6-f453f7a84962"),
            new("53271219-a43d-4e15-854e-718ebe0ddf69"),
            new("bb9011c5-a7f0-4578-be7d-8f264ec6f396"),
            new("07c38a24-348d-4ad2-be7b-458c63880219"),
            new("fbc02124-2798-4c4d-8bbd-b25e83a278c7"),
            new("9933fd21-1576-4c5f-969b-1d339c7a52fa"),
            new("a2e30ee2-7eb5-430d-b621-3163e0c3ab50"),
            new("a0b0e272-d0d7-4375-9e92-52508f25f5cf"),
            new("ef9aeccd-865f-4578-adfe-c35083ede624"),
            new("216c66cf-294e-4de4-8622-d14292c1be46"),
            new("b08f273a-62cd-4f80-8270-98c814b16f53"),
            new("730d7cbf-3b4e-491a-a70c-74917ace24b9"),
            new("1da0fef2-a864-42ba-9b6e-a97b79120530"),
            new("865567dc-9636-4edf-99ae-77eb169497fc"),
            new("cf6ab899-0e30-4089-94ba-503dd609e8c1"),
            new("876514b2-4a71-4bef-9c92-058ac77a13d2"),
            new("4f4d274f-8664-42c9-bef0-3223f0d174fb"),
            new("a76ac28a-f16d-421e-8436-937a76e4c37b"),
            new("3430ba9f-7f9a-4016-a7b0-8f411250da3e"),
            new("b60e60d6-db30-4766-b3d3-a93881caa920"),
            new("acd8a7df-a3f8-4d81-968e-fa325f899a1e"),
            new("67d5609b-c6ee-4972-992a-fc9c7a1ae28a"),
            new("2a7e3821-e6c1-4880-9151-626472bd279f"),
            new("e8eabb67-d6f7-4a3a-bde5-a69f9bea2698"),
            new("86e84628-0820-4c94-a662-9881b7430c02"),
            new("cfe66444-6a97-46d8-b3c7-2e632186d610"),
            new("97065daa-96ba-4489-8902-5bc7e2465d3e"),
            new("f5afa523-d7e3-4348-932e-c4ed79acc193"),
            new("480479bf-0411-4a75-97ce-3d043a4749b9"),
            new("1a4d0d38-3be3-4780-8b6c-9e7e95f7eebc"),
            new("8158c691-e941-4f3f-9d1f-ee07faa8d48a"),
            new("dfe73ae2-f204-4d44-ac63-4e413f034ce1"),
            new("5ed916f5-e2c0-4778-ad03-258f8d8c266f"),
            new("c6f234a5-4d39-4a97-a15c-dcfff12d51f6"),
            new("c4dc6e3a-9848-4fcd-932a-bba08b1009af"),
            new("b1657fef-2ae7-49f7-b132-abcf8cfe7424"),
            new("bd23d5a1-6b7e-430d-9c7f-425449e99aa1"),
            new("337bf1ab-31f0-4770-961b-f87babae8dcf"),
            new("63b65704-2190-43b3-b4a1-15695a419bb0"),
            new("a8c786b1-f43b-4f44-93f7-6cf10f78e8b6"),
            new("edf8e197-5cda-4529-9b30-0ebf72710b4d"),
            new("8c0783e2-4791-4b55-b178-040c87b8c6f4"),
            new("74cd5c88-00e4-4d44-92bd-90cc88a364d1"),
            new("a6f154e0-6d85-4ab4-a7f4-c2157977db3f"),
            new("58cad92f-5f64-4dbf-b462-46df6969a833"),
            new("f2f2e661-7273-40d5-a8fe-326ae98913df"),
            new("9f9fe1a9-0cac-443b-a245-083a512d4394"),
            new("2e31edcc-6a63-4648-8925-1a290f3fad38"),
            new("39601ae2-5234-49ce-a47b-1c43b7150fb3"),
            new("d3df9eaa-87f8-478c-86cf-b9e5865c0a14"),
            new("304c0400-5530-4211-a072-7eb6f909ab71"),
            new("9ac40527-2dc2-4a3a-b84c-fa190be33d25"),
            new("2d9d0e6e-4ac8-4746-b787-6b59c87b66b9"),
            new("7549465c-0328-49d5-b735-02c22ce7f076"),
            new("0cbb5882-20e9-412c-bb07-ca661d1d0331"),
            new("7122092a-abd2-4c33-a80c-869f4412ed3d"),
            new("af38b80e-9a44-4cd5-9f36-1528e691a434"),
            new("f69acc8f-18f5-4232-8095-d3d437d766e0"),
            new("940cf431-13cc-41e2-80a7-8bae6ff1d0cf"),
            new("f1fa47d9-ef66-4498-9160-210dc97a604e"),
            new("9f11ea30-7937-415e-95ec-f7d3a06f47cb"),
            new("b3839d4e-2ef6-466e-9f5c-63db9a7be420"),
            new("6b9e950f-9a83-43a7-a735-2569905a48be"),
            new("b29ea5bf-0134-4c17-8c0a-9bee4165ed22"),
            new("5f8855a3-dee4-4fbc-a36a-c9852c3842ce"),
            new("3eab08f7-5aa0-439e-8b6d-73d1ec024e54"),
            new("8ae61d95-178a-4f1d-8de8-9b7d6feb594e"),
            new("d0d51f56-1c13-4d12-a6fb-dd24e066d7c9"),
            new("646f6b26-2a68-4189-98f7-8bd1592c1229"),
            new("18ff2238-ed1c-42fb-b954-bb93bc4df4c3"),
            new("a2b4caa8-3617-406e-9a91-50689a0f0f1b"),
            new("b127d3db-d2a2-42c3-ac3f-b1f578720b51"),
            new("b127d3db-d2a2-42c3-ac3f-b1f578720b51")
        };

        return result;
    }

    [TMethod(TMethodFlag.obeyGuiMockup)]
    public static TAxisXY GetAxis(gm Self, string f)
    {
        // Any key other than the four known function keys returns null.
        TAxisXY result = default;

        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(f, "f_yFunction") == 0)
            result = new TAxisXY(TBDTaalBox.GetString(TBDTaalBox.eq.qw, 191), TBDTaalBox.GetString(TBDTaalBox.eq.qw, 192), EUnitType.uSectionDimension, EUnitType.uStress);
        else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(f, "f_uFunction") == 0)
            result = new TAxisXY(TBDTaalBox.GetString(TBDTaalBox.eq.qw, 191), TBDTaalBox.GetString(TBDTaalBox.eq.qw, 193), EUnitType.uSectionDimension, EUnitType.uStress);
        else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(f, "CustomConductivityFunction") == 0)
            result = new TAxisThermal(EThermalProperties.tpConductivity);
        else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(f, "CustomCapacityFunction") == 0)
            result = new TAxisThermal(EThermalProperties.tpCapacity);

        return result;
    }


    [TMethod(TMethodFlag.obeyGuiMockup)]
    public static object OnThermalDilPropNotFound(gm Self, object Sender, TPropertyNotFoundEventArgs e)
    {
        object result;
        // Supplies 0.1 when the thermal dilatation coefficient is missing, and null for every
        // other key.
        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(e.key, "Thermal Dilatation Coefficient") == 0)
            result = 0.1;
        else
            result = null;

        return result;
    }

    /// <summary>
    /// Gets the custom conductivity data thickness dependent.
    /// </summary>
    /// <param name="standard">The standard.</param>
    /// <param name="ProfileType">Type of the profile.</param>
    /// <param name="Thickness">The thickness.</param>
    /// <returns>TFunctionData.</returns>
    public TFunctionData GetCustomConductivityDataThicknessDependent(Standards standard, EThermalTablesProfileType ProfileType, double Thickness)
    {
        return TUBSMThermalTools.GetCustomConductivityDataThicknessDependent(TUBSMThermalTools.hm.tt, this, tools, standard, ProfileType, Thickness);
    }

    /// <history>
    /// 2022-03-29 added
    /// </history>
    /// <summary>
    /// Gets the custom conductivity data thickness dependent.
    /// </summary>
    /// <param name="standard">The standard.</param>
    /// <param name="ProfileType">Type of the profile.</param>
    /// <returns>TFunctionData.</returns>
    public TFunctionData GetCustomConductivityDataThicknessDependentValues(Standards standard, EThermalTablesProfileType ProfileType)
    {
        return TUBSMThermalTools.GetCustomConductivityDataThicknessDependentValues(TUBSMThermalTools.hm.tt, this, tools, standard, ProfileType);
    }

    /// <history>
    /// 2022-04-11 added
    /// </history>
    /// <summary>
    /// Gets the required thickness of the intumescent coating.
    /// </summary>
    /// <param name="standard">The standard.</param>
    /// <param name="ProfileType">Type of the profile.</param>
    /// <param name="Beam">if set to <c>true</c> [beam].</param>
    /// <param name="ThreeSided">if set to <c>true</c> [three sided].</param>
    /// <param name="FireExposureTime">The fire exposure time.</param>
    /// <param name="CriticalTemperature">The critical temperature.</param>
    /// <param name="SectionFactor">The section factor.</param>
    /// <param name="TableInfo">The table information.</param>
    /// <param name="CheckNoCoatingSufficient">if set to <c>true</c> [check no coating sufficient].</param>
    /// <returns>System.Double.</returns>
    public double GetIntumescentCoatingThickness(Standards standard, EThermalTablesProfileType ProfileType, bool Beam, bool ThreeSided, double FireExposureTime, double CriticalTemperature, double SectionFactor, ref string TableInfo, ref bool CheckNoCoatingSufficient)
    {
        return TUBSMThermalTools.GetIntumescentCoatingThickness(TUBSMThermalTools.hm.tt, this, tools, standard, ProfileType, Beam, ThreeSided, FireExposureTime, CriticalTemperature, SectionFactor, ref TableInfo, ref CheckNoCoatingSufficient);
    }

    /// <history>
    /// 2022-04-01 added
    /// </history>
    /// <summary>
    /// Gets the temperature for intumescent coating.
    /// </summary>
    /// <param name="standard">The standard.</param>
    /// <param name="ProfileType">Type of the profile.</param>
    /// <param name="Beam">if set to <c>true</c> [beam].</param>
    /// <param name="ThreeSided">if set to <c>true</c> [three sided].</param>
    /// <param name="FireExposureTime">The fire exposure time.</param>
    /// <param name="CoatingThickness">The coating thickness.</param>
    /// <param name="SectionFactor">The section factor.</param>
    /// <param name="TablesUntillTime">The tables untill time.</param>
    /// <param name="LatestMinTemperature">The latest minimum temperature.</param>
    /// <returns>System.Double.</returns>
    public double GetTemperatureForIntumescentCoating(Standards standard, EThermalTablesProfileType ProfileType, bool Beam, bool ThreeSided, double FireExposureTime, double CoatingThickness, double SectionFactor, ref double TablesUntillTime, ref double LatestMinTemperature)
    {
        double result = TUBSMThermalTools.GetTemperatureForIntumescentCoating(TUBSMThermalTools.hm.tt, this, tools, standard, ProfileType, Beam, ThreeSided, FireExposureTime, CoatingThickness, SectionFactor, ref TablesUntillTime, ref LatestMinTemperature);

        return result;
    }

    /// <history>
    /// 2022-04-07 added
    /// 2022-10-04 Edited with new galretia-vcl
    /// </history>
    /// <summary>
    /// Gets the custom conductivity function temperature.
    /// </summary>
    /// <param name="standard">The standard.</param>
    /// <param name="ProfileType">Type of the profile.</param>
    /// <param name="Beam">if set to <c>true</c> [beam].</param>
    /// <param name="ThreeSided">if set to <c>true</c> [three sided].</param>
    /// <param name="CoatingThickness">The coating thickness.</param>
    /// <param name="SectionFactor">The section factor.</param>
    /// <param name="hTime">The h time.</param>
    /// <returns>TFunctionData.</returns>
    public TFunctionData GetTemperatureForIntumescentCoatingInTime(Standards standard, EThermalTablesProfileType ProfileType, bool Beam, bool ThreeSided, double CoatingThickness, double SectionFactor, int hTime, ref double MinLimit, ref double MaxLimit, ref double TablesUntillTime, ref double LatestMinTemperature)
    {
        
        TFunctionData temperatureFunction = TUBSMThermalTools.GetTemperatureForIntumescentCoatingInTime(TUBSMThermalTools.hm.tt, this, tools, standard, ProfileType, Beam, ThreeSided, CoatingThickness, SectionFactor, hTime, ref MinLimit, ref MaxLimit, ref TablesUntillTime, ref LatestMinTemperature);
        return temperatureFunction;
    }

    /// <history>
    /// 2022-04-01 added
    /// </history>
    /// <summary>
    /// Intumescents the coating tables exist.
    /// </summary>
    /// <param name="standard">The standard.</param>
    /// <returns><c>true</c> if [is intumescent coating fabricated]   , <c>false</c>.</returns>
    public bool IntumescentCoatingTablesExist(Standards standard)
    {
        bool result = TUBSMThermalTools.IntumescentCoatingTablesExist(TUBSMThermalTools.hm.tt, this, tools, standard);

        return result;
    }

    /// <history>
    /// 2022-03-30 added
    /// </history>
    /// <summary>
    /// Conductivity Valid For the thicknes.
    /// </summary>
    /// <param name="standard">The standard.</param>
    /// <param name="ProfileType">Type of the profile.</param>
    /// <param name="Thickness">The thickness.</param>
    /// <returns>bool result if the is a table curve for this thickness</returns>
    public bool ConductivityValidForThickness(Standards standard, EThermalTablesProfileType ProfileType, double Thickness)
    {
        return TUBSMThermalTools.ConductivityValidForThickness(TUBSMThermalTools.hm.tt, this, tools, standard, ProfileType, Thickness);
    }

    /// <history>
    /// 2022-03-30 added
    /// </history>
    /// <summary>
    /// Conductivity For Thickness Limits.
    /// </summary>
    /// <param name="standard">The standard.</param>
    /// <param name="ProfileType">Type of the profile.</param>
    /// <param name="min">The minimal thickness.</param>
    /// <param name="max">The maximum thickness</param>
    /// <returns>bool result if he table is for thickness limits.</returns>
    public bool ConductivityForThicknessLimits(Standards standard, EThermalTablesProfileType ProfileType, ref double min, ref double max)
    {
        bool result = TUBSMThermalTools.ConductivityForThicknessLimits(TUBSMThermalTools.hm.tt, this, tools, standard, ProfileType, ref min, ref max);

        return result;
    }

    /// <history>
    /// 2022-03-30 added
    /// </history>
    /// <summary>
    /// Gets the conductivity data thickness dependent summary values.
    /// </summary>
    /// <param name="standard">The standard.</param>
    /// <param name="_factor">The factor value.</param>
    /// <param name="_label">The label value.</param>
    /// <returns>bool Result if thepre values are summairy values.</returns>
    public bool GetIntumescentCoatingTotalSummaryValues(Standards standard, ref double _factor, ref string _label)
    {
        bool result = TUBSMThermalTools.GetIntumescentCoatingTotalSummaryValues(TUBSMThermalTools.hm.tt, this, tools, standard, ref _factor, ref _label);
        
        return result;
    }
}
