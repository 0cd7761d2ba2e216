using System;

namespace GalreTia.GARNONIX.Tools
{
	/// <summary>A section or section part asked for something it does not have.</summary>
	[Serializable]
	public class InvalidSectionException : Exception
	{
		public InvalidSectionException(string message) : base(message) { }
	}
}
