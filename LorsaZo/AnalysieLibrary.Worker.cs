/*
 * Runs the per-report analysis on each background worker. Every worker loops: under the shared
 * thisLock it asks the database for the next report row, then turns the report's file into text,
 * extracts the delimited reference, number and title items, and writes the result back. PDF files
 * go through a text conversion first, .docx text is read directly, and other files are loaded as
 * bytes for the filter engine. Failures mark the row with the error status and count toward a
 * limit that a successful update resets. Progress and completion are forwarded to the class's own
 * events.
 */
using System;
using System.IO;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

using FilterEngLib;
using AmbiguousEngLib;

using System.Runtime.InteropServices;

namespace LorsaZo
{
  /// <summary>
  /// 曖昧レポートのデータベースへの一括登録処理
  /// </summary>
  public partial class AnalysieLibrary : IDisposable
  {
    /// <summary>
    /// 非同期処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void m_bkWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      // Every worker receives the same AnalysieLibraryData instance and only reads it.
      AnalysieLibraryData refWorkerData = (AnalysieLibraryData)e.Argument; //BackgroundWorkerから、渡されてきた値を読み取る
      BackgroundWorker worker = (BackgroundWorker)sender;               //BackgroundWorkerのオブジェクトを取得する
      IFilterAccess m_cIFilter = null;
      AmbiguousAccess m_cAmbiguous = null;
      SDFAccess m_cSDFAccess = null;

      try
      {
        m_cIFilter = new IFilterAccess();

        m_cAmbiguous = new AmbiguousAccess();

        int iErrorCount = 0;
        while (true)
        {
          //処理がキャンセルされているか調べる
          if (worker.CancellationPending)
          {
            e.Cancel = true;
            return;
          }

          DataTable dt = null;
          // Each database access opens its own SDFAccess under thisLock and closes it before
          // leaving. This way only one worker uses the database at a time, and no connection stays
          // open while a file is processed.
          lock (this.thisLock)
          {
            m_cSDFAccess = new SDFAccess(refWorkerData.DbFilePath);
            //部分一致のDMPの状況を調べる
            dt = m_cSDFAccess.ChangeAnalysieLibraryStatus();
            m_cSDFAccess.Close();
            m_cSDFAccess = null;
          }

          // A null table goes straight back to the cancellation check without reporting progress.
          if (dt != null)
          {
            // An empty table ends this worker. The return skips the final "完了" assignment, so
            // e.Result is left unset and only the finally block runs.
            if (dt.Rows.Count == 0)
            {
              return;
            }
            DataRow dr = dt.Rows[0];
            string strReportID = dr["ReportData_ID"].ToString(); //レポートID
            string strFilePath = dr["FilePath"].ToString();      //作成したdmpファイルのパス

            string strFileExt = "";
            strFileExt = Path.GetExtension(strFilePath);
            strFileExt = strFileExt.ToLower();

            byte[] byData = null;
            string strText = "";

            try
            {
            // For PDFs, PdftoText returns the path of a temporary text file. GetFileData then
            // replaces strFileExt with that file's extension, which decides the decoding and the
            // filter used below.
            if (strFileExt == ".pdf")
            {
              string strTemp = "";
              strTemp = AppEnvironment.PdftoText(strFilePath);
              byData = this.GetFileData(strTemp, out strFileExt);
              try
              {
                // Failure to delete the temporary file is ignored, so it cannot mark the report as
                // failed.
                File.Delete(strTemp);
              }
              catch
              {
              }
            }
            else if (strFileExt == ".docx")
            {
              // For .docx the text is taken directly and byData stays null, so the filter engine
              // is skipped below.
              DocxToText dt2t = new DocxToText(strFilePath);
              strText = dt2t.ExtractText();
            }
            else
            {
              byData = this.GetFileData(strFilePath, out strFileExt);
            }
            }
            catch (Exception exc)
            {
              OutputLog.WriteLogData(exc);
              lock (this.thisLock)
              {
                m_cSDFAccess = new SDFAccess(refWorkerData.DbFilePath);
                m_cSDFAccess.ChangeReportDataStatus(strReportID, (int)SDF_REPORTDATA_STATUS.SDF_REPORTDATA_STATUS_ERROR);
                m_cSDFAccess.Close();
                m_cSDFAccess = null;
              }
              // The limit is checked before incrementing. With the counter starting at 0, the
              // sixth failure without a successful update in between breaks the loop. continue
              // skips the progress report for this row.
              if (iErrorCount >= 5)
              {
                break;
              }
              iErrorCount++;
              continue;
            }
            // When there is nothing to analyse, such as a missing or empty file, the report gets
            // the end status instead of the error status.
            if (byData != null || strText != "")
            {
              int iHr = 0;
              StringReader strdmp = null;

              try
              {
                // DMPの中身を取得
                if (byData != null)
                {
                  // The buffer is passed by reference to its first element together with its
                  // length. byData is non-null here and GetFileData never returns an empty array,
                  // so index 0 exists.
                  m_cIFilter.ReadFilterData(ref byData[0], byData.Length, strFileExt, out iHr, out strText);
                  if (strText == null)
                  {
                    CheckIFilter.OutputError(iHr, strFilePath);
                  }
                }

                //テキスト中を検査して、指定形式の文字列を取り出す
                string strTemp = "";
                m_cAmbiguous.GetAmbiguousDataEx(strText,
                              refWorkerData.StartRef, refWorkerData.EndRef,
                              refWorkerData.StartNum, refWorkerData.EndNum,
                              refWorkerData.StartTitle, refWorkerData.EndTitle,
                              10, out strTemp);

                DataTable setdt = null;
                // The extracted items come back as an XML string that is loaded into a DataSet. An
                // empty string leaves setdt null.
                if (strTemp.Length > 0)
                {
                  strdmp = new StringReader(strTemp);
                  DataSet ds = new DataSet();
                  ds.ReadXml(strdmp);
                  if (ds != null && ds.Tables.Count > 0)
                  {
                    setdt = ds.Tables[0];
                  }
                  strdmp.Close();
                }

                // マスターデータベース更新
                bool bHr = false;
                lock (this.thisLock)
                {
                  m_cSDFAccess = new SDFAccess(refWorkerData.DbFilePath);
                  //指定位置の文字列を保存する
                  bHr = m_cSDFAccess.UpdateAmbiguousData(strReportID, strText, setdt);
                  // A false result counts as a failure just like an exception, while success
                  // resets iErrorCount. So only failures not separated by a successful update
                  // reach the limit.
                  if (bHr == false)
                  {
                    OutputLog.WriteLogData("UpdateAmbiguousData エラー");
                    m_cSDFAccess.ChangeReportDataStatus(strReportID, (int)SDF_REPORTDATA_STATUS.SDF_REPORTDATA_STATUS_ERROR);
                    if (iErrorCount >= 5)
                    {
                      // Breaking here leaves the lock with the connection still open; the finally
                      // block closes it.
                      break;
                    }
                    iErrorCount++;
                  }
                  else
                  {
                    iErrorCount = 0;
                  }
                  m_cSDFAccess.Close();
                  m_cSDFAccess = null;
                }

              }
              catch (Exception exc)
              {
                OutputLog.WriteLogData(exc);
                lock (this.thisLock)
                {
                  m_cSDFAccess = new SDFAccess(refWorkerData.DbFilePath);
                  m_cSDFAccess.ChangeReportDataStatus(strReportID, (int)SDF_REPORTDATA_STATUS.SDF_REPORTDATA_STATUS_ERROR);
                  m_cSDFAccess.Close();
                  m_cSDFAccess = null;
                }
                if (strdmp != null)
                {
                  strdmp.Close();
                }
                if (iErrorCount >= 5)
                {
                  break;
                }
                iErrorCount++;
              }
            }
            else
            {
              lock (this.thisLock)
              {
                m_cSDFAccess = new SDFAccess(refWorkerData.DbFilePath);
                m_cSDFAccess.ChangeReportDataStatus(strReportID, (int)SDF_REPORTDATA_STATUS.SDF_REPORTDATA_STATUS_END);
                m_cSDFAccess.Close();
                m_cSDFAccess = null;
              }
            }
            // ReportProgress receives a running row count shared by all workers, not a percentage.
            // It is reached after an update attempt and after the end-status branch, but not after
            // a failed file read.
            worker.ReportProgress(this.iCount + 1);
            this.iCount++;
          }
        }
      }
      catch (Exception exc)
      {
        OutputLog.WriteLogData(exc);
        e.Result = "エラー";
        return;
      }
      finally
      {
        if (m_cSDFAccess != null)
        {
          m_cSDFAccess.Close();
        }
        if (m_cAmbiguous != null && Marshal.IsComObject(m_cAmbiguous))
        {
          // Engine objects (if COM) are released on every exit, including cancellation and the early returns.
          Marshal.ReleaseComObject(m_cAmbiguous);
        }
        if (m_cIFilter != null && Marshal.IsComObject(m_cIFilter))
        {
          Marshal.ReleaseComObject(m_cIFilter);
        }
      }
      // Reached only by breaking out of the loop. Cancellation, an empty table and an exception
      // all return before it.
      e.Result = "完了";
    }

    /// <summary>
    /// 非表示進捗表示
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void m_bkWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      // AnalysieLibraryクラスのイベント発生メソッドに引数を渡して起動させる
      this.OnProgressChanged(e);
    }

    /// <summary>
    /// 処理終了
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void m_bkWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // AnalysieLibraryクラスのイベント発生メソッドを起動させる
      this.OnRunWorkerCompleted(e);
    }
  }
}
