// Replacement for System.Data.OleDb, which has no Access provider off Windows. It holds only the
// members the pages call and hands every statement on to SQLite through Mono.Data.Sqlite.
// As with OLE DB, a "?" is bound by position whatever name AddWithValue was given, column lookup
// by name ignores case, and a database error comes out as OleDbException.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbException : DbException
    {
        internal OleDbException(SqliteException inner)
            : base(inner.Message.Replace("\r", " ").Replace("\n", " "), inner)
        {
        }
    }

    public sealed class OleDbConnection
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            Sqlite = new SqliteConnection(connectionString);
        }

        public void Open()
        {
            try { Sqlite.Open(); }
            catch (SqliteException e) { throw new OleDbException(e); }
        }

        public void Close()
        {
            Sqlite.Close();
        }
    }

    public sealed class OleDbParameterCollection
    {
        internal readonly SqliteCommand Command;

        internal OleDbParameterCollection(SqliteCommand command)
        {
            Command = command;
        }

        public void AddWithValue(string parameterName, object value)
        {
            // Unnamed, so SQLite binds it to the next "?" in order.
            Command.Parameters.Add(new SqliteParameter { Value = value });
        }
    }

    public sealed class OleDbCommand
    {
        private readonly SqliteCommand command;
        public OleDbParameterCollection Parameters { get; private set; }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            command = new SqliteCommand(AccessSql(cmdText), connection.Sqlite);
            Parameters = new OleDbParameterCollection(command);
        }

        // Access SQL has no "--" comments: "1--2" is 1 minus -2, while SQLite would drop the rest
        // of the line. Outside quotes, each "--" is given a space.
        private static string AccessSql(string cmdText)
        {
            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            bool quoted = false;
            foreach (char c in cmdText)
            {
                if (c == '\'') quoted = !quoted;
                if (!quoted && c == '-' && sql.Length > 0 && sql[sql.Length - 1] == '-') sql.Append(' ');
                sql.Append(c);
            }
            return sql.ToString();
        }

        internal SqliteCommand Sqlite { get { return command; } }

        public OleDbDataReader ExecuteReader()
        {
            try { return new OleDbDataReader(command.ExecuteReader()); }
            catch (SqliteException e) { throw new OleDbException(e); }
        }

        public int ExecuteNonQuery()
        {
            try { return command.ExecuteNonQuery(); }
            catch (SqliteException e) { throw new OleDbException(e); }
        }
    }

    public sealed class OleDbDataReader
    {
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public object this[string name]
        {
            get { return reader[name]; }
        }

        public bool Read()
        {
            try { return reader.Read(); }
            catch (SqliteException e) { throw new OleDbException(e); }
        }

        public void Close()
        {
            reader.Close();
        }
    }

    public sealed class OleDbDataAdapter
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        public int Fill(DataSet dataSet)
        {
            try { return new SqliteDataAdapter(selectCommand.Sqlite).Fill(dataSet); }
            catch (SqliteException e) { throw new OleDbException(e); }
        }
    }
}
