/*
 * Holds a private command check that lets codes 1 to 3 pass without further action and shows an
 * error dialog for any other code instead of letting the exception escape.
 */
using System;

namespace SQLEndia
{
    public class CTemplate
    {

        public CTemplate()
        {
        }

        /// <summary>
        /// 該当命令用要件の実行(Act)
        /// </summary>
        /// <param name="pintCmd">0.新規 ,1.修正 ,2.修正 ,3.削除</param>
        private void Gen_Act_Cmd(Int32 pintCmd)
        {
            String strMsg;
            try
            {
                // 0 and every value outside 1 to 3 reach the default branch; the catch below turns
                // its exception into a message box.
                switch (pintCmd)
                {
                    case 1:
                    case 2:
                    case 3:
                        break;
                    default:
                        throw new NotSupportedException("「" + pintCmd + "」サポートできないコマンドです。");
                }



            }
            catch (Exception ex)
            {
                strMsg = ex.Message;
                System.Windows.Forms.MessageBox.Show(strMsg, "エラー情報", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

    }
}
