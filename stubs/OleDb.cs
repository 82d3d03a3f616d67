// Stand-in for the OleDb provider and the MS Access engine behind it, which run on Windows only.
// Each class hands its work on to an SQLite file through Microsoft.Data.Sqlite; SQL is passed on
// as it is given. Only the members that src/DB.cs calls are here.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal SqliteConnection Sqlite;

        // Takes Data Source out of the OleDb line; Provider and other keys are ignored.
        // The file must exist, as it must for Access, so Open throws for a missing one.
        public OleDbConnection(string ConnectionLine)
        {
            DbConnectionStringBuilder line = new DbConnectionStringBuilder();
            line.ConnectionString = ConnectionLine;
            SqliteConnectionStringBuilder sqliteLine = new SqliteConnectionStringBuilder();
            sqliteLine.DataSource = Convert.ToString(line["Data Source"]);
            sqliteLine.Mode = SqliteOpenMode.ReadWrite;
            Sqlite = new SqliteConnection(sqliteLine.ToString());
        }
        public void Open()
        {
            Sqlite.Open();
        }
        public void Close()
        {
            Sqlite.Close();
        }
        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand(Sqlite.CreateCommand());
        }
        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(Sqlite.BeginTransaction());
        }
    }

    public class OleDbTransaction
    {
        internal SqliteTransaction Sqlite;

        internal OleDbTransaction(SqliteTransaction transaction)
        {
            Sqlite = transaction;
        }
        public void Commit()
        {
            Sqlite.Commit();
        }
        public void Rollback()
        {
            Sqlite.Rollback();
        }
    }

    public class OleDbCommand
    {
        private SqliteCommand Sqlite;

        internal OleDbCommand(SqliteCommand command)
        {
            Sqlite = command;
        }
        public string CommandText
        {
            set
            {
                Sqlite.CommandText = value;
            }
        }
        public OleDbTransaction Transaction
        {
            set
            {
                Sqlite.Transaction = value.Sqlite;
            }
        }
        public int ExecuteNonQuery()
        {
            return Sqlite.ExecuteNonQuery();
        }
        public object ExecuteScalar()
        {
            return Sqlite.ExecuteScalar();
        }
    }

    // Fill(DataSet) is the framework's own; it opens and closes a closed connection itself.
    public class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(string Sql, OleDbConnection connection)
        {
            SelectCommand = new SqliteCommand(Sql, connection.Sqlite);
        }
    }
}
