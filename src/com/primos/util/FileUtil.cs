using System.IO;

namespace com.primos.util
{
	/// <summary>
	/// ファイルパスの共通処理
	/// </summary>
	public class FileUtil
	{
		/// <summary>
		/// フォルダの末尾をディレクトリ区切り文字1つにする
		/// </summary>
		public static string convertFilePath(string pstrFolder)
		{
			return pstrFolder.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
		}
	}
}
