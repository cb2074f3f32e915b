using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using com.primos.db;
using com.primos.io.file;

namespace com.primos.util.sql
{
	/// <summary>
	/// SQL文の共通処理
	/// </summary>
	public class SQLUtil
	{
		/// <summary>
		/// 色付けするSQL関数名
		/// </summary>
		public static string[] SQLFunctions = new string[] {
			"COUNT", "SUM", "AVG", "MAX", "MIN", "SUBSTRING", "SUBSTR", "UPPER", "LOWER",
			"TRIM", "LTRIM", "RTRIM", "LENGTH", "LEN", "ROUND", "ABS", "COALESCE", "ISNULL",
			"NVL", "CAST", "CONVERT", "REPLACE", "CONCAT", "NOW", "GETDATE", "SYSDATE",
			"TO_CHAR", "TO_DATE" };

		/// <summary>
		/// 改行とタブを空白にして1行にする
		/// </summary>
		public static string SQLToSingleLine(string pstrSQL)
		{
			return pstrSQL.Replace('\r', ' ').Replace('\n', ' ').Replace('\t', ' ');
		}

		/// <summary>
		/// クォート外の「(」「)」を単独の行に、「,」の後で改行する（upperならクォート外を大文字にする）
		/// </summary>
		public static string SQLToMultiLine(string pstrSQL, bool pblnUpper)
		{
			StringBuilder sbResult = new StringBuilder();
			StringBuilder sbLine = new StringBuilder();
			bool blnQuote = false;
			string strSQL = SQLToSingleLine(pstrSQL);

			for (int i = 0; i < strSQL.Length; i++)
			{
				char c = strSQL[i];
				if (c == '\'')
				{
					blnQuote = !blnQuote;
				}
				if (blnQuote || c == '\'')
				{
					sbLine.Append(c);
				}
				else if (c == '(' || c == ')')
				{
					AppendLine(sbResult, sbLine);
					sbLine.Append(c);
					AppendLine(sbResult, sbLine);
				}
				else
				{
					sbLine.Append(pblnUpper ? Char.ToUpper(c) : c);
					if (c == ',')
					{
						AppendLine(sbResult, sbLine);
					}
				}
			}
			AppendLine(sbResult, sbLine);
			return sbResult.ToString();
		}

		/// <summary>
		/// 空白だけでない行を追加する
		/// </summary>
		private static void AppendLine(StringBuilder sbResult, StringBuilder sbLine)
		{
			if (!StringUtil.isNullOrZeroLength(sbLine.ToString()))
			{
				sbResult.Append(sbLine.ToString() + "\r\n");
			}
			sbLine.Length = 0;
		}

		/// <summary>
		/// DataSetの最初のテーブルの行をINSERT文にしてファイルに出力する
		/// </summary>
		public static void DataSetToInsertSQL(string pstrTableName, string pstrFilePath, DataSet ds, DBType type)
		{
			DataTable dt = ds.Tables[0];
			string[] strColumns = new string[dt.Columns.Count];
			for (int i = 0; i < dt.Columns.Count; i++)
			{
				strColumns[i] = dt.Columns[i].ColumnName;
			}

			StringBuilder sbText = new StringBuilder();
			foreach (DataRow dr in dt.Rows)
			{
				string[] strValues = new string[dt.Columns.Count];
				for (int i = 0; i < dt.Columns.Count; i++)
				{
					strValues[i] = ToSQLValue(dr[i], type);
				}
				sbText.Append("INSERT INTO " + pstrTableName + " (" + String.Join(",", strColumns) + ") VALUES (" + String.Join(",", strValues) + ");\r\n");
			}

			new FileIO().OStringFileDefault(pstrFilePath, sbText.ToString(), FileMode.Create);
		}

		/// <summary>
		/// 値をSQLのリテラルにする
		/// </summary>
		private static string ToSQLValue(object pobjValue, DBType type)
		{
			if (pobjValue == DBNull.Value)
			{
				return "NULL";
			}
			if (pobjValue is bool)
			{
				if (type == DBType.POSTGRE)
				{
					return (bool)pobjValue ? "true" : "false";
				}
				return (bool)pobjValue ? "1" : "0";
			}
			if (pobjValue is DateTime)
			{
				string strDate = ((DateTime)pobjValue).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
				if (type == DBType.ORACLE)
				{
					return "TO_DATE('" + strDate + "','YYYY-MM-DD HH24:MI:SS')";
				}
				return "'" + strDate + "'";
			}
			TypeCode code = Type.GetTypeCode(pobjValue.GetType());
			if (code >= TypeCode.SByte && code <= TypeCode.Decimal)
			{
				return Convert.ToString(pobjValue, CultureInfo.InvariantCulture);
			}

			string strText = pobjValue.ToString();
			if (type == DBType.MYSQL)
			{
				strText = strText.Replace("\\", "\\\\");
			}
			return "'" + strText.Replace("'", "''") + "'";
		}
	}
}
