namespace com.primos.util
{
	/// <summary>
	/// 文字列の共通処理
	/// </summary>
	public class StringUtil
	{
		/// <summary>
		/// nullまたは空白だけの文字列か確認
		/// </summary>
		public static bool isNullOrZeroLength(string pstrValue)
		{
			return pstrValue == null || pstrValue.Trim().Length == 0;
		}

		/// <summary>
		/// 指定した桁数まで右に空白を埋める
		/// </summary>
		public static string rightSpace(string pstrValue, int pintLength)
		{
			return (pstrValue ?? "").PadRight(pintLength);
		}
	}
}
