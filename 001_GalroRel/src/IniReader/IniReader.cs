/*
 * Parses an INI-style text file into named sections of key/value entries and offers typed lookups
 * on them. IniReader reads the whole file in its constructor. Each bracketed header starts a new
 * IniSection, and each key=value line after it goes into that section. Section and key names are
 * stored in upper case. Double and vector lookups take the decimal separator from the first value
 * that contains '.' or ','. They keep that separator for later reads on the same object, and
 * IniSection and IniReader each keep their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;

using GalreTia.Math.Mesh.Entities;
using GalreTia.Math.LinAlg;


namespace GalroRel.IniReader
{
    /// <summary>
    /// Holds one section's entries in file order. NumericFormat starts with the current culture's
    /// separator until a sample fixes it.
    /// </summary>
    public class IniSection
    {
        public string Name { get; set; }

        public List<IniEntry> IniEntries = new List<IniEntry>();

        public IniSection()
        {
            FormatLoaded = false;
            NumericFormat = new NumberFormatInfo();
            NumericFormat.NumberDecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        /// <summary>
        /// Entry names are stored in upper case, so EntryName must be upper case to match. The
        /// value is trimmed here because the reader keeps the text after '=' untouched.
        /// </summary>
        public string GetEntry(string entryName)
        {
            string value = IniEntries.Find(match: e => e.Name == entryName).Value;

            if (value == null)
                return "";

            return value.Trim();
        }

        public Int32 GetEntryAsInt32(string EntryName)
        {
            try
            {
                // Convert.ToInt32 throws on empty or non-numeric text, and that case returns 0
                // here.
                return Convert.ToInt32(GetEntry(EntryName));
            }
            catch
            {
                return 0;
            }
        }

        public double GetEntryAsDouble(string EntryName)
        {
            try
            {
                string entry = GetEntry(EntryName);

                // The first entry containing '.' or ',' fixes the separator for every later
                // numeric read in this section. For example, after "1.5" is read, '.' is used for
                // all later values.
                if (!FormatLoaded)
                    LoadFormatFromSample(entry);

                return Convert.ToDouble(entry, NumericFormat);
            }
            catch
            {
                return 0.0;
            }
        }

        public bool GetEntryAsBoolean(string EntryName)
        {
            try
            {
                string entry = GetEntry(EntryName);
                // Only the exact value 1 reads as true. Values 0, 2 and any unparsable text read
                // as false.
                return Convert.ToByte(entry, NumericFormat) == 1 ? true : false;
            }
            catch
            {
                return false;
            }
        }

        public Vector2 GetEntryAsVector2(string EntryName)
        {
            // Expects two components separated by ';'. For example, "1.5;2" gives (1.5, 2).
            string[] values = GetEntry(EntryName).Split(';');

            if (!FormatLoaded)
                LoadFormatFromSample(values[0]);

            // The second component is sampled only when the first had neither '.' nor ','.
            if (!FormatLoaded && values.Length > 1)
                LoadFormatFromSample(values[1]);

            // Any other component count returns null. Unparsable numbers throw, since this method
            // has no catch.
            if (values.Length == 2)
                return new Vector2(Convert.ToDouble(values[0], NumericFormat), Convert.ToDouble(values[1], NumericFormat));
            else
                return null;
        }

        /// <summary>
        /// Leaves FormatLoaded false when the sample has neither character. An integer such as "3"
        /// therefore keeps the culture's separator, and the next sample is tried again.
        /// </summary>
        private void LoadFormatFromSample(string sample)
        {
            if (sample.Contains("."))
            {
                NumericFormat.NumberDecimalSeparator = ".";
                FormatLoaded = true;
            }
            else if (sample.Contains(","))
            {
                NumericFormat.NumberDecimalSeparator = ",";
                FormatLoaded = true;
            }
        }

        /// <summary>
        /// Set once per section by LoadFormatFromSample and never reset afterwards.
        /// </summary>
        private bool FormatLoaded;
        private NumberFormatInfo NumericFormat;
    }

    public class IniReader
    {
        public IniReader(string FilePath)
        {
            ReadIniFile(FilePath);
        }

        public IniSection GetIniSection(string SectionName)
        {
            // Section names are stored in upper case, so SectionName must be upper case to match.
            // Returns null when no section matches.
            return IniSections.Find(match: s => s.Name == SectionName);
        }

        public string GetEntry(string SectionName, string EntryName)
        {
            IniSection Section = IniSections.Find(match: s => s.Name == SectionName);

            // An unknown section yields an empty string rather than null.
            if (Section != null)
            {

                string value = Section.IniEntries.Find(match: e => e.Name == EntryName).Value;

                if (value == null)
                    return "";

                return value.Trim();
            }

            else
                return "";

        }

        public Int32 GetEntryInt32(string SectionName, string EntryName)
        {
            // Unlike IniSection's lookups, conversion errors propagate to the caller. An empty
            // value makes Convert.ToInt32 throw.
            return Convert.ToInt32(GetEntry(SectionName, EntryName));
        }

        public double GetEntryDouble(string SectionName, string EntryName)
        {
            string entry = GetEntry(SectionName, EntryName);

            // Uses the same first-sample rule as IniSection, but with this reader's own separator
            // state.
            if (!FormatLoaded)
                LoadFormatFromSample(entry);

            return Convert.ToDouble(entry, NumericFormat);
        }

        private void ReadIniFile(string FilePath)
        {
            // lees het bestand
            StreamReader reader = new StreamReader(FilePath);

            // doorloop de regel

            IniSection CurrentIniSection = null;

            while (!reader.EndOfStream)
            {
                string line = reader.ReadLine();

                // A header must begin with '[' and end with ']'. Its inner text is trimmed and
                // upper-cased, so "[ mesh ]" becomes MESH.
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    CurrentIniSection = new IniSection();
                    CurrentIniSection.Name = line.Substring(1, line.Length - 2).Trim().ToUpper();
                    IniSections.Add(CurrentIniSection);
                }
                else if (CurrentIniSection != null)
                {
                    // Lines without exactly one '=' are skipped, such as blank lines or values
                    // that contain '='. The key is trimmed and upper-cased, but the value keeps
                    // its spaces until it is read.
                    string[] items = line.Split('=');
                    if (items.Length == 2)
                    {
                        IniEntry entry = new IniEntry();
                        entry.Name = items[0].Trim().ToUpper();
                        entry.Value = items[1];
                        CurrentIniSection.IniEntries.Add(entry);
                    }
                }
            }

            reader.Close();

            // The constructor is the only caller, so NumericFormat exists before any lookup can
            // run.
            FormatLoaded = false;
            NumericFormat = new NumberFormatInfo();
            NumericFormat.NumberDecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        private void LoadFormatFromSample(string sample)
        {
            if (sample.Contains("."))
            {
                NumericFormat.NumberDecimalSeparator = ".";
                FormatLoaded = true;
            }
            else if (sample.Contains(","))
            {
                NumericFormat.NumberDecimalSeparator = ",";
                FormatLoaded = true;
            }
        }

        /// <summary>
        /// Sections in file order. If a header repeats, Find returns the first section of that
        /// name.
        /// </summary>
        private List<IniSection> IniSections = new List<IniSection>();

        private bool FormatLoaded;
        private NumberFormatInfo NumericFormat;
    }
}
