// Stand-in for System.Data.SqlClient (SQL Server can't be had here): the members that WebForm2 calls,
// handing the work on to SQLite through Mono.Data.Sqlite. The Initial Catalog is the file App_Data/<catalog>.db
// under the application, created from App_Data/<catalog>.sql when it is missing.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnection : IDisposable
    {
        internal SqliteConnection sqlite;
        // its commands and readers: SQLite keeps the file open until they are closed, SQL Server closes them with the connection
        internal List<IDisposable> open = new List<IDisposable>();
        string schema;

        public SqlConnection(string connectionString)
        {
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data",
                Regex.Match(connectionString, "Initial Catalog=([^;]*)").Groups[1].Value);
            if (!File.Exists(data + ".db"))
                schema = File.ReadAllText(data + ".sql");
            sqlite = new SqliteConnection("Data Source=" + data + ".db");
        }

        public void Open()
        {
            sqlite.Open();
            if (schema != null)
                new SqliteCommand(schema, sqlite).ExecuteNonQuery();
            schema = null;
        }

        public void Close()
        {
            foreach (IDisposable item in open)
                item.Dispose();
            open.Clear();
            sqlite.Close();
        }

        public void Dispose()
        {
            Close();
            sqlite.Dispose();
        }
    }

    public class SqlCommand
    {
        SqliteCommand sqlite = new SqliteCommand();
        SqlConnection connection;

        public SqlCommand() { }

        public SqlCommand(string commandText, SqlConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public SqlConnection Connection { set { connection = value; sqlite.Connection = value.sqlite; value.open.Add(sqlite); } }

        public string CommandText { set { sqlite.CommandText = value; } }

        public SqliteParameterCollection Parameters { get { return sqlite.Parameters; } }

        public SqlDataReader ExecuteReader()
        {
            SqliteDataReader reader = sqlite.ExecuteReader();
            connection.open.Add(reader);
            return new SqlDataReader(reader);
        }

        public int ExecuteNonQuery() { return sqlite.ExecuteNonQuery(); }
    }

    public class SqlDataReader
    {
        SqliteDataReader sqlite;

        internal SqlDataReader(SqliteDataReader reader) { sqlite = reader; }

        public bool Read() { return sqlite.Read(); }

        public void Close() { sqlite.Close(); }
    }

    public class SqlDataAdapter
    {
        SqliteDataAdapter sqlite;

        public SqlDataAdapter(string selectCommandText, SqlConnection connection)
        {
            // SQLite has no "select top N": it takes "... limit N"
            sqlite = new SqliteDataAdapter(Regex.Replace(selectCommandText, @"^select top (\d+) (.*)$", "select $2 limit $1",
                RegexOptions.IgnoreCase), connection.sqlite);
            connection.open.Add(sqlite.SelectCommand);
        }

        public int Fill(DataSet dataSet) { return sqlite.Fill(dataSet); }
    }
}
