/*
 * Declares the public progress and completion events that report analysis raises, each with a
 * protected virtual raiser that forwards the background worker's event args unchanged, with this
 * object as sender. A subclass can override either raiser to intercept a notification.
 */
using System;
using System.ComponentModel;

namespace LorsaZo
{
    public partial class AnalysieLibrary : IDisposable
    {
        /// <summary>
        /// 処理中の進捗をバーを動かすために
        /// </summary>
        [Category("AnalysieLibrary")]
        [Description("現在のレポート解析状況を通知")]
        public event ProgressChangedEventHandler ProgressChangedEvent;

        /// <summary>
        /// AnalysieReport.ProgressChangedEventイベントを発生させる
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnProgressChanged(System.ComponentModel.ProgressChangedEventArgs e)
        {
            // With no subscriber, the notification is silently dropped.
            if (this.ProgressChangedEvent != null)
            {
                this.ProgressChangedEvent(this, e);
            }
        }

        /// <summary>
        /// バックグラウンド処理の完了用に
        /// </summary>
        [Category("AnalysieLibrary")]
        [Description("レポート解析が完了したことを通知")]
        public event RunWorkerCompletedEventHandler RunWorkerCompletedEvent;

        /// <summary>
        /// AnalysieReport.RunWorkerCompleted イベントを発生させる
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnRunWorkerCompleted(System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The args pass through unchanged, including any Result string the worker set.
            if (this.RunWorkerCompletedEvent != null)
            {
                this.RunWorkerCompletedEvent(this, e);
            }
        }
    }
}
