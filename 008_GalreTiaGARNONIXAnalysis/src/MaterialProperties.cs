/*
 * Holds a material's fire-coating and structural flags, a list of property groups and a Guid back
 * to the owning material. Equals and the static hash compare the Guid and treat the groups as an
 * ordered list. The content and critical-content comparisons leave out both ID and MaterialID, and
 * they combine group hashes by summation so that group order does not matter. Each level delegates
 * to the same-named method on every MaterialPropertyGroup.
 */
using GalreTia.GARNONIX;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Math;
using System;
using System.Collections.Generic;


namespace GalreTia.GARNONIX.Analysis
{
	[Serializable, CheckEqualContent]
	public class MaterialProperties : ICloneable, IEquatable<MaterialProperties>, IEquatableContent<MaterialProperties>, IEquatableContent, IHasheable
	{
		#region Variables
		/// <summary>
		/// Never compared or hashed, in either the equality or the content methods.
		/// </summary>
		[IsNotContent, IsForDatabase]
		public int ID;

		// ... to be able to go back from the PropertyGroup to the Material if necessary ...
		[IsNotContent]
		public Guid MaterialID;
		public bool IsFireCoating;
		public bool IsStructural;


		/// <summary>
		/// Content hashes add the group hashes together, so the list [B, A] gives the same content
		/// hash as [A, B].
		/// </summary>
		[IgnoreOrderForContent]
		public List<MaterialPropertyGroup> PropertyGroups;
		#endregion
		#region Methods
		/// <summary>
		/// A new instance is structural and not a fire coating until the caller changes these
		/// flags.
		/// </summary>
		void Initialize()
		{
			IsFireCoating = false;
			IsStructural = true;
		}
		#endregion
		#region Constructors
		public MaterialProperties()
		{
			PropertyGroups = new List<MaterialPropertyGroup>();

			Initialize();
		}
		#endregion
		#region Clone
		public object Clone()
		{
			MaterialProperties temp = new MaterialProperties();

			temp.ID = this.ID;
			temp.MaterialID = this.MaterialID;
			temp.IsFireCoating = this.IsFireCoating;
			temp.IsStructural = this.IsStructural;
			// The group list is produced by InternalTools.CloneList rather than by assigning
			// this.PropertyGroups directly.
			temp.PropertyGroups = InternalTools.CloneList(this.PropertyGroups);

			return temp;
		}
		#endregion
		#region Equality
		public bool Equals(MaterialProperties other)
		{
			if ((object)other == null) { return false; }

			// Unlike the content comparisons, equality also requires the same MaterialID.
			if (this.MaterialID != other.MaterialID) { return false; }
			if (this.IsFireCoating != other.IsFireCoating) { return false; }
			if (this.IsStructural != other.IsStructural) { return false; }
			if (!InternalTools.AreEqual(this.PropertyGroups, other.PropertyGroups, true))
			{ return false; }

			return true;
		}
		public override bool Equals(object other)
		{
			if (!(other is MaterialProperties))
			{ return false; }

			return this.Equals((MaterialProperties)other);
		}
		#endregion
		#region Hash
		public int GetStaticHashCode()
		{
			unchecked
			{
				uint hash = 61;
				hash = hash * 65609 + (uint)ExternalTools.GetStaticHashCode(MaterialID, Hashfunction.CRC32);
				hash = hash * 65609 + (uint)ExternalTools.GetStaticHashCode(IsFireCoating, Hashfunction.CRC32);
				hash = hash * 65609 + (uint)ExternalTools.GetStaticHashCode(IsStructural, Hashfunction.CRC32);

				// This is an order-sensitive fold. With group hashes a then b, the part is
				// (47·66359 + a)·66359 + b, so swapping the groups changes the static hash. A null
				// list and an empty list both leave 47.
				uint hashPropertyGroups = 47;
				if (PropertyGroups != null)
					for (int i = 0; i < PropertyGroups.Count; i++)
					{
						hashPropertyGroups = hashPropertyGroups * 66359 + (uint)ExternalTools.GetStaticHashCode(PropertyGroups[i], Hashfunction.CRC32);
					}
				hash = hash * 65609 + hashPropertyGroups;
				return (int)hash;
			}
		}
		public override int GetHashCode()
		{
			return this.GetStaticHashCode();
		}
		public int GetContentHashCode()
		{
			unchecked
			{
				uint hash = 61;
				hash = hash * 65609 + (uint)ExternalTools.GetStaticHashCode(IsFireCoating, Hashfunction.CRC32);
				hash = hash * 65609 + (uint)ExternalTools.GetStaticHashCode(IsStructural, Hashfunction.CRC32);

				uint hashPropertyGroups = 47;
				if (PropertyGroups != null)
					for (int i = 0; i < PropertyGroups.Count; i++)
					{
						// Plain addition: groups a and b give 47 + a + b in either order, which
						// matches the unordered content comparison.
						hashPropertyGroups += (uint)PropertyGroups[i].GetContentHashCode();
					}
				hash = hash * 65609 + hashPropertyGroups;

				return (int)hash;
			}
		}

		public int GetCriticalContentHashCode()
		{
			unchecked
			{
				uint hash = 61;
				hash = hash * 65609 + (uint)ExternalTools.GetStaticHashCode(IsFireCoating, Hashfunction.CRC32);
				hash = hash * 65609 + (uint)ExternalTools.GetStaticHashCode(IsStructural, Hashfunction.CRC32);

				uint hashPropertyGroups = 47;
				if (PropertyGroups != null)
					for (int i = 0; i < PropertyGroups.Count; i++)
					{
						hashPropertyGroups += (uint)PropertyGroups[i].GetCriticalContentHashCode();
					}
				hash = hash * 65609 + hashPropertyGroups;

				return (int)hash;
			}
		}
		#endregion
		#region Content
		public bool HasEqualContent(object other)
		{
			// An exact type match goes to the typed overload. Any other non-null object falls back
			// to Equals(object), which is false for anything that is not a MaterialProperties.
			if (other == null) { return false; }
			if (other.GetType() == typeof(MaterialProperties))
			{ return this.HasEqualContent((MaterialProperties)other); }
			return this.Equals(other);
		}
		public bool HasEqualCriticalContent(object other)
		{
			if (other == null) { return false; }
			if (other.GetType() == typeof(MaterialProperties))
			{ return this.HasEqualCriticalContent((MaterialProperties)other); }
			return this.Equals(other);
		}

		public bool HasEqualContent(MaterialProperties other)
		{
			if ((object)other == null) { return false; }
			if (this.IsFireCoating != other.IsFireCoating) { return false; }
			if (this.IsStructural != other.IsStructural) { return false; }
			// MaterialID is not checked here, so property sets attached to different materials can
			// still have equal content.
			if (!InternalTools.AreEqualContent(this.PropertyGroups, other.PropertyGroups, false))
			{ return false; }
			return true;
		}

		public bool HasEqualCriticalContent(MaterialProperties other)
		{
			if ((object)other == null) { return false; }
			if (this.IsFireCoating != other.IsFireCoating) { return false; }
			if (this.IsStructural != other.IsStructural) { return false; }
			if (!InternalTools.AreEqualCriticalContent(this.PropertyGroups, other.PropertyGroups))
			{ return false; }
			return true;
		}
		#endregion
	}
}
