/*
 * Base class that raises INotifyPropertyChanged events, either for one named property or for each
 * public property of the runtime type found by reflection. Subclasses call OnPropertyChanged from
 * their setters. The bulk methods can skip names in an exclusion list, and the generic form limits
 * itself to properties of one exact type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace GalroRel.Tools
{
    /// <summary>
    /// Defines an object that can notify property changed events through INotifyPropertyChanged.
    /// </summary>
    public abstract class NotifyPropertyChangedObject : INotifyPropertyChanged
    {
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Calls the PropertyChanged event with a particular property name
        /// </summary>
        /// <param name="propertyName"></param>
        protected void OnPropertyChanged(string propertyName)
        {
            // With no handler attached the event is null, so nothing is raised.
            if (this.PropertyChanged != null)
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Calls the PropertyChanged event for all properties found in the object.
        /// </summary>
        protected void NotifyAllPropertiesChanged(params string[] propertiesToExclude)
        {
            // Under params, calling with no arguments gives an empty array; null arrives only when
            // a caller passes null explicitly, and it becomes an empty list here.
            List<string> exclude = new List<string>(propertiesToExclude ?? new string[0]);

            if (propertiesToExclude != null)
            {
                // GetType() returns the runtime subclass, so its public properties, static ones
                // included, are all reported.
                System.Reflection.PropertyInfo[] properties = this.GetType().GetProperties();

                foreach (PropertyInfo prop in properties)
                {
                    // Exclusion matches names exactly and case-sensitively.
                    if (exclude.Contains(prop.Name) == false)
                        OnPropertyChanged(prop.Name);
                }
            }
            else
            {
                System.Reflection.PropertyInfo[] properties = this.GetType().GetProperties();
                foreach (PropertyInfo prop in properties)
                    OnPropertyChanged(prop.Name);
            }
        }

        protected void NotifyAllPropertiesChanged<T>(params string[] propertiesToExclude)
        {
            List<string> exclude = new List<string>(propertiesToExclude ?? new string[0]);

            if (propertiesToExclude != null)
            {
                System.Reflection.PropertyInfo[] properties = this.GetType().GetProperties();

                foreach (PropertyInfo prop in properties)
                {
                    // The type check is exact: with T = double, a property of type double? is not
                    // raised, and passing "Value" also skips a double property of that name.
                    if (prop.PropertyType == typeof(T) && exclude.Contains(prop.Name) == false)
                        OnPropertyChanged(prop.Name);
                }
            }
            else
            {
                System.Reflection.PropertyInfo[] properties = this.GetType().GetProperties();
                foreach (PropertyInfo prop in properties)
                {
                    if (prop.PropertyType == typeof(T))
                        OnPropertyChanged(prop.Name);
                }
            }
        }

        #endregion
    }
}
