using System;

namespace SQLEndia.common
{
    /// <summary>
    /// プログレスバー処理の基底クラス
    /// </summary>
    public class IProgressImpl : IProgress
    {
        //----------------------------------------------------

        /// <summary>
        ///   プログレスバー用デリゲートイベント
        /// </summary>
        public event ProgressEventHandler ProgressEvent;

        /// <summary>
        ///   プログレスバー最大値用デリゲートイベント
        /// </summary>
        public event MaxValueEventHandler MaxValueEvent;
        /// <summary>
        ///   プログレスフォーム用のタイトル・メッセージ表示デリゲートイベント
        /// </summary>
        public event FormMessageEventHandler FormMessageEvent;
        //----------------------------------------------------

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IProgressImpl()
        {
            // Every new instance starts in the continue state, and nothing here sets the flag back
            // to true, so an instance that has been cancelled stays cancelled.
            isContinue = true;
        }

        /// <summary>
        ///   プログレスバー用実行メソッド
        /// </summary>
        public void ProgressExecute()
        {
            // The bar gets a default maximum of 100 before Run starts, so a subclass that never
            // sets its own maximum still has a range to report against.
            SetProgressMaxValue(100);
            this.Run();
        }

        /// <summary>
        ///   プログレスバー用キャンセルメソッド
        /// </summary>
        public void ProgressCancel()
        {
            Cancel();
        }


        /// <summary>
        /// Cancelling only clears the flag and does not stop anything by itself, so Run must check
        /// isContinue itself to end early.
        /// </summary>
        private void Cancel()
        {
            isContinue = false;
        }

        /// <summary>
        /// 継続フラグ
        /// </summary>
        protected bool isContinue = true;

        /// <summary>
        /// プログレスバー用実行メソッド
        /// </summary>
        protected virtual void Run()
        {

        }

        /// <summary>
        /// プログレス用最大値を設定
        /// </summary>
        /// <param name="maxvalue">最大のInt値</param>
        protected void SetProgressMaxValue(int maxvalue)
        {
            // The handler must be attached before ProgressExecute runs, because the event is
            // raised here with no subscriber check.
            this.MaxValueEvent(maxvalue);
        }

        /// <summary>
        /// プログレス用カレントバーを更新
        /// </summary>
        /// <param name="currentvalue">設定するInt値</param>
        protected void SetProgressEventValue(int currentvalue)
        {
            // Same rule as the maximum event: a handler must be attached before progress is
            // reported.
            this.ProgressEvent(currentvalue);
        }

        /// <summary>
        /// プログレス用メッセージを表示
        /// </summary>
        /// <param name="message">表示するメッセージ</param>
        protected void SetProgressMessageValue(string message)
        {
            // Same rule: a handler must be attached before any message is shown.
            this.FormMessageEvent(message);
        }
    }


}
