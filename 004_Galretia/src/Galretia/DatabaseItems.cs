// 004's missing base of the library items (TDatabaseItem: ID, version, multilingual name, flags, the
// global version counter), its interface and name search, and the host's globals (language and culture,
// message data, error box).
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace GalreTia
{
	/// <summary>An item of a library (material, section).</summary>
	public interface IDatabaseItem
	{
		Guid ID { get; set; }
		int Version { get; set; }
		string DefaultName { get; set; }
		bool IsReadOnly { get; set; }
		bool IsVisible { get; set; }
	}

	/// <summary>Finds library items by name, in any language.</summary>
	public class TNameSearch
	{
		/// <summary>The items whose default name, or whose name in the culture, is name (case-insensitive).</summary>
		public static ArrayList Find(IEnumerable items, string name, string culture)
		{
			ArrayList result = new ArrayList();
			foreach (TDatabaseItem item in items)
				if (string.Equals(item.DefaultName, name, StringComparison.OrdinalIgnoreCase) || string.Equals(item.GetItemName(culture), name, StringComparison.OrdinalIgnoreCase))
					result.Add(item);
			return result;
		}
	}

	/// <summary>The base of library items: the bookkeeping that each kind of item stores in its own definition.</summary>
	public abstract class TDatabaseItem : IDatabaseItem
	{
		public class gn : __na21253d601aa31a4612b438b
		{
			public static readonly gn Instance = new gn();
			public gn() { FInstanceTypeHandle = typeof(TDatabaseItem).TypeHandle; }
		}

		/// <summary>Raised by one for every change to a gateway library (see GalreTia.Units.DatabaseItem).</summary>
		public static int FDatabaseVersionIndex;

		protected internal abstract Guid GetID();
		protected internal abstract void SetID([In] Guid value);
		protected internal abstract int GetVersion();
		protected internal abstract void SetVersion([In] int value);
		protected internal abstract string GetDefaultItemName();
		protected internal abstract void SetDefaultName([In] string Value);
		protected internal abstract string GetItemName(string culture);
		protected internal abstract void SetName(string culture, [In] string Value);
		protected internal abstract bool GetIsReadOnly();
		protected internal abstract void SetIsReadOnly([In] bool Value);
		protected internal abstract bool GetIsVisible();
		protected internal abstract void SetIsVisible([In] bool Value);
		public abstract bool EqualContent(object obj);
		public abstract object Clone();
		public abstract void ClearAliases();

		public Guid ID { get { return GetID(); } set { SetID(value); } }
		public int Version { get { return GetVersion(); } set { SetVersion(value); } }
		public string DefaultName { get { return GetDefaultItemName(); } set { SetDefaultName(value); } }
		public bool IsReadOnly { get { return GetIsReadOnly(); } set { SetIsReadOnly(value); } }
		public bool IsVisible { get { return GetIsVisible(); } set { SetIsVisible(value); } }

		/// <summary>
		/// What follows a name in lists: an editable item whose name is also a library (read-only) name
		/// of its kind gets " *", so the two can be told apart.
		/// </summary>
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static string GetPossibleNameAnnex(gn Self, string name, bool readOnly, Type itemType)
		{
			return !readOnly && LibraryNames.Contains(itemType.Name + "\n" + name) ? " *" : "";
		}

		/// <summary>The names of the read-only items of each kind that the host has loaded (kind, newline, name).</summary>
		public static readonly ArrayList LibraryNames = new ArrayList();
	}

	/// <summary>The host's language (1-10) and the culture of each language.</summary>
	public static class TGlobalVariables
	{
		public class es : __na21253d601aa31a4612b438b
		{
			public static readonly es qy = new es();
			public es() { FInstanceTypeHandle = typeof(TGlobalVariables).TypeHandle; }
		}

		public static int CurrentLanguage = 1;
		public static readonly string[] Cultures = { "en", "nl", "fr", "de" };

		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static int Language(es Self) { return CurrentLanguage; }

		/// <summary>The culture name of language (1-based); "" beyond the list, which means the default name.</summary>
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static string GetCulture(es Self, int language) { return language >= 1 && language <= Cultures.Length ? Cultures[language - 1] : ""; }
	}

	/// <summary>Passes objects through a window message's parameters: Post keeps one and gives its number, GetData takes it back.</summary>
	public static class TMessageWrapper
	{
		public class gc : __na21253d601aa31a4612b438b
		{
			public static readonly gc sh = new gc();
			public gc() { FInstanceTypeHandle = typeof(TMessageWrapper).TypeHandle; }
		}

		private static readonly System.Collections.Generic.Dictionary<int, object> FData = new System.Collections.Generic.Dictionary<int, object>();
		private static int FNext;

		public static int Post(object data)
		{
			lock (FData)
			{
				FData[++FNext] = data;
				return FNext;
			}
		}

		/// <summary>The object behind a number from Post; the number is used up and set to zero (0 gives null).</summary>
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static object GetData(gc Self, ref int handle)
		{
			object result;
			lock (FData)
			{
				FData.TryGetValue(handle, out result);
				FData.Remove(handle);
			}
			handle = 0;
			return result;
		}

		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static object GetData(gc Self, ref IntPtr handle)
		{
			int number = handle.ToInt32();
			object result = GetData(Self, ref number);
			handle = IntPtr.Zero;
			return result;
		}
	}
}

namespace GalreTia.Units.Dlg_ErrorBox
{
	/// <summary>Shows an error to the user.</summary>
	public static class ErrorBox
	{
		public static void Show(Exception E, string context)
		{
			Borland.Vcl.Units.Dialogs.ShowMessage((context == "" ? "" : context + "\n\r") + E.Message);
		}
	}
}
