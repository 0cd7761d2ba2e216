// Stand-in for System.Data.OleDb with the Access database engine (provider Microsoft.ACE.OLEDB.12.0),
// which can't be had here. Only the members 011_PFtoCF calls; the database is an SQLite file, and
// the SQL runs on it as given, through Microsoft.Data.Sqlite. SQLite has no password: the one in the
// connection string is not checked.
using System.Data.Common;
using System.IO;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        public string ConnectionString { get; set; }

        public void Close() { }

        // The file named by "Data source", with Windows separators read as this system's.
        internal SqliteConnection Open()
        {
            var parts = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            string path = Convert.ToString(parts["Data source"]).Replace('\\', Path.DirectorySeparatorChar);
            var cnn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadWrite }.ToString());
            cnn.Open();
            return cnn;
        }
    }

    public class OleDbDataAdapter
    {
        private readonly string sql;
        private readonly OleDbConnection connection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            sql = selectCommandText;
            connection = selectConnection;
        }

        // Adds a table of that name to the DataSet with the rows the query returns.
        public int Fill(DataSet dataSet, string srcTable)
        {
            using var cnn = connection.Open();
            using var cmd = cnn.CreateCommand();
            cmd.CommandText = sql;
            using var reader = cmd.ExecuteReader();
            var table = dataSet.Tables.Add(srcTable);
            for (int i = 0; i < reader.FieldCount; i++)
                table.Columns.Add(reader.GetName(i), typeof(object));
            var values = new object[reader.FieldCount];
            while (reader.Read())
            {
                reader.GetValues(values);
                table.Rows.Add(values);
            }
            return table.Rows.Count;
        }
    }
}
