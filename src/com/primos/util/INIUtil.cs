using System;
using System.IO;
using System.Text;

namespace com.primos.util
{
	/// <summary>
	/// INIファイルの読み込み
	/// </summary>
	public class INIUtil
	{
		private string mstrPath;

		public INIUtil(string pstrPath)
		{
			mstrPath = pstrPath;
		}

		/// <summary>
		/// [section]の「key = value」の値を取得する。ファイル、セクション、キーがなければ""。
		/// </summary>
		public string ReadString(string pstrSection, string pstrKey)
		{
			if (!File.Exists(mstrPath))
			{
				return "";
			}

			bool blnSection = false;
			foreach (string strLine in File.ReadAllLines(mstrPath, Encoding.Default))
			{
				string strText = strLine.Trim();
				if (strText.StartsWith("[") && strText.EndsWith("]"))
				{
					blnSection = String.Compare(strText.Substring(1, strText.Length - 2).Trim(), pstrSection, true) == 0;
					continue;
				}

				// 接続文字列に「=」が含まれるので、最初の「=」で分ける
				int intPos = strText.IndexOf('=');
				if (blnSection && intPos > 0 && String.Compare(strText.Substring(0, intPos).Trim(), pstrKey, true) == 0)
				{
					return strText.Substring(intPos + 1).Trim();
				}
			}
			return "";
		}
	}
}
