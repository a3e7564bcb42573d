// Stand-in for the Jet OLE DB provider of System.Data.OleDb: Mono does not implement OleDb and
// there is no Jet engine off Windows. Built only off Windows, with only the members that the
// program calls; it hands the work on to SQLite through Mono.Data.Sqlite.
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal readonly SqliteConnection Sqlite;

		/// <summary>
		/// Only the Data Source is read: the file, with '\' read as '/', which must exist, as Jet's
		/// must.
		/// </summary>
		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
			jet.ConnectionString = connectionString;
			SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
			sqlite.DataSource = jet["Data Source"].ToString().Replace('\\', '/');
			sqlite.FailIfMissing = true;
			Sqlite = new SqliteConnection(sqlite.ConnectionString);
		}

		public ConnectionState State { get { return Sqlite.State; } }

		public void Open() { Sqlite.Open(); }

		public void Close() { Sqlite.Close(); }
	}

	public class OleDbParameter
	{
		internal readonly object Value;

		// OLE DB binds parameters to the '?' marks in order; the name only tells the reader.
		public OleDbParameter(string name, object value) { Value = value; }
	}

	public class OleDbCommand : IDisposable
	{
		private readonly SqliteCommand sqlite;
		public readonly List<OleDbParameter> Parameters = new List<OleDbParameter>();

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			sqlite = new SqliteCommand(commandText, connection.Sqlite);
		}

		public CommandType CommandType { get { return sqlite.CommandType; } set { sqlite.CommandType = value; } }

		// Kept and not handed on: SQLite sets no time limit on a command, as Jet's 0 does not.
		public int CommandTimeout { get; set; }

		/// <summary>
		/// The SQLite command with the parameters bound, unnamed, to its '?' marks in order.
		/// </summary>
		internal SqliteCommand Bound()
		{
			sqlite.Parameters.Clear();
			foreach (OleDbParameter parameter in Parameters)
			{
				sqlite.Parameters.Add(new SqliteParameter { Value = parameter.Value });
			}
			return sqlite;
		}

		public int ExecuteNonQuery() { return Bound().ExecuteNonQuery(); }

		public OleDbDataReader ExecuteReader(CommandBehavior behavior) { return new OleDbDataReader(Bound().ExecuteReader(behavior)); }

		public void Dispose() { sqlite.Dispose(); }
	}

	public class OleDbDataReader
	{
		internal readonly SqliteDataReader Sqlite;

		internal OleDbDataReader(SqliteDataReader reader) { Sqlite = reader; }

		public bool Read() { return Sqlite.Read(); }

		public object this[int ordinal] { get { return Sqlite[ordinal]; } }

		public void Close() { Sqlite.Close(); }
	}

	public class OleDbDataAdapter : IDisposable
	{
		private readonly SqliteDataAdapter sqlite;

		public OleDbDataAdapter(OleDbCommand command) { sqlite = new SqliteDataAdapter(command.Bound()); }

		public int Fill(DataSet dataSet) { return sqlite.Fill(dataSet); }

		public void Dispose() { sqlite.Dispose(); }
	}
}
