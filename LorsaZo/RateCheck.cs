/*
 * Runs a re-rating pass over report records on a BackgroundWorker and passes its progress and
 * completion on through this class's own events. StartRateCheck puts the database path into a
 * RateCheckData object and starts the worker with it. The worker thread opens the database,
 * selects the ReportData IDs with DataType 0, Status 4 and DeleteFlag 0, and calls
 * ReRateCheckReportData for each one, reporting the running count. The worker's ProgressChanged
 * and RunWorkerCompleted are forwarded unchanged, so handlers run in the context StartRateCheck
 * was called from, such as a form's UI thread.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

namespace LorsaZo
{
    public class RateCheck : IDisposable
    {
        private BackgroundWorker m_bkWorker = null;

        private object thisLock = new object();

        private string m_strDbFilePath = "";


        // 別スレッド処理完了時に実行するイベント

        //【定義】
        public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);
        //【宣言】
        [Category("AnalysieReport"), Description("現在のレポート解析状況を通知")]
        public event ProgressChangedEventHandler ProgressChangedEvent;
        //【継承】
        protected virtual void OnProgressChanged(ProgressChangedEventArgs e)
        {
            // イベントがサブスクライブ(実装)されているかチェック
            if (this.ProgressChangedEvent != null)
            {
                this.ProgressChangedEvent(this, e);
            }
        }

        //【定義】
        public delegate void RunWorkerCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);
        //【宣言】
        [Category("AnalysieReport"), Description("レポート解析が完了したことを通知")]
        public event RunWorkerCompletedEventHandler RunWorkerCompletedEvent;
        //【継承】
        protected virtual void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            // イベントがサブスクライブ(実装)されているかチェック
            if (this.RunWorkerCompletedEvent != null)
            {
                this.RunWorkerCompletedEvent(this, e);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="strDbFilePath"></param>
        public RateCheck(string strDbFilePath)
        {
            m_strDbFilePath = strDbFilePath;

        }

        //*****************
        //インターフェイス
        //*****************

        /// <summary>
        /// オブジェクト破棄
        /// </summary>
        public void Dispose()
        {

            // Releases nothing else; a worker started by StartRateCheck is left to run to
            // completion.
            System.GC.SuppressFinalize(this);
        }

        public void StartRateCheck()
        {
            // Each call creates and wires a new worker and replaces the field; an earlier worker's
            // events still forward to this object.
            this.m_bkWorker = new BackgroundWorker();

            // The path reaches the worker thread inside RateCheckData rather than being read from
            // the field on that thread.
            RateCheckData pRateCheckData = new RateCheckData();
            pRateCheckData.DbFilePath = m_strDbFilePath;

            m_bkWorker.WorkerReportsProgress = true;
            m_bkWorker.WorkerSupportsCancellation = true;
            m_bkWorker.DoWork += new DoWorkEventHandler(m_bkWorker_DoWork);
            m_bkWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(m_bkWorker_ProgressChanged);
            m_bkWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(m_bkWorker_RunWorkerCompleted);
            m_bkWorker.RunWorkerAsync(pRateCheckData);

        }

        /// <summary>
        /// 別スレッド処理スタート
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_bkWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // 「e.Argument」にてスレッド起動時に引渡されたパラメータを取得
            RateCheckData pRateCheckData = (RateCheckData)e.Argument;

            // 進捗状況を報告するたにキャストが必要!!
            BackgroundWorker pBackgroundWorker = (BackgroundWorker)sender;

            SDFAccess pSDFAccess = null;

            try
            {

                pSDFAccess = new SDFAccess(pRateCheckData.DbFilePath);

                // Only IDs are fetched; each record is then processed by SDFAccess one at a time
                // over the same open connection.
                DataTable pDataTable = pSDFAccess.GetTableDataTable("select ReportData_ID from ReportData where DataType = 0 AND Status = 4 AND DeleteFlag = 0");

                if ((pDataTable != null) && (pDataTable.Rows.Count > 0))
                {
                    for (int iRow = 0; iRow < pDataTable.Rows.Count; iRow++)
                    {
                        string strReportData_ID = pDataTable.Rows[iRow]["ReportData_ID"].ToString();
                        pSDFAccess.ReRateCheckReportData(strReportData_ID);

                        // Subscribers receive the number of records processed so far in
                        // ProgressPercentage, not a percentage: with 250 records, it climbs from 1
                        // to 250.
                        pBackgroundWorker.ReportProgress(iRow + 1);
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception at any point is logged and ends the loop, so the remaining records
                // are skipped.
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (pSDFAccess != null)
                    pSDFAccess.Close();
            }
            // Result is set to the same text after success or failure, and because the exception
            // is caught, e.Error stays null for completion handlers.
            e.Result = "完了";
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
}
