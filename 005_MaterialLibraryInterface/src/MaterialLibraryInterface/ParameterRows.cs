// The editors of the advanced parameter dialogs (steel, concrete, timber), whose bodies the files leave out:
// one row a value of the material's property group for the chosen design code, a label with the key and an
// edit; an edit holding a number stores it in the material at once, else it turns red.
using System.Globalization;
using Borland.Vcl;
using Galretia;
using Galretia.Units;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.General;

namespace MaterialLibraryInterface
{
	internal static class TParameterRows
	{
		/// <summary>
		/// Shows the values of the material's group for code number norm with annex NAD (the general group
		/// when the material has none for that code) in Box, and names the code in Title.
		/// </summary>
		public static void Fill(TForm Owner, TScrollBox Box, TLabel Title, TMaterial Material, int norm, int NAD)
		{
			Standards S = Galretia.NormInformation.GetStandard(norm, NAD, Material.MaterialType);
			MaterialPropertyGroup Group = null;
			foreach (MaterialPropertyGroup G in Material.MaterialItem.Properties.PropertyGroups)
				if (G.Standard == S || (Group == null && G.Standard == Standards.snGeneral))
					Group = G;
			Title.Caption = Group == null ? "" : Group.Standard.ToString();
			if (Group == null)
				return;
			int Row = 0;
			foreach (PropertyValue V in Group.Values.ToArray())
			{
				string Key = V.Key;
				Standards Standard = Group.Standard;
				object Value = Material.GetValue(Standard, Key, false, false);
				if (!(Value is double) && !(Value is int))
					continue;
				new TLabel(Owner) { Parent = Box, Left = 8, Top = 8 + 26 * Row, Caption = Key };
				TEdit Edit = new TEdit(Owner) { Parent = Box, Left = 220, Top = 5 + 26 * Row, Width = 130, Text = System.Convert.ToString(Value, CultureInfo.CurrentCulture) };
				Edit.OnChange += Sender =>
				{
					bool Valid = GeneralTools.IsDouble(Edit.Text, true) && (Value is double || GeneralTools.StringToFloat(Edit.Text) % 1 == 0);
					if (Valid)
						Material.SetValue(Value is int ? (object)(int)GeneralTools.StringToFloat(Edit.Text) : GeneralTools.StringToFloat(Edit.Text), Standard, Key);
					Edit.Color = Valid ? TColor.clWindow : TColor.clRed;
				};
				Row++;
			}
		}
	}
}
