using System;

namespace GalreTia.MVVM
{
	/// <summary>A localized enum text (the GalroRel attribute, under the name the view-models use).</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class LocalizedDescription : GalroRel.Tools.LocalizedDescription
	{
		public LocalizedDescription(string key, Type resourcesType) : base(key, resourcesType) { }
	}
}
