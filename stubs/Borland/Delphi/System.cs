// Stand-in for the Borland.Delphi runtime (the Delphi RTL for .NET): the attributes, AnsiString, text files
// and the System unit's routines that the parts call. Written from the parts' calls.
using System;
using System.IO;
using System.Text;

namespace Borland.Delphi
{
	/// <summary>Names the Delphi unit a class was compiled from. A class split in two halves carries it twice.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TUnitNameAttribute : Attribute
	{
		public readonly string UnitName;
		public TUnitNameAttribute(string UnitName) { this.UnitName = UnitName; }
	}

	/// <summary>Class reference (metaclass): the class it stands for and its parent's reference.</summary>
	public class TClass
	{
		protected RuntimeTypeHandle FInstanceTypeHandle;
		protected TClass FClassParent;
		public Type InstanceType { get { return Type.GetTypeFromHandle(FInstanceTypeHandle); } }
	}

	/// <summary>The class reference of a class that is no component (TObject's metaclass, hidden name as the parts call it).</summary>
	public class __na21253d601aa31a4612b438b : TClass
	{
	}

	/// <summary>Names the Delphi type that a .NET type stands for.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TAliasTypeAttribute : Attribute
	{
		public readonly Type AliasType;
		public TAliasTypeAttribute(Type AliasType) { this.AliasType = AliasType; }
	}

	/// <summary>A 32-bit Windows BOOL: any value but 0 is true.</summary>
	public struct LongBool
	{
		private int FValue;
		public static implicit operator bool(LongBool Value) { return Value.FValue != 0; }
		public static implicit operator LongBool(bool Value) { return new LongBool { FValue = Value ? -1 : 0 }; }
	}

	/// <summary>Delphi's TObject methods for any .NET object.</summary>
	public static partial class TObjectHelper
	{
		public static void Free(this object Self) { (Self as IDisposable)?.Dispose(); }
	}

	/// <summary>A byte string in the system code page.</summary>
	public class AnsiString
	{
		public byte[] Data;
		public override string ToString() { return Data == null ? "" : Encoding.Default.GetString(Data); }
	}

	/// <summary>A text file variable: AssignFile names it, Reset opens it for reading.</summary>
	public class Text
	{
		public string FileName { get; internal set; }
		internal StreamReader Reader;
		public bool Eof()
		{
			if (Reader == null)
				throw new IOException("File not open: " + FileName);
			return Reader.EndOfStream;
		}
	}
}

namespace Borland.Delphi.Units
{
	/// <summary>The System unit.</summary>
	public static partial class System
	{
		public static void AssignFile(ref Text T, string FileName)
		{
			T = new Text { FileName = FileName };
		}

		public static void Reset(Text T)
		{
			T.Reader?.Dispose();
			T.Reader = new StreamReader(T.FileName, Encoding.Default);
		}

		public static void CloseFile(Text T)
		{
			if (T != null && T.Reader != null)
			{
				T.Reader.Dispose();
				T.Reader = null;
			}
		}

		/// <summary>Reads the next line of an open text file.</summary>
		public static string ReadLn(Text T)
		{
			if (T.Eof())
				return "";
			return T.Reader.ReadLine();
		}

		/// <summary>1-based position of Substr in S, 0 when absent.</summary>
		public static int Pos(string Substr, string S)
		{
			if (string.IsNullOrEmpty(Substr) || S == null)
				return 0;
			return S.IndexOf(Substr, StringComparison.Ordinal) + 1;
		}
	}
}
