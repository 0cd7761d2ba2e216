/*
 * Static helpers that read one attribute of the XmlReader's current element and convert it to an
 * int, double, string or bool. When the conversion throws, they return the default the caller
 * gives.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Xml;

namespace GalroRel.IOXML
{
    public class XmlHelper
    {
        /// <summary>
        /// Returns DefaultValue only when Convert.ToInt32 throws, for example on text that is not
        /// an integer or lies outside Int32's range.
        /// </summary>
        static public int ReadInteger(XmlReader r, string Name, int DefaultValue = 0)
        {
            try { return Convert.ToInt32(r.GetAttribute(Name)); }
            catch { return DefaultValue; }
        }

        static public double ReadDouble(XmlReader r, string Name, double DefaultValue = 0.0)
        {
            try
            {
                string s = r.GetAttribute(Name);

                if (s.Contains("."))
                    s = s.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                else if (s.Contains(","))
                    s = s.Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

                return Convert.ToDouble(s);
            }
            catch
            {
                return DefaultValue;
            }
        }

        static public string ReadString(XmlReader r, string Name, string DefaultValue = "")
        {
            try
            {
                string s = r.GetAttribute(Name);

                if (s != null)
                    return s;
                else
                    return DefaultValue;
            }
            catch
            {
                return DefaultValue;
            }
        }

        static public bool ReadBoolean(XmlReader r, string Name, bool DefaultValue = false)
        {
            try
            {
                string s = r.GetAttribute(Name);
                // Any value from 1 to 255 reads as true and 0 reads as false. Text outside the
                // byte range throws and yields DefaultValue.
                return Convert.ToByte(s) == 0 ? false : true;
             }
            catch
            {
                return DefaultValue;
            }
        }
    }
}
