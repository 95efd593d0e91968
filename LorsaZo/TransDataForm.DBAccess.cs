/*
 * Migrates old report and library data files into fresh copies of a template database kept beside
 * the executable, one source file per call. MargReportFile and MargLibraryFile copy the template
 * next to the source. They then read every source table into a DataSet, either in-process through
 * MDBAccess or through an external 32-bit tool that writes XML, and pass that DataSet to
 * MargReportData or MargLibraryData. Those copy the tables one by one through MageDataTable, remap
 * ReportData IDs with ChangeReportDataID once ReportData is stored, and bump the shared m_iCount
 * progress counter after each table. The form's cancel flag is polled between tables through
 * CheckCancelThread, and a source file is renamed to ".bak" only when the copy reports success.
 */
namespace LorsaZo
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Windows.Forms;

    public partial class TransDataForm : Form
    {
        //レポート用オリジナルDBファイル名
        private string m_strDefDBFileName = "Base_LorsaZo.cylr.sdf";
        //ライブラリ用オリジナルDBファイル名
        private string m_strDefLibDBFileName = "Base_LorsaZo.cyll.sdf";

        //--------------------------------------------------------------
        // レポートデータファイルの置き換え処理                     
        //      パラメータ：　レポートデータファイルパス
        //--------------------------------------------------------------
        private void MargReportFile(string strFilePath)
        {
            // A null, empty or missing path is skipped silently: nothing is copied and nothing is
            // logged.
            if (string.IsNullOrEmpty(strFilePath))
            {
                return;
            }
            if (!File.Exists(strFilePath))
            {
                return;
            }
            try
            {
                // The template is looked up in the executable's folder; if it is absent, File.Copy
                // throws and the catch below logs it.
                string strOrgDB = Application.StartupPath + @"\" + m_strDefDBFileName;
                // The target sits beside the source with only the extension swapped, e.g.
                // "D:\subj\a.cylr" becomes "D:\subj\a.sdf".
                string strNewDBFile = Path.ChangeExtension(strFilePath, ".sdf");
                if (!File.Exists(strNewDBFile))
                {
                    File.Copy(strOrgDB, strNewDBFile);
                    // File.Copy carries the template's attributes over, so a read-only template
                    // would give a read-only target; the flag is cleared before anything is
                    // written into it.
                    FileAttributes bFileAtt = File.GetAttributes(strNewDBFile);
                    bFileAtt &= ~FileAttributes.ReadOnly;
                    File.SetAttributes(strNewDBFile, bFileAtt);
                }
                else
                {
                    // Taking a numbered free name keeps any existing .sdf file untouched instead
                    // of overwriting it.
                    strNewDBFile = GetUniqueFilePath(strNewDBFile);
                    File.Copy(strOrgDB, strNewDBFile);
                    FileAttributes bFileAtt = File.GetAttributes(strNewDBFile);
                    bFileAtt &= ~FileAttributes.ReadOnly;
                    File.SetAttributes(strNewDBFile, bFileAtt);
                }
                //移行元DBから各データを取得
                DataSet dsReport = null;
                // A 64-bit process cannot load a 32-bit ACE provider, so only in that combination
                // is the source read by the external 32-bit tool; every other combination reads it
                // in-process.
                if (Environment.Is64BitProcess)
                {
                    if (AppEnvironment.Is32bitACE())
                    {
                        dsReport = GetDataSetOS64Office32(strFilePath, DataType.ReportDataType);
                    }
                    else
                    {
                        dsReport = GetReportDataSet(strFilePath);
                    }
                }
                else
                {
                    dsReport = GetReportDataSet(strFilePath);
                }
                //移行先DBに移行データを設定
                if (MargReportData(dsReport, strNewDBFile))
                {
                    //完了したファイルにbakファイルを追加    
                    File.Move(strFilePath, strFilePath + ".bak");
                }
            }
            catch (Exception ex)
            {
                // Any exception from copying, reading or merging is logged and swallowed, so the
                // worker moves on to the next file. The source keeps its name and is found again
                // by the next "*.cylr" scan, while a target already copied stays on disk.
                OutputLog.WriteLogData(ex);
            }
        }

        //---------------------------------------------------------------
        //  レポートDBからレポートデータを取得する
        //      パラメータ：データファイルのパス
        //---------------------------------------------------------------
        private DataSet GetReportDataSet(string strFilePath)
        {
            // Tables are read one at a time in a fixed order. If a read fails, the exception is
            // logged and rethrown, so the caller never gets a partial
            // DataSet.
            DataSet dsReport = new DataSet();
            // Kept null until the constructor succeeds, so the finally block closes only a
            // connection that was actually opened.
            MDBAccess db = null;
            try
            {
                //対象テーブル一覧
                //      "AmbiguousData" "CompData" "Domains" "Keywords" "Librarys" "NowSetting" "OldSubject" "PickKeywords"
                //      "ReportData" "SpiderChartData" "Urls" 
                //AccessDBからデータを読み込む
                db = new MDBAccess(strFilePath);
                // Each table is renamed to its source name because MargReportData and
                // ChangeReportDataID look tables up by that name in the DataSet.
                DataTable tbAmbg = db.GetTableDataTable("select * from AmbiguousData;");
                tbAmbg.TableName = "AmbiguousData";
                dsReport.Tables.Add(tbAmbg);
                DataTable tbComp = db.GetTableDataTable("select * from CompData;");
                tbComp.TableName = "CompData";
                dsReport.Tables.Add(tbComp);
                DataTable tbDomains = db.GetTableDataTable("select * from Domains;");
                tbDomains.TableName = "Domains";
                dsReport.Tables.Add(tbDomains);
                DataTable tbKeywords = db.GetTableDataTable("select * from Keywords;");
                tbKeywords.TableName = "Keywords";
                dsReport.Tables.Add(tbKeywords);
                DataTable tbLibrarys = db.GetTableDataTable("select * from Librarys;");
                tbLibrarys.TableName = "Librarys";
                dsReport.Tables.Add(tbLibrarys);
                DataTable tbNowSetting = db.GetTableDataTable("select * from NowSetting;");
                tbNowSetting.TableName = "NowSetting";
                dsReport.Tables.Add(tbNowSetting);
                DataTable tbOldSubject = db.GetTableDataTable("select * from OldSubject;");
                tbOldSubject.TableName = "OldSubject";
                dsReport.Tables.Add(tbOldSubject);
                DataTable tbPickKeywords = db.GetTableDataTable("select * from PickKeywords;");
                tbPickKeywords.TableName = "PickKeywords";
                dsReport.Tables.Add(tbPickKeywords);
                DataTable tbReportData = db.GetTableDataTable("select * from ReportData;");
                tbReportData.TableName = "ReportData";
                dsReport.Tables.Add(tbReportData);
                DataTable tbSpider = db.GetTableDataTable("select * from SpiderChartData;");
                tbSpider.TableName = "SpiderChartData";
                dsReport.Tables.Add(tbSpider);
                DataTable tbUrls = db.GetTableDataTable("select * from Urls;");
                tbUrls.TableName = "Urls";
                dsReport.Tables.Add(tbUrls);
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                throw;
            }
            finally
            {
                if (db != null)
                {
                    // Closed on success and failure alike, before the DataSet is returned or the
                    // exception is rethrown.
                    db.Close();
                }
            }
            return dsReport;
        }


        //--------------------------------------------------------------
        // ライブラリデータファイルの置き換え処理                     
        //      パラメータ：　ライブラリデータファイルパス
        //--------------------------------------------------------------
        private void MargLibraryFile(string strFilePath)
        {
            // Same guards as MargReportFile: a null, empty or missing path is skipped without
            // logging.
            if (string.IsNullOrEmpty(strFilePath))
            {
                return;
            }
            if (!File.Exists(strFilePath))
            {
                return;
            }
            try
            {
                // Mirrors MargReportFile step for step, except for the library template and the
                // LibraryDataType value passed to the 32-bit tool.
                string strOrgDB = Application.StartupPath + @"\" + m_strDefLibDBFileName;
                string strNewDBFile = Path.ChangeExtension(strFilePath, ".sdf");
                if (!File.Exists(strNewDBFile))
                {
                    File.Copy(strOrgDB, strNewDBFile);
                    FileAttributes bFileAtt = File.GetAttributes(strNewDBFile);
                    bFileAtt &= ~FileAttributes.ReadOnly;
                    File.SetAttributes(strNewDBFile, bFileAtt);
                }
                else
                {
                    strNewDBFile = GetUniqueFilePath(strNewDBFile);
                    File.Copy(strOrgDB, strNewDBFile);
                    FileAttributes bFileAtt = File.GetAttributes(strNewDBFile);
                    bFileAtt &= ~FileAttributes.ReadOnly;
                    File.SetAttributes(strNewDBFile, bFileAtt);
                }
                //移行元DBから各データを取得
                DataSet dsLibrary = null;
                if (Environment.Is64BitProcess)
                {
                    if (AppEnvironment.Is32bitACE())
                    {
                        dsLibrary = GetDataSetOS64Office32(strFilePath, DataType.LibraryDataType);
                    }
                    else
                    {
                        dsLibrary = GetLibraryDataSet(strFilePath);
                    }
                }
                else
                {
                    dsLibrary = GetLibraryDataSet(strFilePath);
                }
                
                //移行先DBに移行データを設定
                if (MargLibraryData(dsLibrary, strNewDBFile))
                {
                    //完了したファイルにbakファイルを追加    
                    File.Move(strFilePath, strFilePath + ".bak");
                }
            }
            catch (Exception ex)
            {
                // As in MargReportFile, a failure is logged and the source keeps its name, so the
                // next "*.cyll" scan finds it again.
                OutputLog.WriteLogData(ex);
            }
        }

        //-------------------------------------------------------------
        //   ライブラリDBからデータを取得する
        //       パラメータ：データファイルのパス
        //-------------------------------------------------------------
        private DataSet GetLibraryDataSet(string strFilePath)
        {
            DataSet dsLibrary = new DataSet();
            // A failure on either read is logged and rethrown to MargLibraryFile's catch; the
            // connection is closed in finally either way.
            MDBAccess db = null;
            try
            {
                //対象テーブル一覧
                //      AmbiguousData, ReportData
                //AccessDBからデータを読み込む
                db = new MDBAccess(strFilePath);
                DataTable tbAmbg = db.GetTableDataTable("select * from AmbiguousData;");
                tbAmbg.TableName = "AmbiguousData";
                dsLibrary.Tables.Add(tbAmbg);

                DataTable tbReport = db.GetTableDataTable("select * from ReportData;");
                tbReport.TableName = "ReportData";
                dsLibrary.Tables.Add(tbReport);
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                throw;
            }
            finally
            {
                if (db != null)
                {
                    db.Close();
                }
            }
            return dsLibrary;
        }



        /******************************************************************
         *  
         *      データ移行専用処理
         *      移行用データを移行先データに格納する
         *             
         * ******************************************************************/
        //--------------------------------------------------------------
        // レポートデータファイルへの格納処理                     
        //      パラメータ：　移行データ　移行先データファイルパス
        //--------------------------------------------------------------
        private bool MargReportData(DataSet dsReport, string strNewFilePath)
        {
            // These guards return true, so a null DataSet or a missing target counts as done and
            // the caller renames the source to ".bak".
            if (dsReport == null)
            {
                return true;
            }
            if (dsReport.Tables == null)
            {
                return true;
            }
            if (string.IsNullOrEmpty(strNewFilePath))
            {
                return true;
            }
            if (!File.Exists(strNewFilePath))
            {
                return true;
            }
            try
            {
                // Cancellation is checked before and after each table. A cancel deletes the partly
                // built target and returns false, so the source keeps its name. A table that fails
                // to copy also returns false and keeps the source.
                if (!CheckCancelThread(strNewFilePath))
                {
                    // A cancel that arrives before any table is copied still deletes the freshly
                    // copied template.
                    return false;
                }
                //Domains　ドメインと特徴ID
                if (!MageDataTable(dsReport, strNewFilePath, "Domains", true) || !CheckCancelThread(strNewFilePath))
                {
                    // The last argument is passed to SDFAccess.MageDataTable as the auto-number
                    // flag; it is true for these tables and false for SpiderChartData,
                    // AmbiguousData and CompData below.
                    return false;
                }
                //進行状況の出力
                m_iCount++;
                // A fully copied report file gets eleven increments, one per table, which matches
                // the 11 per file that TransData_Load reserves on the progress bar.
                backgroundWorker1.ReportProgress(m_iCount, "");

                //Keywords　キーワードと特徴ID
                if (!MageDataTable(dsReport, strNewFilePath, "Keywords", true) || !CheckCancelThread(strNewFilePath))
                {
                    return false;
                }
                //進行状況の出力
                m_iCount++;
                backgroundWorker1.ReportProgress(m_iCount, "");

                //Librarys ライブラリ
                if (!MageDataTable(dsReport, strNewFilePath,"Librarys",true) || !CheckCancelThread(strNewFilePath))
                {
                    return false;
                }
                //進行状況の出力
                m_iCount++;
                backgroundWorker1.ReportProgress(m_iCount, "");

                //NowSetting　現在の科目設定
                if (!MageDataTable(dsReport, strNewFilePath, "NowSetting", true) || !CheckCancelThread(strNewFilePath))
                {
                    return false;
                }
                //進行状況の出力
                m_iCount++;
                backgroundWorker1.ReportProgress(m_iCount, "");

                //OldSubject 過去の科目名
                if (!MageDataTable(dsReport, strNewFilePath, "OldSubject", true) || !CheckCancelThread(strNewFilePath))
                {
                    return false;
                }
                //進行状況の出力
                m_iCount++;
                backgroundWorker1.ReportProgress(m_iCount, "");

                //PickKeywords　抽出キーワードリスト
                if (!MageDataTable(dsReport, strNewFilePath, "PickKeywords", true) || !CheckCancelThread(strNewFilePath))
                {
                    return false;
                }
                //進行状況の出力
                m_iCount++;
                backgroundWorker1.ReportProgress(m_iCount, "");

                //ReportData　メイン
                if (!MageDataTable(dsReport, strNewFilePath, "ReportData", true))
                {
                    return false;
                }
                // Runs after ReportData is stored, so the target's new IDs exist, and before
                // SpiderChartData, AmbiguousData and CompData are copied, so those tables are
                // written with remapped IDs. There is no cancel check between the ReportData copy
                // and this call.
                ChangeReportDataID(dsReport, strNewFilePath, "AmbiguousData.ReportData_ID", "CompData.FromReport_ID", "CompData.ToReport_ID",
                                   "SpiderChartData.FromReportData_ID", "SpiderChartData.ToReportData_ID");
                if (!CheckCancelThread(strNewFilePath))
                {
                    return false;
                }
                //進行状況の出力
                m_iCount++;
                backgroundWorker1.ReportProgress(m_iCount, "");

                //SpiderChartData① Ng_Key
                if (!MageDataTable(dsReport, strNewFilePath, "SpiderChartData", false) || !CheckCancelThread(strNewFilePath))
                {
                    return false;
                }
                //進行状況の出力
                m_iCount++;
                backgroundWorker1.ReportProgress(m_iCount, "");

                //Urls　文書ファイルパスと特徴ID
                if (!MageDataTable(dsReport, strNewFilePath, "Urls", true) || !CheckCancelThread(strNewFilePath))
                {
                    return false;
                }
                //進行状況の出力
                m_iCount++;
                backgroundWorker1.ReportProgress(m_iCount, "");

                //AmbiguousData
                if (!MageDataTable(dsReport, strNewFilePath, "AmbiguousData", false) || !CheckCancelThread(strNewFilePath))
                {
                    return false;
                }
                //進行状況の出力
                m_iCount++;
                backgroundWorker1.ReportProgress(m_iCount, "");

                //CompData
                if (!MageDataTable(dsReport, strNewFilePath, "CompData", false) || !CheckCancelThread(strNewFilePath))
                {
                    return false;
                }
                //進行状況の出力
                m_iCount++;
                // Eleventh and last increment for this file.
                backgroundWorker1.ReportProgress(m_iCount, "");
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
            // Reached after all eleven tables are copied or after a logged exception; both cases
            // return true.
            return true;
        }

        //--------------------------------------------------------------
        // ライブラリデータファイルへの格納処理                     
        //      パラメータ：　移行データ　移行先データファイルパス
        //--------------------------------------------------------------
        private bool MargLibraryData(DataSet dsLibrary, string strNewFilePath)
        {
            if (dsLibrary == null)
            {
                return true;
            }
            if (dsLibrary.Tables == null)
            {
                return true;
            }
            if (string.IsNullOrEmpty(strNewFilePath))
            {
                return true;
            }
            if (!File.Exists(strNewFilePath))
            {
                return true;
            }
            try
            {
                // As in MargReportData, the target is deleted if a cancel arrives before the first
                // table.
                if (!CheckCancelThread(strNewFilePath))
                {
                    return false;
                }
                //ReportData　科目情報
                if (!MageDataTable(dsLibrary, strNewFilePath, "ReportData",false))
                {
                    // ReportData goes first so ChangeReportDataID can read the IDs the target
                    // assigned; here the flag is false, unlike in the report path.
                    return false;
                }
                // Only AmbiguousData.ReportData_ID is remapped for a library file.
                ChangeReportDataID(dsLibrary, strNewFilePath, "AmbiguousData.ReportData_ID");

                if (!CheckCancelThread(strNewFilePath))
                {
                    return false;
                }
                //進行状況の出力
                m_iCount++;
                // A fully copied library file gets two increments, matching the 2 per file that
                // TransData_Load reserves.
                backgroundWorker1.ReportProgress(m_iCount, "");

                //AmbiguousData
                if (!MageDataTable(dsLibrary, strNewFilePath, "AmbiguousData", false) || !CheckCancelThread(strNewFilePath))
                {
                    return false;
                }
                //進行状況の出力
                m_iCount++;
                backgroundWorker1.ReportProgress(m_iCount, "");
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
            // As in MargReportData, true is also returned after a logged exception.
            return true;
        }

        //--------------------------------------------------------------
        // 移行データのReportData_IDを移行先で振られたReportData_IDに置き換える
        //      パラメータ：　移行データ　移行先データファイルパス　置き換える列（テーブル名.列名）
        //      （移行先のReportDataは空のテンプレートに移行データの順で登録されている）
        //--------------------------------------------------------------
        private void ChangeReportDataID(DataSet dsData, string strNewFilePath, params string[] strColumns)
        {
            // Nothing is remapped when the DataSet holds no ReportData table.
            DataTable dtOld = dsData.Tables["ReportData"];
            if (dtOld == null)
            {
                return;
            }
            DataTable dtNew = null;
            // The target is opened only to read the newly assigned IDs and is closed before
            // remapping, which changes only the in-memory DataSet.
            SDFAccess sdf = new SDFAccess(strNewFilePath);
            try
            {
                // Sorting by ReportData_ID lines the new rows up with the order in which the old
                // rows were inserted, so row i here belongs to row i of dtOld.
                dtNew = sdf.GetTableDataTable("select ReportData_ID from ReportData order by ReportData_ID;");
            }
            finally
            {
                sdf.Close();
            }
            //旧ID→新ID
            Dictionary<string, object> dicID = new Dictionary<string, object>();
            // Precondition: dtOld has at least as many rows as dtNew. Example: old IDs 5 and 9
            // with new IDs 1 and 2 give "5"→1 and "9"→2, and an AmbiguousData row with
            // ReportData_ID 9 becomes 2.
            for (int i = 0; i < dtNew.Rows.Count; i++)
            {
                // Keys are the old IDs as strings, so lookups below compare by text; a repeated
                // old ID keeps the last new ID assigned to it.
                dicID[dtOld.Rows[i]["ReportData_ID"].ToString()] = dtNew.Rows[i]["ReportData_ID"];
            }
            foreach (string strColumn in strColumns)
            {
                // Each spec is "Table.Column": the first part names the table and the second part
                // the column.
                string[] strNames = strColumn.Split('.');
                DataTable dtTable = dsData.Tables[strNames[0]];
                if (dtTable == null)
                {
                    // A table the DataSet lacks is skipped, so callers may name columns in tables
                    // that are not present.
                    continue;
                }
                foreach (DataRow dr in dtTable.Rows)
                {
                    object oNewID;
                    // A value with no mapping, such as an ID missing from ReportData, is left as
                    // it is.
                    if (dicID.TryGetValue(dr[strNames[1]].ToString(), out oNewID))
                    {
                        dr[strNames[1]] = oNewID;
                    }
                }
            }
        }

        /***
         *  64bitアプリの場合32bit版OfiiceでなければAccess読み込めないので
         *  32bitでデータ変換
         ***/
        private DataSet GetDataSetOS64Office32(string strFilePath, DataType dataType)
        {
            // The result is always a DataSet and never null. When the tool writes no XML or an
            // exception is thrown, the exception is logged and rethrown.
            DataSet ds = new DataSet();
            try
            {
                //32bit用AppDBExeファイルのパスを取得  
                //出力XMLが見つからない場合は例外を送出する
                string strXMLFilePath = strFilePath + ".xml";
                // A stale XML file from an earlier run is removed first, so the existence check
                // after the tool exits passes only for output written this time.
                if (File.Exists(strXMLFilePath))
                {
                    File.Delete(strXMLFilePath);
                }
                // The tool's path comes from AppEnvironment; "/r" requests report tables and "/l"
                // library tables, followed by the quoted source path.
                string toolPath = AppEnvironment.GetCP32DBExeFilePath();
                string strArg = "";
                if (dataType == DataType.ReportDataType)
                {
                    // Example: "D:\subj\a.cylr" gives the arguments /r "D:\subj\a.cylr" and the
                    // expected output "D:\subj\a.cylr.xml".
                    strArg = "/r \"" + strFilePath + "\"";
                }
                else
                {
                    strArg = "/l \"" + strFilePath + "\"";
                }
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = toolPath;
                p.StartInfo.Arguments = strArg;
                //プロセスを起動する
                p.Start();
                //プロセスが終了するまで待機する
                p.WaitForExit();
               
                // Success is judged by whether the XML file exists once the tool has exited.
                if (File.Exists(strXMLFilePath))
                {
                    // The DataSet's tables come from the XML, and MargReportData or
                    // MargLibraryData then look them up by name.
                    ds.ReadXml(strXMLFilePath);

                    // The XML file is deleted once loaded; if ReadXml throws, the file is left for
                    // the next call's cleanup.
                    File.Delete(strXMLFilePath);
                }
                else
                {
                    throw new FileNotFoundException("XML output not found.", strXMLFilePath);
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                throw;
            }
            return ds;
        }
           
        //---------------------------------------------------------------
        // 対象テーブルにデータを入れ込む                                
        //    パラメータ：移行データ　SDFDBファイルパス　テーブル名　自動採番フラグ
        //---------------------------------------------------------------
        private bool MageDataTable(DataSet dsSetting, string strNewFilePath, string strTableName, bool bAutoNumberFlag)
        {
            // Returns false when input is missing or when the copy fails. A table absent from the
            // DataSet has nothing to copy and counts as done.
            bool bRet = false;
            if (dsSetting == null)
            {
                return bRet;
            }
            if (dsSetting.Tables == null)
            {
                return bRet;
            }
            if (string.IsNullOrEmpty(strNewFilePath))
            {
                return bRet;
            }
            if (string.IsNullOrEmpty(strTableName))
            {
                return bRet;
            }
            SDFAccess sdf = null;
            try
            {
                // A connection is opened per table and closed in finally, so the target is not
                // held open between tables when CheckCancelThread deletes it on cancel.
                sdf = new SDFAccess(strNewFilePath);
                DataTable dtTable = null;
                try
                {
                    // DataTableCollection's string indexer returns null for an unknown name, and
                    // the catch also turns any exception from the lookup into "no table".
                    dtTable = dsSetting.Tables[strTableName];
                }
                catch
                {
                    dtTable = null;
                }

                if (dtTable != null)
                {
                    // The result of SDFAccess.MageDataTable decides whether the caller goes on to
                    // the next table.
                    bRet = sdf.MageDataTable(dtTable, strTableName, bAutoNumberFlag);
                }
                else
                {
                    bRet = true;
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                // A thrown exception counts as failure, so the caller stops and the source keeps
                // its name.
                bRet = false;
            }
            finally
            {
                if (sdf != null)
                {
                    sdf.Close();
                }
            }
            return bRet;
        }
    }
}
