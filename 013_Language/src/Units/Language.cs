using System;

namespace Language.Units
{
	//------------------------------------------------------------------
	/// <summary>The Language unit: helpers of the Taalbox.</summary>
	public static class Language
	{
		/// <summary>True when Waarde lies in Min..Max, both ends included.</summary>
		public static bool IsInInterval(int Waarde, int Min, int Max)
		{
			return (Waarde >= Min) && (Waarde <= Max);
		}
	}
}
