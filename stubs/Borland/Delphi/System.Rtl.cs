// Stand-in for the Borland.Delphi runtime, second part: the TObject class methods (TObjectHelper), the
// TMethod attribute and the System unit's routines under the hidden names that the parts call.
using System;
using System.Linq;
using System.Reflection;

namespace Borland.Delphi
{
	public enum MethodKind { mkProcedure, mkFunction, mkConstructor, mkDestructor, mkClassProcedure, mkClassFunction }
	public enum TMethodFlag : uint { obeyGuiMockup = 4 }

	/// <summary>Marks a "class" method: its first parameter is the class reference (Self).</summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed class TMethodAttribute : Attribute
	{
		public readonly uint Flags;
		public TMethodAttribute(uint Flags) { this.Flags = Flags; }
		public TMethodAttribute(TMethodFlag Flag) { Flags = (uint)Flag; }
		public TMethodAttribute(MethodKind Kind) { Flags = (uint)Kind; }
	}

	/// <summary>A class reference made for any .NET type.</summary>
	internal sealed class TTypeClass : __na21253d601aa31a4612b438b
	{
		public TTypeClass(Type T) { FInstanceTypeHandle = T.TypeHandle; if (T.BaseType != null) FClassParent = new TTypeClass(T.BaseType, false); }
		private TTypeClass(Type T, bool Deep) { FInstanceTypeHandle = T.TypeHandle; }
	}

	public static partial class TObjectHelper
	{
		/// <summary>The class reference of an object: the metaclass its class (or the nearest parent) declares, else one made for its type.</summary>
		public static __na21253d601aa31a4612b438b ClassType(object Self)
		{
			return Units.System.__nef0726f7190bd53527b35cfc(Self) as __na21253d601aa31a4612b438b ?? new TTypeClass(Self.GetType());
		}
		private static Type TypeOf(TClass Self) { return Self.InstanceType; }
		public static string ClassName(TClass Self) { return TypeOf(Self).Name; }
		public static bool ClassNameIs(TClass Self, string Name) { return string.Equals(ClassName(Self), Name, StringComparison.OrdinalIgnoreCase); }
		public static __na21253d601aa31a4612b438b ClassParent(TClass Self)
		{
			Type Parent = TypeOf(Self).BaseType;
			return Parent == null ? null : new TTypeClass(Parent);
		}
		public static Type ClassInfo(TClass Self) { return TypeOf(Self); }
		public static bool InheritsFrom(TClass Self, TClass AClass) { return AClass != null && AClass.InstanceType.IsAssignableFrom(TypeOf(Self)); }
		public static MemberInfo MethodAddress(TClass Self, string AName)
		{
			return TypeOf(Self).GetMethod(AName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase);
		}
		public static string MethodName(TClass Self, MemberInfo ACode) { return ACode?.Name ?? ""; }
		public static object FieldAddress(object Self, string AName)
		{
			return Self.GetType().GetField(AName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(Self);
		}
		/// <summary>Calls the message method of Self (or a parent) whose MessageMethod number is the message's Msg.</summary>
		public static void Dispatch(object Self, ref object Message)
		{
			if (Message is Vcl.TMessage M) Vcl.TMessageDispatcher.Dispatch(Self, M);
		}
	}
}

namespace Borland.Delphi.Units
{
	public static partial class System
	{
		/// <summary>The exception being handled (ExceptObject); set on entry to a handler and cleared after it.</summary>
		public static Exception __n27183e02080b4dd4d85181a9;

		/// <summary>String comparison: 0 when equal, negative or positive by ordinal order; null counts as empty.</summary>
		public static int __n5c13c701d68c16d38d30a747(string Left, string Right)
		{
			return string.CompareOrdinal(Left ?? "", Right ?? "");
		}

		/// <summary>The class reference of an object: the first metaclass (a nested TClass type) found on its class or a parent, as its singleton.</summary>
		public static object __nef0726f7190bd53527b35cfc(object Instance)
		{
			if (Instance == null) return null;
			for (Type T = Instance.GetType(); T != null; T = T.BaseType)
				foreach (Type Nested in T.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
					if (typeof(TClass).IsAssignableFrom(Nested) && !Nested.IsAbstract)
					{
						FieldInfo Single = Nested.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).FirstOrDefault(F => F.FieldType == Nested);
						return Single != null ? Single.GetValue(null) : Activator.CreateInstance(Nested, true);
					}
			return null;
		}
	}
}

namespace Borland.Delphi.Units
{
	public static partial class System
	{
		public static double Sqrt(double X) { return Math.Sqrt(X); }
		public static double ArcTan(double X) { return Math.Atan(X); }
	}
}
