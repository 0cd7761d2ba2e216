using System;

namespace LangUtils
{
	//------------------------------------------------------------------
	/// <summary>
	/// One record of the translation file: the component (or string number), the kind of text
	/// (Caption, Hint or Item) and its text in languages 1 to 10.
	/// </summary>
	public class TVertaling
	{
		public string NaamComponent = "";
		public string TypeVertaling = "";
		public string[] Vertalingen = new string[] { "", "", "", "", "", "", "", "", "", "" };
	}
}
