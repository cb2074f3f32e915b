// Stand-in for Oracle.DataAccess.Client (Oracle's data provider): no Oracle client or server can be
// had here, so each class hands its calls to the matching System.Data.Odbc object, and the Oracle
// branch of GCom runs plain SQL on whatever ODBC data source its connection string names.
using System.Data;
using System.Data.Odbc;

namespace Oracle.DataAccess.Client
{
	public class OracleConnection
	{
		internal OdbcConnection Odbc;

		public OracleConnection(string connectionString)
		{
			Odbc = new OdbcConnection(connectionString);
		}

		public void Open()
		{
			Odbc.Open();
		}

		public void Close()
		{
			Odbc.Close();
		}
	}

	public class OracleCommand
	{
		internal OdbcCommand Odbc;
		private OracleConnection mobjConnection;

		public OracleCommand(string commandText)
		{
			Odbc = new OdbcCommand(commandText);
		}

		public OracleConnection Connection
		{
			get { return mobjConnection; }
			set { mobjConnection = value; Odbc.Connection = value.Odbc; }
		}

		public CommandType CommandType
		{
			get { return Odbc.CommandType; }
			set { Odbc.CommandType = value; }
		}

		public string CommandText
		{
			get { return Odbc.CommandText; }
			set { Odbc.CommandText = value; }
		}

		public int CommandTimeout
		{
			get { return Odbc.CommandTimeout; }
			set { Odbc.CommandTimeout = value; }
		}

		public int ExecuteNonQuery()
		{
			return Odbc.ExecuteNonQuery();
		}
	}

	public class OracleDataAdapter
	{
		private OdbcDataAdapter mobjAdapter = new OdbcDataAdapter();
		private OracleCommand mobjSelectCommand;

		public OracleCommand SelectCommand
		{
			get { return mobjSelectCommand; }
			set { mobjSelectCommand = value; mobjAdapter.SelectCommand = value.Odbc; }
		}

		public int Fill(DataSet dataSet)
		{
			return mobjAdapter.Fill(dataSet);
		}
	}
}
