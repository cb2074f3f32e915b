/*
 * Starts the program by showing the splash screen with the main form. It then reads connection
 * strings from setup.ini in the startup folder into GVals, records the version in the current
 * user's registry, calls GCom.SaveINI and runs the main form's message loop.
 */
using System;
using System.Windows.Forms;
using com.primos.util;

namespace SQLEndia
{
	/// <summary>
	/// GMain の概要の説明です。
	/// </summary>
	public class GMain
	{
		///////////////////////////
		// Public定数
		///////////////////////////
		public const string VERSION = "1.2.6";

		/// <summary>
		/// SQLEndiaの開始処理
		/// </summary>
		[STAThread]
		public static void Main(string[] argv)
		{
			frmMain frm = new frmMain();
			frmSplash.ShowSplash(frm);
			// Blocks this thread for 2000 ms while the splash is shown.
			System.Threading.Thread.Sleep(2000);
			
			// INIファイルを読み込む
			INIUtil ini = new INIUtil(Application.StartupPath + "/" + GVals.INIFile);
			string str;
			str =ini.ReadString(GVals.INISetup, GVals.SQLServer);
			// An absent or empty INI value leaves the GVals default in place; for example, with no
			// Oracle key, OracleString keeps its initializer.
			if(!StringUtil.isNullOrZeroLength(str))
			{
				GVals.SQLServerString = str;
			}
			str = ini.ReadString(GVals.INISetup, GVals.Oracle);
			if(!StringUtil.isNullOrZeroLength(str))
			{
				GVals.OracleString = str;
			}
			str = ini.ReadString(GVals.INISetup, GVals.ODBC);
			if(!StringUtil.isNullOrZeroLength(str))
			{
				GVals.ODBCString = str;
			}
			str = ini.ReadString(GVals.INISetup, GVals.MySQL);
			if(!StringUtil.isNullOrZeroLength(str))
			{
				GVals.MySQLString = str;
			}
			str = ini.ReadString(GVals.INISetup, GVals.PostgreSQL);
			if(!StringUtil.isNullOrZeroLength(str))
			{
				GVals.PostgreSQLString = str;
			}
			
			RegistryUtil.CurrentUserWrite("Software\\SQLEndia", "ver", VERSION);
			
			// INIファイルに保存する
			GCom.SaveINI();
			
			// メインスレッドを起動する
			frm.IsMainThread = true;
			Application.Run(frm);
		}
	}
}
