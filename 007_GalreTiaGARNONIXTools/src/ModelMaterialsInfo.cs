using System;
using System.Collections.Generic;
using GalreTia.GARNONIX.Analysis;

namespace GalreTia.GARNONIX.General
{
	/// <summary>The properties of the materials a model uses, where the section tools read densities.</summary>
	[Serializable]
	public partial class ModelMaterialsInfo
	{
		public List<MaterialProperties> Materials = new List<MaterialProperties>();

		/// <summary>
		/// The Density of the material: from the group of the first chosen standard the material
		/// has, else from its general group (snGeneral or NotSpecified). 0 when the material or
		/// the value is not there.
		/// </summary>
		public double GetDensity(Guid materialID, AnalysisStandards standards)
		{
			MaterialProperties material = Materials.Find(m => m != null && m.MaterialID == materialID);
			if (material == null) return 0.0;

			var order = new List<Standards>();
			if (standards != null) order.AddRange(standards.Selected);
			order.Add(Standards.snGeneral);
			order.Add(Standards.NotSpecified);
			foreach (Standards standard in order)
			{
				MaterialPropertyGroup group = material.PropertyGroups.Find(g => g.Standard == standard);
				PropertyValue density = group?.Values.Find(v => v.Key == MaterialPropertyGroup.KeyVal.Density);
				if (density != null) return density.Value;
			}
			return 0.0;
		}
	}
}
