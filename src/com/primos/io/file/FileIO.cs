using System.IO;
using System.Text;

namespace com.primos.io.file
{
	/// <summary>
	/// ファイルの入出力
	/// </summary>
	public class FileIO
	{
		/// <summary>
		/// システム既定のエンコーディングで文字列を書き込む（追加・作成はFileModeによる）
		/// </summary>
		public void OStringFileDefault(string pstrPath, string pstrText, FileMode pobjMode)
		{
			// GetBytesはBOMを付けないので、追加しても途中にBOMが入らない
			byte[] bytText = Encoding.Default.GetBytes(pstrText);
			using (FileStream objStream = new FileStream(pstrPath, pobjMode, FileAccess.Write))
			{
				objStream.Write(bytText, 0, bytText.Length);
			}
		}
	}
}
