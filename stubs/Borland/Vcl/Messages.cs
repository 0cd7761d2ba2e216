// Stand-in for the Borland VCL for .NET Messages unit and the message plumbing of the Controls unit: window
// messages as classes, the attributes that mark handlers and interop types, and the dispatch of a message to
// the control's handler of that number, as Delphi's message methods work.
using System;
using System.Reflection;

namespace Borland.Vcl
{
	/// <summary>Marks a method as the handler of one message number.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class MessageMethodAttribute : Attribute
	{
		public readonly int Msg;
		public MessageMethodAttribute(int Msg) { this.Msg = Msg; }
	}

	/// <summary>Marks an IntPtr as a Windows handle.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class THandleAttribute : Attribute { }

	/// <summary>Marks an int as an HRESULT.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class HRESULTAttribute : Attribute { }

	/// <summary>Marks a string as a caption.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class TCaptionAttribute : Attribute { }

	public static class THandleHelper
	{
		public static IntPtr op_Implicit(int Value) { return new IntPtr(Value); }
	}

	public class TMessage
	{
		public int Msg;
		public int WParam;
		public IntPtr LParam;
		public IntPtr Result;
	}

	/// <summary>A mouse position message: X in the low and Y in the high word of LParam.</summary>
	public class TWMPosition : TMessage
	{
		public short XPos { get { return (short)(LParam.ToInt64() & 0xFFFF); } }
		public short YPos { get { return (short)((LParam.ToInt64() >> 16) & 0xFFFF); } }
	}

	/// <summary>A mouse message: the key state is WParam.</summary>
	public class TWMMouse : TWMPosition
	{
		public int Keys { get { return WParam; } }
	}

	public struct tagDRAWITEMSTRUCT
	{
		public uint CtlType, CtlID, itemID, itemAction, itemState;
		public IntPtr hwndItem, hDC;
		public TRect rcItem;
		public IntPtr itemData;
	}

	public struct tagMEASUREITEMSTRUCT
	{
		public uint CtlType, CtlID, itemID, itemWidth, itemHeight;
		public IntPtr itemData;
	}

	public class TWMDrawItem : TMessage
	{
		public tagDRAWITEMSTRUCT DrawItemStruct;
	}

	public class TWMMeasureItem : TMessage
	{
		public tagMEASUREITEMSTRUCT MeasureItemStruct;
	}

	/// <summary>The window creation parameters a control fills before its window is made.</summary>
	public struct TCreateParams
	{
		public string Caption;
		public uint Style, ExStyle;
		public int X, Y, Width, Height;
	}

	internal static class TMessageDispatcher
	{
		/// <summary>Calls the most derived handler of Message.Msg on Control, as a message of the handler's own type.</summary>
		public static bool Dispatch(object Control, TMessage Message)
		{
			for (Type T = Control.GetType(); T != null; T = T.BaseType)
				foreach (MethodInfo M in T.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					MessageMethodAttribute A = M.GetCustomAttribute<MessageMethodAttribute>();
					if (A == null || A.Msg != Message.Msg)
						continue;
					Type P = M.GetParameters()[0].ParameterType.GetElementType();
					TMessage Arg = Message;
					if (!P.IsInstanceOfType(Message))
					{
						Arg = (TMessage)Activator.CreateInstance(P);
						Arg.Msg = Message.Msg; Arg.WParam = Message.WParam; Arg.LParam = Message.LParam;
					}
					object[] Args = { Arg };
					M.Invoke(Control, Args);
					Message.Result = ((TMessage)Args[0]).Result;
					return true;
				}
			return false;
		}
	}
}
