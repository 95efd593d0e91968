/*
 * Extracts frequent keywords from a set of documents, either synchronously through GetPickKeywords
 * or on a BackgroundWorker started by SetPickKeywordCheck, whose completion result is the keyword
 * array. Keyword counts live in a PickKeywords table read from the temporary database. When that
 * table already has rows, its top 20 terms are returned without touching any file. Otherwise each
 * file is turned into text (PDF via a converted text file, DOCX via DocxToText, anything else via
 * raw bytes or re-encoded plain text) and passed through the IFilter and keyword engines. Each
 * term list is merged into the table until four files have contributed, and the 100 highest counts
 * are returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Data;
using System.Text.RegularExpressions;
using FilterEngLib;
using AmbiguousEngLib;

namespace LorsaZo
{
    /// <summary>
    /// キーワードを抽出用クラス
    /// </summary>
    public class PickKeywordCheck:IDisposable
    {
        /// <summary>
        /// Created anew by every SetPickKeywordCheck call; its ProgressChanged and
        /// RunWorkerCompleted events are forwarded unchanged to this class's own events.
        /// </summary>
        private BackgroundWorker m_bkWorker = null;

        #region フィールド

        /// <summary>
        /// Set once by the constructor and read by m_bkWorker_DoWork directly, rather than from the
        /// DbFilePath copy placed in PickKeywordData.
        /// </summary>
        private string m_strDbFilePath = "";
        /// <summary>
        /// Array reference kept as given to the constructor; SetPickKeywordCheck hands it to the
        /// worker through PickKeywordData.FilePaths.
        /// </summary>
        private string[] m_strFilePaths;
        private string[] m_strKeywords;
        #endregion

        
        #region プロパティ

        /// <summary>
        /// キーワード解析データを格納したファイルパスのプロパティ
        /// </summary>
        public string TempFilePath
        {
            get
            {
                return m_strDbFilePath;
            }
        }

        public string[] Keywords
        {
            get
            {
                return m_strKeywords;
            }
        }

        #endregion

        #region イベント

        /// <summary>
        /// 現在のレポート解析状況を通知
        /// </summary>
        [System.ComponentModel.Category("AnalysieReport")]
        [System.ComponentModel.Description("現在のレポート解析状況を通知")]
        public event ProgressChangedEventHandler ProgressChangedEvent;

        /// <summary>
        /// 現在のレポート解析状況を通知
        /// </summary>
        /// <param name="e">
        /// 必須。イベント データを格納する
        /// <see cref="System.ComponentModel.ProgressChangedEventArgs"></see> 
        /// </param>
        protected virtual void OnProgressChanged(System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Called by m_bkWorker_ProgressChanged, so it runs wherever BackgroundWorker delivers
            // progress, which is the context captured when RunWorkerAsync was called.
            if (ProgressChangedEvent != null) ProgressChangedEvent(this, e);
        }

        /// <summary>
        /// レポート解析が完了したことを通知
        /// </summary>
        [System.ComponentModel.Category("AnalysieReport")]
        [System.ComponentModel.Description("レポート解析が完了したことを通知")]
        public event RunWorkerCompletedEventHandler RunWorkerCompletedEvent;

        /// <summary>
        ///  レポート解析が完了したことを通知
        /// </summary>
        /// <param name="e">
        /// 必須。イベント データを格納する
        /// <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"></see> 
        /// </param>
        protected virtual void OnRunWorkerCompleted(System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // For worker runs, e.Result holds the string[] produced by GetPickKeywords, or null
            // when the inputs failed its opening checks.
            if (RunWorkerCompletedEvent != null) RunWorkerCompletedEvent(this, e);
        }
        #endregion

       
        /// <summary>
        ///   現在のレポート解析状況を通知で使用するデリゲートを表します。
        /// </summary>
        /// <param name="sender">
        /// 必須。イベントのソースを格納する
        /// </param>
        /// <param name="e">
        ///  必須。イベント データを格納する<see cref="System.ComponentModel.ProgressChangedEventArgs"></see> 
        /// </param>
        public delegate void ProgressChangedEventHandler(object sender, System.ComponentModel.ProgressChangedEventArgs e);

        /// <summary>
        /// レポート解析が完了したことを通知で使用するデリゲートを表します。
        /// </summary>
        /// <param name="sender">
        /// 必須。イベントのソースを格納する
        /// </param>
        /// <param name="e">
        ///  必須。イベント データを格納する<see cref="System.ComponentModel.RunWorkerCompletedEventArgs"></see> 
        /// </param>
        public delegate void RunWorkerCompletedEventHandler(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e);

        /// <summary>
        /// Only suppresses finalization; the database connection and COM objects are closed or
        /// released inside GetPickKeywords on every call, not here.
        /// </summary>
        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }

        #region コンストラクタ
        /// <param name="strTempDBFilePath">差分ファイルパス</param>
        /// <param name="strFilePaths">解析ファイルパス</param>
        public PickKeywordCheck(string strTempDBFilePath, string[] strFilePaths)
        {
            // Nothing is validated here; empty or null values are only checked when
            // GetPickKeywords runs.
            m_strDbFilePath = strTempDBFilePath;
            m_strFilePaths = strFilePaths;
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// 解析メソッド
        /// </summary>
        public void SetPickKeywordCheck()
        {
            // Starts asynchronous extraction and returns at once; subscribers receive the keywords
            // through RunWorkerCompletedEvent as e.Result.
            m_bkWorker = new BackgroundWorker();
            // The parameter object carries the file list into DoWork; its DbFilePath is filled but
            // DoWork reads m_strDbFilePath instead.
            var param = new PickKeywordData();
            param.DbFilePath = m_strDbFilePath;
            param.FilePaths = m_strFilePaths;

            // Both flags must be set before RunWorkerAsync, since BackgroundWorker rejects
            // ReportProgress and CancelAsync calls when they are false.
            m_bkWorker.WorkerReportsProgress = true;
            m_bkWorker.WorkerSupportsCancellation = true;

            m_bkWorker.DoWork += m_bkWorker_DoWork;
            m_bkWorker.ProgressChanged += m_bkWorker_ProgressChanged;
            m_bkWorker.RunWorkerCompleted += m_bkWorker_RunWorkerCompleted;

            // DoWork runs on a thread-pool thread, so GetPickKeywords and the COM objects it
            // creates are used off the caller's thread.
            m_bkWorker.RunWorkerAsync(param);
        }

        /// <summary>
        /// キーワードを抽出用スレッド
        /// </summary>
        /// <param name="obj"></param>
        private void RunThread(Object obj)
        {
            // Runs the two-argument overload synchronously on the calling thread and raises
            // completion with no error and no cancellation, mirroring what the worker path
            // reports.
            var param = (PickKeywordData)obj;
            var result = GetPickKeywords(m_strDbFilePath, param.FilePaths);
            OnRunWorkerCompleted(new System.ComponentModel.RunWorkerCompletedEventArgs(result, null, false));
        }

        
        /// <summary>
        /// キーワードを抽出用スレッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_bkWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var param = (PickKeywordData)e.Argument;
            var worker = (BackgroundWorker)sender;
            // Whatever GetPickKeywords returns, including null for rejected inputs, becomes
            // e.Result for m_bkWorker_RunWorkerCompleted; an exception thrown before its try block
            // reaches subscribers as e.Error instead.
            e.Result = GetPickKeywords(m_strDbFilePath, param.FilePaths, worker);
        }

        

        /// <summary>
        /// 抽出キーワードを取得
        /// </summary>
        /// <param name="strDBFilePath">一時的にキーワードを格納しておくデータベースファイルパス</param>
        /// <param name="strFilePaths">更新ファイルパス配列</param>
        /// <returns></returns>
        public String[] GetPickKeywords(String strDBFilePath, String[] strFilePaths)
        {
            // Rejects an empty database path and a null or empty file list with null rather than
            // an empty array; a null path throws here because Length is read before any check.
            if (strDBFilePath.Length == 0) return null;
            if (strFilePaths == null)  return null;
            if (strFilePaths.Length == 0) return null;

            // Collects the final answer; it stays empty when an exception is caught, so callers
            // then receive a zero-length array.
            var alKeywords = new System.Collections.ArrayList();

            SDFAccess sdfAccess = null;
            //IFilter用のオブジェクト
            FilterEngLib.IFilterAccess iFilterAccess = null;
            AmbiguousAccess analysieAccess = null;
            try
            {
                // 抽出キーワードを格納している一時データベースに接続
                sdfAccess = new SDFAccess(strDBFilePath);
                // Sorting by CountData descending here is what lets GetTabletToStrings take the
                // first 20 rows as the 20 most frequent terms; returning from inside the try still
                // runs finally, closing the connection.
                DataTable dtPickKeywords = sdfAccess.GetTableDataTable("select ID, TextData, CountData from PickKeywords ORDER BY CountData DESC;");

                //データベースから抽出キーワードを取得
                if (dtPickKeywords != null && dtPickKeywords.Rows.Count > 0)
                {
                    //データベースからキーワード配列に移す
                    return GetTabletToStrings(dtPickKeywords);
                }

                // Reached only when the table is null or empty, meaning no cached keywords; these
                // checks repeat the opening guards and would return an empty array.
                if (strFilePaths == null)
                {
                    return (String[])alKeywords.ToArray(typeof(string));
                }
                if (strFilePaths.Length == 0)
                {
                    return (String[])alKeywords.ToArray(typeof(string));
                }
                //キーワードを取得できたファイル数
                int nMax = 0;

                //IFilter用のオブジェクト
                // iFilterAccess初期化
                iFilterAccess = new FilterEngLib.IFilterAccess();
                // 頻出用語抽出オブジェクトの初期化
                analysieAccess = new AmbiguousEngLib.AmbiguousAccess();

                //解析文字列格納変数
                for (int i = 0; i < strFilePaths.Length; i++)
                {
      
                    //キーワード格納用配列
                    ArrayList alKeywordsTemp = new ArrayList();

                    // 4件解析完了したら終わる
                    if (nMax == 4) break;

                    //解析テキストデータ
                    string strFilePath = strFilePaths[i];
                    // The extension is lowercased so that names such as "A.PDF" or "B.Docx" still
                    // take the matching branch.
                    string strExt = "";
                    strExt = System.IO.Path.GetExtension(strFilePath);
                    strExt = strExt.ToLower();
                    string strData = "";
                    //バイナリーデータ
                    byte[] binContent = null;
                    // PDFs are converted to a text file first; GetFileData then overwrites strExt
                    // with that text file's extension, and that extension is what later selects
                    // the IFilter.
                    if (strExt == ".pdf")
                    {
                        //pdftoText.exeでTextファイルに変換
                        string strTextFilePath = "";
                        // Returns the path of the converted text file, which is only read and then
                        // deleted in this method.
                        strTextFilePath = AppEnvironment.PdftoText(strFilePath);

                        binContent = GetFileData(strTextFilePath, out strExt);
                        try
                        {
                            // Failure to delete the converted file is ignored so that one locked
                            // file does not abort the whole extraction.
                            File.Delete(strTextFilePath);
                        }
                        catch
                        {

                        }
                    }
                    else if (strExt == ".docx")
                    {
                        // DOCX text comes straight from DocxToText, so binContent stays null and
                        // the IFilter step below is skipped for these files.
                        DocxToText dt = new DocxToText(strFilePath);
                        strData = dt.ExtractText();
                    }
                    else
                    {
                        // For the plain-text extensions GetFileData returns UTF-16 bytes; for
                        // other types it returns the raw file bytes, and for a missing or empty
                        // file it returns null.
                        binContent = GetFileData(strFilePath, out strExt);
                    }
                    
                    
                    //文字データを解析
                    if (binContent != null || strData != "")
                    {
                        if (binContent != null && binContent.Length > 0)
                        {
                            int nError = 0;
                            // The first element is passed by reference along with the length so
                            // the filter reads the whole buffer; strExt tells it which format to
                            // expect, and strData is overwritten with its output.
                            iFilterAccess.ReadFilterData(ref binContent[0], binContent.Length, strExt, out nError, out strData);
                            // A null result is logged together with the filter's error code and
                            // the file path; the file then contributes no terms and does not count
                            // toward the limit of four.
                            if (strData == null)
                            {
                                CheckIFilter.OutputError(nError, strFilePath);
                            }
                        }

                        //IFilterで変換できなかったらnullが入って来る（原因不明）
                        if (strData != null && strData.Length > 0)
                        {
                            //キーワード抽出
                            string strKeywords = "";
                            // The engine returns terms separated by newlines; consecutive newlines
                            // give empty entries, which CheckPickKeywordData later drops because
                            // they are shorter than two characters.
                            analysieAccess.GetKeywordData(strData, out strKeywords);
                            //ホットキーワードを取得(改行区切り)
                            if (strKeywords.Length > 0)
                            {
                                string ds = "\n";
                                string[] strKeywordList = strKeywords.Split((ds).ToCharArray());

                                alKeywordsTemp.AddRange(strKeywordList);
                            }
                        }
                    }
                    
                    // nMax rises only when a file actually changed the table, so files that fail
                    // to convert or yield only filtered-out terms do not count, and more than four
                    // files may be opened before the loop stops.
                    if (alKeywordsTemp.Count > 0)
                    {
                        //キーワード配列を解析して、キーワード抽出
                        if (CheckPickKeywordData(ref dtPickKeywords, (String[])alKeywordsTemp.ToArray(typeof(string))))
                        {
                            //件数加算
                            nMax++;
                        }
                    }
                }


                //上位100件のキーワードを格納
                DataRow[] drs = dtPickKeywords.Select("", "CountData desc");
                // The table is sorted again because new rows were appended at the end and existing
                // counts changed during merging; at most the first 100 sorted rows become the
                // result.
                for (int i = 0; i < drs.Length; i++)
                {
                    //100件取ったら終わる
                    if (i >= 100) {
                        break;
                    }
                    alKeywords.Add(drs[i]["TextData"].ToString());
                }

            }
            catch (Exception er)
            {
                // Exceptions are logged and not rethrown; execution continues to the final return,
                // yielding whatever alKeywords holds, often an empty array.
                OutputLog.WriteLogData(er);
            }
            finally
            {
                // Runs on every exit path, including the early return of cached keywords.
                if (sdfAccess != null)
                {
                    //一時データをクローズ
                    sdfAccess.Close();
                }
                // ReleaseComObject applies only to runtime-callable wrappers, so each object is
                // released only when IsComObject confirms it is one.
                if (iFilterAccess != null && System.Runtime.InteropServices.Marshal.IsComObject(iFilterAccess))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(iFilterAccess);
                if (analysieAccess != null && System.Runtime.InteropServices.Marshal.IsComObject(analysieAccess))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(analysieAccess);
             
            }

            //キーワード名のみを返す

            return  (String[])alKeywords.ToArray(typeof(string));
        }
          /// <summary>
        /// 抽出キーワードを取得
        /// </summary>
        /// <param name="strDBFilePath">一時的にキーワードを格納しておくデータベースファイルパス</param>
        /// <param name="strFilePaths">更新ファイルパス配列</param>
        /// <returns></returns>
        public String[] GetPickKeywords(String strDBFilePath, String[] strFilePaths, BackgroundWorker worker)
        {
            // Repeats the two-argument overload step for step; this is the version
            // m_bkWorker_DoWork calls on the worker thread, with the worker passed in.
            if (strDBFilePath.Length == 0) return null;
            if (strFilePaths == null) return null;
            if (strFilePaths.Length == 0) return null;

            var alKeywords = new System.Collections.ArrayList();

            SDFAccess sdfAccess = null;
            //IFilter用のオブジェクト
            FilterEngLib.IFilterAccess iFilterAccess = null;
            AmbiguousAccess analysieAccess = null;
            try
            {
                // 抽出キーワードを格納している一時データベースに接続
                sdfAccess = new SDFAccess(strDBFilePath);
                // Same cached-result shortcut as the other overload: a non-empty table ends the
                // run before any file is read.
                DataTable dtPickKeywords = sdfAccess.GetTableDataTable("select ID, TextData, CountData from PickKeywords ORDER BY CountData DESC;");

                //データベースから抽出キーワードを取得
                if (dtPickKeywords != null && dtPickKeywords.Rows.Count > 0)
                {
                    //データベースからキーワード配列に移す
                    return GetTabletToStrings(dtPickKeywords);
                }

                if (strFilePaths == null)
                {
                    return (String[])alKeywords.ToArray(typeof(string));
                }
                if (strFilePaths.Length == 0)
                {
                    return (String[])alKeywords.ToArray(typeof(string));
                }
                //キーワードを取得できたファイル数
                int nMax = 0;

                //IFilter用のオブジェクト
                // iFilterAccess初期化
                iFilterAccess = new FilterEngLib.IFilterAccess();
                // 頻出用語抽出オブジェクトの初期化
                analysieAccess = new AmbiguousEngLib.AmbiguousAccess();

                //解析文字列格納変数
                for (int i = 0; i < strFilePaths.Length; i++)
                {

                    //キーワード格納用配列
                    ArrayList alKeywordsTemp = new ArrayList();

                    // 4件解析完了したら終わる
                    if (nMax == 4) break;

                    //解析テキストデータ
                    string strFilePath = strFilePaths[i];
                    // Lowercasing keeps extension matching case-insensitive, as in the other
                    // overload.
                    string strExt = "";
                    strExt = System.IO.Path.GetExtension(strFilePath);
                    strExt = strExt.ToLower();
                    string strData = "";
                    //バイナリーデータ
                    byte[] binContent = null;
                    // As above, the converted text file's extension replaces strExt and is what
                    // the IFilter sees.
                    if (strExt == ".pdf")
                    {
                        //pdftoText.exeでTextファイルに変換
                        string strTextFilePath = "";
                        strTextFilePath = AppEnvironment.PdftoText(strFilePath);

                        binContent = GetFileData(strTextFilePath, out strExt);
                        try
                        {
                            File.Delete(strTextFilePath);
                        }
                        catch
                        {

                        }
                    }
                    else if (strExt == ".docx")
                    {
                        // DOCX text bypasses the IFilter because binContent remains null.
                        DocxToText dt = new DocxToText(strFilePath);
                        strData = dt.ExtractText();
                    }
                    else
                    {
                        binContent = GetFileData(strFilePath, out strExt);
                    }
                    

                    //文字データを解析
                    if (binContent != null || strData != "")
                    {
                        
                        if (binContent != null && binContent.Length > 0)
                        {
                            int nError = 0;
                            // Converts the buffer to text; a null strData means conversion failed
                            // and is logged below with the error code.
                            iFilterAccess.ReadFilterData(ref binContent[0], binContent.Length, strExt, out nError, out strData);
                            if (strData == null)
                            {
                                CheckIFilter.OutputError(nError, strFilePath);
                            }
                        }

                        //IFilterで変換できなかったらnullが入って来る（原因不明）
                        if (strData != null && strData.Length > 0)
                        {
                            //キーワード抽出
                            string strKeywords = "";
                            analysieAccess.GetKeywordData(strData, out strKeywords);
                            //ホットキーワードを取得(改行区切り)
                            if (strKeywords.Length > 0)
                            {
                                string ds = "\n";
                                // Splitting only on newline keeps each engine term as one entry;
                                // empty entries are filtered out later.
                                string[] strKeywordList = strKeywords.Split((ds).ToCharArray());

                                alKeywordsTemp.AddRange(strKeywordList);
                            }
                        }
                    }

                    // Only files that changed the table count toward the four-file limit.
                    if (alKeywordsTemp.Count > 0)
                    {
                        //キーワード配列を解析して、キーワード抽出
                        if (CheckPickKeywordData(ref dtPickKeywords, (String[])alKeywordsTemp.ToArray(typeof(string))))
                        {
                            //件数加算
                            nMax++;
                        }
                    }
                }


                //上位100件のキーワードを格納
                DataRow[] drs = dtPickKeywords.Select("", "CountData desc");
                // Re-sorts by count and keeps at most 100 terms, as in the other overload.
                for (int i = 0; i < drs.Length; i++)
                {
                    //100件取ったら終わる
                    if (i >= 100)
                    {
                        break;
                    }
                    alKeywords.Add(drs[i]["TextData"].ToString());
                }

            }
            catch (Exception er)
            {
                // Logged and swallowed, so the worker's e.Result becomes the partial or empty
                // keyword array rather than an error.
                OutputLog.WriteLogData(er);
            }
            finally
            {
                // The connection is closed even when the cached path returned early.
                if (sdfAccess != null)
                {
                    //一時データをクローズ
                    sdfAccess.Close();
                }
                if (iFilterAccess != null && System.Runtime.InteropServices.Marshal.IsComObject(iFilterAccess))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(iFilterAccess);
                if (analysieAccess != null && System.Runtime.InteropServices.Marshal.IsComObject(analysieAccess))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(analysieAccess);

            }

            //キーワード名のみを返す

            return (String[])alKeywords.ToArray(typeof(string));
        }
        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 現在のレポート解析状況を通知することにより， バックグラウンドワーカーにより発生されます。
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// A System.ComponentModel.ProgressChangedEventArgs 
        /// that contains the event data.
        /// </param>
        private void m_bkWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
          
            // Forwards the worker's progress arguments unchanged to ProgressChangedEvent
            // subscribers.
            OnProgressChanged(e);
        }
        /// <summary>
        /// LoadReport の実行が完了したとき， バックグラウンドワーカーにより発生されます。
        /// </summary>
        /// <param name="sender">
        /// 
        ///  System.Object. The source of the event.
        /// </param>
        /// <param name="e">
        /// A System.ComponentModel.RunWorkerCompletedEventArgs 
        /// that contains the event data.
        /// </param>
        private void m_bkWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Forwards the worker's completion arguments, including e.Result and any e.Error, to
            // RunWorkerCompletedEvent subscribers.
            OnRunWorkerCompleted(e);
        }

    
        /// <summary>
        /// キーワード抽出メソッド
        /// </summary>
        /// <param name="dtPickKeywords">頻出用語データテーブル</param>
        /// <param name="strKeywords">解析する用語配列</param>
        /// <returns></returns>
        private bool CheckPickKeywordData(ref DataTable dtPickKeywords, String[] strKeywords)
        {
            // Merges one file's term list into the in-memory table and returns true if at least
            // one row was incremented or added.
            bool bResult = false;
            if (dtPickKeywords == null) return bResult;
            if (strKeywords == null) return bResult;
            if (strKeywords.Length == 0) return bResult;

            //日本語の形態素過多対策 
            int nOver = 0;

            //キーワードの配列分ループ
            int nMax = strKeywords.Length;
            // At most the first 1000 terms of a file are examined; the rest are ignored.
            if (nMax > 1000) nMax = 1000;
            for (int i = 0; i < nMax; i++)
            {
                string strKeyWord = strKeywords[i];
                bool bFlag = false;

                //２文字以上の場合
                if (strKeyWord.Length > 1)
                {
                    // Single-character terms never reach this point, and terms made only of
                    // hiragana are skipped.
                    if (true == IsHiragana(strKeyWord))
                    {
                        //ひらがなのみの場合は対象外
                    }
                    else 
                    {
                        // Katakana-only terms are skipped only at exactly two characters, since
                        // shorter ones were excluded above; for example a three-katakana term is
                        // kept while a two-katakana term is dropped.
                        if (true == IsKatakana(strKeyWord) && strKeyWord.Length <= 2)
                        {
                            //カタカナ (2 文字) 以下の場合は対象外
                        }
                        else
                        {
                            //データベースからキーワードが重複しているか選択
                            DataRow[] drs = dtPickKeywords.Select("TextData = '" + strKeyWord.Replace("'", "''") + "'");
                            //キーワード名が重複している場合は、カウントを重ねてデータ格納
                            if (drs != null && drs.Length > 0)
                            {
                                // Only the first matching row is updated; the quote doubling in
                                // the filter keeps a term containing an apostrophe from breaking
                                // the Select expression.
                                DataRow dr = drs[0];
                                string strCount = dr["CountData"].ToString();
                                int nCount = 0;
                                // A value that does not parse, such as DBNull which prints as an
                                // empty string, restarts the count at 0, so the row ends at 1.
                                if (!Int32.TryParse(strCount, out nCount))
                                {
                                    nCount = 0;
                                }
                                nCount++;
                                //所有するキーワードの数を格納
                                dr["CountData"] = nCount;
                                // Marks the term as already present so the new-row branch below is
                                // skipped.
                                bFlag = true;
                                bResult = true;
                            }
                            if (!bFlag)
                            {
                                //なければ新規のキーワードとして格納
                                DataRow dr = dtPickKeywords.NewRow();
                                // New rows get only TextData and CountData here; ID is left to the
                                // table's defaults.
                                dr.BeginEdit();
                                dr["TextData"] = strKeyWord;
                                // nOver counts every accepted term, matched or new; for example,
                                // with 60 new terms the first 50 rows start at 2 and the last 10
                                // at 1, so early terms outrank later ones.
                                if (nOver < 50)
                                {
                                    dr["CountData"] = 2;
                                }
                                else
                                {
                                    dr["CountData"] = 1;
                                }
                                dr.EndEdit();
                                // The row is appended at the end of the table, which is why
                                // GetPickKeywords sorts again before taking its top 100.
                                dtPickKeywords.Rows.Add(dr);
                                bResult = true;
                            }
                            // Incremented for existing and new terms alike, but not for skipped
                            // hiragana or short katakana terms.
                            nOver++;
                        }
                    }
                }

                
            }
            // False when every term was filtered out, which stops the caller from counting this
            // file.
            return bResult;
            
        }
        /// <summary>
        /// 片仮名のみから成る文字列を調べる
        /// </summary>
        /// <param name="str">文字列</param>
        /// <returns>片仮名のみなら true.</returns>
        private bool IsKatakana(string str)
        {
            // The pattern also matches an empty string, which is harmless here because callers
            // only pass terms of two or more characters.
            return Regex.IsMatch(str, @"^\p{IsKatakana}*$");
        }
        /// <summary>
        /// 平仮名のみから成る文字列を調べる
        /// </summary>
        /// <param name="str">文字列</param>
        /// <returns>平仮名のみなら true.</returns>
        private bool IsHiragana(string str)
        {
            // Matches strings whose characters all lie in the Unicode Hiragana block; like
            // IsKatakana it would accept an empty string.
            return Regex.IsMatch(str, @"^\p{IsHiragana}*$");
        }
        

        /// <summary>
        /// データベースからキーワードを抽出する
        /// </summary>
        /// <param name="dtPickKeywords">データテーブル</param>
        /// <returns>キーワード配列</returns>
        private String[] GetTabletToStrings(DataTable dtPickKeywords)
        {
            // Used for the cached path: returns at most the first 20 TextData values in table
            // order, which the caller's query sorted by count.
            var alList = new System.Collections.ArrayList();

            // A null table yields an empty array instead of null.
            if (dtPickKeywords == null)
            {
                return (String[])alList.ToArray(typeof(string));
            }
            if (dtPickKeywords.Rows.Count > 0)
            {
                //キーワード数
                int i = 0;
                //キーワード名格納
                foreach (DataRow dr in dtPickKeywords.Rows)
                {
                    //20件以上あれば終わる
                    if (i == 20) break;
                    // Each value is added as an object; the final ToArray(typeof(string)) cast
                    // requires TextData to hold strings.
                    alList.Add(dr["TextData"]);
                    i++;
                }
            }
            return (String[])alList.ToArray(typeof(string));
        }

        /// <summary>
        /// ファイルデータを取得する
        /// </summary>
        /// <param name="strFilePath">ファイルパス</param>
        /// <param name="strExt">拡張子</param>
        /// <returns>バイナリデータ配列</returns>
        private byte[] GetFileData(string strFilePath, out string strExt)
        {
            //バイナリー配列
            byte[] binContent = null;

            // Stays empty when the file is missing, and then null is returned.
            strExt = "";

            //テキストデータを取得
            if (File.Exists(strFilePath) == true)
            {
                // The whole file is read into memory, and these raw bytes are what non-text types
                // pass to the IFilter.
                binContent = File.ReadAllBytes(strFilePath);
                
                strExt = Path.GetExtension(strFilePath);
                strExt = strExt.ToLower();
                // Only these source and text extensions are re-encoded; every other type keeps its
                // original bytes.
                if (strExt == ".txt" || strExt == ".cpp" || strExt == ".c" || strExt == ".cs" || strExt == ".vb" || strExt == ".vbs" || strExt == ".js" || strExt == ".java" || strExt == ".pl" || strExt == ".php")
                {
                    if (binContent != null)
                    {
                        if (binContent.Length > 0)
                        {
                            // エンコード方式判定
                            System.Text.Encoding enc = GetCode(binContent);
                            // A null encoding means the bytes looked binary or no Japanese
                            // encoding clearly won, and the raw bytes are kept.
                            if (enc != null)
                            {
                                // Decodes with the detected encoding so that the re-encoding below
                                // always starts from correct text.
                                String strText = enc.GetString(binContent);

                                // byte配列変換
                                var buf = System.Text.Encoding.Unicode.GetBytes(strText);
                                if (buf != null)
                                {
                                    var alData = new ArrayList();
                                    alData.AddRange(buf);
                                    if (alData.Count >= 2)
                                    {
                                        //先頭の0xff 0xfe を削除する
                                        if ((byte)alData[0] == 0xff && (byte)alData[1] == 0xfe)
                                        {
                                            // Removes the two-byte little-endian marker if it is
                                            // present so the buffer starts with the first
                                            // character.
                                            alData.RemoveRange(0, 2);
                                        }
                                    }

                                    // Converts the ArrayList of boxed bytes back into a plain byte
                                    // array.
                                    binContent = (byte[])alData.ToArray(typeof(byte));
                                }
                            }
                        }
                    }

                }
            }

            if (binContent != null)
            {
                // Empty files are reported as null so callers need only a null check to skip them.
                if (binContent.Length == 0)
                {
                    binContent = null;
                }
            }
            return binContent;
        }

        private Encoding GetCode(byte[] bytes)
        {
            // Guesses a text encoding from content alone by trying checks in a fixed order:
            // control bytes, pure ASCII, JIS escape sequences, then a score for Shift_JIS, EUC-JP
            // and UTF-8; it returns null when nothing fits.
            int max = bytes.Length;

            byte b1, b2, b3;

            // BOM
            bool bom = false;
            // Any byte at or below 0x06, or 0x7F or 0xFF, marks the data as non-plain; for example
            // bytes 41 00 42 00 hit a NUL at index 1 followed by 0x42, and since bytes[2] is not
            // zero, UTF-16 is returned.
            for (int i = 0; i < max; i++)
            {
                b1 = bytes[i];
                if (b1 <= 0x06 || b1 == 0x7F || b1 == 0xFF)
                {
                    bom = true;
                    // A NUL followed by an ASCII byte is read as UTF-16 or UTF-32; the UTF-32
                    // choice rests on bytes[2] and bytes[3] both being zero.
                    if (b1 == 0x00 && i < max - 1 && bytes[i + 1] <= 0x7F)
                    {
                        if (bytes.Length >= 4 && bytes[2] == 0 && bytes[3] == 0)
                        {
                            return System.Text.Encoding.UTF32;
                        }
                        else
                        {
                            return System.Text.Encoding.Unicode;
                        }
                    }
                }
            }
            // Control bytes seen without the NUL-plus-ASCII pattern make the buffer look binary,
            // so no encoding is offered.
            if (bom)
            {
                return null;
            }

            bool found = true;

            // ASCII
            for (int i = 0; i < max; i++)
            {
                b1 = bytes[i];
                // An escape byte or any byte at or above 0x80 rules out ASCII; the escape byte is
                // excluded because it starts a JIS sequence.
                if (b1 == 0x1b || 0x80 <= b1)
                {
                    found = false;
                    break;
                }
            }

            if (found)
            {
                return System.Text.Encoding.ASCII;
            }

            // JIS
            for (int i = 0; i < max - 2; i++)
            {
                // Each escape byte is checked against the JIS designation sequences noted on the
                // branches; any match returns the same ISO-2022-JP code page.
                b1 = bytes[i];
                b2 = bytes[i + 1];
                b3 = bytes[i + 2];

                if (b1 == 0x1b)
                {
                    if (b2 == 0x24 && b3 == 0x40)
                    {         // $ @
                        return System.Text.Encoding.GetEncoding(50220);
                    }
                    else if (b2 == 0x24 && b3 == 0x42)
                    {  // $ B
                        return System.Text.Encoding.GetEncoding(50220);
                    }
                    else if (b2 == 0x28)
                    {
                        if (b3 == 0x42 || b3 == 0x4A)
                        {   // ( B || ( J
                            return System.Text.Encoding.GetEncoding(50220);
                        }
                    }
                    if (b2 == 0x28 && b3 == 0x49)
                    {   // ( I
                        return System.Text.Encoding.GetEncoding(50220);
                    }

                    // The four- and six-byte sequences are checked only when enough bytes remain,
                    // so the lookahead never reads past the end of the array.
                    if (i < max - 3)
                    {
                        byte b4 = bytes[i + 3];
                        if (b2 == 0x24 && b3 == 0x28 && b4 == 0x44)
                        {    // $ ( D
                            return System.Text.Encoding.GetEncoding(50220);
                        }
                        if (i < max - 5 &&
                            b2 == 0x26 && b3 == 0x40 && b4 == 0x1b &&
                            bytes[i + 4] == 0x24 && bytes[i + 5] == 0x42)
                        {
                            return System.Text.Encoding.GetEncoding(50220);
                        }
                    }
                }
            }


            // Each counter adds the number of bytes that fit its encoding's multi-byte patterns,
            // and the largest score decides.
            int sjis = 0;
            int euc = 0;
            int utf8 = 0;

            // SJIS
            for (int i = 0; i < max - 1; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                // A lead byte in 81-9F or E0-FC followed by a trail byte in 40-7E or 80-FC scores
                // 2; for example 82 A0 scores 2 here, 0 for EUC and 0 for UTF-8, so Shift_JIS
                // wins.
                if (((0x81 <= b1 && b1 <= 0x9F) || (0xE0 <= b1 && b1 <= 0xFC)) &&
                    ((0x40 <= b2 && b2 <= 0x7E) || (0x80 <= b2 && b2 <= 0xFC)))
                {
                    sjis += 2;
                    // Skips the trail byte so that it cannot start another pair.
                    i++;
                }
            }
            // EUC
            for (int i = 0; i < max - 1; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                // Two bytes in A1-FE, or 8E followed by A1-DF, score 2; otherwise 8F followed by
                // two bytes in A1-FE scores 3.
                if (((0xA1 <= b1 && b1 <= 0xFE) && (0xA1 <= b2 && b2 <= 0xFE)) ||
                    (b1 == 0x8E && (0xA1 <= b2 && b2 <= 0xDF)))
                {
                    // 2byte
                    euc += 2;
                    i++;
                }
                else if (i < max - 2)
                {
                    b3 = bytes[i + 2];
                    if (b1 == 0x8F && (0xA1 <= b2 && b2 <= 0xFE) &&
                        (0xA1 <= b3 && b3 <= 0xFE))
                    {
                        // 3byte
                        euc += 3;
                        i += 2;
                    }
                }
            }
            // UTF8
            for (int i = 0; i < max - 1; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                // Bytes E3 81 82 score 2 for Shift_JIS, 0 for EUC and 3 here, so UTF-8 wins; only
                // two- and three-byte forms are scored.
                if ((0xC0 <= b1 && b1 <= 0xDF) && (0x80 <= b2 && b2 <= 0xBF))
                {
                    // 2byte
                    utf8 += 2;
                    i++;
                }
                else if (i < max - 2)
                {
                    b3 = bytes[i + 2];
                    if ((0xE0 <= b1 && b1 <= 0xEF) && (0x80 <= b2 && b2 <= 0xBF) &&
                        (0x80 <= b3 && b3 <= 0xBF))
                    {
                        // 3byte
                        utf8 += 3;
                        i += 2;
                    }
                }
                // for 4byte code which won't be found in Japanese
            }

            // A winner needs a score strictly greater than both others; a tie such as sjis = euc =
            // 4 falls through to null.
            if (euc > sjis && euc > utf8)
            {
                //EUC
                return System.Text.Encoding.GetEncoding(51932);
            }
            else if (sjis > euc && sjis > utf8)
            {
                //SJIS
                return System.Text.Encoding.GetEncoding(932);
            }
            else if (utf8 > euc && utf8 > sjis)
            {
                //UTF8
                return System.Text.Encoding.UTF8;
            }

            // Reached on ties or when no multi-byte pattern scored, and the caller then keeps the
            // raw bytes.
            return null;
        }
        #endregion
    }
}
