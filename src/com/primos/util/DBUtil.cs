namespace com.primos.util
{
	/// <summary>
	/// DBの共通処理
	/// </summary>
	public class DBUtil
	{
		/// <summary>
		/// シングルクォートを二重にする
		/// </summary>
		public static string chgQuote(string pstrValue)
		{
			return pstrValue.Replace("'", "''");
		}
	}
}
