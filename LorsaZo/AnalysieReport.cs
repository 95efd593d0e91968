/*
 * Runs report analysis on a pool of BackgroundWorker threads that share one database path and one
 * lock. StartAnalysieReport collects reference and title markers into a single AnalysieReportData
 * and starts the requested number of workers. Each worker repeatedly asks the database for its
 * next report and extracts the text: PDF through a converted file, DOCX directly, and other files
 * as bytes for the filter engine. It then runs the ambiguous-data engine on that text and stores
 * the outcome. Every database access inside the workers, and the insert in SetReportDataReport,
 * happens under thisLock with a fresh SDFAccess that is closed before the lock is released. Worker
 * progress and completion are re-raised as this class's own events, and CancelAnalysieReport and
 * Dispose stop the workers and wait for them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace LorsaZo
{
    public class AnalysieReport : IDisposable
    {
        #region メンバー
        /// <summary>
        /// Workers from the latest StartAnalysieReport call; null until then, which IsActiveThread
        /// and CancelAnalysieReport both treat as nothing running.
        /// </summary>
        private BackgroundWorker[] m_bkRWorker;
        /// <summary>
        /// An empty path makes GetReportDataReport return null and SetReportDataReport return
        /// false.
        /// </summary>
        private string m_strDbFilePath = "";
        /// <summary>
        /// Serialises database work between the worker threads and SetReportDataReport; each holder
        /// opens and closes its own SDFAccess inside the lock.
        /// </summary>
        private Object thisLock = new Object();
        #endregion

        #region イベント
        public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);
        /// <summary>
        /// Re-raised from the workers' ProgressChanged with this instance as sender;
        /// ProgressPercentage carries the running count of processed reports, not a percentage.
        /// </summary>
        [Category("AnalysieReport")]
        [Description("現在のレポート解析状況を通知")]
        public event ProgressChangedEventHandler ProgressChangedEvent;
        protected virtual void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (ProgressChangedEvent != null)
            {
                ProgressChangedEvent(this, e);
            }
        }

        public delegate void RunWorkerCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);
        /// <summary>
        /// Raised once per finished worker, so starting three workers gives three completions.
        /// Result is null when the queue ran dry, 完了 after the failure limit ended the loop, and
        /// エラー after an unhandled exception; after cancellation Cancelled is true and reading
        /// Result throws, so check Cancelled first.
        /// </summary>
        [Category("AnalysieReport")]
        [Description("レポート解析が完了したことを通知")]
        public event RunWorkerCompletedEventHandler RunWorkerCompletedEvent;
        protected virtual void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            if (RunWorkerCompletedEvent != null)
            {
                RunWorkerCompletedEvent(this, e);
            }
        }
        #endregion

        #region コンストラクタ
        public AnalysieReport(string strDbFilePath)
        {
            m_strDbFilePath = strDbFilePath;
        }
        #endregion

        #region 終了処理
        /// <summary>
        /// Blocks until every worker has stopped, because CancelAnalysieReport waits for them.
        /// </summary>
        public void Dispose()
        {
            // バッチ終了処理
            this.CancelAnalysieReport();

            // IDisposasbeインターフェースのおまじないGarbadge Collecter出来る
            GC.SuppressFinalize(this);
        }
        #endregion

        #region スレッド制御
        /// <summary>
        /// True as soon as one worker is busy; false before any start and once all have finished.
        /// </summary>
        public bool IsActiveThread()
        {
            bool bStatus = false;

            if (m_bkRWorker != null && m_bkRWorker.Length > 0)
            {
                for (int i = 0; i < m_bkRWorker.Length; i++)
                {
                    if (m_bkRWorker[i].IsBusy)
                    {
                        return true;
                    }
                }
            }

            return bStatus;
        }

        /// <summary>
        /// Signals every worker first so they wind down in parallel, then waits on each in turn. A
        /// worker looks at cancellation only at the top of its loop, so the wait can last as long
        /// as the report it is processing.
        /// </summary>
        public void CancelAnalysieReport()
        {
            if (m_bkRWorker != null && m_bkRWorker.Length > 0)
            {
                for (int i = 0; i < m_bkRWorker.Length; i++)
                {
                    m_bkRWorker[i].CancelAsync();
                }
                for (int i = 0; i < m_bkRWorker.Length; i++)
                {
                    while (m_bkRWorker[i].IsBusy)
                    {
                        // IsBusy turns false only after the completion is dispatched to the thread
                        // that started the worker; if that is the thread waiting here, DoEvents is
                        // what lets it run, otherwise the loop would spin forever.
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                }
            }
        }
        #endregion

        #region 取得
        /// <summary>
        /// レポートデータ取得
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportDataReport()
        {

            // Returns null for an empty path or on any logged error; otherwise rows of DataType 0
            // not flagged deleted, highest CopypeRate first with ReportData_ID breaking ties. This
            // read does not take thisLock.
            DataTable dtResult = null;

            if (m_strDbFilePath.Length == 0)
            {
                return dtResult;
            }

            SDFAccess sDFAccess = null;

            try
            {
                sDFAccess = new SDFAccess(m_strDbFilePath);

                dtResult = sDFAccess.GetTableDataTable("select ReportData_ID, FileName, FilePath, UserName, CopypeRate, Status from ReportData WHERE DataType = 0 AND DeleteFlag = 0 ORDER BY CopypeRate DESC, ReportData_ID");
            }
            catch (Exception err)
            {
                OutputLog.WriteLogData(err);
                dtResult = null;
            }
            finally
            {
                if (sDFAccess != null)
                {
                    // Closed on both the success and the error path.
                    sDFAccess.Close();
                }
            }


            return dtResult;

        }

        /// <summary>
        /// レポートデータ挿入
        /// </summary>
        /// <param name="strReportFilePaths"></param>
        /// <returns></returns>
        public bool SetReportDataReport(string[] strReportFilePaths)
        {
            // False for an empty database path, a null or empty list, or any logged exception;
            // otherwise whatever InsertReportDataTable returns.
            bool bStatus = false;

            if (m_strDbFilePath.Length == 0)
            {
                return bStatus;
            }
            if (strReportFilePaths == null)
            {
                return bStatus;
            }
            if (strReportFilePaths.Length == 0)
            {
                return bStatus;
            }

            SDFAccess sDFAccess = null;

            // Taken so the insert does not overlap the workers' database work.
            lock (thisLock)
            {
                try
                {
                    // File ID mode and text are read from settings on every call and passed
                    // straight to the insert.
                    CPSetting cPSetting = new CPSetting();

                    sDFAccess = new SDFAccess(m_strDbFilePath);

                    bStatus = sDFAccess.InsertReportDataTable(strReportFilePaths, cPSetting.IsFileIDMode, cPSetting.FileIDText);
                }
                catch (Exception err)
                {
                    OutputLog.WriteLogData(err);
                    bStatus = false;
                }
                finally
                {
                    if (sDFAccess != null)
                    {
                        sDFAccess.Close();
                    }
                }
            }

            return bStatus;
        }
        #endregion

        #region 解析処理
        /// <summary>
        /// Shared by all workers and by every run of this instance; only the worker loop changes
        /// it.
        /// </summary>
        private int iCount = 0;
        /// <summary>
        /// Starts iThreadNum workers that all receive the same AnalysieReportData and draw reports
        /// from the database one at a time. Zero starts nothing, so no completion event follows; a
        /// negative count makes the array allocation throw. Returns at once, and results arrive
        /// through the events.
        /// </summary>
        public void StartAnalysieReport(int iThreadNum)
        {

            AnalysieReportData runWorkerData = new AnalysieReportData();
            runWorkerData.DbFilePath = m_strDbFilePath;
            // The subject setting stored in this database chooses the language whose reference
            // markers are used.
            SubjectSetting subjectSetting = new SubjectSetting(m_strDbFilePath);
            ReferenceTextSetting referenceTextSetting = new ReferenceTextSetting(subjectSetting.LangName);
            runWorkerData.StartRef = referenceTextSetting.RefStartText;
            runWorkerData.EndRef = referenceTextSetting.RefEndText;
            runWorkerData.StartNum = referenceTextSetting.RefStartNumText;
            runWorkerData.EndNum = referenceTextSetting.RefEndNumText;
            runWorkerData.StartTitle = referenceTextSetting.RefStartTitle;
            runWorkerData.EndTitle = referenceTextSetting.RefEndTitle;

            // Replaces the previous array, so IsActiveThread and CancelAnalysieReport see only
            // this run's workers.
            m_bkRWorker = new BackgroundWorker[iThreadNum];

            for (int i = 0; i < iThreadNum; i++) 
            {
                // Create our new BackgroundWorkerobject.
                m_bkRWorker[i] = new System.ComponentModel.BackgroundWorker();

                // Hook into all the BackgroundWorkerevents.
                m_bkRWorker[i].WorkerReportsProgress = true;
                // Required for CancelAsync; without it CancelAnalysieReport would throw.
                m_bkRWorker[i].WorkerSupportsCancellation = true;
                m_bkRWorker[i].DoWork += new DoWorkEventHandler(m_bkWorker_DoWork2);
                m_bkRWorker[i].ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(m_bkWorker_ProgressChanged);
                m_bkRWorker[i].RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(m_bkWorker_RunWorkerCompleted);

                // And finally, invoke RunWorkerAsyncto beginthe work.
                m_bkRWorker[i].RunWorkerAsync(runWorkerData);
            }
        }

        /// <summary>
        /// Each pass fetches one report, turns its file into text, runs the ambiguous-data engine
        /// and stores the result. The loop ends when the database returns no rows, when
        /// cancellation is requested, or when the failure limit is hit. A failed report is set back
        /// to status 0, and a report with no extractable content gets status 2.
        /// </summary>
        void m_bkWorker_DoWork2(object sender, DoWorkEventArgs e)
        {
            var runData = (AnalysieReportData)e.Argument;
            var bkWorker = (BackgroundWorker)sender;

            FilterEngLib.IFilterAccess filterAccess = null;
            AmbiguousEngLib.AmbiguousAccess ambiguousAccess = null;
            SDFAccess sdfAccess = null;
            try
            {
                string strCLSID = "95AC7FB7-A757-426D-8107-1F8F8AF34B95";
                Guid gCLSID = new Guid(strCLSID);
                // Each worker creates and owns its own pair of engine objects. The finally block
                // releases them.
                filterAccess = new FilterEngLib.IFilterAccess();
                ambiguousAccess = new AmbiguousEngLib.AmbiguousAccess();
                // Failure counter shared by all three failure paths and reset only by a successful
                // UpdateAmbiguousData. Each failure checks it before adding one: failures one to
                // five raise it to 5, and the sixth breaks out of the loop.
                int iReTryConnectMax = 0;

                for (int z = 0; true; z++)
                {

                    // Checked only here, once per report.
                    if (bkWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    DataTable dtData = null;
                    // ChangeAnalysieStatus runs under the lock so workers call it one at a time;
                    // the first row it returns is this worker's next report.
                    lock (thisLock)
                    {
                        if (sdfAccess != null)
                        {
                            sdfAccess.Close();
                        }
                        sdfAccess = new SDFAccess(runData.DbFilePath);
                        dtData = sdfAccess.ChangeAnalysieStatus();
                        sdfAccess.Close();
                        sdfAccess = null;
                    }

                    // A null table starts the next pass without reporting progress.
                    if (dtData != null)
                    {

                        // 解析対象がなくなるまで繰り返す
                        if (dtData.Rows.Count == 0)
                        {
                            // Returning here skips the assignment at the end, so Result stays null
                            // for a worker that ran out of reports.
                            return;
                        }

                        DataRow dr = dtData.Rows[0];
                        string strReportData_ID = dr["ReportData_ID"].ToString();
                        string strFilePath = dr["FilePath"].ToString();

                        // 拡張子を調べる。
                        string strExt = "";
                        // The extension picks the extraction route; GetFileData may later replace
                        // it with the extension of the file it actually read.
                        strExt = Path.GetExtension(strFilePath);
                        strExt = strExt.ToLower();

                        string strFileText = "";
                        // ファイルデータの取得
                        byte[] FileData = null;
                        try
                        {
                        if (strExt == ".pdf")
                        {
                            string strOutPath = "";

                            // The converted file is read like any other, then deleted with
                            // deletion errors ignored, so strExt becomes that file's extension for
                            // the filter engine.
                            strOutPath = AppEnvironment.PdftoText(strFilePath);
                            FileData = GetFileData(strOutPath, out strExt);

                            try
                            {
                                File.Delete(strOutPath);
                            }
                            catch
                            {
                            }
                        }
                        else if (strExt == ".docx")
                        {
                            // DOCX text comes straight from DocxToText, so FileData stays null and
                            // the filter engine is skipped.
                            DocxToText docxToText = new DocxToText(strFilePath);
                            strFileText = docxToText.ExtractText();
                        }
                        else
                        {
                            FileData = GetFileData(strFilePath, out strExt);
                        }
                        }
                        catch (Exception err)
                        {
                            // Extraction failed: the report goes back to status 0, no progress is
                            // reported, and the loop moves on to its next pass.
                            OutputLog.WriteLogData(err);

                            lock (thisLock)
                            {
                                sdfAccess = new SDFAccess(runData.DbFilePath);
                                sdfAccess.ChangeReportDataStatus(strReportData_ID, 0);
                                sdfAccess.Close();
                                sdfAccess = null;
                            }

                            if (iReTryConnectMax >= 5)
                            {
                                break;
                            }
                            iReTryConnectMax++;
                            continue;
                        }

                        // Content exists when bytes were read or the DOCX text is non-empty;
                        // otherwise the else branch marks the report with status 2.
                        if (FileData != null || strFileText != "")
                        {

                            int iSts = 0;
                            StringReader stringReader = null;

                            try
                            {
                                //ファイルデータの受け渡し。
                                if (FileData != null)
                                {
                                    // GetFileData never returns an empty array, so FileData[0]
                                    // exists; the engine gets the buffer by reference to that
                                    // element plus its length, and the extension selects the
                                    // filter. A null text result is logged through CheckIFilter
                                    // with the status code.
                                    filterAccess.ReadFilterData(ref FileData[0], FileData.Length, strExt, out iSts, out strFileText);
                                    if (strFileText == null)
                                    {
                                        CheckIFilter.OutputError(iSts, strFilePath);
                                    }
                                }

                                string strXml = "";
                                // The six markers and the fixed 10 are passed as given; the
                                // engine's findings come back as XML in strXml.
                                ambiguousAccess.GetAmbiguousDataEx(strFileText, runData.StartRef, runData.EndRef, runData.StartNum, runData.EndNum, runData.StartTitle, runData.EndTitle, 10, out strXml);

                                DataTable dtAmbiguousData = null;
                                // Empty XML leaves dtAmbiguousData null, which is still passed on
                                // with the text; otherwise only the first table of the parsed
                                // DataSet is used.
                                if (strXml.Length > 0)
                                {
                                    stringReader = new StringReader(strXml);
                                    DataSet dsAmbiguousData = new DataSet();
                                    dsAmbiguousData.ReadXml(stringReader);
                                    if (dsAmbiguousData != null && dsAmbiguousData.Tables.Count > 0)
                                    {
                                        dtAmbiguousData = dsAmbiguousData.Tables[0];
                                    }
                                    stringReader.Close();
                                }

                                lock (thisLock)
                                {
                                    if (sdfAccess != null)
                                    {
                                        sdfAccess.Close();
                                    }
                                    sdfAccess = new SDFAccess(runData.DbFilePath);
                                    // A failed store sets status 0 and counts toward the limit,
                                    // and a successful one resets the counter; the connection is
                                    // closed on both paths before the lock is released.
                                    bool bUpdate = sdfAccess.UpdateAmbiguousData(strReportData_ID, strFileText, dtAmbiguousData);
                                    if (!bUpdate)
                                    {
                                        OutputLog.WriteLogData("UpdateAmbiguousData エラー");
                                        sdfAccess.ChangeReportDataStatus(strReportData_ID, 0);
                                        if (iReTryConnectMax >= 5)
                                        {
                                            sdfAccess.Close();
                                            sdfAccess = null;
                                            break;
                                        }
                                        iReTryConnectMax++;
                                    }
                                    else
                                    {
                                        iReTryConnectMax = 0;
                                    }
                                    sdfAccess.Close();
                                    sdfAccess = null;
                                }
                            }
                            catch (Exception err)
                            {
                                // Any error while filtering, parsing or storing sets status 0,
                                // closes the reader and counts toward the limit; unless the limit
                                // is hit, progress is still reported for this report.
                                OutputLog.WriteLogData(err);

                                lock (thisLock)
                                {
                                    if (sdfAccess != null)
                                    {
                                        sdfAccess.Close();
                                    }
                                    sdfAccess = new SDFAccess(runData.DbFilePath);
                                    sdfAccess.ChangeReportDataStatus(strReportData_ID, 0);
                                    sdfAccess.Close();
                                    sdfAccess = null;
                                }

                                if (stringReader != null)
                                {
                                    stringReader.Close();
                                }

                                if (iReTryConnectMax >= 5)
                                {
                                    break;
                                }
                                iReTryConnectMax++;
                            }
                        }
                        else
                        {
                            lock (thisLock)
                            {
                                if (sdfAccess != null)
                                {
                                    sdfAccess.Close();
                                }
                                sdfAccess = new SDFAccess(runData.DbFilePath);
                                // Neither bytes nor text were obtained, for example for a missing
                                // or empty file, so the report gets status 2 without counting as a
                                // failure.
                                sdfAccess.ChangeReportDataStatus(strReportData_ID, 2);
                                sdfAccess.Close();
                                sdfAccess = null;
                            }
                        }

                        // Sends the total after this report, so the value grows by one per
                        // processed report across all workers: three reports give 3.
                        bkWorker.ReportProgress(iCount + 1);
                        iCount++;
                    }
                }
            }
            catch (Exception err)
            {
                // Ends only this worker with Result エラー; the other workers keep running.
                OutputLog.WriteLogData(err);
                e.Result = "エラー";
                return;
            }
            finally
            {
                if (sdfAccess != null)
                {
                    sdfAccess.Close();
                }
                // Reached however the loop ended, so this worker's engine objects are released on
                // the thread that created them.
                if (ambiguousAccess != null && Marshal.IsComObject(ambiguousAccess))
                {
                    Marshal.ReleaseComObject(ambiguousAccess);
                }
                if (filterAccess != null && Marshal.IsComObject(filterAccess))
                {
                    Marshal.ReleaseComObject(filterAccess);
                }
            }

            // Reached only when the failure limit breaks the loop; the empty-queue, cancellation
            // and error paths return earlier.
            e.Result = "完了";
            return;
        }







        /// <summary>
        /// Forwards with the same arguments, but with this instance as sender.
        /// </summary>
        private void m_bkWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnProgressChanged(e);
        }

        /// <summary>
        /// Forwards each worker's completion with this instance as sender.
        /// </summary>
        private void m_bkWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnRunWorkerCompleted(e);
        }
        #endregion

        #region ファイルデータ取得
        /// <summary>
        /// Reads a file whole and returns its bytes, or null when the file is missing or the result
        /// is empty; strExt gets the lower-case extension, or empty when the file is missing. For
        /// the listed text and source extensions whose encoding GetCode recognises, the content is
        /// re-encoded to UTF-16 little-endian so the filter engine receives one encoding. Other
        /// files and undetected encodings come back unchanged.
        /// </summary>
        private byte[] GetFileData(string strFilePath, out string strExt)
        {
            byte[] FileData = null;
            strExt = "";
            if (File.Exists(strFilePath) == true)
            {
                FileData = File.ReadAllBytes(strFilePath);

                // 拡張子を調べる。
                strExt = Path.GetExtension(strFilePath);
                strExt = strExt.ToLower();

                switch (strExt)
                {
                    case ".txt":
                    case ".cpp":
                    case ".c":
                    case ".cs":
                    case ".vb":
                    case ".vbs":
                    case ".js":
                    case ".java":
                    case ".pl":
                    case ".php":
                        {
                            if (FileData != null && FileData.Length > 0)
                            {
                                Encoding utf8 = GetCode(FileData);
                                if (utf8 != null)
                                {
                                    string strTemp = utf8.GetString(FileData);
                                    byte[] mbData = Encoding.Unicode.GetBytes(strTemp);
                                    if (mbData != null)
                                    {
                                        // 配列に読み込む
                                        ArrayList allReadBytes = new ArrayList();
                                        allReadBytes.AddRange(mbData);

                                        // BOMを削除
                                        if (allReadBytes.Count >= 2)
                                        {
                                            if ((byte)allReadBytes[0] == 0xff &&
                                                (byte)allReadBytes[1] == 0xfe)
                                            {
                                                allReadBytes.RemoveRange(0, 2);
                                            }
                                        }

                                        FileData = (byte[])allReadBytes.ToArray(typeof(System.Byte));
                                    }
                                }
                            }

                            break;
                        }
                }
            }

            // Empty files, and text that held only a byte order mark, become null, so callers can
            // index FileData[0] whenever it is non-null.
            if (FileData != null 
                && FileData.Length == 0)
            {
                FileData = null;
            }

            return FileData;
        }

        // バイナリからエンコードを返す
        // 不明な場合は、nullを返す
        private Encoding GetCode(byte[] bytes)
        {
            // Tries in order a binary scan that can spot UTF-16 or UTF-32, then pure ASCII, then
            // ISO-2022-JP escape sequences. Last comes a byte score for EUC-JP, Shift-JIS and
            // UTF-8, where the strictly highest score wins and a tie returns null.
            int len = bytes.Length;
            // バッファに存在するすべての文字について
            // UTF16の可能性があるので、かたっぱしからバイナリチェック
            bool isBin = false;
            byte val;
            for (int j = 0; j < len; j++)
            {
                val = bytes[j];
                // 制御文字の中に存在したらアウト
                if ((val <= 0x06) // STX(start of textの略 テキスト開始)とBEL(ベル文字)の間
                    || (val == 0x7F) // DEL(delete 削除)
                    || (val == 0xff)
                    )
                {
                    isBin = true;
                    // ファイルの途中で0x00,NULCとその次が非NUL文字の場合はUTF16とみなす。
                    if (val == 0x00
                            && j < len - 1
                            && bytes[j + 1] <= 0x7F
                        )
                    {
                        // The first NUL followed by a byte up to 0x7F decides the wide encoding,
                        // judged by bytes 2 and 3 of the whole buffer: 41 00 42 00 gives UTF-16
                        // little-endian, and 41 00 00 00 gives UTF-32.
                        if (bytes.Length >= 4 && bytes[2] == 0x00 && bytes[3] == 0x00)
                        {
                            return Encoding.UTF32;
                        }
                        else
                        {
                            return Encoding.Unicode;
                        }
                    }
                }
            }

            // バイナリならお手上げ
            if (isBin)
            {
                // Any other low control byte, DEL or 0xFF, or a NUL not followed by a byte up to
                // 0x7F, makes the buffer count as binary, and GetFileData then keeps the raw
                // bytes.
                return null;
            }

            // ASCIIコードのみからなる場合は、ASCIIを返す。
            bool is_ascii = true;
            // ESC counts as non-ASCII so that ISO-2022-JP text, which is otherwise 7-bit, reaches
            // the escape check below.
            for (int j = 0; j < len; j++)
            {
                val = bytes[j];
                if (val == 0x1b // ESC
                        || 0x80 <= (val & 0xFF))
                {
                    is_ascii = false;
                    break;
                }
            }

            if (is_ascii)
            {
                return Encoding.ASCII;
            }

            int tmpU = 0;
            int tmpS = 0;
            int tmpE = 0;

            byte byte1;
            byte byte2;
            byte byte3;

            // エスケープシーケンスから判断
            for (int i = 0; i < len - 2; i++)
            {
                // 3Byte目まで一致する文字コードは存在しないので、
                // 最初の３Byteがわかれば判明する。
                byte1 = bytes[i];
                byte2 = bytes[i + 1];
                byte3 = bytes[i + 2];

                // Recognises the ISO-2022-JP switches ESC $ @, ESC $ B, ESC ( B, ESC ( J, ESC $ (
                // D and ESC & @ ESC $ B.
                if (byte1 == 0x1B)
                {
                    if (byte2 == 0x24 && byte3 == 0x40)
                    {
                        return Encoding.GetEncoding("iso-2022-jp");
                    }
                    else if (byte2 == 0x24 && byte3 == 0x42)
                    {
                        return Encoding.GetEncoding("iso-2022-jp");
                    }
                    else if (byte2 == 0x28)
                    {
                        if (byte3 == 0x42 || byte3 == 0x4A)
                        {
                            return Encoding.GetEncoding("iso-2022-jp");
                        }
                    }
                    else if (byte2 == 0x28 && byte3 == 0x49)
                    {
                        return Encoding.GetEncoding("iso-2022-jp");
                    }

                    if ((i < len - 3))
                    {
                        byte byte4 = bytes[i + 3];
                        if (byte2 == 0x24 && byte3 == 0x28 && byte4 == 0x44)
                        {
                            return Encoding.GetEncoding("iso-2022-jp");
                        }
                        else if (i < len - 5
                                && byte2 == 0x26 && byte3 == 0x40
                                && byte4 == 0x1B && bytes[i + 4] == 0x24
                                && bytes[i + 5] == 0x42)
                        {
                            return Encoding.GetEncoding("iso-2022-jp");
                        }
                    }
                }
            }

            // 文字コード判定処理

            // SJISの文字をすべて2-byte文字であるとみなしてカウント
            for (int i = 0; i < len - 1; i++)
            {
                // Each matching lead and trail pair adds 2 and skips its trail byte, so a score
                // counts the bytes that fit the encoding.
                byte1 = bytes[i];
                byte2 = bytes[i + 1];
                if (((0x81 <= byte1 && byte1 <= 0x9F) || (0xE0 <= byte1 && byte1 <= 0xFC))
                    && ((0x40 <= byte2 && byte2 <= 0x7E) || (0x80 <= byte2 && byte2 <= 0xFC)))
                {
                    tmpS += 2;
                    i++;
                }
            }

            // EUCの文字をすべて2-byte文字であるとみなしてカウント
            for (int i = 0; i < len - 1; i++)
            {
                // Two-byte pairs add 2, and a 0x8F lead followed by two bytes in A1 to FE adds 3.
                byte1 = bytes[i];
                byte2 = bytes[i + 1];

                if (((0xA1 <= byte1 && byte1 <= 0xFE) && (0xA1 <= byte2 && byte2 <= 0xFE))
                        || (byte1 == 0x8E && (0xA1 <= byte2 && byte2 <= 0xDF)))
                {
                    tmpE += 2;
                    i++;
                }
                else if (i < len - 2)
                {
                    byte3 = bytes[i + 2];
                    if (byte1 == 0x8F && (0xA1 <= byte2 && byte2 <= 0xFE) && (0xA1 <= byte3 && byte3 <= 0xFE))
                    {
                        tmpE += 3;
                        i += 2;
                    }
                }
            }

            // UTF-8の文字をすべて3-byte文字であるとみなしてカウント
            for (int i = 0; i < len - 1; i++)
            {
                // Two-byte sequences add 2 and three-byte sequences add 3; longer sequences are
                // not scored.
                byte1 = bytes[i];
                byte2 = bytes[i + 1];
                if ((0xC0 <= byte1 && byte1 <= 0xDF) && (0x80 <= byte2 && byte2 <= 0xBF))
                {
                    tmpU += 2;
                    i++;
                }
                else if (i < len - 2)
                {
                    byte3 = bytes[i + 2];
                    if ((0xE0 <= byte1 && byte1 <= 0xEF) && (0x80 <= byte2 && byte2 <= 0xBF)
                            && (0x80 <= byte3 && byte3 <= 0xBF))
                    {
                        tmpU += 3;
                        i += 2;
                    }
                }
            }

            // For the bytes E3 81 82, Shift-JIS scores 2 for E3 81, EUC-JP scores 0, and UTF-8
            // scores 3 for the whole sequence, so UTF-8 wins. Equal top scores fall through to
            // null.
            if (tmpE > tmpS && tmpE > tmpU)
            {
                return Encoding.GetEncoding("EUC-JP");
            }
            else if (tmpS > tmpE && tmpS > tmpU)
            {
                return Encoding.GetEncoding("Shift-JIS");
            }
            else if (tmpU > tmpE && tmpU > tmpS)
            {
                return Encoding.UTF8;
            }

            return null;
        }
        #endregion
    }
}
