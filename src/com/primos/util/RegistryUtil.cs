using Microsoft.Win32;

namespace com.primos.util
{
	/// <summary>
	/// レジストリの書き込み
	/// </summary>
	public class RegistryUtil
	{
		/// <summary>
		/// HKEY_CURRENT_USER\subKeyに値を書き込む（キーがなければ作成する）
		/// </summary>
		public static void CurrentUserWrite(string pstrSubKey, string pstrName, string pstrValue)
		{
			RegistryKey objKey = Registry.CurrentUser.CreateSubKey(pstrSubKey);
			objKey.SetValue(pstrName, pstrValue);
			objKey.Close();
		}
	}
}
