// 004's missing pieces of the section-library update: the database connection of a section library
// file (TDataBaseConnection, over the ADO components), the progress dialog (TEvolutionForm), the form
// that hosts an XML document (TDlgXml), and TSectionDB's class reference.
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace Galretia
{
	/// <summary>A section library database: runs action queries and selects, and reads its tables' columns.</summary>
	public class TDataBaseConnection
	{
		public readonly TADOConnection ADOConnection;
		public readonly TADOQuery ADOQuery;

		public TDataBaseConnection(string path)
		{
			ADOConnection = new TADOConnection(null) { LoginPrompt = false, ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path };
			ADOConnection.Open();
			ADOQuery = new TADOQuery(null) { Connection = ADOConnection };
		}

		public void RunChangeQuery(string query)
		{
			ADOQuery.SQL.Clear();
			ADOQuery.SQL.Add(query);
			ADOQuery.ExecSQL();
		}

		public void RunChangeQuery(TStringList query)
		{
			ADOQuery.SQL.Clear();
			for (int i = 0; i < query.Count; i++) ADOQuery.SQL.Add(query.get_Strings(i));
			ADOQuery.ExecSQL();
		}

		/// <summary>The rows of a select, in a data set of their own.</summary>
		public TDataSet RunSearchQuery(TStringList query)
		{
			TADOQuery result = new TADOQuery(null) { Connection = ADOConnection };
			for (int i = 0; i < query.Count; i++) result.SQL.Add(query.get_Strings(i));
			result.Open();
			return result;
		}

		public bool FieldExists(string field, string table)
		{
			TStringList names = new TStringList();
			ADOConnection.GetFieldNames(table, names);
			for (int i = 0; i < names.Count; i++)
				if (string.Equals(names.get_Strings(i), field, StringComparison.OrdinalIgnoreCase)) return true;
			return false;
		}

		/// <summary>The columns that both tables have, in the first table's order.</summary>
		public TStrings GetCommonFieldNames(string table1, string table2)
		{
			TStringList result = new TStringList();
			TStringList names = new TStringList();
			ADOConnection.GetFieldNames(table1, names);
			for (int i = 0; i < names.Count; i++)
				if (FieldExists(names.get_Strings(i), table2)) result.Add(names.get_Strings(i));
			return result;
		}

		public void CloseConnection() { ADOConnection.Close(); }

		public void Free() { ADOConnection.Dispose(); }
	}

	/// <summary>The progress dialog of a long task: a title, a comment and a bar from 0 to 100.</summary>
	public class TEvolutionForm : TForm
	{
		public TLabel Label1;
		public TPanel Panel1;
		public TPanel Panel2;

		public TEvolutionForm(Component AOwner) : base(AOwner) { }

		public void Initialisation() { SetTitle(""); SetComment(""); SetEvolution1(0); }
		public void SetTitle(string title) { Caption = title; }
		public void SetComment(string comment) { Label1.Caption = comment; }

		/// <summary>Fills the bar to percent (0-100) of its frame.</summary>
		public void SetEvolution1(long percent)
		{
			Panel2.Width = (int)(Math.Max(0, Math.Min(100, percent)) * Panel1.ClientWidth / 100);
			Panel2.Caption = percent + " %";
			System.Windows.Forms.Application.DoEvents();
		}

		public void Show() { FControl.Show(); }
		public void Hide() { FControl.Hide(); }
		public void Free() { Dispose(); }
	}

	/// <summary>A form that holds the XML document that library files are read through.</summary>
	public class TDlgXml : TForm
	{
		public TXMLDocument XMLDocument1;
		public TDlgXml(Component AOwner) : base(AOwner) { }
		public void Free() { Dispose(); }
	}
}

namespace GalreTia
{
	public partial class TSectionDB
	{
		/// <summary>The class reference of TSectionDB.</summary>
		public class dj : __na21253d601aa31a4612b438b
		{
			public static readonly dj Instance = new dj();
			public dj() { FInstanceTypeHandle = typeof(TSectionDB).TypeHandle; }
		}
	}
}
