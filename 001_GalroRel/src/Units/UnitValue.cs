using System;
using GalroRel.Tools;
using System.ComponentModel;

namespace GalroRel.Units
{
    /// <summary>
    /// This type is used to represent a value for which its units can be changed. The class
    /// stores the value internally in an SI unit. A UserUnits object pre-load definitions
    /// of how an object should convert itself to and from displayable units.
    /// </summary>
    /// <remarks>The class supports INotifyPropertyChanged so that the display units can be applied automatically.
    /// The value is notified through the Value property, while all other properties are notified through
    /// DisplayValue property. </remarks>
    [Serializable]
    public class UnitValue : NotifyPropertyChangedObject, ICloneable
    {
        #region Fields

        /// <summary>
        /// Holds an SI value plus the category's display item. The item is shared with UserUnits,
        /// so unit changes made there update this object.
        /// </summary>
        private UserUnits _lib;
        private double _val;
        private UnitCategory _cat;
        private UserUnits.Item _it;

        #endregion

        #region Notification Properties

        /// <summary>
        /// Gets the internal value stored in SI units.
        /// </summary>
        public double Value
        {
            get { return _val; }
            set
            {
                _val = value;
                OnPropertyChanged("Value");
                OnPropertyChanged("DisplayValue");
            }
        }

        public UnitCategory Category
        {
            get { return _cat; }
            set
            {
                _cat = value;
                // Runs before the notification so that listeners already see the new item.
                Initialize();
                OnPropertyChanged("Category");
            }
        }

        #endregion

        #region Non-Notification Properties

        private UserUnits.Item Item
        {
            set
            {
                // Unsubscribing from the old item stops its changes from reaching this object
                // after a switch.
                if (_it != null)
                    _it.PropertyChanged -= _it_PropertyChanged;

                _it = value;

                if (_it != null)
                    _it.PropertyChanged += _it_PropertyChanged;

                OnPropertyChanged("Unit");
                OnPropertyChanged("Decimals");
            }
        }

        /// <summary>
        /// Gets the unit that should be used to display the object's value.
        /// </summary>
        public Unit Unit
        {
            get
            {
                // With no item, Unit.None is used and Decimals is 0.
                if (_it == null)
                    return Unit.None;
                return _it.Unit;
            }
        }

        /// <summary>
        /// Gets the number of decimals to use when formatting the object.
        /// </summary>
        public int Decimals
        {
            get
            {
                if (_it == null) return 0;
                return _it.Decimals;
            }
        }

        /// <summary>
        /// Gets the displayable value as a function of the unit and the category
        /// of the object.
        /// </summary>
        /// <remarks>This property can be used for user controls (textboxes) that allow
        /// user input.</remarks>
        public double DisplayValue
        {
            get
            {
                return UserUnits.DisplayValue(_val, this.Unit);
            }
            set
            {
                _val = UserUnits.CalculationValue(value, this.Unit);
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Gets a formatting string that can be used to format the value
        /// of the object.
        /// </summary>
        public string FormatString
        {
            get
            {
                return "F" + this.Decimals.ToString();
            }
        }

        /// <summary>
        /// Gets the increment to use if this object is part of the NumericUpDown control
        /// or similar.
        /// </summary>
        public double Increment
        {
            get
            {
                // Decimals 2 gives 0.1^2 = 0.01.
                return Math.Pow(0.1, Decimals);
            }
        }

        #endregion

        #region Initialization

        public UnitValue()
        {
        }

        public UnitValue(UserUnits library, UnitCategory cat)
        {
            // _lib is set first because the Category setter reads it to look up the item.
            _lib = library;
            Category = cat;
        }

        private void Initialize()
        {
            // Without a library, as after the parameterless constructor, the item stays unset.
            if (_lib != null)
                this.Item = _lib.GetItem(_cat);
        }

        #endregion

        #region Member Events

        /// <summary>
        /// An item change alters every derived display property, so all of them are raised.
        /// </summary>
        private void _it_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("Unit");
            OnPropertyChanged("Decimals");
            OnPropertyChanged("FormatString");
            OnPropertyChanged("Increment");
            OnPropertyChanged("DisplayValue");
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a copy of this class.
        /// </summary>
        public object Clone()
        {
            // The copy shares the item but bypasses the Item setter, so it does not subscribe to
            // unit changes and has no library.
            return new UnitValue() { _val = this._val, _cat = this._cat, _it = this._it };
        }

        public override string ToString()
        {
            // Decimals 2 and DisplayValue 3.14159 give "3.14" followed directly by the unit text,
            // with no space.
            string res = "{0:F" + this.Decimals + "}" + UserUnits.UnitToString(this.Unit);
            return String.Format(res, this.DisplayValue);
        }
        #endregion
    }//class
}//ns
