// Stand-in for the Jet OLE DB provider, which exists only on Windows (Mono's OleDb classes are not
// implemented). It holds the System.Data.OleDb members that Program calls and hands the work to
// SQLite through Mono.Data.Sqlite. Built into the program off Windows only; SQLite has no database
// password, so the password is taken and not checked.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    class OleDbConnection
    {
        internal SqliteConnection connection;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
            jet.ConnectionString = connectionString;
            SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
            sqlite.DataSource = jet["Data Source"].ToString().Replace('\\', '/');
            // A missing file fails at Open, as with Jet.
            sqlite.FailIfMissing = true;
            connection = new SqliteConnection(sqlite.ToString());
        }

        public void Open()
        {
            connection.Open();
        }

        public void Close()
        {
            connection.Close();
        }
    }

    class OleDbCommand : IDisposable
    {
        internal SqliteCommand command;

        public OleDbCommand(string query, OleDbConnection connection)
        {
            command = new SqliteCommand(query, connection.connection);
        }

        public void Dispose()
        {
            command.Dispose();
        }
    }

    class OleDbDataAdapter : IDisposable
    {
        private SqliteDataAdapter adapter;

        public OleDbDataAdapter(OleDbCommand command)
        {
            adapter = new SqliteDataAdapter(command.command);
        }

        public int Fill(DataSet dataSet)
        {
            return adapter.Fill(dataSet);
        }

        public void Dispose()
        {
            adapter.Dispose();
        }
    }
}
