// Stand-in for the Access OLE DB engine, which does not run on this machine. The connection
// string's Data Source is opened as an SQLite file and the work is handed on to Mono.Data.Sqlite;
// only the members that the forms call are here.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        public OleDbConnection(string connectionString)
        {
            var csb = new DbConnectionStringBuilder { ConnectionString = connectionString };
            Connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = csb["Data Source"].ToString() }.ToString());
        }

        internal SqliteConnection Connection { get; }
    }

    public class OleDbDataAdapter
    {
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            Adapter = new SqliteDataAdapter(selectCommandText, selectConnection.Connection);
        }

        internal SqliteDataAdapter Adapter { get; }

        public int Fill(DataTable dataTable) => Adapter.Fill(dataTable);

        public int Update(DataTable dataTable) => Adapter.Update(dataTable);
    }

    public class OleDbCommandBuilder
    {
        // The SQLite builder, once made, gives the adapter the commands that Update needs.
        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            new SqliteCommandBuilder(adapter.Adapter);
        }
    }
}
