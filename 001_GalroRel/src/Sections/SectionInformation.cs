/*
 * Marks fields with a section ID, dimension and outline counts, and a name.
 */
using System;

namespace GalroRel.Sections
{
  [global::System.AttributeUsage(global::System.AttributeTargets.Field)]
	public class SectionInformation : global::System.Attribute
	{
		public int ID;
		public int Dimensions;
		public int Outlines;
    public string Name = "Section";
	}
}
