/*
 * Runs an IProgress worker inside a modal ProgressForm. The constructor stores the worker, and the
 * write-only FormTitle and FormMessage properties store the dialog text. Execute builds a new form
 * on each call, copies that text onto it, blocks while it is shown, then closes and disposes it.
 * Set the title and message before calling Execute, because later changes do not reach a form that
 * is already open.
 */
using System;
using System.Windows.Forms;
using com.primos.util;

namespace SQLEndia.common
{
    /// <summary>
    /// プログレスバーを実装したクラスの実行
    /// </summary>
    public class Progress
    {

        /// <summary>
        /// プログレスバーで実行するクラス
        /// </summary>
        private IProgress execClass;

        /// <summary>
        /// プログレスバーの表示タイトル
        /// </summary>
        private string formTitle;
        /// <summary>
        /// プログレスバーの表示メッセージ
        /// </summary>
        private string formMessage;

        /// <summary>
        /// プログレスバー用コンストラクタ
        /// </summary>
        /// <param name="execClassParam">プログレスメソッドを実装したクラス</param>
        public Progress(IProgress execClassParam)
        {
            execClass = execClassParam;
        }

        /// <summary>
        /// プログレスバー用のフォームで実行
        /// </summary>
        public void Execute()
        {
            ProgressForm p = new ProgressForm(execClass);
            p.FormTitle = this.formTitle;
            p.FormMessage = this.formMessage;
            // ShowDialog blocks until the dialog is closed, so Close and Dispose run only
            // afterwards.
            p.ShowDialog();
            p.Close();
            p.Dispose();
        }

        /// <summary>
        /// タイトル用のプロパティ
        /// </summary>
        public string FormTitle
        {
            set
            {
                this.formTitle = value;
            }
        }

        /// <summary>
        /// メッセージ用のプロパティ
        /// </summary>
        public string FormMessage
        {
            set
            {
                this.formMessage = value;
            }
        }
    }
}
