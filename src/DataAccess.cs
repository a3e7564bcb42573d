/*
 * Runs SQL against a database file beside the executable, named by Parameters.DBName, which must
 * be set before an instance is built. Each Execute method opens the shared connection if it is
 * closed, builds a fresh text command with no timeout, runs it, and shows any exception in a
 * message box instead of throwing it. The non-query and table methods close the connection when
 * done. The reader method leaves it open and ties it to the returned reader. The command and
 * adapter fields are replaced on every call.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace rentaDex
{
    public class DataAccess
    {
        #region "Methods:OleDb"
        private String connectionString;
        private OleDbConnection conn;
        private OleDbCommand command;
        private OleDbDataAdapter adapter;

        public DataAccess() {
            // Built once, so a later change to Parameters.DBName has no effect on this instance.
            connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
            "Data Source=" + Application.StartupPath + @"\" + Parameters.DBName + ";" +
             "Persist Security Info=False;" +
            "Jet OLEDB:Database Password=YOUR_DB_PASSWORD";
            conn = new OleDbConnection(connectionString);
        }


        public void OpenConnection() {
            try {
                // A closed connection is replaced by a new object rather than reopened. This also
                // covers the reader path, where closing the reader closed the old connection. Any
                // other state leaves conn as it is.
                if (conn.State == ConnectionState.Closed) {
                    conn = new OleDbConnection(connectionString);
                    conn.Open();
                }
            } catch (Exception ee) {
                MessageBox.Show(ee.Message);                
            }
        }

        /// <summary>
        /// The parameters are bound in order to the '?' marks of the SQL.
        /// </summary>
        public void ExecuteSql_WithNonQuery(String sql, params OleDbParameter[] parameters) {
            try {
                OpenConnection();
                command = new OleDbCommand(sql, conn);
                command.Parameters.AddRange(parameters);
                command.CommandType = CommandType.Text;
                // A timeout of zero makes the command wait without limit.
                command.CommandTimeout = 0;
                // Failures reach the caller only as a message box, so the caller cannot tell
                // success from failure.
                command.ExecuteNonQuery();
            } catch (Exception ee) {
                MessageBox.Show(ee.Message);                
            } finally {
                // Runs on success and failure alike, so each call leaves the connection closed.
                CloseConnection();
                command.Dispose();
            }
        }

        /// <summary>
        /// Returns the first table of the result, or null when the query threw before filling or
        /// produced no result set. The parameters are bound in order to the '?' marks of the SQL.
        /// </summary>
        public DataTable ExecuteSql_GetDataTable(String sql, params OleDbParameter[] parameters) {
            DataTable returnTable = null;            
            DataSet ds = new DataSet();
            try {
                OpenConnection();
                command = new OleDbCommand(sql, conn);
                command.Parameters.AddRange(parameters);
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 0;
                adapter = new OleDbDataAdapter(command);
                adapter.Fill(ds);
            } catch (Exception ee) {
                MessageBox.Show(ee.Message);                
            } finally {
                CloseConnection();
                command.Dispose();
                adapter.Dispose();
            }
            // If Fill threw, the DataSet has no tables and null is returned. A single SELECT fills
            // exactly one table, which is Tables[0].
            if(ds.Tables.Count> 0)
            {
                returnTable = ds.Tables[0];
            }
            return returnTable;
        }

        /// <summary>
        /// Returns null when opening or executing the command throws. Otherwise the connection
        /// stays open for the reader, and closing the reader closes it.
        /// </summary>
        public OleDbDataReader ExecuteSql_GetDataReader(String sql) {
            OleDbDataReader dr = null;
            try {
                OpenConnection();
                command = new OleDbCommand(sql, conn);
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 0;
                dr = command.ExecuteReader(CommandBehavior.CloseConnection);
            } catch (Exception ee) {
                MessageBox.Show(ee.Message);                
            } finally {
                // When a reader was obtained, it owns the open connection and the command, so
                // cleanup happens only on failure.
                if (dr == null) {
                    CloseConnection();
                    command.Dispose();
                }
            }
            return dr;
        }

        public void CloseConnection() {
            try {
                // Closing is skipped unless the connection is open, so repeated calls do nothing.
                if (conn.State == ConnectionState.Open) {
                    conn.Close();
                }
            } catch (Exception ee) {
                MessageBox.Show(ee.Message);                
            }
        }

        #endregion
    }
}
