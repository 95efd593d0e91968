/*
 * Runs a chosen number of BackgroundWorker threads. Each worker repeatedly queries the database
 * file for the next report, runs a comparison insert for it, and repeats until the query returns
 * no rows, cancellation is requested, an exception escapes or it fails six times in a row.
 * StartCopypeCheck builds the workers and gives each one its own CopypeCheckData carrying the
 * database path and start ID, and bSiteOnly picks which of the two loop bodies they run. The
 * shared thisLock object serialises the status query and the status reset across all workers.
 * Worker progress and completion are re-raised as this class's own events, and CancelCopypeCheck,
 * also called by Dispose, requests cancellation and blocks until every worker is idle.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;


namespace LorsaZo
{
    /// <summary>
    /// コピペチェッククラス
    /// </summary>
    public class CopypeCheck : IDisposable
    {
        /// <summary>
        /// MultiThread UpdateDatabase
        /// </summary>
        private BackgroundWorker[] m_bkCWorker;

        /// <summary>
        /// These delegates mirror the ComponentModel ones, so subscribers of the events below
        /// receive the standard ProgressChangedEventArgs and RunWorkerCompletedEventArgs.
        /// </summary>
        public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);
        public delegate void RunWorkerCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);

        /// <summary>
        /// プログレス通知イベント
        /// </summary>
        [Category("AnalysieReport"),
            Description("現在のレポート解析状況を通知")]
        public event ProgressChangedEventHandler ProgressChangedEvent;

        /// <summary>
        /// Re-raises a worker's progress with this CopypeCheck instance as sender, so subscribers
        /// cannot tell which worker reported. The null check makes this a no-op when nothing is
        /// attached.
        /// </summary>
        protected virtual void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (ProgressChangedEvent != null)
            {
                ProgressChangedEvent(this, e);
            }
        }

        /// <summary>
        /// 終了通知イベント
        /// </summary>
        [Category("AnalysieReport"),
            Description("レポート解析が完了したことを通知")]
        public event RunWorkerCompletedEventHandler RunWorkerCompletedEvent;

        /// <summary>
        /// Fires once per worker, so with three threads subscribers get three completion
        /// notifications, each carrying that worker's Cancelled flag, Error and Result.
        /// </summary>
        protected virtual void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            if (RunWorkerCompletedEvent != null)
            {
                RunWorkerCompletedEvent(this, e);
            }
        }

        /// <summary>
        /// Shared by all workers of this instance and also handed to InsertCompData, so every
        /// section locked on it runs on only one thread at a time.
        /// </summary>
        private object thisLock = new object();	// オブジェクト作成

        /// <summary>
        /// DBファイルパス
        /// </summary>
        private string m_strDbFilePath = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CopypeCheck(string strDbFilePath)
        {
            // Stored once. Every worker receives this path through its CopypeCheckData, and
            // GetReportDataReport reads it directly.
            m_strDbFilePath = strDbFilePath;
        }

        #region IDisposableメンバ
        public void Dispose()
        {
            // Blocks until every worker has stopped, so disposing waits for each worker to finish
            // the report it is on.
            CancelCopypeCheck();
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// スレッドがアクティブか
        /// </summary>
        /// <returns></returns>
        public bool IsActiveThread()
        {
            bool blnRtn = false;
            // Returns false before StartCopypeCheck has created workers; otherwise it returns true
            // as soon as any one worker is still busy.
            if (m_bkCWorker != null)
            {
                if (m_bkCWorker.Length > 0)
                {
                    for (int i = 0; i < m_bkCWorker.Length; i++)
                    {
                        if (m_bkCWorker[i].IsBusy)
                        {
                            return true;
                        }
                    }
                }
            }
            return blnRtn;
        }

        /// <summary>
        /// 中断
        /// </summary>
        public void CancelCopypeCheck()
        {
            if (m_bkCWorker != null)
            {
                if (m_bkCWorker.Length > 0)
                {
                    // Cancellation is requested on all workers first and only then awaited, so
                    // they wind down together rather than one after another.
                    for (int i = 0; i < m_bkCWorker.Length; i++)
                    {
                        m_bkCWorker[i].CancelAsync();
                    }
                    for (int i = 0; i < m_bkCWorker.Length; i++)
                    {
                        // IsBusy turns false only after the worker's completion callback has run
                        // on the thread that started it. Pumping messages here lets that callback
                        // run when this is called from the UI thread, and the 100 ms sleep keeps
                        // the wait from spinning.
                        while (m_bkCWorker[i].IsBusy)
                        {
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// スキャン開始
        /// </summary>
        /// <param name="iThreadNum"> スレッド数</param>
        public void StartCopypeCheck(int iThreadNum, string strStartReportID, bool bSiteOnly)
        {
            // A zero or negative count starts nothing and leaves any earlier worker array in
            // place.
            if (iThreadNum <= 0) return;

            // Replaces the array, so IsActiveThread and CancelCopypeCheck only see the workers
            // created by the latest call.
            m_bkCWorker = new BackgroundWorker[iThreadNum];

            for (int i = 0; i < iThreadNum; i++)
            {
                m_bkCWorker[i] = new BackgroundWorker();

                // Each worker gets its own settings object, and all of them hold the same path and
                // start ID.
                CopypeCheckData copypeCheckData = new CopypeCheckData();

                copypeCheckData.DbFilePath = this.m_strDbFilePath;
                copypeCheckData.StartReportID = strStartReportID;

                m_bkCWorker[i].WorkerReportsProgress = true;
                m_bkCWorker[i].WorkerSupportsCancellation = true;

                if (bSiteOnly == false)
                {
                    m_bkCWorker[i].DoWork += new DoWorkEventHandler(m_bkCWorker_DoWork);
                }
                else//WEBのみチェック
                {
                    m_bkCWorker[i].DoWork += new DoWorkEventHandler(m_bkCWorker_DoWorkSiteOnly);
                }

                // Both handlers only forward to this class's events. When the starting thread has
                // a synchronization context, these are raised on that thread.
                m_bkCWorker[i].ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(m_bkWorker_ProgressChanged);
                m_bkCWorker[i].RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(m_bkWorker_RunWorkerCompleted);

                m_bkCWorker[i].RunWorkerAsync(copypeCheckData);
            }
        }

        /// <summary>
        /// パターン3（Web+誤字＋キャッシュ）
        /// </summary>
        private void m_bkCWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            CopypeCheckData CCData = (CopypeCheckData)e.Argument;
            // Each pass checks for cancellation, runs the status query under the lock, takes the
            // first row's ReportData_ID and runs InsertCompData for it.
            BackgroundWorker worker = (BackgroundWorker)sender;
            SDFAccess sdfAccess = null;
            try
            {
                int iSameErrCnt = 0;//同じエラー回数

                for (; ; )
                {
                    // Cancellation is only seen at the top of a pass, so a report already inside
                    // InsertCompData is finished first.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        if (sdfAccess != null) { sdfAccess.Close(); sdfAccess = null; }
                        return;
                    }

                    DataTable copypeTable = null;
                    // The query and its connection are opened and closed inside the lock, so no
                    // two workers run this step at the same time.
                    lock (thisLock)
                    {
                        sdfAccess = new SDFAccess(CCData.DbFilePath);
                        copypeTable = sdfAccess.ChangeCopypeStatus();
                        sdfAccess.Close(); sdfAccess = null;
                    }
                    // A null table goes straight to the next pass and does not count as an error.
                    if (copypeTable == null) continue;
                    // An empty table ends the worker. Because this return skips the last line,
                    // e.Result stays null here, whereas leaving through the error break or a
                    // caught exception sets it.
                    if (copypeTable.Rows.Count == 0)
                    {
                        return;
                    }

                    DataRow dr = copypeTable.Rows[0];

                    string strReportID = dr["ReportData_ID"].ToString();

                    sdfAccess = new SDFAccess(CCData.DbFilePath);
                    // This connection is opened outside the lock. The shared lock is passed to
                    // InsertCompData, and the status reset below takes the same lock.
                    bool blnRtn = sdfAccess.InsertCompData(strReportID, CCData.StartReportID, thisLock);
                    if (blnRtn == false)
                    {
                        OutputLog.WriteLogData("InsertCompData エラー");
                        lock (thisLock)
                        {
                            //フラグ状態初期化
                            sdfAccess.ChangeReportDataStatus(strReportID, 2);
                        }

                        // Counts consecutive failures: the first five raise the counter from 0 to
                        // 5, and the sixth finds it at 5 and ends the loop. A success in between
                        // resets it to 0.
                        if (iSameErrCnt >= 5)
                        {
                            // The connection opened for this report is left open here and closed
                            // by the finally block.
                            break;
                        }
                        else
                        {
                            iSameErrCnt++;
                        }
                    }
                    else    //同じエラー回数を初期化
                    {
                        iSameErrCnt = 0;
                    }
                    sdfAccess.Close(); sdfAccess = null;
                }
            }
            catch (Exception ex) { OutputLog.WriteLogData(ex); }
            finally
            {
                if (sdfAccess != null)
                {
                    sdfAccess.Close();
                }
            }
            // Reached after the failure break or a caught exception. The exception is only logged,
            // so RunWorkerCompleted reports no Error in that case.
            e.Result = "完了";
        }

        /// <summary>
        /// パターン1（Webのみ）
        /// </summary>
        private void m_bkCWorker_DoWorkSiteOnly(object sender, DoWorkEventArgs e)
        {
            // Same loop as the full check except that it calls InsertCompDataSiteOnly, so a change
            // to one loop usually needs mirroring in the other.
            CopypeCheckData CCData = (CopypeCheckData)e.Argument;
            BackgroundWorker worker = (BackgroundWorker)sender;
            SDFAccess sdfAccess = null;
            try
            {
                int iSameErrCnt = 0;//同じエラー回数

                for (; ; )
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        if (sdfAccess != null) { sdfAccess.Close(); sdfAccess = null; }
                        return;
                    }

                    DataTable copypeTable = null;
                    lock (thisLock)
                    {
                        sdfAccess = new SDFAccess(CCData.DbFilePath);
                        copypeTable = sdfAccess.ChangeCopypeStatus();
                        sdfAccess.Close(); sdfAccess = null;
                    }
                    if (copypeTable == null) continue;
                    if (copypeTable.Rows.Count == 0)
                    {
                        return;
                    }

                    DataRow dr = copypeTable.Rows[0];

                    string strReportID = dr["ReportData_ID"].ToString();

                    sdfAccess = new SDFAccess(CCData.DbFilePath);
                    bool blnRtn = sdfAccess.InsertCompDataSiteOnly(strReportID, CCData.StartReportID, thisLock);
                    if (blnRtn == false)
                    {
                        OutputLog.WriteLogData("InsertCompData エラー");
                        lock (thisLock)
                        {
                            //フラグ状態初期化
                            sdfAccess.ChangeReportDataStatus(strReportID, 2);
                        }

                        if (iSameErrCnt >= 5)
                        {
                            break;
                        }
                        else
                        {
                            iSameErrCnt++;
                        }
                    }
                    else    //同じエラー回数を初期化
                    {
                        iSameErrCnt = 0;
                    }
                    sdfAccess.Close(); sdfAccess = null;
                }
            }
            catch (Exception ex) { OutputLog.WriteLogData(ex); }
            finally
            {
                if (sdfAccess != null)
                {
                    sdfAccess.Close();
                }
            }
            e.Result = "完了";
        }

        /*--------------------
        * 定型ID項目取得
        ---------------------*/
        public DataTable GetReportDataReport()
        {
            DataTable dtRtn = null;
            // An empty path returns null without opening a connection.
            if (m_strDbFilePath.Length == 0) return dtRtn;

            SDFAccess sdfAccess = null;

            try
            {
                sdfAccess = new SDFAccess(m_strDbFilePath);
                // Returns only rows whose DataType and DeleteFlag are both 0.
                dtRtn = sdfAccess.GetTableDataTable("select ReportData_ID, FileName, FilePath, UserName, CopypeRate, Status from ReportData WHERE DataType = 0 AND DeleteFlag = 0");
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                // Failures are logged and reported as null, so callers must handle null both for
                // an empty path and for a query error.
                dtRtn = null;
            }
            finally
            {
                if (sdfAccess != null)
                {
                    sdfAccess.Close();
                }
            }
            return dtRtn;
        }

        private void m_bkWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnProgressChanged(e);
        }

        private void m_bkWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnRunWorkerCompleted(e);
        }
    }

    /// <summary>
    /// コピペチェックデータ
    /// </summary>
    public class CopypeCheckData
    {
        /// <summary>
        /// Passed to each worker as its argument. Both values default to empty strings until
        /// StartCopypeCheck sets them.
        /// </summary>
        public CopypeCheckData()
        {
        }
        private string m_strDbFilePath = "";
        public string DbFilePath
        {
            get
            {
                return this.m_strDbFilePath;
            }
            set
            {
                this.m_strDbFilePath = value;
            }
        }

        private string m_strStartReportID = "";
        public string StartReportID
        {
            get
            {
                return this.m_strStartReportID;
            }
            set
            {
                this.m_strStartReportID = value;
            }
        }
    }
}
