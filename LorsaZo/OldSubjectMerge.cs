/*
 * Imports report records from other database files into a target database, then removes records
 * linked to given LO file paths, all on a BackgroundWorker thread. The constructor stores the
 * target path, the source paths and the delete paths. GetMaxCount runs the same filters that the
 * worker uses, so callers can size a progress bar before calling StartOldReportMerge. DoWork adds
 * each qualifying source record through InssertReportData, then deletes matching target records
 * through DeleteReportData, then calls DeleteAllSpiderData. Progress and completion reach
 * subscribers through ProgressChangedEvent and RunWorkerCompletedEvent, and Dispose waits for a
 * running merge to finish.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Data;

namespace LorsaZo
{
    /// <summary>
    /// 過去問マージ処理クラス
    /// </summary>
    public class OldSubjectMerge : IDisposable
    {
        //----------------------------------------プロパティ----------------------------------

        public delegate void ProgressChangedEventHandler( object sender,ProgressChangedEventArgs e);
        /// <summary>
        /// ProgressPercentage carries the running record count, not a percentage. UserState carries
        /// "インポート" for each added record and "除外" for each removed one.
        /// </summary>
        [Category("OldSubjectMerge"), Description("現在のレポート解析状況を通知")]
        public event ProgressChangedEventHandler ProgressChangedEvent; //プログレスバーメッセージ

        /// <summary>
        /// Called only from the worker's ProgressChanged handler, so subscribers run on the thread
        /// that started the worker, not on the worker thread.
        /// </summary>
        protected virtual void OnProgressChanged( ProgressChangedEventArgs e )
        {
            if ( ProgressChangedEvent != null )
            {
                ProgressChangedEvent( this, e ); 
            }
        }

        public delegate void RunWorkerCompletedEventHandler( object sender, RunWorkerCompletedEventArgs e );
        /// <summary>
        /// Subscribers read e.Result. It is "完了" when both phases finished, and "エラー" after a
        /// caught exception or when a query returned no table.
        /// </summary>
        [Category("OldSubjectMerge"), Description("レポート解析が完了したことを通知")]
        public event RunWorkerCompletedEventHandler RunWorkerCompletedEvent; //完了通知

        protected virtual void OnRunWorkerCompleted( RunWorkerCompletedEventArgs e )
        {
            if ( RunWorkerCompletedEvent != null )
            {
                RunWorkerCompletedEvent( this, e );
            }
        }
        
        //-------------------------------------メンバ変数--------------------------------------

        private object thisLock = new object();                              //同期用
        /// <summary>
        /// Null until StartOldReportMerge runs, and CancelLibrary skips waiting while it is null.
        /// Each start replaces it with a new worker.
        /// </summary>
        private BackgroundWorker m_bkWorker = null;

        /// <summary>
        /// Target database that receives imported records and loses deleted ones.
        /// </summary>
        private string m_strDbFilePath = "";

        /// <summary>
        /// Source database files to import from. Null or empty skips the import phase.
        /// </summary>
        private string[] m_strAddPaths;
        /// <summary>
        /// LO file paths whose target records are removed. Null or empty skips the delete phase.
        /// </summary>
        private string[] m_strDelPaths;

        //-------------------------------------コンストラクタ----------------------------------

        public OldSubjectMerge(string strDbFilePath, 
                               string[] strAddPaths, 
                               string[] strDelPaths)
        {
            m_strDbFilePath = strDbFilePath;
            m_strAddPaths = strAddPaths;
            m_strDelPaths = strDelPaths;
        }

        /// <summary> 
        /// 処理の終了を待って破棄する
        /// </summary>
        public void Dispose()
        {
            // Blocks until a running merge ends. Disposing during a run waits for it and does not
            // interrupt it.
            CancelLibrary();
            GC.SuppressFinalize(this);
        }



        /// <summary>
        /// 予測最大値を取得する
        /// </summary>
        /// <returns></returns>
        public int GetMaxCount()
        {
            // Example: two source files with 5 and 3 qualifying records and one delete path
            // matching 4 target records give 12. That equals the number of ReportProgress calls if
            // the data does not change in between.
            int iMaxCount = 0;


            if(m_strAddPaths != null && m_strAddPaths.Length > 0)
            {
                foreach(string str in m_strAddPaths)
                {
                    // Each source path is opened as its own database.
                    iMaxCount = iMaxCount + GetAddCount(str);
                }
            }

            if (m_strDelPaths != null && m_strDelPaths.Length > 0)
            {
                foreach (string str in m_strDelPaths)
                {
                    // Delete counts all come from the target database, filtered by path.
                    iMaxCount = iMaxCount + GetDelCount(str);
                }
            }

            return iMaxCount;
        }

        /// <summary>
        /// 指定LoファイルIDのデータ数を取得する
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        private int GetDelCount(string strFilePath)
        {
            int iCount = 0;

            SDFAccess odbc = null;
            try
            {
                odbc = new SDFAccess(m_strDbFilePath);
                // Uses the same filter as the delete phase in DoWork. Single quotes are doubled,
                // so a path containing it's becomes 'it''s' in the SQL literal. A null path is
                // searched as an empty string.
                iCount = odbc.GetRecordCount("select COUNT(ReportData_ID) " +
                             "from ReportData where DeleteFlag = 0 AND DataType = 3 AND LOFilePath = '" + (strFilePath ?? "").Replace("'", "''") + "'");

            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                // A failing query adds 0 to the estimate instead of stopping it.
                iCount = 0;
            }
            finally
            {
                if (odbc != null)
                {
                    odbc.Close();
                }
            }

            return iCount;
        }

        /// <summary>
        /// 追加済みのデータ件数を返す
        /// </summary>
        /// <returns></returns>
        private int GetAddCount(string strDBFilePath)
        {
            int iCount = 0;

            SDFAccess odbc = null;
            try
            {
                //全件検索時はデータベースを開く
                odbc = new SDFAccess(strDBFilePath);
                // Uses the same filter as the import phase's ID query in DoWork, so the count
                // matches that phase's steps.
                iCount = odbc.GetRecordCount("select COUNT(ReportData_ID) " +
                             "from ReportData where DeleteFlag = 0 AND DataType = 0 AND Status >= 2");

            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                iCount = 0;
            }
            finally
            {
                if(odbc != null)
                {
                    odbc.Close();
                }
            }

            return iCount;
        }

        /// <summary>
        /// 解析処理をキャンセルする
        /// </summary>
        public void CancelLibrary()
        {
            if (m_bkWorker != null)
            {
                // Only waits and does not request cancellation, so the worker processes all its
                // paths before this returns.
                while (true)
                {
                    if (m_bkWorker.IsBusy == false)
                    {
                        break;
                    }
                    else
                    {
                        // Completion is delivered to the starting thread through its message
                        // queue. Without pumping messages, a loop on the UI thread would never see
                        // IsBusy turn false.
                        Application.DoEvents();        //ほんとはダメなんだろうけど
                        Thread.Sleep(100);
                    }
                }
            }
        }

        /// <summary>
        /// スレッド処理を開始
        /// </summary>
        public void StartOldReportMerge()
        {
            // Copies the paths into the worker argument. Arrays are references, so the worker
            // shares the same array objects as this instance.
            OldSubjectMergeData  data = new OldSubjectMergeData();
            data.DbFilePath = m_strDbFilePath;    //データベース名
            data.AddPaths = m_strAddPaths;        //追加対象のデータベースパス
            data.DelPaths = m_strDelPaths;

            m_bkWorker = new BackgroundWorker();

            // ReportProgress throws if reporting is disabled, and DoWork calls it for every
            // record.
            m_bkWorker.WorkerReportsProgress = true;
            m_bkWorker.WorkerSupportsCancellation = true;

            m_bkWorker.DoWork += new DoWorkEventHandler(m_bkWorker_DoWork);
            m_bkWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(m_bkWorker_ProgressChanged);
            m_bkWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(m_bkWorker_RunWorkerCompleted);

            // Returns at once, and DoWork runs on a pool thread. iProgCount is not reset here, so
            // a second run on the same instance keeps counting from the previous total.
            m_bkWorker.RunWorkerAsync(data);
        }

        /// <summary>
        /// メイン処理
        /// </summary>
        int iProgCount = 0;     //進捗カウント
        /// <summary>
        /// Runs both phases in order, adds then deletes, and increments iProgCount once per record
        /// so the values line up with GetMaxCount.
        /// </summary>
        private void m_bkWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Preset so that every exit before the final assignment, including the early returns,
            // reports an error.
            e.Result = "エラー";
            OldSubjectMergeData data = (OldSubjectMergeData)e.Argument;
            BackgroundWorker worker = (BackgroundWorker)sender;

            SDFAccess odbc = null;
            try
            {
                //追加処理
                if (data.AddPaths != null && data.AddPaths.Length > 0)
                {
                    for (int iCount = 0; iCount < data.AddPaths.Length; iCount++)
                    {
                        //データベースに接続する
                        odbc = new SDFAccess(data.AddPaths[iCount]);

                        //追加対象のReportData_IDを取得
                        DataTable dtTmp = odbc.GetTableDataTable("select ReportData_ID " +
                                      "from ReportData where DeleteFlag = 0 AND DataType = 0 AND Status >= 2");

                        if (dtTmp == null)
                        {
                            // A null ID list ends the whole run, skipping the remaining sources
                            // and the delete phase. The finally block closes the open source
                            // connection.
                            return;
                        }

                        //idごとに追加処理を行う
                        foreach (DataRow dr in dtTmp.Rows)
                        {
                            string strReportDataID = dr["ReportData_ID"].ToString();

                            // The source connection stays open while the full row is read.
                            // InssertReportData then opens a second connection to the same file to
                            // read AmbiguousData.
                            DataTable dtOldReport = odbc.GetTableDataTable("select TOP (1) * " +
                                "from ReportData where ReportData_ID = " + strReportDataID);

                            //データを追加する
                            InssertReportData(data.DbFilePath,data.AddPaths[iCount],dtOldReport);

                            //経過報告
                            iProgCount++;
                            // Counted whether or not the insert succeeded, so the count follows
                            // GetMaxCount rather than actual imports.
                            worker.ReportProgress(iProgCount, "インポート");
                        }

                        //データベースを閉じる
                        odbc.Close();
                        // Clearing the reference keeps the finally block from closing this
                        // connection a second time.
                        odbc = null;
                    }                        
                }

                //削除処理
                if (data.DelPaths != null && data.DelPaths.Length > 0)
                {
                    // One target connection serves the ID queries and the final
                    // DeleteAllSpiderData. Each deletion goes through its own connection inside
                    // DeleteReportData.
                    odbc = new SDFAccess(data.DbFilePath);
                    for (int iCount = 0; iCount < data.DelPaths.Length; iCount++)
                    {

                        //削除対象のReportData_IDを取得
                        DataTable dtTmp = odbc.GetTableDataTable("select ReportData_ID " +
                                      "from ReportData where DeleteFlag = 0 AND DataType = 3 AND LOFilePath = '" + (data.DelPaths[iCount] ?? "").Replace("'", "''") + "'");

                        if (dtTmp == null)
                        {
                            // Ends the run with Result still "エラー" and skips DeleteAllSpiderData.
                            // The finally block closes the target connection.
                            return;
                        }

                        //idごとに削除処理を行う
                        foreach (DataRow dr in dtTmp.Rows)
                        {
                            string strReportDataID = dr["ReportData_ID"].ToString();

                            //単独データを削除
                            DeleteReportData(data.DbFilePath, strReportDataID);

                            //経過報告
                            iProgCount++;
                            worker.ReportProgress(iProgCount, "除外");
                        }
                    }

                    //蜘蛛の巣情報を全削除する
                    odbc.DeleteAllSpiderData();

                    //データベースを閉じる
                    odbc.Close();
                    odbc = null;
                }

                // Reached only when both phases ran to the end without an exception.
                e.Result = "完了";
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                e.Result = "エラー";
            }
            finally
            {
                if (odbc != null)
                {
                    // Closes whichever connection was left open by an exception or an early
                    // return.
                    odbc.Close();
                }
            }
        }

        /// <summary>
        /// 単独のリポートデータの削除を行う
        /// </summary>
        /// <param name="strDBFilePath">削除処理を行うデータベースのパス</param>
        /// <param name="strReportDataID">削除対象のID</param>
        /// <returns></returns>
        private bool DeleteReportData(string strDBFilePath, string strReportDataID)
        {
            // Returns true only when the delete call completes without throwing. Errors are logged
            // and give false.
            bool bSuccess = false;

            SDFAccess odbc = null;

            try
            {
                //データベースに接続
                odbc = new SDFAccess(strDBFilePath);

                //リポートデータの削除
                odbc.DeleteReportData(strReportDataID);

                //データベースを閉じる
                odbc.Close();
                // Cleared after closing so the finally block does not close it again.
                odbc = null;

                bSuccess = true;
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (odbc != null)
                {
                    odbc.Close();
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// 登録処理
        /// </summary>
        /// <param name="strDBFilePath"></param>
        /// <param name="strAddPath"></param>
        /// <param name="dtOldReportData"></param>
        /// <returns></returns>
        private bool InssertReportData(string strDBFilePath,string strAddPath,DataTable dtOldReportData)
        {
            bool bSuccess = false;

            
            SDFAccess odbc = null;

            if (dtOldReportData == null)
            {
                // Returns false without opening any database when there is no row to import.
                return false;
            }

            if (dtOldReportData.Rows.Count == 0)
            {
                return false;
            }

            try
            {
                //データベースに接続
                odbc = new SDFAccess(strAddPath);

                //指定したリポートデータから曖昧データを取得
                string strReportDataID= dtOldReportData.Rows[0]["ReportData_ID"].ToString();

                // Takes the ID from row 0 only and reads that record's AmbiguousData rows from the
                // source file.
                DataTable dtAmbiQuery = odbc.GetTableDataTable("select * " +
                                          "from AmbiguousData where ReportData_ID = " + strReportDataID);
                if (dtAmbiQuery == null)
                {
                    return false;
                }

                //データベースを閉じる
                odbc.Close();
                // The source is closed before the target is opened, so at most one connection is
                // held here. The finally block closes only whichever one is still open.
                odbc = null;

                //データベースに接続
                odbc = new SDFAccess(strDBFilePath);

                //データベースに物をつめる
                odbc.ImportOldReportData(strAddPath,dtOldReportData, dtAmbiQuery);

                //データベースを閉じる
                odbc.Close();
                odbc = null;

                // True only after ImportOldReportData returns without throwing. DoWork does not
                // look at this value.
                bSuccess = true; 
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (odbc != null)
                {
                    odbc.Close();
                }
            }


            return bSuccess;
        }

        /// <summary>
        /// 経過を通知する
        /// </summary>
        private void m_bkWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Forwards the event args unchanged, so ProgressPercentage is the raw record count.
            OnProgressChanged(e);
        }

        /// <summary>
        /// 完了通知を送る
        /// </summary>
        private void m_bkWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Forwards the worker's args unchanged, so subscribers also see Cancelled and Error.
            OnRunWorkerCompleted(e);
        }



        //過去問マージ処理用の構造体
        public class OldSubjectMergeData
        {
            /// <summary>
            /// These fields hold the same array references given to the owner, and DoWork reads
            /// them back from e.Argument.
            /// </summary>
            private string[] m_strAddPaths;
            private string[] m_strDelPaths;

            //-----------------------------プロパティ-----------------------------

            public string DbFilePath
            {
                get
                {
                    return m_strDbFilePath;
                }
                set
                {
                    m_strDbFilePath = value;
                }
            }

            public string[] AddPaths
            {
                get
                {
                    return m_strAddPaths;
                }
                set
                {
                    m_strAddPaths = value;
                }
            }

            public string[] DelPaths
            {
                get
                {
                    return m_strDelPaths;
                }
                set
                {
                    m_strDelPaths = value;
                }
            }

            //-----------------------------フィールド-----------------------------
            private string m_strDbFilePath = "";
        }
    }
}
