/*
 * Holds program-wide settings and state as public static fields. These include the INI file and
 * key names, default connection strings for each database type, the current database choice,
 * search and replace text, SQL text and the default print settings. At startup, any connection
 * string whose INI value is non-empty is replaced.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;

namespace SQLEndia
{
	/// <summary>
	/// GVals の概要の説明です。
	/// </summary>
	public class GVals
	{
		///////////////////////////
		// Public定数
		///////////////////////////
		public const string INIFile = "setup.ini";		// INIファイル名
		
		/// <summary>
		/// Section name in setup.ini; the five names below are its keys, and at startup each is
		/// read into the matching connection string field.
		/// </summary>
		public const string INISetup = "setup";
		public const string MySQL			= "MySQL";
		public const string SQLServer		= "SQLServer";
		public const string Oracle			= "Oracle";
		public const string ODBC				= "ODBC";
		public const string PostgreSQL		= "PostgreSQL";
		/// <summary>
		/// Same text as GJoin.VAR.
		/// </summary>
		public const string Var				= "@変数";

		/// <summary>
		/// Being const, this value is built into each place that reads it.
		/// </summary>
		public const int MAX_KENSAKU_COUNT = 1;		// 検索サイズ

		
		///////////////////////////
		// 全体Publicフィールド
		///////////////////////////

		// 全体フォント
		public static Font ContentFont = new Font("ＭＳ ゴシック", 12);
	    
		////////////////////////////////
		// 検索・置換等の状態
		////////////////////////////////
		public static int FindCmdType = 0;

		// 検索
		public static string FindContent = "";
		// 置換
		public static string ReplaceContent = "";


		////////////////////////////////
		// DBへ登録するとき
		////////////////////////////////
		// MySQL接続文字列
		public static string MySQLString = "server=127.0.0.1;user id=root;password=;database=test;allowzerodatetime=no;convertzerodatetime=yes;charset=latin1";

		// ローカルホスト。
		public static string SQLServerString = "Server=127.0.0.1;UID=sa;PWD=sa;" +
			"Database=wms;Connect Timeout=7200";

		public static string OracleString = "Data Source=orcl;User ID=system;" +
			"Password=manager";

		public static string ODBCString = "DSN=newmydb;UID=sa;DATABASE=mydb;PWD=sa;" +
			"Connect Timeout=1030";

		// ローカルホスト
		public static string PostgreSQLString = @"SERVER=localhost;DATABASE=testdb;TIMEOUT=1024;USER ID=pgadmin;" +
			"PASSWORD=password;Encoding=UNICODE;";

		//////////////////////////
		// 選択対象のDB
		public static string 	DBString	= "";
		/// <summary>
		/// These describe the chosen database and start as empty, 0 and false, so no database is
		/// chosen until they are assigned.
		/// </summary>
		public static int 		DBIndex	= 0;
		public static string	DBType		= "";
		public static bool	IsDBValid	= false;

		////////////////////////////////
		// 結果表示画面で表示したので判定
		///////////////////////////
		public static ArrayList SelectedTables = new ArrayList();


		/// <summary>
		/// Both start empty and hold no SQL text until assigned.
		/// </summary>
		public static string SingleSQL = "";
		public static string MultiSQL = "";

		// シングルSQLを実行したらtrue
		public static bool SQL_Run = false;

		////////////////////////////////
		// 印刷
		////////////////////////////////
		// 初期印刷設定
		public static PageSettings DefaultPageSettings = new PageSettings();


		#region フォーム定数
		/// <summary>
		/// DB確定をクリックした
		/// </summary>
		public static bool DB_KAKUTEI_CLICK = false;
		#endregion
	}
}
