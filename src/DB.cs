using System;
// провайдер для работы c MS Access
using System.Data.OleDb;
using System.Data;
using System.Collections;
namespace DataBase
{
    public class DB
    {
        private OleDbConnection connect;
        //variable for result o f the connection
        //if connection is made, the status is 0;
        //if error occured, the status is 1; 
        private int status;
        //Property
        private int Status
        {
            set
            {
                status = value;
            }
            get
            {
                return status;
            }

        }
        //Methods
        //---------------------------------------------------
        //method for creating connection
        //if success adding connection, return 0
        //if error return 1;
        public int DBConnect(string ConnectionLine)
        {
            // The connection of an earlier call is closed before it is replaced.
            connect?.Close();
            connect = new OleDbConnection(ConnectionLine);
            try
            {
                connect.Open();
                status = 0;
            }
            catch
            {
                // On a failed open the connection object is kept but closed, and status 1 is
                // returned.
                connect.Close();
                status = 1;
            }
            return status;
        }
        //--------------------------------------------------
        //connection command with the database
        private OleDbCommand DBCommand(OleDbConnection connection)
        {
            return connection.CreateCommand();
        }
        //--------------------------------------------------
        //execute the command that returns no data
        public int DBExecuteNonQuery(string Sql)
        {
            // Throws if DBConnect has not opened the connection; the begin call is outside the
            // try, so this is not reported as status 1.
            OleDbTransaction DBTransaction = connect.BeginTransaction();

            try
            {
                //execute sql-command
                OleDbCommand CommandOleDb = DBCommand(connect);
                CommandOleDb.CommandText = Sql;
                CommandOleDb.Transaction = DBTransaction;
                CommandOleDb.ExecuteNonQuery();

                //execute the transaction
                DBTransaction.Commit();
                status = 0;
            }
            catch
            {
                // Any failure, including a bad statement, is reported as 1 and the transaction is
                // rolled back.
                status = 1;
                //undo transaction
                DBTransaction.Rollback();
            }
            finally
            {
            }
            return status;
        }
        public string DBExecuteScalar(string Sql)
        {
            //execute sql-command
            OleDbCommand CommandOleDb = DBCommand(connect);
            CommandOleDb.CommandText = Sql;
            // A null or DBNull result comes back as an empty string, so it cannot be told apart
            // from a stored empty value.
            return Convert.ToString(CommandOleDb.ExecuteScalar());
        }
        public System.Data.DataSet DBDataSet(string Sql)
        {
            // The adapter opens and closes the connection itself if it is closed.
            OleDbDataAdapter DataAdapterOleDb = new OleDbDataAdapter(Sql, connect);
            DataSet DataSet = new DataSet();
            DataAdapterOleDb.Fill(DataSet);
            return DataSet;
        }
        public ArrayList ShowDataRow(System.Data.DataTable tbl)
        {
            ArrayList list = new ArrayList();
            string str = "";
            foreach (DataRow row in tbl.Rows)
            {
                for (int i = 0; i < row.ItemArray.Length; i++)
                {
                    // Every field, including the last, is followed by "|", so a row with values 5
                    // and "a" becomes "5|a|". DBNull becomes an empty field.
                    str = str + row[i].ToString() + "|";
                }
                list.Add(str);
                // Reset so the next row starts empty; without it each line would also hold every
                // earlier row.
                str = "";
            }
            return list;
        }
    }
}
