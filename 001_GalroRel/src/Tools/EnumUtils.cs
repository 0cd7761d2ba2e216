using System;
using System.Text;

namespace GalroRel.Tools
{
    /// <summary>
    /// Defines a comment for the enum that is localized.
    /// Used in EnumUtils.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class LocalizedDescription : Attribute
    {
        private string _key;
        private Type _restype;

        /// <summary>
        /// Initialize the attribute.
        /// </summary>
        /// <param name="key">Key for the localized string</param>
        /// <param name="resourcestype">
        /// Type that defines the resources (use for example typeof(Resources))
        /// </param>
        public LocalizedDescription(string key, Type resourcestype)
        {
            _key = key;
            _restype = resourcestype;
        }

        /// <summary>
        /// Returns the localized string.
        /// </summary>
        public string LocalizedString
        {
            get
            {
                string val = null; //Defaults to null

                // A missing key or resource type yields null, which ConvertToString treats as
                // having no translation.
                if (_restype != null && _key != null) //Checks for valid inputs
                {
                    //Queries the ResourceManager property from the resources class
                    //http://msdn.microsoft.com/en-us/library/6ttxcehy.aspx
                    System.Resources.ResourceManager resman =  _restype.InvokeMember(
                        "ResourceManager", System.Reflection.BindingFlags.Static |
                        System.Reflection.BindingFlags.Public |
                        System.Reflection.BindingFlags.NonPublic |
                        System.Reflection.BindingFlags.GetProperty, null, null, new object[0])
                        as System.Resources.ResourceManager;

                    //Queries the Culture property from the resources class.
                    System.Globalization.CultureInfo culture = _restype.InvokeMember(
                        "Culture", System.Reflection.BindingFlags.Static |
                        System.Reflection.BindingFlags.Public |
                        System.Reflection.BindingFlags.NonPublic |
                        System.Reflection.BindingFlags.GetProperty, null, null, new object[0])
                        as System.Globalization.CultureInfo;

                    // Both lookups are static, so the target is null. A type with no
                    // ResourceManager or Culture property makes InvokeMember throw before this
                    // point. A null culture makes GetString use the current UI culture, and a key
                    // absent from the resources gives null.
                    if (resman != null)
                        val = resman.GetString(_key, culture); //Get the localized string
                }
                return val;
            }
        }
    }//class

    /// <summary>
    /// Provides utilities to function with enums in conjunction with 
    /// the System.Attribute class.
    /// </summary>
    public static class EnumUtils
    {
        /// <summary>
        /// Returns the attribute defined in an enum field.
        /// </summary>
        /// <typeparam name="T">The attribute type</typeparam>
        /// <param name="en">Enum field</param>
        public static T GetAttribute<T>(Enum en) where T : Attribute
        {
            // en must be a named member; for any other value GetField returns null and the lookup
            // throws. Matches include subclasses of T.
            Attribute[] attList =
                Attribute.GetCustomAttributes(en.GetType().GetField(en.ToString()), typeof(T));
            switch (attList.Length)
            {
                case 0:
                    return null;
                // A single match is returned even when it is a subclass of T.
                case 1:
                    return (attList[0] as T);
                // With several matches only one whose exact type is T is taken; if all are
                // subclasses, the result is null.
                default:
                    T res = null;
                    for (int ii = 0; res == null && ii < attList.Length; ii++)
                    {
                        if (attList[ii].GetType() == typeof(T))
                            res = attList[ii] as T;
                    }
                    return res;
            }
        }

        /// <summary>
        /// Converts an enum field into a string. This method checks for the
        /// existence of the LocalizedDescription attribute that can be added
        /// to the enum field.
        /// </summary>
        /// <param name="en">Enum field</param>
        /// <returns>Localized or non-localized string depending on attribute</returns>
        public static string ConvertToString(Enum en)
        {
            LocalizedDescription attrib = GetAttribute<LocalizedDescription>(en);//Get the attribute

            // The enum name is the fallback when there is no attribute or no localized text.
            string val = en.ToString();

            if (attrib != null)
            {
                string alt = attrib.LocalizedString;
                if (alt != null)
                    val = alt;
            }

            return val;
        }

        /// <summary>
        /// Converts a string value into an enum field. This method checks for the
        /// existence of the LocalizedDescription attribute in the enum field.
        /// </summary>
        /// <typeparam name="T">Enum type that defines the possible options for the enum field</typeparam>
        /// <param name="val">String representation of the enum.</param>
        /// <returns>Returns the enum field corresponding to the string representation, or the default value</returns>
        public static T ConvertToEnum<T>(string val) where T : struct, IConvertible, IFormattable
        {
            // Checked at run time because the generic constraints cannot require an enum.
            if (!typeof(T).IsEnum)
                throw new ArgumentException("T must be an enumerated type");

            T[] arr = (T[])Enum.GetValues(typeof(T));
            // No match, including a null val, gives default(T), the value 0.
            T result = default(T);
            for (int ii = 0; ii < arr.Length; ii++)
            {
                // Case-insensitive against the localized text, so the result depends on the
                // resource culture.
                if (String.Compare(val, ConvertToString(arr[ii] as Enum), true) == 0)
                {
                    result = arr[ii];
                    break;
                }
            }
            return result;
        }
    }//class
}//ns
