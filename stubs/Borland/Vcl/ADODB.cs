// Stand-in for the Borland VCL for .NET ADO units (ADODB, DB) and the Access (Jet) engine behind them:
// TADOConnection, TADOQuery and the TDataSet/TField they give, over SQLite (Microsoft.Data.Sqlite). The
// engine's SQL dialect is turned into SQLite's: SELECT ... INTO, other databases named as
// [;database=path].Table, UPDATE ... INNER JOIN ... SET, INSERT ... SELECT by field names, and the ALTER
// TABLE forms. Foreign keys are enforced, on attached databases too, with their ON DELETE CASCADE, as
// the engine does; SQLite keeps a table's constraints as created, so adding or dropping one does nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Borland.Vcl
{
	public class TADOConnection : Component
	{
		private SqliteConnection FConnection;
		private readonly Dictionary<string, string> FAttached = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		public string ConnectionString = "";
		public bool LoginPrompt;

		public TADOConnection(Component AOwner) { TComponentHelper.Create(this, AOwner); }

		static TADOConnection() { SQLitePCL.Batteries_V2.Init(); }

		/// <summary>The database file of the connection string ("Data Source=...").</summary>
		private string FileName
		{
			get
			{
				Match M = Regex.Match(ConnectionString, @"Data Source\s*=\s*([^;]+)", RegexOptions.IgnoreCase);
				if (!M.Success) throw new InvalidOperationException("No data source in the connection string");
				return M.Groups[1].Value.Trim().Replace('\\', Path.DirectorySeparatorChar);
			}
		}

		public void Open()
		{
			if (FConnection != null) return;
			if (!File.Exists(FileName)) throw new FileNotFoundException("Database not found", FileName);
			FConnection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = FileName, Mode = SqliteOpenMode.ReadWrite, ForeignKeys = true }.ToString());
			FConnection.Open();
		}

		public void Close()
		{
			FConnection?.Dispose();
			FConnection = null;
			FAttached.Clear();
			SqliteConnection.ClearAllPools();
		}

		internal SqliteCommand Command(string Sql)
		{
			Open();
			SqliteCommand C = FConnection.CreateCommand();
			C.CommandText = Translate(Sql);
			return C;
		}

		/// <summary>Runs a statement that returns no rows; the number of rows it changed.</summary>
		public int Execute(string Sql)
		{
			string S = Translate(Sql);
			if (S == "") return 0;
			using (SqliteCommand C = FConnection.CreateCommand())
			{
				C.CommandText = S;
				return C.ExecuteNonQuery();
			}
		}

		/// <summary>The column names of a table.</summary>
		public void GetFieldNames(string TableName, TStrings List)
		{
			List.Clear();
			using (SqliteCommand C = Command("SELECT name FROM pragma_table_info(@t)"))
			{
				C.Parameters.AddWithValue("@t", TableName);
				using (SqliteDataReader R = C.ExecuteReader())
					while (R.Read()) List.Add(R.GetString(0));
			}
		}

		/// <summary>The schema name under which another database file is attached.</summary>
		private string Attach(string Path)
		{
			string File = Path.Trim().Replace('\\', System.IO.Path.DirectorySeparatorChar);
			if (FAttached.TryGetValue(File, out string Name)) return Name;
			Name = "db" + (FAttached.Count + 1);
			using (SqliteCommand C = FConnection.CreateCommand())
			{
				C.CommandText = "ATTACH DATABASE @f AS " + Name;
				C.Parameters.AddWithValue("@f", File);
				C.ExecuteNonQuery();
			}
			FAttached[File] = Name;
			return Name;
		}

		private const RegexOptions Opt = RegexOptions.IgnoreCase | RegexOptions.Singleline;

		/// <summary>The statement in SQLite's dialect; "" for a statement that has nothing to do here.</summary>
		internal string Translate(string Sql)
		{
			Open();
			string S = Regex.Replace(Sql, @"\s+", " ").Trim().TrimEnd(';').Trim();
			S = Regex.Replace(S, @"\[;database=([^\]]+)\]\.", M => Attach(M.Groups[1].Value) + ".", Opt);
			if (Regex.IsMatch(S, @"^ALTER TABLE \S+ (ADD|DROP) CONSTRAINT ", Opt) || Regex.IsMatch(S, @"^ALTER TABLE \S+ ALTER COLUMN ", Opt))
				return "";
			S = Regex.Replace(S, @"^ALTER TABLE (\S+) DROP (?!COLUMN )(\S+)$", "ALTER TABLE $1 DROP COLUMN $2", Opt);
			S = Regex.Replace(S, @"^SELECT (.+?) INTO (\S+) FROM (.+)$", "CREATE TABLE $2 AS SELECT $1 FROM $3", Opt);
			S = Regex.Replace(S, @"^UPDATE (\S+) INNER JOIN (\S+) ON (.+?) SET (?:\S+\.)?(\S+) = (.+)$", "UPDATE $1 SET $4 = $5 FROM $2 WHERE $3", Opt);
			S = Regex.Replace(S, @"^INSERT INTO (\S+) SELECT (.+) FROM (\S+)$", "INSERT INTO $1 ($2) SELECT $2 FROM $3", Opt);
			return S;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) Close();
			base.Dispose(disposing);
		}
	}

	/// <summary>A field of the current record.</summary>
	public class TField
	{
		private readonly object FValue;
		internal TField(object Value) { FValue = Value; }
		public bool IsNull { get { return FValue == null || FValue is DBNull; } }
		public int AsInteger { get { return IsNull ? 0 : Convert.ToInt32(FValue); } }
	}

	/// <summary>The rows of a query, read into memory, with a current record.</summary>
	public class TDataSet : Component
	{
		private readonly List<string> FNames = new List<string>();
		private readonly List<object[]> FRows = new List<object[]>();
		private int FRecNo;

		public TDataSet(Component AOwner) { TComponentHelper.Create(this, AOwner); }

		internal void Load(DbDataReader Reader)
		{
			FNames.Clear(); FRows.Clear(); FRecNo = 0;
			for (int I = 0; I < Reader.FieldCount; I++) FNames.Add(Reader.GetName(I));
			while (Reader.Read())
			{
				object[] Row = new object[Reader.FieldCount];
				Reader.GetValues(Row);
				FRows.Add(Row);
			}
		}

		public int RecordCount { get { return FRows.Count; } }
		public bool Eof { get { return FRecNo >= FRows.Count; } }
		public void First() { FRecNo = 0; }
		public void Next() { if (FRecNo < FRows.Count) FRecNo++; }

		/// <summary>The field of the current record, or null when the data set has no such field.</summary>
		public TField FindField(string FieldName)
		{
			int I = FNames.FindIndex(N => string.Equals(N, FieldName, StringComparison.OrdinalIgnoreCase));
			if (I == -1) return null;
			return new TField(Eof ? null : FRows[FRecNo][I]);
		}

	}

	/// <summary>An SQL statement on a connection: ExecSQL runs it, Open reads its rows.</summary>
	public class TADOQuery : TDataSet
	{
		public TADOConnection Connection;
		public readonly TStringList SQL = new TStringList();
		/// <summary>Whether :name in the statement is taken as a parameter; the statements here take none, so it only records the choice.</summary>
		public bool ParamCheck = true;

		public TADOQuery(Component AOwner) : base(AOwner) { }

		private string Text { get { return string.Join("\n", Enumerable.Range(0, SQL.Count).Select(SQL.get_Strings)); } }

		public int ExecSQL() { return Connection.Execute(Text); }

		public void Open()
		{
			using (SqliteCommand C = Connection.Command(Text))
			using (SqliteDataReader R = C.ExecuteReader())
				Load(R);
		}
	}
}
