// Stand-in for System.Data.OleDb with the Jet provider (Microsoft.Jet.OLEDB.4.0), which Mono does not
// have: the members TelraLio calls, running on Mono.Data.Sqlite. The file named by "Data Source" is a
// SQLite file, made from TelraLio.sql when missing; the Jet SQL is rewritten by JetSql. Compiled into
// TelraLio.exe so that these types win over System.Data's own (warning CS0436).
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        private string m_ConnectionString;
        private SqliteConnection m_Sqlite;

        public OleDbConnection() { }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString
        {
            get { return m_ConnectionString; }
            set { Close(); m_ConnectionString = value; m_Sqlite = null; }
        }

        public ConnectionState State
        {
            get { return m_Sqlite == null ? ConnectionState.Closed : m_Sqlite.State; }
        }

        // The SQLite connection behind this one (made on first use)
        internal SqliteConnection Sqlite
        {
            get { return m_Sqlite ?? (m_Sqlite = JetSql.Connect(m_ConnectionString)); }
        }

        public void Open()
        {
            Sqlite.Open();
        }

        // Never throws: clsDBLayer closes from its finalizer
        public void Close()
        {
            try
            {
                if (m_Sqlite != null)
                    m_Sqlite.Close();
            }
            catch
            {
            }
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class OleDbCommand : IDisposable
    {
        private readonly OleDbParameterCollection m_Parameters = new OleDbParameterCollection();

        public OleDbCommand() { }

        public OleDbCommand(string cmdText) : this(cmdText, null) { }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get { return m_Parameters; } }

        // Rows inserted, or rows matched by an Update/Delete (as Jet counts them)
        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = ToSqlite())
                return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = ToSqlite())
                return cmd.ExecuteScalar();
        }

        // The SQLite command: rewritten SQL, `?` parameters bound by position
        internal SqliteCommand ToSqlite()
        {
            SqliteCommand cmd = new SqliteCommand(JetSql.Rewrite(CommandText), Connection.Sqlite);
            foreach (OleDbParameter p in m_Parameters)
                cmd.Parameters.Add(new SqliteParameter { Value = p.Value ?? DBNull.Value });
            return cmd;
        }

        public void Dispose() { }
    }

    public class OleDbParameter
    {
        public OleDbParameter() { }

        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public OleDbParameter(string name, OleDbType dataType)
        {
            ParameterName = name;
            OleDbType = dataType;
        }

        public string ParameterName { get; set; }
        public OleDbType OleDbType { get; set; }
        public object Value { get; set; }
    }

    // Positional, as OleDb binds `?` placeholders: the names are not used
    public class OleDbParameterCollection : List<OleDbParameter>
    {
        public new OleDbParameter Add(OleDbParameter value)
        {
            base.Add(value);
            return value;
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            return Add(new OleDbParameter(parameterName, value));
        }
    }

    // Fill runs through SqliteDataAdapter, so it has DbDataAdapter's ways: it opens a closed
    // connection and closes it again, and leaves an open one open.
    public class OleDbDataAdapter : IDisposable
    {
        public OleDbDataAdapter() { }

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbCommand SelectCommand { get; set; }
        public OleDbCommand InsertCommand { get; set; }
        public OleDbCommand UpdateCommand { get; set; }
        public OleDbCommand DeleteCommand { get; set; }

        public int Fill(DataSet dataSet)
        {
            using (SqliteCommand cmd = SelectCommand.ToSqlite())
                return new SqliteDataAdapter(cmd).Fill(dataSet);
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            using (SqliteCommand cmd = SelectCommand.ToSqlite())
                return new SqliteDataAdapter(cmd).Fill(dataSet, srcTable);
        }

        public int Fill(DataTable dataTable)
        {
            using (SqliteCommand cmd = SelectCommand.ToSqlite())
                return new SqliteDataAdapter(cmd).Fill(dataTable);
        }

        public void Dispose() { }
    }
}
