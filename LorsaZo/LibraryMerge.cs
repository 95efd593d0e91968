/*
 * Merges report records into a library database on a BackgroundWorker. Qualifying rows from each
 * add-source database are imported into the library file, and library rows whose LOFilePath
 * matches a delete path are removed, after which DeleteAllSpiderData runs once. The caller builds
 * the object with the library path and both path lists. It may call GetMaxCount to size a progress
 * bar, then calls StartLibraryMerge. Each imported or removed row raises one ProgressChangedEvent
 * with a running count, and RunWorkerCompletedEvent carries a result string. Dispose and
 * CancelLibrary block until the worker is idle.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Security.Cryptography;

namespace LorsaZo
{
    public class LibraryMerge : IDisposable
    {
        //Events used to report the progress and the result of the merge back to the main program
        [Description("現在のレポート解析状況を通知"), Category("LibraryMerge")]
        public event ProgressChangedEventHandler ProgressChangedEvent;
        protected virtual void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (ProgressChangedEvent != null)
            {
                // Invokes the delegates. 
                ProgressChangedEvent(this, e);
            }
        }

        [Description("レポート解析が完了したことを通知"), Category("LibraryMerge")]
        public event RunWorkerCompletedEventHandler RunWorkerCompletedEvent;
        /// <summary>
        /// Forwards the worker's completion arguments, whose Result holds the last string that
        /// m_bkWorker_DoWork assigned; exceptions inside its try block are logged there rather than
        /// surfacing in e.Error.
        /// </summary>
        protected virtual void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            if (RunWorkerCompletedEvent != null)
            {
                // Invokes the delegates. 
                RunWorkerCompletedEvent(this, e);
            }
        }

        /// <summary>
        /// バックグラウンドで実行するメソッドのデリゲート
        /// </summary>

        public delegate void ProgressChangedEventHandler(
            object sender, ProgressChangedEventArgs e);
        public delegate void RunWorkerCompletedEventHandler(
            object sender, RunWorkerCompletedEventArgs e);

        private object thisLock = new object();    //排他制御用ロックオブジェクト

        /// <summary>
        /// メンバーデータ
        /// </summary>
        #region メンバーデータ
        private BackgroundWorker m_bkWorker;      //実行するバックグラウンドワーカ
        private string[] m_strAddPaths;
        private string[] m_strDelPaths;
        private string m_strDbFilePath = "";
        /// <summary>
        /// Running progress count, incremented once per imported or deleted row. It starts at zero
        /// only for a new instance, because StartLibraryMerge does not reset it.
        /// </summary>
        private int iProgCount;
        #endregion

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="strDbFilePath">ライブラリDBファイルのパス</param>
        public LibraryMerge(string strDbFilePath, string[] strAddPaths, string[] strDelPaths)
        {
            m_strDbFilePath = strDbFilePath;
            m_strAddPaths = strAddPaths;
            m_strDelPaths = strDelPaths;
        }

        /// <summary>
        /// Waits for any running worker to finish, since CancelLibrary only waits and requests no
        /// cancellation.
        /// </summary>
        public void Dispose()
        {
            //バックグラウンド実行中の場合、プロセスが終了するまで待つ
            CancelLibrary();

            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Returns how many rows the merge is expected to touch, matching the one ReportProgress
        /// call per row in m_bkWorker_DoWork, so it can serve as the progress maximum. Example: two
        /// add sources with 3 and 5 qualifying rows plus one delete path with 4 matches gives 12. A
        /// path whose count fails contributes 0.
        /// </summary>
        public int GetMaxCount()
        {
            int iMaxCount = 0;

            if (m_strAddPaths != null && m_strAddPaths.Length > 0)
            {
                foreach (string strPath in m_strAddPaths)
                {
                    iMaxCount += GetAddCount(strPath);
                }
            }

            if (m_strDelPaths != null && m_strDelPaths.Length > 0)
            {
                foreach (string strPath in m_strDelPaths)
                {
                    iMaxCount += GetDelCount(strPath);
                }
            }

            return iMaxCount;
        }

        /// <summary>
        /// Counts library rows with DeleteFlag = 0 and DataType = 2 whose LOFilePath equals
        /// strFilePath, using the same filter as the delete phase of m_bkWorker_DoWork. A failure
        /// is logged and counted as 0.
        /// </summary>
        private int GetDelCount(string strFilePath)
        {
            int iMaxCount = 0;
            SDFAccess _sdfAccess = null;
            try
            {
                _sdfAccess = new SDFAccess(m_strDbFilePath);
                iMaxCount = _sdfAccess.GetRecordCount("select COUNT(ReportData_ID) from ReportData where DeleteFlag = 0 AND DataType = 2 AND LOFilePath = '" + EscapeSql(strFilePath) + "'");
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                iMaxCount = 0;
            }
            finally
            {
                if (_sdfAccess != null)
                {
                    _sdfAccess.Close();
                }
            }

            return iMaxCount;
        }

        /// <summary>
        /// Opens the source database, not the library file, and counts rows with the same filter
        /// the import phase uses; errors are logged and give 0.
        /// </summary>
        private int GetAddCount(string strDBFilePath)
        {
            int iMaxCount = 0;
            SDFAccess _sdfAccess = null;
            try
            {
                _sdfAccess = new SDFAccess(strDBFilePath);
                iMaxCount = _sdfAccess.GetRecordCount("select COUNT(ReportData_ID) from ReportData where DeleteFlag = 0 AND DataType = 2 AND Status = 2");
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                iMaxCount = 0;
            }
            finally
            {
                if (_sdfAccess != null)
                {
                    _sdfAccess.Close();
                }
            }

            return iMaxCount;
        }

        /// <summary>
        /// SQL文字列リテラル用にシングルクォートをエスケープする
        /// </summary>
        private static string EscapeSql(string strValue)
        {
            // Doubles each single quote so a path can sit inside a quoted SQL literal, e.g. a'b
            // becomes a''b; null is returned as is.
            if (strValue == null) return strValue;
            return strValue.Replace("'", "''");
        }


        /// <summary>
        /// レポート解析を中止する
        /// </summary>
        public void CancelLibrary()
        {
            //バックグラウンド実行中の場合、プロセスが終了するまで待つ
            if (m_bkWorker != null)
            {
                // Polls IsBusy every 100 ms while pumping window messages with
                // Application.DoEvents. The worker's completion is posted back to the thread that
                // started it, so when this runs on that thread the pump is what lets IsBusy clear.
                while (true)
                {
                    if (!m_bkWorker.IsBusy) break;

                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            }
        }


        /// <summary>
        /// レポートの解析を開始する
        /// </summary>

        public void StartLibraryMerge()
        {
            // The paths travel to the worker inside this object as e.Argument, so DoWork reads
            // them from there rather than from fields.
            LibraryMergeData _libMerData = new LibraryMergeData();
            _libMerData.DbFilePath = m_strDbFilePath;
            _libMerData.AddPaths = m_strAddPaths;
            _libMerData.DelPaths = m_strDelPaths;

            //新しいBackgroundWorkerのインスタンスを作成する
            m_bkWorker = new BackgroundWorker();
            //ワーカースレッドでイベントを発生させるように設定する
            m_bkWorker.WorkerReportsProgress = true;
            m_bkWorker.WorkerSupportsCancellation = true;
            //DoWorkイベントハンドラを追加
            m_bkWorker.DoWork += new DoWorkEventHandler(m_bkWorker_DoWork);
            //ProgressChangedイベントハンドラを追加
            m_bkWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(m_bkWorker_ProgressChanged);
            //RunWorkerCompletedイベントハンドラを追加
            m_bkWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(m_bkWorker_RunWorkerCompleted);
            //BackgroundWorkerを開始する
            m_bkWorker.RunWorkerAsync(_libMerData);
        }

        /// <summary>
        /// バックグラウンド処理を実行するメソッド
        /// (バックグラウンドでの処理が終わった時に
        ///  RunWorkerCompletedイベントが発生する)
        /// </summary>
        private void m_bkWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //イベント実行メソッドに渡された引数をLibraryMergeDataクラスへキャスト
            LibraryMergeData _libMerData = (LibraryMergeData)e.Argument;

            //リザルトに[エラー]を設定しておく（注）
            e.Result = "エラー";

            //処理状態を通知するデリゲートを処理する ※このイベントがworker.ReportProgressメソッドで通知される
            BackgroundWorker worker = (BackgroundWorker)sender;
            //バックグラウンド処理実行

            SDFAccess _sdfAccess = null;

            // Because e.Result already holds the error string, every early return, including the
            // null-table checks, reports an error; only reaching the end sets the completion
            // string.
            try
            {
                //LIBに登録
                if (_libMerData.AddPaths != null && _libMerData.AddPaths.Length > 0)
                {
                    foreach (string strPath in _libMerData.AddPaths)
                    {
                        // One connection per source file, used for the ID list and each full row.
                        // It is closed at the end of each iteration, and finally closes the one
                        // still open after an exception or early return.
                        _sdfAccess = new SDFAccess(strPath);
                        DataTable dtRepIDTbl = _sdfAccess.GetTableDataTable("select ReportData_ID from ReportData where DeleteFlag = 0 AND DataType = 2 AND Status = 2");
                        if (dtRepIDTbl == null) return;//エラー

                        foreach (DataRow dr in dtRepIDTbl.Rows)
                        {
                            string strRepID = dr["ReportData_ID"].ToString();
                            // The ID is concatenated unquoted, so it relies on being the numeric
                            // text read from ReportData_ID.
                            DataTable _dtLibData = _sdfAccess.GetTableDataTable("select TOP (1) * from ReportData where ReportData_ID = " + strRepID);          //レポートライブラリ
                            // The returned flag is not checked, so progress advances for each row
                            // whether or not its import succeeded.
                            InssertReportData(_libMerData.DbFilePath, strPath, _dtLibData);

                            iProgCount++;
                            worker.ReportProgress(iProgCount, "インポート");
                        }

                        _sdfAccess.Close();
                        _sdfAccess = null;
                    }
                }

                //LIBから削除
                if (_libMerData.DelPaths != null && _libMerData.DelPaths.Length > 0)
                {
                    // This connection only lists matching IDs and later runs DeleteAllSpiderData;
                    // each row is removed through DeleteReportData, which opens its own connection
                    // to the same file.
                    _sdfAccess = new SDFAccess(_libMerData.DbFilePath);

                    foreach (string strPath in _libMerData.DelPaths)
                    {
                        DataTable dtRepIDTbl = _sdfAccess.GetTableDataTable("select ReportData_ID from ReportData where DeleteFlag = 0 AND DataType = 2 AND LOFilePath = '" + EscapeSql(strPath) + "'");
                        if (dtRepIDTbl == null) return;//エラー

                        foreach (DataRow dr in dtRepIDTbl.Rows)
                        {
                            string strRepID = dr["ReportData_ID"].ToString();
                            DeleteReportData(_libMerData.DbFilePath, strRepID);

                            iProgCount++;
                            worker.ReportProgress(iProgCount, "除外");
                        }
                    }

                    // Runs once, after all delete paths are processed, and only when at least one
                    // delete path was given.
                    _sdfAccess.DeleteAllSpiderData();

                    _sdfAccess.Close();
                    _sdfAccess = null;
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                e.Result = "エラー";
                return;
            }
            finally
            {
                if (_sdfAccess != null)
                {
                    _sdfAccess.Close();
                }
            }


            //正常終了時にリザルトを[完了]に設定（注）
            e.Result = "完了";
        }

        /// <summary>
        /// Removes one report by ID on a fresh connection, returning true on success; exceptions
        /// are logged and give false.
        /// </summary>
        private bool DeleteReportData(string strDBFilePath, string strReportDataID)
        {
            bool bRet = false;
            //更新＆処理状態を通知する
            SDFAccess _sdfAccess = null;

            try
            {
                _sdfAccess = new SDFAccess(strDBFilePath);

                _sdfAccess.DeleteReportData(strReportDataID);

                _sdfAccess.Close();
                _sdfAccess = null;

                bRet = true;
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (_sdfAccess != null)
                {
                    _sdfAccess.Close();
                }
            }

            return bRet;
        }

        /// <summary>
        /// Reads the AmbiguousData rows tied to the report from the source file and closes that
        /// connection. It then opens the library file and passes the source path, report row and
        /// those rows to ImportLibraryData. Returns false for a null or empty report table, a null
        /// AmbiguousData table, or any logged exception.
        /// </summary>
        private bool InssertReportData(string strDBFilePath, string strAddPath, DataTable dtLibraryData)
        {
            bool bRet = false;

            //更新＆処理状態を通知する
            SDFAccess _sdfAccess = null;
            if (dtLibraryData == null) return false; //エラー
            if (dtLibraryData.Rows.Count == 0) return false;

            try
            {
                _sdfAccess = new SDFAccess(strAddPath);
                // Only the first row is used, which matches the TOP (1) query in
                // m_bkWorker_DoWork.
                string strReportDataID = dtLibraryData.Rows[0]["ReportData_ID"].ToString();
                DataTable dtAmbiguousTbl = _sdfAccess.GetTableDataTable("select * from AmbiguousData where ReportData_ID = " + strReportDataID);          //LibraryDataに紐づくAmbiguousData
                if (dtAmbiguousTbl == null) return false;                            //エラー

                _sdfAccess.Close();
                _sdfAccess = null;

                //DB登録処理
                _sdfAccess = new SDFAccess(strDBFilePath);
                _sdfAccess.ImportLibraryData(strAddPath, dtLibraryData, dtAmbiguousTbl);

                _sdfAccess.Close();
                _sdfAccess = null;

                bRet = true;
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (_sdfAccess != null)
                {
                    _sdfAccess.Close();
                }
            }

            return bRet;
        }


        /// <summary>
        /// バックグラウンド実行中に通知された進捗状況をViewクラスに通知する
        /// (バックグラウンド処理メソッドで
        ///  ReportProgressメソッドが呼び出されたときに発生する)
        /// </summary>
        private void m_bkWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // e.ProgressPercentage carries the running row count, not a percentage, and
            // e.UserState the phase label passed to ReportProgress.
            OnProgressChanged(e);
        }

        /// <summary>
        /// バックグラウンド処理が完了したときに[完了]または[エラー]をViewクラスに通知する
        /// (バックグラウンド処理メソッドの処理が終了した時に発生する)
        /// </summary>
        private void m_bkWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnRunWorkerCompleted(e);
        }

        /// <summary>
        /// DoWorkイベントハンドラに渡されるデータを保持するクラス
        /// </summary>
        public class LibraryMergeData
        {
            string[] m_strAddPaths;
            string[] m_strDelPaths;

            public string DbFilePath
            {
                get { return m_strDbFilePath; }
                set { m_strDbFilePath = value; }
            }

            public string[] AddPaths
            {
                get { return m_strAddPaths; }
                set { m_strAddPaths = value; }
            }

            public string[] DelPaths
            {
                get { return m_strDelPaths; }
                set { m_strDelPaths = value; }
            }

            private string m_strDbFilePath = "";
        }
    }
}
