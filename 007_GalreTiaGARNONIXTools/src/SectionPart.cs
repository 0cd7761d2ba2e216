using System;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;

namespace GalreTia.GARNONIX.Tools
{
	/// <summary>
	/// Represents a section part that contains a <see cref="Polygon2D"/>
	/// and a material Id (applied only for solid parts).
	/// </summary>
	internal class SectionPart : ICloneable
	{
		private Boolean _isOpening;
		private Guid _materialID;
		private Polygon2D _polygon;

		/// <summary>
		/// The constructor is private so that the factories decide the pairing: openings always
		/// carry Guid.Empty.
		/// </summary>
		private SectionPart(Boolean isOpening, Guid materialID, Polygon2D polygon)
		{
			_isOpening = isOpening;
			_materialID = materialID;
			_polygon = polygon;
		}

		#region Public properties

		/// <summary>
		/// True if the section part is an opening.
		/// </summary>
		internal Boolean IsOpening
		{
			get { return _isOpening; }
		}

		/// <summary>
		/// Gets the material Id of the section part.
		/// </summary>
		internal Guid MaterialID
		{
			get
			{
				// Callers must check IsOpening before reading the material, because openings throw
				// here.
				if (_isOpening)
				{
					throw new InvalidSectionException("Unable to retrieve the material Id because this section part is an opening.");
				}
				return _materialID;
			}
		}

		/// <summary>
		/// Gets the <see cref="Polygon2D"/> of the section part.
		/// </summary>
		internal Polygon2D Polygon
		{
			get { return _polygon; }
		}

		#endregion

		/// <summary>
		/// Creates a section part (not an opening).
		/// </summary>
		internal static SectionPart CreateOutlinePart(Guid materialID, Polygon2D polygon)
		{
			return new SectionPart(false, materialID, polygon);
		}

		/// <summary>
		/// Creates an opening section part.
		/// </summary>
		internal static SectionPart CreateOpeningPart(Polygon2D polygon)
		{
			// An opening has no material of its own. Its density comes from the solid that
			// contains it.
			return new SectionPart(true, Guid.Empty, polygon);
		}

		/// <see cref="ICloneable.Clone"/>
		public object Clone()
		{
			// The polygon goes through its own Clone, while the flag and material Id are copied by
			// value.
			return new SectionPart(_isOpening, _materialID, _polygon.Clone() as Polygon2D);
		}

		/// <summary>
		/// Concatenate the material ID and the amount of vertices of the section part.
		/// </summary>
		public override string ToString()
		{
			if (!_isOpening)
			{
				return String.Format("MaterialID = {0} - Vertices = {1}", _materialID, _polygon.VerticesCount);
			}
			return String.Format("Is an opening - Vertices = {0}", _polygon.VerticesCount);
		}
	}
}
