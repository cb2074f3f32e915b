/*
 * Holds the join dialog's settings as public static fields with no methods, so all code reads and
 * writes one shared copy, and each value starts at the default given here.
 */
using System.Collections;
using System.Windows.Forms;

namespace SQLEndia
{
	/// <summary>
	/// GJoin の概要の説明です。
	/// </summary>
	public class GJoin
	{

		public const string VAR = "@変数";
	    
		////////////////////////////////
		// 最後に指定したテーブル情報
		public static string LastMainTable = "";
		public static ArrayList LastSelectTables = new ArrayList();
		/// <summary>
		/// This constant is declared further down, which works because const values are fixed at
		/// compile time, so the field starts at 0.
		/// </summary>
		public static int LastJoinType = GJoin.JoinType_INNER;

		////////////////////////////////
		// ジョインの種類
		public const int JoinType_INNER = 0;
		public const int JoinType_OUTTER = 1;
		public static int JoinType = JoinType_INNER;

		////////////////////////////////
		// 終了状態
		public const int QuitSTS_BATSU = -1;
		public const int QuitSTS_Modoru = 0;
		public const int QuitSTS_KAKUTEI = 1;
		/// <summary>
		/// Starts at QuitSTS_Modoru (0), which lies between QuitSTS_BATSU (-1) and QuitSTS_KAKUTEI
		/// (1).
		/// </summary>
		public static int QuitSTS = GJoin.QuitSTS_Modoru;

		////////////////////////////////
		// 外部結合
		public static string OUTTER_JOIN_MainTable = "";
		public static string OUTTER_JOIN_JoinTable = "";

		////////////////////////////////
		// 内部結合
		public static string INNER_JOIN_Table1 = "";
		public static string INNER_JOIN_Table2 = "";

		////////////////////////////////
		// 選択フィールド
		public static System.Collections.ArrayList SelectFields = new System.Collections.ArrayList();

		////////////////////////////////
		// 選択条件
		public static ArrayList SelectJyoken = new System.Collections.ArrayList();
	}
}
