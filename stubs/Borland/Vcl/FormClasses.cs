// Stand-in for the Borland VCL for .NET pieces around forms that 005 calls: a form's class reference (its
// hidden-name metaclass and factory methods), the CreateNew constructor and its mode, the TIdentifier
// attribute, Application.HelpContext, and the unit members Controls.mrOk, Graphics.clWindow,
// Windows.MAX_PATH and Windows.GetTempPath, and the units named only to run their class constructors.
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Borland.Delphi
{
	/// <summary>Names the Delphi identifier of a member whose .NET name differs (a constructor's name).</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class TIdentifierAttribute : Attribute
	{
		public readonly string Identifier;
		public TIdentifierAttribute(string Identifier) { this.Identifier = Identifier; }
	}
}

namespace Borland.Vcl
{
	public partial class TCustomForm
	{
		/// <summary>How CreateNew makes a form (the parts name it TCreateMode).</summary>
		public enum __n0be0df517a220723ab663310 { cmNormal, cmDesign }
	}

	public partial class TForm
	{
		/// <summary>CreateNew: a form without its .nfm layout.</summary>
		public TForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.cmNormal)] TCustomForm.__n0be0df517a220723ab663310 CreateMode) : base(AOwner) { }

		/// <summary>Class reference of TForm, the base of each form's MetaClass: makes a form for an owner.</summary>
		public class __n5b1e0a34e8ae09a62a0eb5a3 : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static readonly __n5b1e0a34e8ae09a62a0eb5a3 __nb235c1e93c71e7796b98d39c = new __n5b1e0a34e8ae09a62a0eb5a3();
			public __n5b1e0a34e8ae09a62a0eb5a3() { FInstanceTypeHandle = typeof(TForm).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TForm(AOwner); }
			public virtual object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310)0)] TCustomForm.__n0be0df517a220723ab663310 state)
			{
				return new TForm(AOwner, Dummy, state);
			}
		}
	}

	public partial class TApplication
	{
		/// <summary>The help file; HelpContext opens its topics.</summary>
		public string HelpFile = "";

		/// <summary>Shows topic Context of the help file; false when there is no help file.</summary>
		public bool HelpContext(int Context)
		{
			if (!File.Exists(HelpFile))
				return false;
			Help.ShowHelp(null, HelpFile, HelpNavigator.TopicId, Context.ToString());
			return true;
		}
	}
}

namespace Borland.Vcl.Units
{
	public static partial class Controls
	{
		public const int mrNone = 0, mrOk = 1, mrCancel = 2;
	}

	public static partial class Graphics
	{
		public const TColor clWindow = TColor.clWindow;
	}

	public static partial class Windows
	{
		public const int MAX_PATH = 260;

		/// <summary>Puts the temporary folder in lpBuffer when it fits; gives its length.</summary>
		public static uint GetTempPath(uint nBufferLength, StringBuilder lpBuffer)
		{
			string Path = System.IO.Path.GetTempPath();
			if (Path.Length < nBufferLength)
				lpBuffer.Clear().Append(Path);
			return (uint)Path.Length;
		}
	}

	// Units the parts name only to run their class constructors.
	public static class Variants { }
	public static class ExtCtrls { }
	public static class ComCtrls { }
}
