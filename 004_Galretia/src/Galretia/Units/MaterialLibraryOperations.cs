/*
 * Picks a material name not yet used in a list. It strips a trailing "(n)" counter from the
 * requested name and counts upward until no entry matches. The TAdvList overload does the work,
 * and the array overload copies the array into a new TAdvList and delegates. The static
 * constructor forces the static initializers of the listed units to run.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using GalreTia.Units;
using SysUtils = Borland.Vcl.Units.SysUtils;
using Registry = Borland.Vcl.Units.Registry;
using XmlIntf = Borland.Vcl.Units.XmlIntf;

namespace Galretia.Units
{
    public sealed class MaterialLibraryOperations
    {
        static MaterialLibraryOperations()
        {
            RuntimeHelpers.RunClassConstructor(typeof(MaterialLibraryOperations).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(AdvList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Material).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDoc).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XMLForm).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GeneralTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DefinitionType).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
        }

        /// <summary>
        /// Returns name, or name with "(k)" appended for the first free k, and sets existingName to
        /// whether the last name tried was taken. Example: with "Steel" and "Steel(1)" listed, both
        /// are found taken and "Steel(2)" is returned with existingName false. The loop stops once
        /// a taken name pushes the counter past 100; existingName then stays true and the name
        /// comes back without a counter.
        /// </summary>
        public static string GetNextName(string name, TAdvList materialList, ref bool existingName)
        {
            int n; string result;

            int number1 = 0;

            TMaterial Material;

            if (name.EndsWith(")") && name.Contains("("))
            {
                // Splitting on '(' and rejoining all parts but the last keeps inner parentheses:
                // "A(b)(3)" gives the base "A(b)" and the counter 3.
                string[] namenpart = name.Split('(');

                if ((namenpart != null ? namenpart.Length : 0) > 0)
                {
                    string textnumber = namenpart[(namenpart != null ? namenpart.Length : 0) - 1];

                    if (textnumber.EndsWith(")"))
                    {
                        textnumber = textnumber.TrimStart('(').TrimEnd(')');

                        try
                        {
                            // name is only rewritten after StrToInt succeeds, so "Steel(x)" keeps
                            // its whole text with counter 0. "Steel(0)" loses its suffix and
                            // starts from plain "Steel".
                            number1 = SysUtils.StrToInt(textnumber);
                            name = "";

                            for (n = 0; n < ((namenpart != null ? namenpart.Length : 0) - 1); n++)
                            {
                                if (n > 0)
                                    name += "(";
                                name += namenpart[n];
                            }
                        }
                        catch (Exception e)
                        {
                            Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = e;
                            number1 = 0;
                            Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
                        }
                    }
                }
            }

            do
            {
                existingName = false;

                for (n = 0; n < materialList.Count && !existingName; n++)
                {
                    Material = (TMaterial)materialList[n];

                    if (number1 == 0)
                    {
                        // An entry matches when __n5c13c701d68c16d38d30a747 returns 0. With
                        // counter 0 the bare name is checked; otherwise the name with "(counter)"
                        // appended is checked.
                        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Material.Name, name) == 0)
                            existingName = true;
                    }
                    else
                    {
                        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Material.Name, name + "(" + SysUtils.IntToStr(number1) + ")") == 0)
                            existingName = true;
                    }
                }

                if (existingName)
                    number1++;
                else
                {
                    if (number1 > 0)
                        name += "(" + SysUtils.IntToStr(number1) + ")";
                }
            }
            while (existingName && number1 <= 100);

            result = name;

            return result;
        }

        /// <summary>
        /// The array is cloned, copying its references, before being wrapped in a list. A null
        /// array gives an empty list.
        /// </summary>
        public static string GetNextName(string name, TMaterial[] materialList, ref bool existingName)
        {
            if (materialList != null)
                materialList = (TMaterial[])materialList.Clone();

            TAdvList materialAdvList = new TAdvList();

            for (int n = 0; n < (materialList != null ? materialList.Length : 0); n++)
            {
                materialAdvList.Add(materialList[n]);
            }

            string result = GetNextName(name, materialAdvList, ref existingName);

            return result;
        }
    }
}
