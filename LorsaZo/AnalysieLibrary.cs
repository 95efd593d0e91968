/*
 * Owns the background workers that analyse the reports stored in the database at the path given to
 * the constructor. StartAnalysieReport first resets statuses through LibraryRecovery, then builds
 * one shared parameter object from the reference text settings. It then starts the requested
 * number of workers on the same handlers. CancelAnalysieReport and Dispose request cancellation
 * and block until every worker has stopped. thisLock serialises the workers' database access, and
 * iCount counts handled reports across all workers.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace LorsaZo
{
    public partial class AnalysieLibrary : IDisposable
    {
        /// <summary>
        /// The array is replaced on every start. Workers from an earlier start can then no longer
        /// be reached for cancellation or the busy check.
        /// </summary>
        private BackgroundWorker[] m_bkRWorker = null;                        // 非同期処理を行うクラスのオブジェクト
        private int iCount;
        private object thisLock = new object();
        private string m_strDbFilePath = "";

        /// <summary>
        /// 曖昧照合データベース更新用イベント処理クラス
        /// </summary>
        /// <param name="strDbFilePath"></param>
        public AnalysieLibrary(string strDbFilePath)
        {
            m_strDbFilePath = strDbFilePath;
        }

        /// <summary>
        /// 中止
        /// </summary>
        public void Dispose()
        {
            // Blocks until each worker finishes its current report, since workers check for
            // cancellation only at the top of their loop.
            CancelAnalysieReport();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// スレッドが実行中か？
        /// </summary>
        /// <returns></returns>
        public bool IsActiveThread()
        {
            bool bFlag = false;
            if (m_bkRWorker != null && m_bkRWorker.Length > 0)
            {
                for (int i = 0; i < m_bkRWorker.Length; i++)
                {
                    // Returns as soon as one worker is busy. A null or empty array counts as idle.
                    if (m_bkRWorker[i].IsBusy == true)
                    {
                        return true;
                    }
                }
            }
            return bFlag;
        }

        /// <summary>
        /// 残りのDMP一括登録を中止
        /// </summary>
        public void CancelAnalysieReport()
        {
            // 一致率算出バックグラウンド処理を中止
            if (m_bkRWorker != null && m_bkRWorker.Length > 0)
            {
                for (int i = 0; i < m_bkRWorker.Length; i++)
                {
                    // Every worker is asked to stop before any wait begins, so they all wind down
                    // in parallel.
                    m_bkRWorker[i].CancelAsync();
                }
                for (int i = 0; i < m_bkRWorker.Length; i++)
                {
                    while (m_bkRWorker[i].IsBusy)
                    {
                        // Pumping messages while waiting lets the callbacks that workers post to
                        // the calling thread, such as progress and completion, run instead of
                        // queueing behind the wait.
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);
                    }
                }
            }
        }

        /// <summary>
        /// DMP登録
        /// </summary>
        /// <param name="iThreadNum"></param>
        public void StartAnalysieReport(int iThreadNum)
        {
            // Runs synchronously before any worker exists, so its database access needs no lock;
            // its result is not checked.
            LibraryRecovery();
            AnalysieLibraryData workerParam = new AnalysieLibraryData();
            workerParam.DbFilePath = this.m_strDbFilePath;
            ReferenceTextSetting refSetting = new ReferenceTextSetting("日本語");
            workerParam.StartRef = refSetting.RefStartText;
            workerParam.EndRef = refSetting.RefEndText;
            workerParam.StartNum = refSetting.RefStartNumText;
            workerParam.EndNum = refSetting.RefEndNumText;
            workerParam.StartTitle = refSetting.RefStartTitle;
            workerParam.EndTitle = refSetting.RefEndTitle;

            // 配列分バックグラウンド処理を生成してループ
            m_bkRWorker = new BackgroundWorker[iThreadNum];
            for (int i = 0; i < iThreadNum; i++)
            {
                m_bkRWorker[i] = new BackgroundWorker();
                m_bkRWorker[i].WorkerReportsProgress = true;
                m_bkRWorker[i].WorkerSupportsCancellation = true;
                m_bkRWorker[i].DoWork += new DoWorkEventHandler(m_bkWorker_DoWork);
                m_bkRWorker[i].ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(m_bkWorker_ProgressChanged);
                m_bkRWorker[i].RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(m_bkWorker_RunWorkerCompleted);
                // Every worker is started with the same workerParam instance.
                m_bkRWorker[i].RunWorkerAsync(workerParam);
            }
        }

        /// <summary>
        /// 登録時エラーが出ていた場合の対応
        /// </summary>
        /// <returns></returns>
        private bool LibraryRecovery()
        {
            bool retFlag = false;
            SDFAccess db = null;
            try
            {
                db = new SDFAccess(this.m_strDbFilePath);
                db.ChangeLibraryRecovery((int)INTRACHANGE_STATUS.INTRACHANGE_STATUS_USED, (int)INTRACHANGE_DOCUMENT_STATUS.INTRACHANGE_DOCUMENT_STATUS_NEW);
                db.Close();
                db = null;
                retFlag = true;
            }
            catch (Exception exc)
            {
                // An exception only turns the result to false; nothing is logged.
                exc.ToString();
                retFlag = false;
            }
            finally
            {
                // Closes the connection when an exception skipped the Close in the try block.
                if (db != null)
                {
                    db.Close();
                }
            }
            return retFlag;
        }
    }
}
