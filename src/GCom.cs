/*
 * Static helpers for a Windows Forms SQL tool that talk to whichever database kind GVals.DBType
 * names, using the shared GVals.DBString and GVals.IsDBValid set elsewhere. GetAllColumns,
 * GetAllTables, GetRecordCount and ConvertInsertToSelect build dialect-specific SQL and pass it to
 * GetDataSet, which opens a fresh connection per call and names the result table after the first
 * FROM target. A second group colors text in a RichTextBox: SetSqlColor paints everything black,
 * SetColor then runs one SelectSqlKey pass per keyword and ends with the quoted-literal pass, so
 * later passes overwrite earlier colors. Other helpers move list items without duplicates, split
 * scripts at semicolons outside quotes, and turn UPDATE or INSERT statements into SELECTs that
 * find the affected rows.
 */
using System;
using System.Data.SqlClient;
using System.Data.Odbc;
using Oracle.DataAccess.Client;
using MySql.Data.MySqlClient;
using Npgsql;
using System.Windows.Forms;
using System.Data;
using com.primos.io.file;
using com.primos.util.sql;
using System.Text;
using System.Collections;
using System.Drawing;
using com.primos.util;
using System.IO;

namespace SQLEndia
{
	/// <summary>
	/// Holds no state: the constructor is empty and every other member is static, so callers use
	/// the class name directly.
	/// </summary>
	public class GCom
	{
		public GCom()
		{
		}


		/// <summary>
		/// 接続テスト
		/// </summary>
		/// <param name="pstrDBString"></param>
		/// <param name="pstrDBType"></param>
		public static void TestDBConnection(string pstrDBString, string pstrDBType)
		{
			// Success is only the absence of an exception: the connection is opened and closed at
			// once and nothing is returned.
			try
			{

				// The type string must match a case label exactly, including case; anything else
				// throws NotSupportedException, which the catch below logs like any other failure.
				switch (pstrDBType)
				{
					case "SQLServer":
						SqlConnection sqlconnection = new SqlConnection(pstrDBString);
						sqlconnection.Open();
						sqlconnection.Close();
						break;
					case "Oracle":
						OracleConnection oraconnection = new OracleConnection(pstrDBString);
						oraconnection.Open();
						oraconnection.Close();
						break;
					case "ODBC":
						OdbcConnection odbcconnection = new OdbcConnection(pstrDBString);
						odbcconnection.Open();
						odbcconnection.Close();
						break;
					case "MySQL":
						MySqlConnection mysqlconnection = new MySqlConnection(pstrDBString);
						mysqlconnection.Open();
						mysqlconnection.Close();
						break;
					case "PostgreSQL":
						NpgsqlConnection postgreconnection = new NpgsqlConnection(pstrDBString);
						postgreconnection.Open();
						postgreconnection.Close();
						break;

					default:
						throw new NotSupportedException("[" + pstrDBType + "]該当データベースタイプはサポートされていません。");
				}
			}
			catch (Exception ex)
			{
				// The log name is the four-digit year, two-digit month and two-digit day followed
				// by .log, so every failure on one day is appended to a single file that WriteLog
				// also uses.
				FileIO objFileIO = new FileIO();
				string strFileName = DateTime.Now.Year.ToString("0000") + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + ".log";
				objFileIO.OStringFileDefault(strFileName, ex.ToString() + "\r\n", System.IO.FileMode.Append);
				// The error is rethrown after logging so the caller still learns that the test
				// failed.
				throw ex;
			}
		}




		/// <summary>
		/// 指定した文字列をArrayListに格納する。
		/// </summary>
		/// <param name="pobjArrayList">ArrayList格納先</param>
		/// <param name="pstrValue">文字列</param>
		/// <returns></returns>
		public static void AddArrayListByString(ArrayList pobjArrayList, string pstrValue)
		{
			// A value is added only when no existing element's ToString equals it; the comparison
			// is ordinal and case-sensitive, and an empty list always receives the value.
			bool blnAdd = true;

			for (int i = 0; i < pobjArrayList.Count; i++)
			{
				if (pobjArrayList[i].ToString() == pstrValue)
				{
					blnAdd = false;
					break;
				}
			}

			if (blnAdd)
			{
				pobjArrayList.Add(pstrValue);
			}
		}


		/// <summary>
		/// ListBoxにItemを追加する。
		/// </summary>
		/// <param name="lstColumns">対象先</param>
		/// <param name="tablenamecolumn">Item文字列</param>
		public static void AddListBoxByString(ListBox lstColumns, string tablenamecolumn)
		{
			// Same duplicate rule as AddArrayListByString, applied to ListBox items by their
			// ToString text.
			bool blnAdd = true;

			for (int i = 0; i < lstColumns.Items.Count; i++)
			{
				if (lstColumns.Items[i].ToString() == tablenamecolumn)
				{
					blnAdd = false;
					break;
				}
			}

			if (blnAdd)
			{
				lstColumns.Items.Add(tablenamecolumn);
			}
		}


		/// <summary>
		/// ListBoxの指定したテーブルのカラムを設定する
		/// </summary>
		/// <param name="lstColumns">ListBox</param>
		/// <param name="tablename">テーブル名</param>
		public static void SetListBoxByColumns(ListBox lstColumns, string tablename)
		{
			// GetAllColumns returns null for ODBC, for an unknown DBType, and when the database is
			// not valid; in those cases the list keeps its old items instead of being cleared.
			DataSet objDataSet = GetAllColumns(tablename);

			if (objDataSet != null)
			{
				lstColumns.Items.Clear();

				int max = objDataSet.Tables[0].Rows.Count;
				for (int i = 0; i < max; i++)
				{
					// Every supported branch of GetAllColumns exposes a COLUMN_NAME column: SQL
					// Server through I.*, Oracle through T.*, MySQL and PostgreSQL by renaming
					// their first column.
					lstColumns.Items.Add(objDataSet.Tables[0].Rows[i]["COLUMN_NAME"].ToString());
				}
			}
		}


		/// <summary>
		/// 指定したテーブルのカラム情報を取得する
		/// </summary>
		/// <param name="tablename">テーブル名</param>
		/// <returns></returns>
		public static DataSet GetAllColumns(string tablename)
		{
			StringBuilder strSql = new StringBuilder();

			DataSet dsresult = null;

			// Single quotes are doubled so the name stays inside the SQL literal, for example a'b
			// becomes a''b; a null name stays null.
			string quotedname = tablename == null ? null : tablename.Replace("'", "''");

			// There is no ODBC case, so for ODBC or any other type dsresult stays null.
			switch (GVals.DBType)
			{
				case "SQLServer":

					// P joins a comment per column by ordinal position, and P1 with smallid 0
					// joins the table-level comment; both are left joins, so columns without
					// comments still appear with null comments.
					strSql.Append(" SELECT P1.value AS TABLECOMMENT,P.value AS COMMENTS,I.* ");
					strSql.Append(" FROM INFORMATION_SCHEMA.COLUMNS as I ");
					strSql.Append(" 	left join sysobjects as O on I.TABLE_NAME = O.NAME");
					strSql.Append(" 	left join sysproperties as P on I.ORDINAL_POSITION = P.smallid and P.id = O.id");
					strSql.Append("  left join sysproperties as P1 on P1.smallid = 0 and P1.id = O.id");
					strSql.Append(" WHERE I.TABLE_NAME='" + quotedname + "'");
					strSql.Append(" ORDER BY ORDINAL_POSITION ASC");
					strSql.Append(" ");

					dsresult = GCom.GetDataSet(strSql.ToString());
					break;

				case "Oracle":

					// The USER_ views limit the search to the connected user's schema, and the
					// left joins keep columns that have no comment. Rows come out in COLUMN_ID
					// order.
					strSql.Append(" SELECT T.*, TC.COMMENTS TABLECOMMENT, C.COMMENTS ");
					strSql.Append(" FROM USER_TAB_COLUMNS T ");
					strSql.Append(" left join USER_COL_COMMENTS C on ( T.TABLE_NAME = C.TABLE_NAME and T.COLUMN_NAME = C.COLUMN_NAME )");
					strSql.Append(" left join USER_TAB_COMMENTS TC on (  T.TABLE_NAME = TC.TABLE_NAME )");
					strSql.Append(" WHERE T.TABLE_NAME = '" + quotedname + "'");
					strSql.Append(" ORDER BY COLUMN_ID ASC");
					strSql.Append(" ");

					dsresult = GCom.GetDataSet(strSql.ToString());
					break;

				case "MySQL":

					// SHOW COLUMNS names its first column Field, so it is renamed below to let
					// callers read COLUMN_NAME as for the other databases.
					strSql.Append(" SHOW COLUMNS FROM " + tablename);
					strSql.Append(" ");

					dsresult = GCom.GetDataSet(strSql.ToString());
					if (dsresult != null)
					{
						dsresult.Tables[0].Columns[0].ColumnName = "COLUMN_NAME";
					}
					break;

				case "PostgreSQL":

					// The condition attnum > -1 drops system columns, whose attnum is negative,
					// leaving one row per column of the named relation.
					strSql.Append(" select  pg_attribute.attname from  pg_attribute  ,pg_class where  pg_attribute.attrelid = pg_class.oid  and pg_attribute.attnum > -  1  and pg_class.relname = '" + quotedname + "' ");
					strSql.Append(" ");

					dsresult = GCom.GetDataSet(strSql.ToString());
					if (dsresult != null)
					{
						dsresult.Tables[0].Columns[0].ColumnName = "COLUMN_NAME";
					}
					break;
			}

			return dsresult;
		}


		/// <summary>
		/// 全てのテーブル名を取得する
		/// </summary>
		/// <returns></returns>
		public static DataSet GetAllTables()
		{
			StringBuilder strSql = new StringBuilder();

			DataSet dsresult = null;

			switch (GVals.DBType)
			{
				case "SQLServer":

					// Only base tables are listed, so views are excluded, and dtproperties is
					// filtered out by name.
					strSql.Append(" SELECT TABLE_CATALOG AS TABLE_CATALOG, TABLE_SCHEMA AS TABLE_SCHEMA, TABLE_NAME AS TABLE_NAME, TABLE_TYPE AS TABLE_TYPE FROM INFORMATION_SCHEMA.TABLES");
					strSql.Append(" WHERE ");
					strSql.Append("     TABLE_TYPE='BASE TABLE' ");
					strSql.Append(" AND TABLE_NAME<>'dtproperties'");
					strSql.Append(" ");

					dsresult = GCom.GetDataSet(strSql.ToString());
					break;

				case "Oracle":

					// USER_TABLES lists only the tables owned by the connected user.
					strSql.Append(" SELECT TABLE_NAME FROM USER_TABLES");
					strSql.Append(" ");

					dsresult = GCom.GetDataSet(strSql.ToString());

					break;

				case "MySQL":

					// SHOW TABLES names its single column after the database, so it is renamed
					// below to TABLE_NAME to match the other branches.
					strSql.Append(" SHOW TABLES");
					strSql.Append(" ");

					dsresult = GCom.GetDataSet(strSql.ToString());
					dsresult.Tables[0].Columns[0].ColumnName = "TABLE_NAME";
					break;

				case "PostgreSQL":

					// Only tables in the public schema are listed.
					strSql.Append(" SELECT TABLENAME AS TABLE_NAME FROM pg_tables WHERE schemaname = 'public'");
					strSql.Append(" ");

					dsresult = GCom.GetDataSet(strSql.ToString());

					break;
			}

			return dsresult;
		}


		/// <summary>
		/// SQLを実行する
		/// </summary>
		/// <param name="pstrSQL"></param>
		/// <returns></returns>
		public static int ExecuteSQL(string pstrSQL)
		{
			// When the database is not marked valid nothing runs and -1 is returned; otherwise the
			// provider's ExecuteNonQuery count is returned.
			if (GVals.IsDBValid)
			{

				switch (GVals.DBType)
				{
					case "SQLServer":

						SqlConnection sqlconnection = new SqlConnection(GVals.DBString);
						SqlCommand sqlcommand = new SqlCommand(pstrSQL);
						try
						{
							// Each call uses a new connection and no transaction, so every
							// statement commits on its own terms and nothing carries over between
							// calls.
							sqlcommand.Connection = sqlconnection;
							sqlcommand.CommandType = CommandType.Text;
							sqlcommand.CommandText = pstrSQL;
							sqlconnection.Open();
							return sqlcommand.ExecuteNonQuery();
						}
						catch
						{
							// The bare throw passes the provider exception on unchanged; the
							// finally block still closes the connection on success and on failure.
							throw;
						}
						finally
						{
							// The command's Connection is the same object opened above, so this
							// closes that connection.
							sqlcommand.Connection.Close();
						}

					case "Oracle":
						OracleConnection oraconnection = new OracleConnection(GVals.DBString);
						OracleCommand oracommand = new OracleCommand(pstrSQL);

						try
						{
							oracommand.Connection = oraconnection;
							oracommand.CommandType = CommandType.Text;
							oracommand.CommandText = pstrSQL;
							oraconnection.Open();
							return oracommand.ExecuteNonQuery();
						}
						catch
						{
							throw;
						}
						finally
						{
							oracommand.Connection.Close();
						}

					case "ODBC":
						OdbcConnection odbcconnection = new OdbcConnection(GVals.DBString);
						OdbcCommand odbccommand = new OdbcCommand(pstrSQL);

						try
						{
							odbccommand.Connection = odbcconnection;
							odbccommand.CommandType = CommandType.Text;
							odbccommand.CommandText = pstrSQL;
							odbcconnection.Open();
							return odbccommand.ExecuteNonQuery();
						}
						catch
						{
							throw;
						}
						finally
						{
							odbccommand.Connection.Close();
						}

					case "MySQL":
						MySqlConnection mysqlconnection = new MySqlConnection(GVals.DBString);
						MySqlCommand mysqlcommand = new MySqlCommand(pstrSQL);

						try
						{
							mysqlcommand.Connection = mysqlconnection;
							mysqlcommand.CommandType = CommandType.Text;
							mysqlcommand.CommandText = pstrSQL;
							mysqlconnection.Open();
							return mysqlcommand.ExecuteNonQuery();
						}
						catch
						{
							throw;
						}
						finally
						{
							mysqlcommand.Connection.Close();
						}

					case "PostgreSQL":
						NpgsqlConnection postgreconnection = new NpgsqlConnection(GVals.DBString);
						NpgsqlCommand postgrecommand = new NpgsqlCommand(pstrSQL);

						try
						{
							postgrecommand.Connection = postgreconnection;
							postgrecommand.CommandType = CommandType.Text;
							postgrecommand.CommandText = pstrSQL;
							postgreconnection.Open();
							return postgrecommand.ExecuteNonQuery();
						}
						catch
						{
							throw;
						}
						finally
						{
							postgrecommand.Connection.Close();
						}

					default:
						throw new NotSupportedException("[" + GVals.DBType + "]該当データベースタイプはサポートされていません。");
				}
			}
			else
			{
				// The value -1 tells callers that no statement was run because the database is not
				// valid.
				return -1;
			}
		}


		/// <summary>
		/// テーブルの実体件数を取得
		/// </summary>
		/// <param name="pstrTableName">テーブル名</param>
		/// <returns></returns>
		public static long GetRecordCount(string pstrTableName)
		{
			// The table name is appended as given. GetDataSet will also name the result table
			// after it, for example SELECT COUNT(*) FROM Orders gives a table named ORDERS.
			DataSet ds = GetDataSet("SELECT COUNT(*) FROM " + pstrTableName);
			if (ds != null)
			{
				// Providers return the count as different numeric types, so the value goes through
				// its string form into a long.
				return long.Parse(ds.Tables[0].Rows[0][0].ToString());
			}
			else
			{
				// A null DataSet means the database was not valid, which is reported as a count of
				// zero.
				return 0;
			}
		}


		/// <summary>
		/// SELECTのSQLを実行しDataSetを作る
		/// </summary>
		/// <param name="pstrSQL"></param>
		/// <returns></returns>
		public static DataSet GetDataSet(string pstrSQL)
		{
			string strTableName = "";

			// Only this uppercased copy is used to find the table name; the statement that runs is
			// the original pstrSQL.
			string strSQLStr = pstrSQL.Trim().ToUpper();

			if (strSQLStr.StartsWith("SELECT"))
			{

				strSQLStr = SQLUtil.SQLToSingleLine(strSQLStr);

				// The first " FROM " wins, even one inside a subquery in the select list, and it
				// must have a space on each side.
				int pos = strSQLStr.IndexOf(" FROM ");

				if (pos > -1)
				{
					// The six characters skipped are the length of " FROM ", so the text now
					// starts at the table reference.
					strSQLStr = strSQLStr.Substring(pos + 6).Trim();

					// The name is read up to the first space or opening parenthesis. For SELECT A
					// FROM DBO.T1 WHERE X=1 the remainder is DBO.T1 WHERE X=1 and the name becomes
					// DBO.T1; for FROM (SELECT ...) the loop stops at once and the name stays
					// empty.
					for (int i = 0; i < strSQLStr.Length; i++)
					{
						if (strSQLStr[i] == '(' || strSQLStr[i] == ' ')
						{
							break;
						}

						strTableName += strSQLStr[i];
					}

					// A name read as SELECT, as after FROM SELECT, is cleared so the default table
					// name is kept.
					if (strTableName.StartsWith("SELECT"))
					{
						strTableName = "";
					}
				}
			}


			// When the database is not valid no connection is made and the method falls through to
			// return null, which the callers test for.
			if (GVals.IsDBValid)
			{

				switch (GVals.DBType)
				{
					case "SQLServer":
						SqlConnection sqlconnection = new SqlConnection(GVals.DBString);
						SqlCommand sqlcommand = new SqlCommand(pstrSQL);
						SqlDataAdapter sqldataadapter = new SqlDataAdapter();
						DataSet sqldsTable = new DataSet();

						try
						{
							sqlcommand.Connection = sqlconnection;
							sqlcommand.CommandType = CommandType.Text;
							// The timeout of 7200 seconds allows a SELECT to run for up to two
							// hours; the MySQL branch sets none and keeps the provider default.
							sqlcommand.CommandTimeout = 7200;
							sqlconnection.Open();
							sqldataadapter.SelectCommand = sqlcommand;
							sqldsTable = new DataSet();
							sqldataadapter.Fill(sqldsTable);

							// Fill names the first table Table by default; renaming it gives
							// MakeDataGridAutoExtend a MappingName that follows the queried table.
							if (!StringUtil.isNullOrZeroLength(strTableName))
							{
								sqldsTable.Tables[0].TableName = strTableName;
							}
						}
						catch
						{
							throw;
						}
						finally
						{
							sqlcommand.Connection.Close();
						}

						return sqldsTable;

					case "Oracle":
						OracleConnection oraconnection = new OracleConnection(GVals.DBString);
						OracleCommand oracommand = new OracleCommand(pstrSQL);
						OracleDataAdapter oradataadapter = new OracleDataAdapter();
						DataSet oradsTable = new DataSet();

						try
						{
							oracommand.Connection = oraconnection;
							oracommand.CommandType = CommandType.Text;
							oracommand.CommandTimeout = 7200;
							oraconnection.Open();
							oradataadapter.SelectCommand = oracommand;
							oradsTable = new DataSet();
							oradataadapter.Fill(oradsTable);
							if (!StringUtil.isNullOrZeroLength(strTableName))
							{
								oradsTable.Tables[0].TableName = strTableName;
							}
						}
						catch
						{
							throw;
						}
						finally
						{
							oracommand.Connection.Close();
						}

						return oradsTable;

					case "ODBC":
						OdbcConnection odbcconnection = new OdbcConnection(GVals.DBString);
						OdbcCommand odbccommand = new OdbcCommand(pstrSQL);
						OdbcDataAdapter odbcdataadapter = new OdbcDataAdapter();
						DataSet odbcdsTable = new DataSet();

						try
						{
							odbccommand.Connection = odbcconnection;
							odbccommand.CommandType = CommandType.Text;
							odbccommand.CommandTimeout = 7200;
							odbcconnection.Open();
							odbcdataadapter.SelectCommand = odbccommand;
							odbcdsTable = new DataSet();
							odbcdataadapter.Fill(odbcdsTable);
							if (!StringUtil.isNullOrZeroLength(strTableName))
							{
								odbcdsTable.Tables[0].TableName = strTableName;
							}
						}
						catch
						{
							throw;
						}
						finally
						{
							odbccommand.Connection.Close();
						}

						return odbcdsTable;

					case "MySQL":
						MySqlConnection mysqlconnection = new MySqlConnection(GVals.DBString);
						MySqlCommand mysqlcommand = new MySqlCommand(pstrSQL);
						MySqlDataAdapter mysqldataadapter = new MySqlDataAdapter();
						DataSet mysqldsTable = new DataSet();

						try
						{
							mysqlcommand.Connection = mysqlconnection;
							mysqlcommand.CommandType = CommandType.Text;
							// Unlike the other branches this one sets no CommandTimeout before
							// opening.
							mysqlconnection.Open();
							mysqldataadapter.SelectCommand = mysqlcommand;
							mysqldsTable = new DataSet();
							mysqldataadapter.Fill(mysqldsTable);
							if (!StringUtil.isNullOrZeroLength(strTableName))
							{
								mysqldsTable.Tables[0].TableName = strTableName;
							}
						}
						catch
						{
							throw;
						}
						finally
						{
							mysqlcommand.Connection.Close();
						}

						return mysqldsTable;

					case "PostgreSQL":
						NpgsqlConnection postgreconnection = new NpgsqlConnection(GVals.DBString);
						NpgsqlCommand postgrecommand = new NpgsqlCommand(pstrSQL);
						NpgsqlDataAdapter postgredataadapter = new NpgsqlDataAdapter();
						DataSet postgredsTable = new DataSet();

						try
						{
							postgrecommand.Connection = postgreconnection;
							postgrecommand.CommandType = CommandType.Text;
							postgrecommand.CommandTimeout = 7200;
							postgreconnection.Open();
							postgredataadapter.SelectCommand = postgrecommand;
							postgredsTable = new DataSet();
							postgredataadapter.Fill(postgredsTable);
							if (!StringUtil.isNullOrZeroLength(strTableName))
							{
								postgredsTable.Tables[0].TableName = strTableName;
							}
						}
						catch
						{
							throw;
						}
						finally
						{
							postgrecommand.Connection.Close();
						}

						return postgredsTable;

					default:
						throw new NotSupportedException("[" + GVals.DBType + "]該当データベースタイプはサポートされていません。");
				}
			}

			// Reached only when IsDBValid is false; every valid path returns or throws inside the
			// switch.
			return null;
		}


		/// <summary>
		/// DBの接続設定をINIファイルに保存する
		/// </summary>
		public static void SaveINI()
		{
			// All five connection strings are written, not just the active one, each as a key =
			// value line under the [setup] section.
			StringBuilder sbText = new StringBuilder();

			sbText.Append("[setup]\r\n");
			sbText.Append("SQLServer = " + GVals.SQLServerString + "\r\n");
			sbText.Append("Oracle = " + GVals.OracleString + "\r\n");
			sbText.Append("ODBC = " + GVals.ODBCString + "\r\n");
			sbText.Append("MySQL = " + GVals.MySQLString + "\r\n");
			sbText.Append("PostgreSQL = " + GVals.PostgreSQLString + "\r\n");

			FileIO objFileIO = new FileIO();
			// FileMode.Create replaces any earlier setup.ini beside the executable.
			objFileIO.OStringFileDefault(Application.StartupPath + "/setup.ini", sbText.ToString(), FileMode.Create);
		}


		/// <summary>
		/// SQLの色付け
		/// </summary>
		/// <param name="txtContent"></param>
		public static void SetSqlColor(System.Windows.Forms.RichTextBox txtContent)
		{

			// Painting the whole text black first removes colors left by an earlier pass before
			// SetColor recolors it.
			txtContent.Font = GVals.ContentFont;
			txtContent.SelectionStart = 0;
			txtContent.SelectionLength = txtContent.Text.Length;
			txtContent.SelectionColor = System.Drawing.Color.Black;
			SetColor(txtContent);
			// Collapsing the selection to position 0 and setting black there leaves the caret at
			// the start with black typing color instead of the last color applied.
			txtContent.SelectionStart = 0;
			txtContent.SelectionLength = 0;
			txtContent.SelectionColor = System.Drawing.Color.Black;
		}


		/// <summary>
		/// SQLの色付け
		/// </summary>
		/// <param name="txtContent"></param>
		private static void SetColor(System.Windows.Forms.RichTextBox txtContent)
		{
			// The passes run in order and each overwrites the colors of earlier ones where spans
			// overlap; the quoted-literal pass runs last, so keywords inside string literals end
			// up red.
			System.Drawing.Color selectColor;

			//外層青色設定
			selectColor = System.Drawing.Color.Blue;
			// Each SelectSqlKey call colors only matches that pass its neighbor tests, so a key
			// found inside a longer word, such as IN within INSERT, is left alone.
			SelectSqlKey(txtContent, "SELECT", selectColor);
			SelectSqlKey(txtContent, "TOP", selectColor);
			SelectSqlKey(txtContent, "INSERT", selectColor);
			SelectSqlKey(txtContent, "INTO", selectColor);
			SelectSqlKey(txtContent, "VALUES", selectColor);
			SelectSqlKey(txtContent, "DELETE", selectColor);
			SelectSqlKey(txtContent, "UPDATE", selectColor);
			SelectSqlKey(txtContent, "SET", selectColor);
			SelectSqlKey(txtContent, "FROM", selectColor);
			SelectSqlKey(txtContent, "WHERE", selectColor);
			SelectSqlKey(txtContent, "CREATE", selectColor);
			SelectSqlKey(txtContent, "TABLE", selectColor);
			SelectSqlKey(txtContent, "PROCEDURE", selectColor);
			SelectSqlKey(txtContent, "TRUNCATE", selectColor);
			SelectSqlKey(txtContent, "DROP", selectColor);
			SelectSqlKey(txtContent, "EXISTS", selectColor);
			SelectSqlKey(txtContent, "DECLARE", selectColor);
			SelectSqlKey(txtContent, "ON", selectColor);
			SelectSqlKey(txtContent, "GROUP", selectColor);
			SelectSqlKey(txtContent, "ORDER", selectColor);
			SelectSqlKey(txtContent, "BY", selectColor);
			SelectSqlKey(txtContent, "HAVING", selectColor);
			SelectSqlKey(txtContent, "AS", selectColor);
			SelectSqlKey(txtContent, "LIKE", selectColor);
			SelectSqlKey(txtContent, "IS", selectColor);
			SelectSqlKey(txtContent, "IN", selectColor);
			SelectSqlKey(txtContent, "NULL", selectColor);
			SelectSqlKey(txtContent, "BETWEEN", selectColor);
			SelectSqlKey(txtContent, "TO", selectColor);
			SelectSqlKey(txtContent, "CASE", selectColor);
			SelectSqlKey(txtContent, "WHEN", selectColor);
			SelectSqlKey(txtContent, "THEN", selectColor);
			SelectSqlKey(txtContent, "ELSE", selectColor);
			SelectSqlKey(txtContent, "ROWNUM", selectColor);
			SelectSqlKey(txtContent, "LIMIT", selectColor);
			SelectSqlKey(txtContent, "OFFSET", selectColor);
			SelectSqlKey(txtContent, "VARCHAR", selectColor);
			SelectSqlKey(txtContent, "CHAR", selectColor);
			SelectSqlKey(txtContent, "INT", selectColor);
			SelectSqlKey(txtContent, "OUTPUT", selectColor);
			SelectSqlKey(txtContent, "IF", selectColor);
			SelectSqlKey(txtContent, "BEGIN", selectColor);
			SelectSqlKey(txtContent, "END", selectColor);
			SelectSqlKey(txtContent, "GOTO", selectColor);
			SelectSqlKey(txtContent, "FALSE", selectColor);
			SelectSqlKey(txtContent, "TRUE", selectColor);
			SelectSqlKey(txtContent, "ASC", selectColor);
			SelectSqlKey(txtContent, "DESC", selectColor);
			SelectSqlKey(txtContent, "OUTER", selectColor);

			//「タイプ２」: 
			selectColor = System.Drawing.Color.Magenta;
			// Every name in SQLUtil.SQLFunctions gets the same magenta color through the same
			// neighbor tests as the keywords.
			for (int i = 0; i < SQLUtil.SQLFunctions.Length; i++)
			{
				SelectSqlKey(txtContent, SQLUtil.SQLFunctions[i], selectColor);
			}
			SelectSqlKey(txtContent, "DISTINCT", selectColor);
			SelectSqlKey(txtContent, "UNION", selectColor);

			//「タイプ３」: 
			selectColor = System.Drawing.Color.Purple;
			// Punctuation keys go through the same neighbor tests, so whether a comma or
			// parenthesis is colored depends on the characters around it.
			SelectSqlKey(txtContent, ",", selectColor);
			SelectSqlKey(txtContent, ")", selectColor);
			SelectSqlKey(txtContent, "(", selectColor);

			//「タイプ４」: 
			selectColor = System.Drawing.Color.OrangeRed;
			SelectSqlKey(txtContent, "LEFT", selectColor);
			SelectSqlKey(txtContent, "RIGHT", selectColor);
			SelectSqlKey(txtContent, "INNER", selectColor);
			SelectSqlKey(txtContent, "JOIN", selectColor);

			//「タイプ５」: 
			selectColor = System.Drawing.Color.LightSeaGreen;
			SelectSqlKey(txtContent, "AND", selectColor);
			SelectSqlKey(txtContent, "OR", selectColor);
			SelectSqlKey(txtContent, "NOT", selectColor);

			//「タイプ６」: 
			selectColor = System.Drawing.Color.DarkViolet;
			SelectSqlKey(txtContent, "+", selectColor);
			SelectSqlKey(txtContent, "-", selectColor);
			SelectSqlKey(txtContent, "*", selectColor);
			SelectSqlKey(txtContent, "/", selectColor);
			SelectSqlKey(txtContent, "=", selectColor);
			SelectSqlKey(txtContent, "<>", selectColor);
			SelectSqlKey(txtContent, ">=", selectColor);
			SelectSqlKey(txtContent, "<=", selectColor);
			SelectSqlKey(txtContent, "!=", selectColor);

			//「タイプ７」: 
			StringTypeHighColor(txtContent);
		}


		/// <summary>
		/// 文字タイプ部分の色設定
		/// </summary>
		/// <param name="txtContent"></param>
		private static void StringTypeHighColor(RichTextBox txtContent)
		{
			// Quote runs are counted from an opening quote: the literal closes at a quote that
			// makes the count even and is followed by a non-quote or the end of the text. For
			// 'it''s' the count reaches 2 at index 3, but the next character is a quote, so the
			// literal stays open until index 6, where the count is 4 and the span 0 to 6, length
			// 7, turns red.
			string strTxt = txtContent.Text;
			bool boostart = false;
			int icount = 0;
			int istart = 0;

			for (int i = 0; i < strTxt.Length; i++)
			{
				//開始
				if (strTxt[i] == '\'' && !boostart)
				{
					istart = i;
					icount = 1;
					boostart = true;
				}
				else if (strTxt[i] == '\'')
				{
					//終了
					if (boostart)
					{
						// A doubled quote inside a literal adds two to the count and leaves it
						// even only when no further quote follows, which is what keeps escaped
						// quotes inside the literal.
						icount++;

						//２個数の場合
						if (icount % 2 == 0)
						{
							// A literal that closes on the last character has no next character to
							// test, so that case is handled before indexing i + 1.
							if (i == strTxt.Length - 1)
							{
								//一致
								icount = 0;
								boostart = false;

								txtContent.SelectionStart = istart;
								txtContent.SelectionLength = (i - istart) + 1;
								txtContent.SelectionColor = System.Drawing.Color.Red;
							}
							//２個数で、次が'ではなかったら
							else if (strTxt[i + 1] != '\'')
							{
								//一致
								icount = 0;
								boostart = false;

								txtContent.SelectionStart = istart;
								txtContent.SelectionLength = (i - istart) + 1;
								txtContent.SelectionColor = System.Drawing.Color.Red;
							}
						}
					}
				}
			}

		}


		/// <summary>
		/// SQLキー　色設定
		/// </summary>
		/// <param name="txtContent"></param>
		/// <param name="SqlKey"></param>
		/// <param name="color"></param>
		private static void SelectSqlKey(RichTextBox txtContent, string SqlKey, Color color)
		{
			// A match is kept only when it starts the text or the character before it is a comma
			// or counts as empty for StringUtil.isNullOrZeroLength, and when it ends the text or
			// the character after it is an opening parenthesis or counts as empty by that test.
			string strBit = "";//1桁
			int index = -1;

			// The search ignores case on both sides, and each later search restarts after the
			// current match.
			index = txtContent.Text.ToUpper().IndexOf(SqlKey.ToUpper());
			while (index != -1)
			{

				// At position 0 there is no preceding character, so only the following character
				// is checked.
				if (index != 0)
				{
					strBit = txtContent.Text[index - 1].ToString();//１桁

					if (!StringUtil.isNullOrZeroLength(strBit) && strBit != ",")
					{
						//次の一致場所
						index = txtContent.Text.ToUpper().IndexOf(SqlKey.ToUpper(), index + SqlKey.Length);
						continue;
					}
				}

				//１桁を抽出
				if (index < txtContent.Text.Length - SqlKey.Length)
				{
					// This runs only when characters follow the match. For ASC at index 11 of a
					// 14-character text, 11 < 14 - 3 is false, so a key that ends the text skips
					// this check and is colored; IN at the start of INSERT fails here on the S,
					// and the search resumes at index 2.
					strBit = txtContent.Text[index + SqlKey.Length].ToString();
					//１桁
					if (!StringUtil.isNullOrZeroLength(strBit) && strBit != "(")
					{
						//次の一致場所
						index = txtContent.Text.ToUpper().IndexOf(SqlKey.ToUpper(), index + SqlKey.Length);
						continue;
					}
				}


				// Only the color of the match changes; the text itself is left as it is.
				txtContent.SelectionStart = index;
				txtContent.SelectionLength = SqlKey.Length;
				txtContent.SelectionColor = color;

				//次の一致場所
				index = txtContent.Text.ToUpper().IndexOf(SqlKey.ToUpper(), index + SqlKey.Length);
			}
		}


		/// <summary>
		/// 検索置換文字列の色設定
		/// </summary>
		/// <param name="txtContent"></param>
		/// <param name="findContent"></param>
		/// <param name="replaceContent"></param>
		public static void ReplaceContent(RichTextBox txtContent, string findContent, string replaceContent)
		{
			// Every case-insensitive occurrence is replaced through SelectedText, which edits the
			// text in place while keeping the box's formatting elsewhere.
			int intTextStart = -1;

			//対象文字列の開始場所を確認
			intTextStart = txtContent.Text.ToUpper().IndexOf(findContent.ToUpper());
			while (intTextStart != -1)
			{
				txtContent.SelectionStart = intTextStart;
				txtContent.SelectionLength = findContent.Length;
				// The next search starts after the inserted text, so replacement text is not
				// rescanned. For find ab and replace x in abab, the first match gives xab, the
				// search from 1 finds ab again, giving xx, and the search from 2 ends the loop.
				txtContent.SelectedText = replaceContent;

				//次の一致場所
				intTextStart = txtContent.Text.ToUpper().IndexOf(findContent.ToUpper(), intTextStart + (replaceContent ?? "").Length);
			}

		}


		/// <summary>
		/// 検索文字列の色設定
		/// </summary>
		/// <param name="txtContent"></param>
		/// <param name="findContent"></param>
		public static void FindContent(RichTextBox txtContent, string findContent)
		{
			// One bold 16-point font is created per call and applied to every match along with
			// red.
			System.Drawing.Font objFont = new System.Drawing.Font("ＭＳ ゴシック", 16f, System.Drawing.FontStyle.Bold);
			int intTextStart = -1;

			//対象文字列の開始場所を確認
			intTextStart = txtContent.Text.ToUpper().IndexOf(findContent.ToUpper());
			// Matches ignore case, and the next search begins after the current match, so
			// overlapping occurrences are not marked twice.
			while (intTextStart != -1)
			{

				txtContent.SelectionStart = intTextStart;
				txtContent.SelectionLength = findContent.Length;
				txtContent.SelectionColor = System.Drawing.Color.Red;
				txtContent.SelectionFont = objFont;

				//次の一致場所
				intTextStart = txtContent.Text.ToUpper().IndexOf(findContent.ToUpper(), intTextStart + findContent.Length);
			}
		}


		/// <summary>
		/// 文字色設定
		/// </summary>
		/// <param name="txtContent"></param>
		/// <param name="color"></param>
		public static void SetContentColor(RichTextBox txtContent, Color color)
		{
			// The whole text and the caret's typing color are set to one color, with no keyword
			// coloring.
			txtContent.Font = GVals.ContentFont;
			txtContent.SelectionStart = 0;
			txtContent.SelectionLength = txtContent.Text.Length;
			txtContent.SelectionColor = color;
			txtContent.SelectionStart = 0;
			txtContent.SelectionLength = 0;
			txtContent.SelectionColor = color;
		}


		/// <summary>
		/// プログラムの色付け
		/// </summary>
		/// <param name="txtContent"></param>
		public static void SetProgramColor(RichTextBox txtContent)
		{

			// Text where SQL sits inside program code gets the SQL colors first; the ProgramKey
			// passes then override the variable name, parentheses, Append calls and double quotes.
			SetSqlColor(txtContent);

			System.Drawing.Color selectColor;

			selectColor = System.Drawing.Color.Black;
			// Painting strSqlStr black undoes any SQL coloring of parts of that name.
			ProgramKey(txtContent, "strSqlStr", selectColor);

			selectColor = System.Drawing.Color.Blue;
			ProgramKey(txtContent, "(", selectColor);
			ProgramKey(txtContent, ")", selectColor);

			selectColor = System.Drawing.Color.Brown;
			ProgramKey(txtContent, "Append", selectColor);
			ProgramKey(txtContent, "append", selectColor);
			selectColor = System.Drawing.Color.OrangeRed;
			ProgramKey(txtContent, "\"", selectColor);

			txtContent.SelectionStart = 0;
			txtContent.SelectionLength = 0;
			txtContent.SelectionColor = System.Drawing.Color.Black;
		}


		/// <summary>
		/// プログラム部分 文字色設定
		/// </summary>
		/// <param name="txtContent"></param>
		/// <param name="SqlKey"></param>
		/// <param name="color"></param>
		private static void ProgramKey(RichTextBox txtContent, string SqlKey, Color color)
		{
			// Unlike SelectSqlKey, this has no neighbor tests, so every case-insensitive
			// occurrence is colored, including ones inside longer words or string literals.
			int index = -1;

			//対象文字列の開始場所を確認
			index = txtContent.Text.ToUpper().IndexOf(SqlKey.ToUpper());
			while (index != -1)
			{

				txtContent.SelectionStart = index;
				txtContent.SelectionLength = SqlKey.Length;
				txtContent.SelectionColor = color;

				//次の一致場所
				index = txtContent.Text.ToUpper().IndexOf(SqlKey.ToUpper(), index + SqlKey.Length);
			}
		}


		/// <summary>
		/// リスト２項目入れ替え
		/// </summary>
		/// <param name="lstSrc"></param>
		/// <param name="lstDes"></param>
		public static void MoveListBoxFromTo(ListBox lstSrc, ListBox lstDes)
		{
			// Selected source items are copied into the destination unless an item with the same
			// text is already there; afterwards the source loses every item that the destination
			// holds.
			bool bResult = true;


			//選択されたフィールド
			for (int i = 0; i < lstSrc.SelectedItems.Count; i++)
			{

				//項目他のものとかじゅうしているか確認
				bResult = true;
				// Duplicates are found by comparing ToString text, so items with equal text count
				// as the same item.
				for (int k = 0; k < lstDes.Items.Count; k++)
				{
					if (lstSrc.SelectedItems[i].ToString() == lstDes.Items[k].ToString())
					{
						//重複
						bResult = false;
						break;
					}
				}

				//重複ではないの場合
				if (bResult)
				{
					// The destination receives the same item object that was selected, not a copy.
					lstDes.Items.Add(lstSrc.SelectedItems[i]);
				}
			}

			//項目を下のリストBoxに追加している
			for (int i = 0; i < lstDes.Items.Count; i++)
			{
				// Remove matches by Equals, so source items equal to anything already in the
				// destination are removed too, selected or not. With string items, source A, B, C
				// with B selected and destination C ends as destination C, B and source A.
				lstSrc.Items.Remove(lstDes.Items[i]);
			}

		}


		/// <summary>
		/// DatagridのColumn幅を内容に合わせて自動変更
		/// </summary>
		/// <param name="datagrid"></param>
		public static void MakeDataGridAutoExtend(DataGrid datagrid)
		{
			// Builds a column style per DataTable column so headers use the column names, nulls
			// show as (NULL) and rows alternate colors.
			DataGridTableStyle dgstyle = new DataGridTableStyle();
			// The grid's DataSource must be a DataSet; only its first table gets a style, matched
			// through the table name that GetDataSet may have set.
			DataTable dt = ((DataSet)(datagrid.DataSource)).Tables[0];
			dgstyle.MappingName = dt.TableName;
			dgstyle.AlternatingBackColor = System.Drawing.Color.WhiteSmoke;

			foreach (DataColumn dc in dt.Columns)
			{
				DataGridTextBoxColumn dctb = new DataGridTextBoxColumn();
				dctb.MappingName = dc.ColumnName;
				dctb.HeaderText = dc.ColumnName;
				dctb.NullText = "(NULL)";

				if (dc.DataType.ToString().Trim() == "System.DateTime")
				{
					dctb.Format = "yyyy/MM/dd HH:mm:ss";
				}

				dgstyle.GridColumnStyles.Add(dctb);
			}

			// The style takes effect once added, as long as its MappingName matches the table the
			// grid displays.
			datagrid.TableStyles.Add(dgstyle);
		}


		/// <summary>
		/// JOIN作成  情報初期化
		/// </summary>
		public static void ClearLastJoinContent()
		{
			// New empty lists replace the old ones, so any other reference to the old lists still
			// sees their previous contents.
			GJoin.SelectJyoken = new ArrayList();
			GJoin.SelectFields = new ArrayList();
		}


		/// <summary>
		/// 文字前後に改行追加
		/// </summary>
		/// <param name="content"></param>
		/// <param name="strChars"></param>
		/// <param name="strRelace"></param>
		/// <returns></returns>
		public static string SetStringInFrontBackOfChar(string content, string strChars, string strReplace)
		{
			// Splits the text into statements at semicolons outside single quotes, trimming each
			// and ending it with a line break. For a;'x;y';b the result is three lines: a;, 'x;y';
			// and b.
			bool blnQuote = false;
			//分割文格納
			StringBuilder sbContent = new StringBuilder();
			StringBuilder sbResult = new StringBuilder();

			for (int i = 0; i < content.Length; i++)
			{
				if (content[i].ToString() == "'")
				{
					// Each quote toggles the flag, so a doubled quote inside a literal toggles
					// twice and the literal stays open.
					blnQuote = !blnQuote;
				}
				if (blnQuote)
				{
					//変換していないのSQL
					sbContent.Append(content[i]);
				}
				else
				{
					//変換していないのSQL
					sbContent.Append(content[i]);

					// The semicolon stays at the end of its statement because it is appended
					// before the split.
					if (content[i] == ';')
					{
						sbResult.Append(sbContent.ToString().Trim() + "\r\n");

						sbContent = new StringBuilder();
					}
				}
			}


			//変換していないのSQL
			if (sbContent.ToString().Trim().Length > 0)
			{
				// Text after the last semicolon becomes a final line, unless it is only
				// whitespace.
				sbResult.Append(sbContent.ToString().Trim() + "\r\n");
			}

			return sbResult.ToString();
		}


		/// <summary>
		/// 単一SQLか確認
		/// </summary>
		/// <param name="content"></param>
		/// <returns></returns>
		public static bool IsSingleSQL(string content)
		{
			// Returns false as soon as a semicolon outside quotes sits before the last
			// non-whitespace character. For select 1; the semicolon at index 8 equals the trimmed
			// length 9 minus 1, so the result is true; a;b returns false.
			bool blnQuote = false;

			for (int i = 0; i < content.Length; i++)
			{
				if (content[i].ToString() == "'")
				{
					blnQuote = !blnQuote;
				}
				if (!blnQuote)
				{
					// Only trailing whitespace is ignored, so a single statement may end with a
					// semicolon followed by spaces or line breaks.
					if (content[i].ToString() == ";" && i != content.TrimEnd().Length - 1)
					{
						return false;
					}
				}
			}

			return true;
		}


		/// <summary>
		/// 対象SQLがupdate文字列から、Select文字に変換できる
		/// </summary>
		/// <param name="pstrUpdateSql">update</param>
		/// <returns></returns>
		public static string ConvertUpdateToSelect(string pstrUpdateSql)
		{
			// Splits the statement into space-separated tokens while keeping each quoted literal,
			// doubled quotes included, inside one token. For UPDATE T SET A='x y' WHERE B='it''s'
			// the tokens are UPDATE, T, SET, A='x y', WHERE and B='it''s', and the result is
			// SELECT * FROM T WHERE B='it''s'.
			StringBuilder sbresult = new StringBuilder();

			//Updateから単行の文字列作る
			string sql = SQLUtil.SQLToSingleLine(pstrUpdateSql);

			int icount = 0;
			ArrayList alToken = new ArrayList();//Token
			StringBuilder sbtemp = new StringBuilder();
			bool maybeText = false;
			// The literal tracking uses the same quote counting as StringTypeHighColor, so a space
			// inside quotes does not split a token.
			for (int i = 0; i < sql.Length; i++)
			{
				//左シングルクォートの場合
				if (sql[i].ToString() == "'" && !maybeText)
				{
					icount = 1;
					maybeText = true;
				}
				//右シングルクォートの場合
				else if (sql[i].ToString() == "'")
				{
					//左シングルクォートの場合
					if (maybeText)
					{
						icount++;

						//定数の場合
						if (icount % 2 == 0)
						{
							//終了
							if (i == sql.Length - 1)
							{
								icount = 0;
								maybeText = false;
								sbtemp.Append(sql[i]);
								alToken.Add(sbtemp.ToString());
								sbtemp.Remove(0, sbtemp.Length);
								// The continue skips the general append further down, which would
								// otherwise add the closing quote a second time.
								continue;
							}
							//文字列終了
							else if (sql[i + 1] != '\'')
							{
								icount = 0;
								maybeText = false;
								sbtemp.Append(sql[i]);
								alToken.Add(sbtemp.ToString());
								sbtemp.Remove(0, sbtemp.Length);
								continue;
							}
						}
					}
				}

				//左シングルクォートの場合
				if (maybeText)
				{
					sbtemp.Append(sql[i]);
				}
				else if (sql[i].ToString() == " ")
				{
					// Runs of spaces produce no empty tokens because a token is stored only when
					// some text has been collected.
					if (sbtemp.Length > 0)
					{
						alToken.Add(sbtemp.ToString());
						sbtemp.Remove(0, sbtemp.Length);
					}
				}
				else
				{
					sbtemp.Append(sql[i]);
				}
			}

			if (sbtemp.Length > 0)
			{
				alToken.Add(sbtemp.ToString());
				sbtemp.Remove(0, sbtemp.Length);
			}

			// At least three tokens beginning with UPDATE are required before the SELECT head is
			// written; otherwise only the WHERE part, if any, is returned.
			if (alToken.Count > 2 && alToken[0].ToString().Trim().ToUpper() == "UPDATE")
			{
				sbresult.Append("SELECT * FROM " + alToken[1].ToString().Trim() + " ");
			}

			bool blnWhere = false;
			string strToken;
			// Everything from the first WHERE token to the end is copied as written, literals keeping
			// their case. The SET part is dropped, so the select matches the same rows the update
			// would touch.
			for (int i = 0; i < alToken.Count; i++)
			{
				// Only the uppercased copy is compared to WHERE; the token appended keeps its own
				// case.
				strToken = alToken[i].ToString().Trim().ToUpper();

				if (strToken == "WHERE")
				{
					blnWhere = true;
				}

				if (blnWhere)
				{
					sbresult.Append(alToken[i].ToString().Trim() + " ");
				}
			}

			return sbresult.ToString();
		}


		/// <summary>
		/// 対象SQLがInsert文字列から、Select文字に変換できる
		/// </summary>
		/// <param name="pstrInsertSql">Insert</param>
		/// <returns></returns>
		public static string ConvertInsertToSelect(string pstrInsertSql)
		{
			// Builds SELECT * FROM <table> WHERE 1=1 followed by one AND column = value per
			// inserted column, pairing the nth column line with the nth value line.
			int icount = 0;

			// The line tests below expect the reformatted text to put INSERT INTO <table>, each
			// parenthesis and each column or value on lines of their own.
			StringReader sr = new StringReader(SQLUtil.SQLToMultiLine(pstrInsertSql, true));
			string strread = "";
			StringBuilder sbresult = new StringBuilder();
			bool maybecolumn = false;
			bool maybevalue = false;
			ArrayList alColumn = new ArrayList();//カラム
			Hashtable htDate = new Hashtable();//日時判定
			//読む
			strread = sr.ReadLine();
			while (strread != null)
			{
				//Insert
				if (strread.Trim().ToUpper().StartsWith("INSERT"))
				{
					alColumn.Clear();
					icount = 0;
					// The table name is the text after INSERT INTO, and the WHERE 1=1 base lets
					// each condition start with AND.
					sbresult.Append("SELECT * FROM " + strread.Trim().Substring(strread.Trim().IndexOf("INSERT INTO") + "INSERT INTO".Length) + " WHERE 1=1 ");

					//DateTime判定
					DataSet dsnow = GetDataSet(GetSelectTopOneSQL(strread.Trim().Substring(strread.Trim().IndexOf("INSERT INTO") + "INSERT INTO".Length)));
					// One row is fetched only to read column types; DateTime and TimeSpan columns
					// go into htDate and get no condition.
					for (int i = 0; i < dsnow.Tables[0].Columns.Count; i++)
					{
						switch (dsnow.Tables[0].Columns[i].DataType.ToString())
						{
							case "System.DateTime":
							case "System.TimeSpan":
								if (!htDate.ContainsKey(dsnow.Tables[0].Columns[i].ColumnName))
								{
									htDate.Add(dsnow.Tables[0].Columns[i].ColumnName, dsnow.Tables[0].Columns[i].ColumnName);
								}
								break;
						}
					}
				}


				//左括弧（1行目、カラム）
				if (strread.Trim() == "(" && !maybecolumn && alColumn.Count == 0)
				{
					// The column list opens on a line holding only a parenthesis while no columns
					// have been collected yet.
					maybecolumn = true;
				}

				//右括弧（1行目、カラム）
				if (strread.Trim() == ")" || strread.Trim().EndsWith(");"))
				{
					// A lone closing parenthesis, or a line ending in );, ends the column list.
					if (maybecolumn)
					{
						maybecolumn = false;
					}
				}


				// Column lines are stored as read, commas included; the commas are stripped when
				// each column is paired with its value.
				if (maybecolumn && strread.Trim() != "(")
				{
					//カラム格納
					alColumn.Add(strread);

					strread = sr.ReadLine();
				}
				else
				{
					//左括弧（2行目、値）
					if (strread.Trim() == "(" && !maybevalue && alColumn.Count > 0)
					{
						// A parenthesis after the columns are known opens the value list.
						maybevalue = true;
					}

					//右括弧（2行目、値）
					if (icount == alColumn.Count)
					{
						// Value mode ends once as many values as columns have been used, so extra
						// lines are read and ignored.
						if (maybevalue)
						{
							maybevalue = false;
						}
					}

					if (maybevalue && strread.Trim() != "(")
					{
						if (icount < alColumn.Count)
						{
							//改行対応
							string strBuf = strread.Trim();
							// One leading or one trailing comma is removed from a value line, so
							// ,'abc' and 'abc', both become 'abc'. With columns A and B and values
							// 1 and 'x' the result gains AND A = 1 and AND B = 'x'.
							if (strBuf.Length > 0)
							{
								if (strBuf[0] == ',')
								{
									strBuf = strBuf.Substring(1);
								}
								else if (strBuf[strBuf.Length - 1] == ',')
								{
									strBuf = strBuf.Substring(0, strBuf.Length - 1);
								}
							}

							// The post-increment moves icount to the next column, which is also
							// what ends value mode at the check above.
							string column = alColumn[icount++].ToString().Trim().Replace(",", "");
							if (!htDate.ContainsKey(column))
							{
								sbresult.Append(" AND " + column + " = " + strBuf.Trim() + " ");
							}
						}

						strread = sr.ReadLine();
					}
					else
					{
						strread = sr.ReadLine();
					}
				}
			}

			return sbresult.ToString();
		}


		/// <param name="tablename"></param>
		/// <returns></returns>
		private static string GetSelectTopOneSQL(string tablename)
		{
			//SQL
			string strSql = "";

			// The name passes through DBUtil.chgQuote before it is placed into the statement.
			tablename = DBUtil.chgQuote(tablename);

			// Each branch asks for at most one row in its own dialect: ROWNUM < 2 for Oracle,
			// limit 0,1 for MySQL and offset 0 limit 1 for PostgreSQL.
			switch (GVals.DBType)
			{
				case "Oracle":
					strSql = "SELECT * FROM " + tablename + " WHERE ROWNUM < 2 ";

					break;
				case "MySQL":
					strSql = "SELECT * FROM " + tablename + " limit 0,1 ";

					break;
				case "PostgreSQL":
					strSql = "SELECT * FROM " + tablename + " offset 0 limit 1 ";

					break;

				default:
					// The default covers SQL Server, ODBC and any other type with TOP 1 syntax.
					strSql = "SELECT TOP 1 * FROM " + tablename + " ";

					break;
			}

			return strSql;
		}


		/// <param name="content"></param>
		public static void WriteLog(string content)
		{
			// The file name follows the same year, month and day pattern as the log in
			// TestDBConnection, so both write to one file per day, and each entry ends with a line
			// break.
			FileIO fio = new FileIO();
			string strFileName = DateTime.Now.Year.ToString("0000") + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + ".log";
			fio.OStringFileDefault(strFileName, content + "\r\n", FileMode.Append);
		}

	}
}
