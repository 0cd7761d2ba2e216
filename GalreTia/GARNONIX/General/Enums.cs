namespace GalreTia.GARNONIX.General
{
	/// <summary>The kind of a physical quantity (axis of a curve, parameter of a section).</summary>
	public enum Quantity
	{
		Scalar = 0,
		Length = 1,
		Angle = 2,
	}

	/// <summary>
	/// Design standards. The analysis data names the unset value NotSpecified; the material model
	/// (004) uses the sn-prefixed names.
	/// </summary>
	public enum Standards
	{
		NotSpecified = 0,
		snGeneral = 1,
		snEN_1992_1_1_2005 = 10,
		snEN_1992_1_1_2011 = 11,
		snEN_1992_1_1_2011_NA_20130725 = 12,
		snEN_1993_1_1_2005_NA_20110107 = 20,
		snEN_1993_1_1_2005_NA_20140401 = 21,
		snEN_1993_1_1_2007 = 22,
		snEN_1993_1_5_2007 = 23,
		snNBN_1996_1_1_2004 = 30,
		snAPP1_2013 = 40,
		snAPP3_2013 = 41,
	}

	/// <summary>
	/// State of a database record. The parts name the same states differently: a listed record
	/// (Visible, Normal, Original, Item, Release, dsAvailable), a record kept but not listed
	/// (Hidden, Deprecated), a deleted one (Deleted, Removed, Obsolete, dsReadyToDelete), and one
	/// the database does not hold (NonAvailable).
	/// </summary>
	public enum DatabaseStatus
	{
		Visible = 0,
		Normal = Visible,
		Original = Visible,
		Item = Visible,
		Release = Visible,
		dsAvailable = Visible,
		Hidden = 1,
		Deprecated = Hidden,
		Deleted = 2,
		Removed = Deleted,
		Obsolete = Deleted,
		dsReadyToDelete = Deleted,
		NonAvailable = 3,
	}

	public enum BoundaryConditionType
	{
		PointDisplacement = 0,
	}

	public enum ReleaseMode
	{
		None = 0,
	}

	/// <summary>Settlement model of a soil profile.</summary>
	public enum ProfileType
	{
		Terzaghi = 0,
	}
}
