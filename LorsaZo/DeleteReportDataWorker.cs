/*
 * Deletes a set of records from a database file on a background thread and passes progress and
 * completion on to subscribers. The constructor stores the file path, the ID array and the delete
 * mode. StartDeleteReportData copies them into a DeleteReportDataWorkerData object, creates a
 * BackgroundWorker and passes that object as the run argument. The DoWork handler deletes each ID
 * through SDFAccess and reports a running count after each one. The worker's progress and
 * completion events go through OnProgressChanged and OnRunWorkerCompleted to this class's own
 * events, and the completion result is one string on success and another on failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace LorsaZo
{
    /// <summary>
    /// レポートデータを削除するためのクラス
    /// </summary>
    public class DeleteReportDataWorker : IDisposable
    {
        /// <summary>
        /// Created anew by each StartDeleteReportData call and null until the first call.
        /// </summary>
        private BackgroundWorker m_bkWorker = null;
        private string m_strDbFilePath = "";
        /// <summary>
        /// IDs to delete, handed to the worker as the same array reference; null or empty makes the
        /// background run delete nothing.
        /// </summary>
        private string[] m_strDelReportDataID;
        private DelType m_DelType;

        public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);                           // デリゲート
        private ProgressChangedEventHandler m_progressChanged;

        [Description("現在のレポート解析状況を通知")]
        [Category("LibraryMerge")]
        public event ProgressChangedEventHandler ProgressChangedEvent
        {
            // Adds a handler without a lock: it builds the combined list from the value last read
            // and publishes it with CompareExchange, retrying if another thread changed the field
            // in between, so a concurrent subscription is not overwritten.
            add
            {
                ProgressChangedEventHandler handler = this.m_progressChanged;
                ProgressChangedEventHandler comparand;
                do
                {
                    comparand = handler;
                    ProgressChangedEventHandler combined = (ProgressChangedEventHandler)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<ProgressChangedEventHandler>(ref this.m_progressChanged, combined, comparand);
                }
                while (handler != comparand); 
            }
            // Same compare-and-swap loop as add, removing the handler and retrying until the field
            // still held the list the new one was built from.
            remove
            {
                ProgressChangedEventHandler handler = this.m_progressChanged;
                ProgressChangedEventHandler comparand;
                do
                {
                    comparand = handler;
                    ProgressChangedEventHandler removed = (ProgressChangedEventHandler)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<ProgressChangedEventHandler>(ref this.m_progressChanged, removed, comparand);
                }
                while (handler != comparand);
            }
        }
        /// <summary>
        /// Receives the worker's own event args, so ProgressPercentage carries the number of IDs
        /// deleted so far, not a percentage.
        /// </summary>
        protected virtual void OnProgressChanged(ProgressChangedEventArgs e)                                              // イベント発行
        {
            if (this.m_progressChanged != null)
            {
                this.m_progressChanged(this, e);
            }
        }

        public delegate void RunWorkerCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);                    // デリゲート
        private RunWorkerCompletedEventHandler m_runWorkerCompleted;

        [Category("LibraryMerge")]
        [Description("レポート解析が完了したことを通知")]
        public event RunWorkerCompletedEventHandler RunWorkerCompletedEvent
        {
            // Same lock-free compare-and-swap subscription as ProgressChangedEvent.
            add
            {
                RunWorkerCompletedEventHandler handler = this.m_runWorkerCompleted;
                RunWorkerCompletedEventHandler comparand;
                do
                {
                    comparand = handler;
                    RunWorkerCompletedEventHandler combined = (RunWorkerCompletedEventHandler)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<RunWorkerCompletedEventHandler>(ref this.m_runWorkerCompleted, combined, comparand);
                }
                while (handler != comparand); 
            }
            remove
            {
                RunWorkerCompletedEventHandler handler = this.m_runWorkerCompleted;
                RunWorkerCompletedEventHandler comparand;
                do
                {
                    comparand = handler;
                    RunWorkerCompletedEventHandler removed = (RunWorkerCompletedEventHandler)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<RunWorkerCompletedEventHandler>(ref this.m_runWorkerCompleted, removed, comparand);
                }
                while (handler != comparand);
            }
        }
        /// <summary>
        /// Receives the worker's completion args unchanged, so Result holds the string set in
        /// DoWork.
        /// </summary>
        protected virtual void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)                                            // イベント発行
        {
            if (this.m_runWorkerCompleted != null)
            {
                this.m_runWorkerCompleted(this, e);
            }
        }

        /// <summary>
        /// BackgroundWorker クラスに値を渡すための構造体
        /// </summary>
        public class DeleteReportDataWorkerData
        {
            /// <summary>
            /// Carries the outer instance's settings into DoWork through e.Argument.
            /// </summary>
            private string m_strDbFilePath = "";
            private string[] m_strDelReportDataID;
            private DeleteReportDataWorker.DelType m_DelType;
            public string DbFilePath
            {
                get { return m_strDbFilePath; }
                set{m_strDbFilePath=value;}
            }
            public string[] DelReportDataID
            {
                get { return m_strDelReportDataID; }
                set { m_strDelReportDataID = value; }
            }
            public DeleteReportDataWorker.DelType DelTypeMode
            {
                get { return m_DelType; }
                set { m_DelType = value; }
            }
        }
        /// <summary>
        /// 削除タイプ
        /// </summary>
        public enum DelType
        {
            /// <summary>
            /// Only LibraryData changes behaviour in DoWork; ReportData and UrlData both go through
            /// DeleteReportData and the spider-data cleanup.
            /// </summary>
            ReportData,
            UrlData,
            LibraryData,
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeleteReportDataWorker(string strDbFilePath, string[] strDelReportDataID, DelType delType)
        {
            m_strDbFilePath = strDbFilePath;
            m_strDelReportDataID = strDelReportDataID;
            m_DelType = delType;
        }

        /// <summary>
        /// IDisposable
        /// </summary>
        public void Dispose()
        {
            // Only suppresses finalization; the BackgroundWorker is neither disposed nor
            // unsubscribed here.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 削除処理スタート
        /// </summary>
        public void StartDeleteReportData()
        {
            // Calling this again replaces m_bkWorker with a new worker, and any earlier worker
            // keeps running with its own handlers.
            DeleteReportDataWorkerData argData = new DeleteReportDataWorkerData();
            argData.DbFilePath = m_strDbFilePath;
            argData.DelReportDataID = m_strDelReportDataID;
            argData.DelTypeMode = m_DelType;

            m_bkWorker = new BackgroundWorker();
            m_bkWorker.WorkerReportsProgress = true;             //ProgressChangedを実行可能にする
            m_bkWorker.WorkerSupportsCancellation = true;        //処理の中断を可能とする

            //　DoWorkで呼び出すメソッドを登録
            m_bkWorker.DoWork += new DoWorkEventHandler(m_bkWorker_DoWork);
            //　ReportProgressを実行するメソッドを登録
            m_bkWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(m_bkWorker_ProgressChanged);
            // RunWorkerAsyncで処理が完了時に呼ばれるメソッドを登録
            m_bkWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(m_bkWorker_RunWorkerCompleted);
            //非同期処理を実行
            //e.Argumentが使える
            m_bkWorker.RunWorkerAsync(argData);
        }

        private void m_bkWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Preset to the failure value; it is replaced by the success value only after the try
            // block finishes without an exception.
            e.Result = "エラー";

            // e.Argumentから渡された値を取得する
            DeleteReportDataWorkerData cbd = (DeleteReportDataWorkerData)e.Argument;
            // こちらの変数を使用する。
            BackgroundWorker bw = (BackgroundWorker)sender;

            SDFAccess sdf = null;

            try
            {
                // With null or no IDs nothing is opened or deleted, and the run still ends with
                // the success result.
                if (cbd.DelReportDataID != null && cbd.DelReportDataID.Length > 0)
                {
                    int nCnt = 0;
                    sdf = new SDFAccess(cbd.DbFilePath);

                    foreach (string item in cbd.DelReportDataID)
                    {
                        // The mode is checked for each ID: library mode calls DeleteLibraryData,
                        // every other mode calls DeleteReportData.
                        if (cbd.DelTypeMode == DeleteReportDataWorker.DelType.LibraryData)
                        {
                            sdf.DeleteLibraryData(item);
                        }
                        else
                        {
                            sdf.DeleteReportData(item);
                        }

                        // The count is reported after each deletion, so three IDs give progress
                        // values 1, 2 and 3.
                        nCnt++;
                        //進捗を報告する
                        bw.ReportProgress(nCnt);
                    }

                    // Spider data is cleared in one call after the loop, only in report and URL
                    // modes.
                    if (cbd.DelTypeMode != DeleteReportDataWorker.DelType.LibraryData)
                    {
                        sdf.DeleteAllSpiderData();
                    }
                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();

                    // Setting sdf to null after the explicit Close keeps the finally block from
                    // closing it a second time.
                    sdf.Close();
                    sdf = null;

                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so subscribers see the failure string
                // in Result rather than an Error.
                OutputLog.WriteLogData(ex);
                e.Result = "エラー";
                return;
            }
            finally
            {
                // Here sdf is non-null only when an exception was thrown after the SDFAccess was
                // created, so the database is also closed on the failure path.
                if (sdf != null)
                {
                    sdf.Close();
                }
            }

            //処理結果を渡す
            e.Result = "完了";
        }

        /// <summary>
        /// BackgroundWorker raises this through the synchronization context captured when
        /// RunWorkerAsync was called, e.g. the UI thread when started from a form.
        /// </summary>
        private void m_bkWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnProgressChanged(e);
        }

        private void m_bkWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //BackgroundWorkerの処理完了時に呼ばれる
            OnRunWorkerCompleted(e);

        }
    }
}
