using System;
using System.Collections.Generic;
using GalroRel.Tools;
using System.ComponentModel;
using System.Reflection;

namespace GalroRel.Units
{
    /// <summary>
    /// Holds one display setting per category. UnitValue objects subscribe to the shared Item
    /// instances, so settings are changed in place rather than replaced.
    /// </summary>
    [Serializable]
    public class UserUnits : NotifyPropertyChangedObject
    {
        #region Fields

        private List<CategoryItemPair> _list;

        #endregion

        #region Properties

        public List<CategoryItemPair> Items
        {
            get { return _list; }
            private set { _list = value; }
        }

        /// <summary>
        /// Defines settings for all the units. This is a static class that contains the definition of
        /// all the units by the user. UnitValue objects can then use these definitions to store and convert
        /// values for display or calculations.
        /// </summary>
        public static UserUnits UnitsParameters
        {
            get;
            set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// This constructor is needed for serialization.
        /// </summary>
        private UserUnits()
        {
            _list = new List<CategoryItemPair>(5);
        }

        /// <summary>
        /// Initializes a new instance of UserUnits based on the specified
        /// unit categories. The instance is initialized with default
        /// values for the decimals and units.
        /// </summary>
        public UserUnits(params UnitCategory[] cat): this()
        {
            UnitCategoryDefault attCurr;

            // One entry per argument, in order. A repeated category adds a second entry, but
            // lookups stop at the first.
            foreach (UnitCategory uc in cat)
            {
                // This also matches the SI, Imperial and US subclasses. A lone one is used as it
                // is; with several, only a plain UnitCategoryDefault counts, otherwise the
                // fallback below applies.
                attCurr = EnumUtils.GetAttribute<UnitCategoryDefault>(uc); //Default values

                if (attCurr != null) //Use the defaults
                {
                    _list.Add(new CategoryItemPair()
                    {
                        Key = uc,
                        Value = new Item() { Decimals = attCurr.Decimals, Unit = attCurr.Unit }
                    });
                }
                else //Use safe defaults
                {
                    // Falls back to one decimal and the first allowed unit. An empty Options list
                    // throws here.
                    _list.Add(new CategoryItemPair()
                    {
                        Key = uc,
                        Value = new Item() { Decimals = 1, Unit = UserUnits.PossibleUnits(uc)[0] }
                    });
                }
            }//for
        }

        /// <summary>
        /// Given a category, returns an item that can be used for conversions between display
        /// values and calculation values.
        /// </summary>
        /// <param name="uc">Category for which the item is requested</param>
        public Item GetItem(UnitCategory uc)
        {
            Item res = null;
            // The first match wins; an unknown category gives null.
            for (int ii = 0; res == null && ii < _list.Count; ii++)
            {
                if (_list[ii].Key == uc)
                    res = _list[ii].Value;
            }
            return res;
        }

        /// <summary>
        /// Returns a value indicating whether the specified key exists in
        /// the items' dictionary.
        /// </summary>
        /// <param name="uc">Key to search for</param>
        public bool ContainsKey(UnitCategory uc)
        {
            bool found = false;
            // found is set in the iterator, so the loop ends right after the matching index. An
            // empty list gives false.
            for (int ii = 0; !found && ii < _list.Count; found = (_list[ii].Key == uc), ii++);
            return found;
        }

        public void ChangeUnits(string sys)
        {
            // null is ignored with no notification. Names match case-insensitively, and any other
            // string applies the plain default attributes.
            if (sys != null)
            {
                if (String.Compare(sys, "US", true) == 0) SetDefaults<UnitCategoryUS>();
                else if (String.Compare(sys, "Imperial", true) == 0) SetDefaults<UnitCategoryImperial>();
                else if (String.Compare(sys, "SI", true) == 0) SetDefaults<UnitCategorySI>();
                else SetDefaults<UnitCategoryDefault>();
                // Raised after all items are updated; each item has already raised its own Unit
                // and Decimals changes.
                OnPropertyChanged("UnitsSystem");
            }
        }

        private void SetDefaults<T>() where T : UnitCategoryDefault
        {
            UnitCategoryDefault attCurr;
            foreach (var item_pair in _list)
            {
                // Categories without a matching attribute keep their current unit and decimals.
                attCurr = (UnitCategoryDefault)EnumUtils.GetAttribute<T>(item_pair.Key);
                if (attCurr != null)
                {
                    // Items are edited, not replaced, so UnitValue subscriptions stay attached.
                    item_pair.Value.Decimals = attCurr.Decimals;
                    item_pair.Value.Unit = attCurr.Unit;
                }
            }
        }

        /// <summary>
        /// Converts the specified SI value into its equivalent display value
        /// according to the units and decimals defined in the current instance
        /// of UserUnits.
        /// </summary>
        /// <param name="value">Value in SI unit</param>
        /// <param name="uc">Category in which the value fits</param>
        /// <returns>Value ready to be displayed</returns>
        public double DisplayValue(double value, UnitCategory uc)
        {
            Item it = null;
            for (int ii = 0; it == null && ii < _list.Count; ii++)
            {
                if (_list[ii].Key == uc)
                    it = _list[ii].Value;
            }
            if (it != null)
                return DisplayValue(value, it.Unit);
            return value;
        }

        #endregion

        [System.Serializable]
        public class CategoryItemPair
        {
            public UnitCategory Key { get; set; }
            public Item Value { get; set; }
        }

        [System.Serializable]
        public class Item : NotifyPropertyChangedObject
        {
            private int _dec;
            private Unit _un;

            public int Decimals
            {
                get { return _dec; }
                set
                {
                    _dec = value;
                    OnPropertyChanged("Decimals");
                }
            }

            public Unit Unit
            {
                get { return _un; }
                set
                {
                    _un = value;
                    OnPropertyChanged("Unit");
                }
            }
        }

        public static Unit[] PossibleUnits(UnitCategory cat)
        {
            UnitCategoryUnits attCurr = EnumUtils.GetAttribute<UnitCategoryUnits>(cat);
            if (attCurr != null) return attCurr.Options;
            // Without an options attribute, this returns a one-element array holding
            // default(Unit).
            return new Unit[1];
        }

        /// <summary>
        /// Converts the specified SI value into the specified target unit.
        /// </summary>
        /// <param name="calcval"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static double DisplayValue(double calcval, Unit target)
        {
            UnitInformation ui = GetUnitInformation(target);
            if (ui == null) return calcval;
            // Units without UnitInformation pass through unchanged. With Scale 1000 and Offset 0,
            // 0.5 becomes 500, and CalculationValue turns 500 back into 0.5.
            return ui.Scale * calcval + ui.Offset;
        }

        /// <summary>
        /// Converts the specified display value in terms of the specified target unit, to an SI unit value.
        /// </summary>
        public static double CalculationValue(double displval, Unit target)
        {
            UnitInformation ui = GetUnitInformation(target);
            if (ui == null) return displval;
            return (displval - ui.Offset) / ui.Scale;
        }

        /// <summary>
        /// Gets the scale and offset to use for converting SI values to user values.
        /// </summary>
        public static void GetScaleAndOffset(Unit target, out double scale, out double offset)
        {
            UnitInformation ui = GetUnitInformation(target);
            if (ui != null)
            {
                scale = ui.Scale;
                offset = ui.Offset;
                return;
            }
            // Identity conversion when the unit has no UnitInformation.
            scale = 1.0;
            offset = 0.0;
        }

        /// <summary>
        /// Converts the specified Unit into its textual representation
        /// </summary>
        public static string UnitToString(Unit un)
        {
            UnitInformation ui = GetUnitInformation(un);
            // With no UnitInformation, the enum name serves as the text.
            if (ui == null) return un.ToString();
            return ui.Text;
        }

        private static UnitInformation GetUnitInformation(Unit un)
        {
            // un must be a named member; otherwise GetField returns null and the call throws.
            return (UnitInformation)Attribute.GetCustomAttribute(
                un.GetType().GetField(un.ToString()), typeof(UnitInformation));
        }

        public static Unit StringToUnit(string s)
        {
            // Returned when no text matches, including for null.
            Unit un = Unit.mm;
            Unit[] arr = (Unit[])Enum.GetValues(typeof(Unit));
            for (int ii = 0; ii < arr.Length; ii++)
            {
                string s_curr = UnitToString(arr[ii]);
                // Case-insensitive. If two units share a text, the one earlier in enum order wins.
                if (String.Compare(s, s_curr, true) == 0)
                {
                    un = arr[ii];
                    break;
                }
            }
            return un;
        }
    }
}
