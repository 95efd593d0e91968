/*
 * Collects the user's choice of print sections and runs them as one PrintDocument job. The
 * sections are the site list, the result list drawn from the parent screen's grid, and a detail
 * section for each report ticked in this form's grid. The constructor reads the candidate reports
 * from the database once, and the detail check box binds or unbinds them in the grid. Print and
 * preview both reset the shared paging fields and call SetupPrint before building the section
 * printers, because SetupPrint supplies the document name and chart image those printers need.
 * PrintPage then draws one page per call, steered by the section flags, the page counter and the
 * report index, and EndPrint clears them for the next run.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// 印刷を実行するクラス
    /// </summary>
    public class CopypePrintForm : Form
    {
        #region フィールド（メンバ、プロパティ）

        /// <summary>
        /// Bound to every data query and passed to the page printers; set once in the constructor.
        /// </summary>
        private string m_strDBFilePath = "";
        /// <summary>
        /// Becomes the print job's document name in SetupPrint and is passed to the site and detail
        /// printers. When it is empty, SetupPrint uses a fixed title instead.
        /// </summary>
        private string m_strSubjectName = "";
        /// <summary>
        /// Rebuilds the font in pixels at a fixed 96 DPI, so text keeps the same pixel size
        /// whatever the system DPI (the form uses AutoScaleMode.None). Example: 9 pt × 96 / 72 = 12
        /// px. A null font falls back to the form's own font.
        /// </summary>
        private Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null)
            {
                oldFont = Font;
            }
            float fontPixel = (oldFont.SizeInPoints * 96.0f) / 72.0f;
            // A new Font object is returned each time, and the font passed in is not changed, so
            // each control gets its own converted copy.
            Font newDpiFont = new Font(oldFont.FontFamily, fontPixel, oldFont.Style, GraphicsUnit.Pixel);
            return newDpiFont;
        }
        
        /// <summary>
        /// Passed unchanged to PrintSite when the site list section is chosen.
        /// </summary>
        LorsaZo.SubjectSetting m_SubjectSetting;
        /// <summary>
        /// データベースのコピペ判定結果
        /// </summary>
        DataTable m_dtReport;
        /// <summary>
        /// 親画面(CopypelnaForm)のＧＵＩからの取得したデータ
        /// </summary>
        DataGridView m_ReportDataGridView;
        /// <summary>
        /// Asked by SetupPrint for a chart image sized to the printable width of the chosen paper.
        /// </summary>
        BarChartCtl m_BarChartCtl;
        /// <summary>
        /// 印刷時の用紙の幅からチャートの指定用のピクチャ作成
        /// </summary>
        Image m_ImageCahrt;
        /// <summary>
        /// サイト取得
        /// </summary>
        PrintSite m_PrintSite;
        /// <summary>
        /// 判定結果
        /// </summary>
        ReportPrinter m_ReportPrinter;
        /// <summary>
        /// 選択印刷リストのデータ
        /// </summary>
        List<string> m_ReportDataIDs;
        /// <summary>
        /// Page number handed to each page printer. It starts at 1 and keeps counting across all
        /// sections of one print job.
        /// </summary>
        private uint m_iPage = 1;
        /// <summary>
        /// サイト取得の印刷完了フラグ
        /// </summary>
        bool m_bSiteData = false;
        /// <summary>
        /// 判定結果の印刷完了フラグ
        /// </summary>
        bool m_bCopypeList = false;
        /// <summary>
        /// 選択印刷リストの現在の印刷位置
        /// </summary>
        int m_CurrentReportData = 0;
        /// <summary>
        /// Index of the report whose detail printer was last built. -1 means none yet, so the first
        /// detail page always builds one.
        /// </summary>
        int m_OldCurrentReportData = -1;
        /// <summary>
        /// Detail printer for the current report. It is kept between PrintPage calls so a
        /// multi-page report resumes where it stopped.
        /// </summary>
        PrintCopypeDetail m_PrintCopypeDetail;

        #endregion

        /// <summary>
        /// 印刷設定画面を開きます。
        /// </summary>
        /// <param name="strDBFilePath">データベースファイルのパス</param>
        /// <param name="strSubjectName">課題名</param>
        /// <param name="subjectSetting">課題設定</param>
        /// <param name="ReportDataGridView">DataGridViewデータグリッドビュー</param>
        /// <param name="barChartCtl">BarChartCtlオブジェクト</param>
        public CopypePrintForm(string strDBFilePath, string strSubjectName, LorsaZo.SubjectSetting subjectSetting, DataGridView ReportDataGridView, BarChartCtl barChartCtl)
        {
            // All five arguments are stored before anything else runs, because the print handlers
            // read them later rather than taking them as parameters.
            m_strDBFilePath = strDBFilePath;
            m_strSubjectName = strSubjectName;
            m_SubjectSetting = subjectSetting;
            m_ReportDataGridView = ReportDataGridView;
            m_BarChartCtl = barChartCtl;                        
            // The result table is read before InitializeComponent. It is only bound to the grid
            // later, when the detail check box is ticked.
            m_dtReport = GetReportList(strDBFilePath);
            InitializeComponent();
            // Font replacement must come after InitializeComponent, because the controls only
            // exist from that point.
            SiteListCheckBox.Font = GetDpiFont(SiteListCheckBox.Font);
            CopypeListCheckBox.Font = GetDpiFont(CopypeListCheckBox.Font);
            CopypeInfoCheckBox.Font = GetDpiFont(CopypeInfoCheckBox.Font);
            PercentUpDown.Font = GetDpiFont(PercentUpDown.Font);
            // The grid's header and cell fonts get the same conversion, so grid text matches the
            // check boxes at the same pixel size.
            Font headerFont = GetDpiFont(this.ReportDataGridView.ColumnHeadersDefaultCellStyle.Font);
            this.ReportDataGridView.ColumnHeadersDefaultCellStyle.Font = headerFont;
            Font dataCellFont = GetDpiFont(this.ReportDataGridView.DefaultCellStyle.Font);
            this.ReportDataGridView.DefaultCellStyle.Font = dataCellFont;
        }

        #region イベント

        private void CopypePrintForm_Load(object sender, EventArgs e)
        {
            // Only the designed columns are shown. They bind through their DataPropertyName, so a
            // renamed query column leaves its cell empty.
            ReportDataGridView.AutoGenerateColumns = false;
        }

        #endregion

        #region グリッドビューの表示

        /// <summary>
        /// データベースから、判定結果を取得
        /// </summary>
        /// <param name="strDBFilePath"></param>
        /// <returns></returns>
        private DataTable GetReportList(string strDBFilePath)
        {
            SDFAccess cAccess = null;
            DataTable dt = null;
            try
            {
                cAccess = new SDFAccess(strDBFilePath);
                // Only rows matching this filter can be picked for detail printing. Sorting by
                // rate descending puts the highest rates first in the grid and in the default
                // print order.
                dt = cAccess.GetTableDataTable("select ReportData_ID, FileName, FilePath, UserName, CopypeRate, Status from ReportData WHERE DataType = 0 AND DeleteFlag = 0 AND Status = 4 ORDER BY CopypeRate DESC, ReportData_ID");
                cAccess.Close();
                // Clearing the reference after a successful Close keeps the finally block from
                // closing the connection a second time.
                cAccess = null;
            }
            catch
            {
            }
            finally
            {
                // Reached with a live connection only when the query threw, so the connection is
                // still closed on failure.
                if (cAccess != null)
                {
                    cAccess.Close();
                }
            }
            // Null when the query fails, because the exception is swallowed.
            return dt;
        }

        /// <summary>
        /// GridViewにデータベースの情報を表示する
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント</param>
        private void CopypeInfoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (CopypeInfoCheckBox.Checked == true)
            {
                // The grid is filled only while detail printing is wanted. Unticking removes the
                // rows, so GetSelectReportID returns nothing and no details print.
                ReportDataGridView.DataSource = m_dtReport;
                ReportDataGridView.Enabled = true;
            }
            else
            {
                ReportDataGridView.DataSource = null;
                ReportDataGridView.Enabled = false;
            }
        }

        /// <summary>
        /// コピペ率の表示整備
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">DataGridCellFormattingイベント</param>
        private void ReportDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Changes only the displayed text. The underlying DataTable value stays as stored,
            // which is why Percent_Button compares the raw rate.
            if (ReportDataGridView.Columns[e.ColumnIndex].Name.Equals("RateColumn"))
            {
                DataGridViewRow row = ReportDataGridView.Rows[e.RowIndex];
                string strRate = e.Value.ToString();
                // A stored rate of -1 is shown as an empty cell.
                if (strRate == "-1")
                {
                    e.Value = "";
                    return;
                }

                float fRate = 0;
                if (!Single.TryParse(strRate, out fRate))
                {
                    fRate = 0;
                }
                // Rounds to one decimal. Example: 37.46 becomes 37.5 and 37
                // becomes "37.0". A rate that cannot be parsed shows as "0.0%".
                fRate = (float)Math.Round(fRate * 10d) / 10;
                strRate = fRate.ToString();
                // A whole number such as 37 has no decimal point after ToString, so ".0" is
                // appended to keep every rate at one decimal place.
                if ((fRate % 1) == 0)
                {
                    strRate += ".0";
                }
                e.Value = strRate + "%";                
            }
        }

        #endregion

        #region 印刷・プレビュー

        /// <summary>
        /// 印刷
        /// </summary>
        /// <param name="sender">イベント</param>
        /// <param name="e">クリックイベント</param>
        private void Print_Button_Click(object sender, EventArgs e)
        {
            // Becomes true once at least one section has work. Without it, an empty job would
            // still go to the printer.
            bool bPrint = false;
            // Clear all paging state from any earlier job before a new one starts.
            m_iPage = 1;
            m_bSiteData = false;
            m_bCopypeList = false;
            m_CurrentReportData = 0;
            m_OldCurrentReportData = -1;
            m_PrintSite = null;
            m_ReportPrinter = null;
            m_ReportDataIDs = null;
            // SetupPrint must run first. It sets DocumentName and the chart image that
            // ReportPrinter receives. If the printer dialog is cancelled, nothing is printed.
            if (SetupPrint())
            {
                if (SiteListCheckBox.Checked)
                {
                    // A new site printer is built on every click, so each job starts that section
                    // from its beginning.
                    m_PrintSite = new PrintSite(m_strDBFilePath, MyPrintDocument, m_strSubjectName, m_SubjectSetting);
                    bPrint = true;
                }

                if (CopypeListCheckBox.Checked)
                {
                    // Draws the parent screen's grid, not this form's grid, using the chart image
                    // and document name that SetupPrint has just set.
                    m_ReportPrinter = new ReportPrinter(m_ReportDataGridView, MyPrintDocument, MyPrintDocument.DocumentName, this.Font, true, m_ImageCahrt);
                    bPrint = true;
                }

                // Detail selection is read from the grid's check boxes at click time, in the
                // grid's current row order.
                m_ReportDataIDs = GetSelectReportID();
                // GetSelectReportID returns an empty list rather than null, so Count can be read
                // directly.
                if (m_ReportDataIDs.Count > 0)
                {
                    bPrint = true;
                }

                // If no section is chosen, the job never starts.
                if (bPrint)
                {
                    // Print raises PrintPage once per page until HasMorePages stays false, then
                    // raises EndPrint.
                    MyPrintDocument.Print();
                }
            }
        }

        /// <summary>
        /// プレビュー
        /// </summary>
        /// <param name="sender">イベント</param>
        /// <param name="e">クリックイベント</param>
        private void PreView_Button_Click(object sender, EventArgs e)
        {
            bool bPrint = false;
            // Same preparation as Print_Button_Click. Keep the two in step.
            m_iPage = 1;
            m_bSiteData = false;
            m_bCopypeList = false;
            m_CurrentReportData = 0;
            m_OldCurrentReportData = -1;
            m_PrintSite = null;
            m_ReportPrinter = null;
            m_ReportDataIDs = null;
            // If the printer dialog is cancelled here, no preview window is opened.
            if (SetupPrint())
            {
                if (SiteListCheckBox.Checked)
                {
                    m_PrintSite = new PrintSite(m_strDBFilePath, MyPrintDocument, m_strSubjectName, m_SubjectSetting);
                    bPrint = true;
                }

                if (CopypeListCheckBox.Checked)
                {
                    m_ReportPrinter = new ReportPrinter(m_ReportDataGridView, MyPrintDocument, MyPrintDocument.DocumentName, this.Font, true, m_ImageCahrt);
                    bPrint = true;
                }

                m_ReportDataIDs = GetSelectReportID();
                if (m_ReportDataIDs.Count > 0)
                {
                    bPrint = true;
                }

                if (bPrint)
                {
                    // A new preview window with a fixed client size of 700 × 550 is created for
                    // each click.
                    PrintPreviewDialog fpPrintP = new PrintPreviewDialog();
                    fpPrintP.ClientSize = new System.Drawing.Size(700, 550);
                    fpPrintP.ShowIcon = false;
                    fpPrintP.Document = MyPrintDocument;
                    // The preview dialog runs the whole document through PrintPage. EndPrint then
                    // resets the state, so printing from inside the preview starts again from page
                    // 1.
                    fpPrintP.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 印刷が終了した時点に呼ばれる
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">PrintEventArgsイベント</param>
        private void MyPrintDocument_EndPrint(object sender, PrintEventArgs e)
        {
            // Runs after every job, preview included. Without this reset, a second run would
            // resume with all sections flagged as done.
            m_iPage = 1;
            m_bSiteData = false;
            m_bCopypeList = false;
            m_CurrentReportData = 0;
            // The section printers and the selected ID list are kept, so printing again from the
            // preview window reuses them with the selection made at click time. Setting the index
            // back to -1 forces the detail printer to be rebuilt for the first report.
            m_OldCurrentReportData = -1;
        }

        /// <summary>
        /// PrintDocumentのPrintPageイベント呼び出し処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">PrintPageEventArgsイベント</param>
        private void MyPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Each call prints one page, working through the sections in this order: site list,
            // result list, then each selected report's detail. A section that finishes ends its
            // page, and HasMorePages is set only if a later section still has work, so each
            // section begins on a fresh page.
            bool bPrint;
            //サイト取得
            if (m_bSiteData == false && m_PrintSite != null)
            {
                // True means this section still has more pages.
                bPrint = m_PrintSite.PrintSiteData(e.Graphics, this.Font, m_iPage);
                if (bPrint)
                {
                    e.HasMorePages = true;
                }
                else
                {
                    //取得サイト印刷完了フラグ
                    if (m_ReportPrinter != null)
                    {
                        // The site list's last page ends here. HasMorePages is raised only if the
                        // result list or a detail is still to come; otherwise it stays false and
                        // the job ends.
                        e.HasMorePages = true;
                    }

                    if (m_ReportDataIDs != null && m_ReportDataIDs.Count > 0)
                    {
                        e.HasMorePages = true;
                    }

                    // Marks the site list as finished, so later pages skip to the next section.
                    m_bSiteData = true;
                }

                // The counter advances on every printed page, the last one of a section included.
                // Example: site list on 2 pages, result list on 1 and one detail give page numbers
                // 1, 2, 3 and 4.
                m_iPage++;
                return;
            }

            //判定結果
            if (m_bCopypeList == false && m_ReportPrinter != null)
            {
                // True while the result list still has rows left for a further page.
                bPrint = m_ReportPrinter.DrawDataGridView(e.Graphics, m_iPage);
                if (bPrint)
                {
                    e.HasMorePages = true;
                }
                else
                {
                    // The result list's last page continues the job only when detail reports were
                    // selected.
                    if (m_ReportDataIDs != null && m_ReportDataIDs.Count > 0)
                    {
                        e.HasMorePages = true;
                    }
                    //判定結果の印刷完了フラグ
                    m_bCopypeList = true;
                }

                m_iPage++;
                return;
            }

            //選択印刷リスト
            if (m_ReportDataIDs != null
                && m_ReportDataIDs.Count > 0)
            {
                // Every selected report has been printed; leaving HasMorePages false ends the job.
                if (m_ReportDataIDs.Count - 1 < m_CurrentReportData)
                {
                    return;
                }

                // The detail data and printer are built only once per report, on its first page.
                // Later pages reuse m_PrintCopypeDetail.
                if (m_OldCurrentReportData != m_CurrentReportData)
                {
                    // Reports this one was matched against, used by the detail printer as its
                    // comparison table.
                    DataTable dt = GetAllCopypeList(m_ReportDataIDs[m_CurrentReportData]);
                    // The analysis object is built from the same database path and gives the
                    // report's content as HTML for the detail page.
                    CopypeAnalysie analysie = new CopypeAnalysie(m_strDBFilePath);
                    String strHTML = analysie.GetFromCopypeDataHTML(m_ReportDataIDs[m_CurrentReportData]);
                    // Supplies the file name and rate for the detail heading. Only the first
                    // returned row is used.
                    DataTable dtReport = GetReportData(m_ReportDataIDs[m_CurrentReportData]);
                    String strFileName = dtReport.Rows[0]["FileName"].ToString();
                    String strRate = dtReport.Rows[0]["CopypeRate"].ToString();
                    float fRate = 0;
                    if (!Single.TryParse(strRate, out fRate))
                    {
                        fRate = 0;
                    }
                    // Same one-decimal rounding as in the grid. Example: 12.39 is printed as
                    // "12.4".
                    fRate = (float)Math.Round(fRate * 10d) / 10;
                    strRate = fRate.ToString();
                    if ((fRate % 1) == 0)
                    {
                        strRate += ".0";
                    }
                    // The new printer replaces the previous report's printer, so a report's pages
                    // always come from its own object.
                    m_PrintCopypeDetail = new PrintCopypeDetail(strHTML,
                                                                MyPrintDocument,
                                                                m_strSubjectName,
                                                                strFileName,
                                                                strRate,
                                                                dt);
                    // Recording the index stops later pages of the same report from rebuilding its
                    // data.
                    m_OldCurrentReportData = m_CurrentReportData;
                }

                // With no detail printer, nothing is drawn, the page counter does not advance and
                // HasMorePages stays false, so the job ends.
                if (m_PrintCopypeDetail != null)
                {
                    // True while this report still has content for another page.
                    bPrint = m_PrintCopypeDetail.PrintHtmlData(e.Graphics, this.Font, m_iPage);
                    if (bPrint)
                    {
                        e.HasMorePages = true;
                    }
                    else
                    {
                        // Moves on to the next selected report. The job continues only if one is
                        // left.
                        m_CurrentReportData++;
                        // Example: with 3 selected IDs, finishing the third raises the index to 3,
                        // and 2 < 3 ends the job on this page.
                        if (m_ReportDataIDs.Count - 1 < m_CurrentReportData)
                        {
                            return;
                        }

                        // The next report begins on a fresh page, and the page counter keeps
                        // counting from the previous report.
                        e.HasMorePages = true;
                    }

                    m_iPage++;
                }
            }
        }

        /// <summary>
        /// すべてのコピペリストを取得
        /// </summary>
        /// <param name="strReportDataID">レポートデータID</param>
        /// <returns>DataTableすべてのコピペリスト</returns>
        private DataTable GetAllCopypeList(string strReportDataID)
        {
            DataTable dt = null;
            SDFAccess cAccess = null;
            long lReportDataID;
            // A report ID that is not numeric gives a null table without any query being run.
            // Parsing to long means only a number is put into the SQL text.
            if (!long.TryParse(strReportDataID, out lReportDataID))
            {
                return dt;
            }
            try
            {
                cAccess = new SDFAccess(m_strDBFilePath);
                // Lists the reports this report was matched against, highest rate first, using the
                // rates stored for this pair.
                String stringBuilder = "SELECT ReportData_ID, SubjectName, FileName, FilePath, SCD.CopypeRate AS CopypeRate FROM ReportData INNER JOIN (SELECT ToReportData_ID, CopypeRate From SpiderChartData  WHERE FromReportData_ID = "
                                       + lReportDataID.ToString() + ") As SCD ON ReportData.ReportData_ID = SCD.ToReportData_ID ORDER BY SCD.CopypeRate DESC;";
                // Each row pairs a matched report with the rate stored in the comparison table,
                // not that report's overall rate.
                dt = cAccess.GetTableDataTable(stringBuilder);
                cAccess.Close();
                cAccess = null;
            }
            catch (Exception e)
            {
                // A failed query is logged and the method returns null instead of throwing to the
                // caller.
                OutputLog.WriteLogData(e);
            }
            finally
            {
                if (cAccess != null)
                {
                    cAccess.Close();
                }
            }
            return dt;
        }

        /// <summary>
        /// 判定結果のデータを取得
        /// </summary>
        /// <param name="strReportDataID">レポートデータID</param>
        /// <returns>DataTable</returns>
        private DataTable GetReportData(String strReportDataID)
        {
            // Stays null when the ID is empty or not numeric, or when the query fails.
            DataTable dt = null;
            SDFAccess cAccess = null;
            try
            {
                long lReportDataID;
                // An empty or non-numeric ID gives a null table. Only the parsed number goes into
                // the query.
                if (!String.IsNullOrEmpty(strReportDataID) && long.TryParse(strReportDataID, out lReportDataID))
                {
                    // A connection is opened only once the ID has parsed, so a bad ID never
                    // touches the database.
                    cAccess = new SDFAccess(m_strDBFilePath);
                    dt = cAccess.GetTableDataTable(
                                    "select ReportData_ID, FileName, FilePath, CopypeRate, Comment from ReportData where ReportData_ID = "
                                    + lReportDataID.ToString());
                }
            }
            catch (Exception e)
            {
                // Errors are logged, and the finally block still closes any open connection.
                OutputLog.WriteLogData(e);
            }
            finally
            {
                if (cAccess != null)
                {
                    cAccess.Close();
                }
            }
            return dt;
        }
        #endregion

        #region 印刷設定

        /// <summary>
        /// 印刷設定の準備
        /// </summary>
        private bool SetupPrint()
        {
            // プリンタの設定をする
            PrintDialog fPrint = new PrintDialog();

            // 必要なものだけ表示させる
            fPrint.AllowCurrentPage = false;
            // Only whole-document printing is offered. Page ranges and selection are turned off
            // because the pages are generated section by section.
            fPrint.AllowPrintToFile = false;
            // With selection, page ranges and print-to-file all disabled, the dialog can only
            // print the whole document to a real printer.
            fPrint.AllowSelection = false;
            fPrint.AllowSomePages = false;
            fPrint.PrintToFile = false;
            fPrint.ShowHelp = false;
            fPrint.ShowNetwork = false;

            // On cancel, the method returns before the print document is touched, so its earlier
            // settings and chart image stay as they were.
            if (fPrint.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            // With no subject name, the fixed product title is used as the job name.
            if (m_strSubjectName.Length == 0)
            {
                // The fixed title keeps the job name from being empty when no subject name was
                // given.
                MyPrintDocument.DocumentName = "コピペルナーV4";
            }
            else
            {
                MyPrintDocument.DocumentName = m_strSubjectName;
            }
            //印刷設定をプリントドキュメントに設定する。
            MyPrintDocument.PrinterSettings = fPrint.PrinterSettings;
            // The page settings come from the chosen printer's defaults, so later size and margin
            // values match the selected printer.
            MyPrintDocument.DefaultPageSettings = fPrint.PrinterSettings.DefaultPageSettings;
            // Called after the chosen printer settings and page settings are assigned to the
            // document.
            BitmapPrintController.Setup(MyPrintDocument);

            int iUsableWidth = 0;

            // Width across the printed page. In landscape the paper's height runs across, so the
            // height is used.
            if (MyPrintDocument.DefaultPageSettings.Landscape == false)
            {
                // PaperSize is given in hundredths of an inch, so the printable width below uses
                // the same unit as the margins.
                iUsableWidth = MyPrintDocument.DefaultPageSettings.PaperSize.Width;
            }
            else
            {
                iUsableWidth = MyPrintDocument.DefaultPageSettings.PaperSize.Height;
            }

            // In hundredths of an inch. Example: a 827-wide page with 100 left and right margins
            // gives 627, and the chart is 627 × 209, always three times wider than tall.
            int iUseWdith = iUsableWidth - MyPrintDocument.DefaultPageSettings.Margins.Left - MyPrintDocument.DefaultPageSettings.Margins.Right;
            // Integer division drops any remainder. Example: a width of 628 gives a height of 209.
            int iUseHeight = iUseWdith / 3;

            // Stored for ReportPrinter, which is built only after this method returns true.
            m_ImageCahrt = m_BarChartCtl.GetImageData(iUseWdith, iUseHeight);
            return true;
        }

        #endregion

        /// <summary>
        /// Every row is ticked. With the grid unbound (detail box unticked) there are no rows and
        /// nothing changes.
        /// </summary>
        private void AllSelectButton_Click(object sender, EventArgs e)
        {
            if (ReportDataGridView.RowCount > 0)
            {
                foreach (DataGridViewRow rowData in ReportDataGridView.Rows)
                {
                    rowData.Cells["CheckColumn"].Value = true;                               
                }   
            }
        }

        /// <summary>
        /// Every row is unticked, which leaves GetSelectReportID with nothing to print in the
        /// detail section.
        /// </summary>
        private void AllCancelButton_Click(object sender, EventArgs e)
        {
            if (ReportDataGridView.RowCount > 0)
            {
                foreach (DataGridViewRow rowData in ReportDataGridView.Rows)
                {
                    rowData.Cells["CheckColumn"].Value = false;                               
                }
            }
        }

        /// <summary>
        /// Ticks rows at or above the threshold and unticks the rest. The threshold starts at 50 in
        /// the designer and is kept between 0 and 100 by the NumericUpDown defaults.
        /// </summary>
        private void Percent_Button_Click(object sender, EventArgs e)
        {
            if (ReportDataGridView.RowCount > 0)
            {
                foreach (DataGridViewRow rowData in ReportDataGridView.Rows)
                {
                    // Rows with no rate value keep their current tick.
                    if (rowData.Cells["RateColumn"].Value != null)
                    {
                        // A stored rate of -1 parses to -1, which is below any threshold from 0 to
                        // 100, so such rows are always unticked. An empty database value parses as
                        // 0 and is ticked only when the threshold is 0.
                        String rate = rowData.Cells["RateColumn"].Value.ToString();
                        float fRate = 0;
                        if (!Single.TryParse(rate, out fRate))
                        {
                            fRate = 0;
                        }

                        // Compares the stored, untruncated rate. So 49.95 does not count as 50
                        // even though the grid shows "49.9%". The test is inclusive: a rate equal
                        // to the threshold is ticked.
                        float fSettingRate = (float)PercentUpDown.Value;
                        if (fRate >= fSettingRate)
                        {
                            rowData.Cells["CheckColumn"].Value = true;
                        }
                        else
                        {
                            rowData.Cells["CheckColumn"].Value = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 選択されたデータを取得
        /// </summary>
        /// <returns>選択されたデータを取得</returns>
        private List<string> GetSelectReportID()
        {
            // Built anew on each call, so it reflects the ticks at the moment printing or preview
            // starts.
            List<string> idList = new List<string>();

            // An unbound grid has no rows, so an empty list is returned and the detail section is
            // skipped.
            if (ReportDataGridView.RowCount > 0)
            {
                foreach (DataGridViewRow rowData in ReportDataGridView.Rows)
                {
                    bool isCheck = false;
                    // Only rows whose tick parses as true are taken. Rows never clicked have a
                    // null value and count as unticked.
                    if (rowData.Cells["CheckColumn"].Value != null)
                    {
                        // Values set by this form are bool, so ToString gives "True" or "False",
                        // which Boolean.TryParse accepts.
                        String check = rowData.Cells["CheckColumn"].Value.ToString();
                        if (!Boolean.TryParse(check, out isCheck))
                        {
                            isCheck = false;
                        }

                        // The ID is read from the hidden ReportIDColumn, which is bound to
                        // ReportData_ID.
                        if (isCheck && rowData.Cells["ReportIDColumn"].Value != null)
                        {
                            // IDs are kept as strings, in the grid's row order. GetAllCopypeList
                            // and GetReportData parse them back to numbers.
                            idList.Add(rowData.Cells["ReportIDColumn"].Value.ToString());
                        }
                    }
                }          
            }

            return idList;
        }

        private void ReportDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // CheckColumn is read-only, so the tick is toggled here instead, by a click anywhere
            // in the row. A null value counts as unticked, so the first click ticks it.
            if (e.RowIndex < 0)
            {
                // A click on the column header row has index -1 and does not toggle anything.
                return;
            }
            DataGridViewRow rowData = ReportDataGridView.Rows[e.RowIndex];
            // A row never clicked has no value yet, so its first click ticks it.
            if (rowData.Cells["CheckColumn"].Value == null)
            {
                rowData.Cells["CheckColumn"].Value = true;
            }
            else
            {
                bool isCheck = false;
                String check = rowData.Cells["CheckColumn"].Value.ToString();
                // A value that does not parse as a boolean counts as unticked, so the click ticks
                // it.
                if (!Boolean.TryParse(check, out isCheck))
                {
                    isCheck = false;
                }

                if (!isCheck)
                {
                    rowData.Cells["CheckColumn"].Value = true;
                }
                else
                {
                    rowData.Cells["CheckColumn"].Value = false;
                }                
            }
        }
        #region 画面定義

        /// <summary>
        /// 使用しているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private LabelEx labelEx1;
        private IContainer components;
        private LabelEx labelEx3;
        private ImageButton Close_Button;
        private LabelEx labelEx2;
        private CheckBox SiteListCheckBox;
        private CheckBox CopypeListCheckBox;
        private CheckBox CopypeInfoCheckBox;
        private ImageButton Print_Button;
        private ImageButton PreView_Button;
        private DataGridView ReportDataGridView;
        private ImageButton AllSelectButton;
        private ImageButton AllCancelButton;
        private NumericUpDown PercentUpDown;
        private ImageButton Percent_Button;
        private LabelEx labelEx4;
        /// <summary>
        /// One document serves both printing and preview. Its PrintPage and EndPrint handlers are
        /// wired in InitializeComponent, and SetupPrint replaces its settings on each run.
        /// </summary>
        private PrintDocument MyPrintDocument;
        /// <summary>
        /// This column has no DataPropertyName, so ticks are held only in the grid's cells. They
        /// are lost whenever the detail box is unticked and the DataSource is cleared.
        /// </summary>
        private DataGridViewCheckBoxColumn CheckColumn;
        /// <summary>
        /// Hidden column bound to ReportData_ID. GetSelectReportID reads the ID of each ticked row
        /// from it.
        /// </summary>
        private DataGridViewTextBoxColumn ReportIDColumn;
        private DataGridViewTextBoxColumn FileNameColumn;
        private DataGridViewTextBoxColumn UserNameColumn;
        /// <summary>
        /// Bound to CopypeRate and shown through ReportDataGridView_CellFormatting as a one-decimal
        /// percentage, or as empty for -1.
        /// </summary>
        private DataGridViewTextBoxColumn RateColumn;
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopypePrintForm));
            this.labelEx1 = new LorsaZo.LabelEx();
            this.labelEx3 = new LorsaZo.LabelEx();
            this.Close_Button = new LorsaZo.ImageButton();
            this.labelEx2 = new LorsaZo.LabelEx();
            this.SiteListCheckBox = new System.Windows.Forms.CheckBox();
            this.CopypeListCheckBox = new System.Windows.Forms.CheckBox();
            this.CopypeInfoCheckBox = new System.Windows.Forms.CheckBox();
            this.Print_Button = new LorsaZo.ImageButton();
            this.PreView_Button = new LorsaZo.ImageButton();
            this.ReportDataGridView = new System.Windows.Forms.DataGridView();
            this.CheckColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ReportIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AllSelectButton = new LorsaZo.ImageButton();
            this.AllCancelButton = new LorsaZo.ImageButton();
            this.PercentUpDown = new System.Windows.Forms.NumericUpDown();
            this.Percent_Button = new LorsaZo.ImageButton();
            this.labelEx4 = new LorsaZo.LabelEx();
            this.MyPrintDocument = new System.Drawing.Printing.PrintDocument();
            ((System.ComponentModel.ISupportInitialize)(this.ReportDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PercentUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // labelEx1
            // 
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx1.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(9, 9);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Transparent;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(248, 14);
            this.labelEx1.TabIndex = 2;
            this.labelEx1.Text = "印刷する項目を選択してください。";
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx3.HorizontalorVertical = LorsaZo.LabelEx.HorV.Vertical;
            this.labelEx3.LeftColor = System.Drawing.Color.WhiteSmoke;
            this.labelEx3.Location = new System.Drawing.Point(0, 366);
            this.labelEx3.MoneyFlag = false;
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.NumText = "";
            this.labelEx3.PasswordEnable = false;
            this.labelEx3.RightColor = System.Drawing.Color.Gray;
            this.labelEx3.SelectFlag = false;
            this.labelEx3.Size = new System.Drawing.Size(594, 5);
            this.labelEx3.TabIndex = 10;
            // 
            // Close_Button
            // 
            this.Close_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Close_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Close_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Close_Button.Curvature = 2;
            this.Close_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Close_Button.Location = new System.Drawing.Point(497, 377);
            this.Close_Button.Name = "Close_Button";
            this.Close_Button.Size = new System.Drawing.Size(90, 30);
            this.Close_Button.TabIndex = 9;
            this.Close_Button.Text = "閉じる";
            this.Close_Button.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // labelEx2
            // 
            this.labelEx2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx2.HorizontalorVertical = LorsaZo.LabelEx.HorV.Vertical;
            this.labelEx2.LeftColor = System.Drawing.Color.WhiteSmoke;
            this.labelEx2.Location = new System.Drawing.Point(0, 29);
            this.labelEx2.MoneyFlag = false;
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.NumText = "";
            this.labelEx2.PasswordEnable = false;
            this.labelEx2.RightColor = System.Drawing.Color.Gray;
            this.labelEx2.SelectFlag = false;
            this.labelEx2.Size = new System.Drawing.Size(594, 5);
            this.labelEx2.TabIndex = 11;
            // 
            // SiteListCheckBox
            // 
            this.SiteListCheckBox.AutoSize = true;
            this.SiteListCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.SiteListCheckBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SiteListCheckBox.Location = new System.Drawing.Point(12, 38);
            this.SiteListCheckBox.Name = "SiteListCheckBox";
            this.SiteListCheckBox.Size = new System.Drawing.Size(123, 22);
            this.SiteListCheckBox.TabIndex = 33;
            this.SiteListCheckBox.Text = "取得サイトリスト";
            this.SiteListCheckBox.UseVisualStyleBackColor = false;
            // 
            // CopypeListCheckBox
            // 
            this.CopypeListCheckBox.AutoSize = true;
            this.CopypeListCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.CopypeListCheckBox.Checked = true;
            this.CopypeListCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CopypeListCheckBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CopypeListCheckBox.Location = new System.Drawing.Point(12, 66);
            this.CopypeListCheckBox.Name = "CopypeListCheckBox";
            this.CopypeListCheckBox.Size = new System.Drawing.Size(111, 22);
            this.CopypeListCheckBox.TabIndex = 34;
            this.CopypeListCheckBox.Text = "コピペ判定結果";
            this.CopypeListCheckBox.UseVisualStyleBackColor = false;
            // 
            // CopypeInfoCheckBox
            // 
            this.CopypeInfoCheckBox.AutoSize = true;
            this.CopypeInfoCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.CopypeInfoCheckBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CopypeInfoCheckBox.Location = new System.Drawing.Point(12, 94);
            this.CopypeInfoCheckBox.Name = "CopypeInfoCheckBox";
            this.CopypeInfoCheckBox.Size = new System.Drawing.Size(217, 22);
            this.CopypeInfoCheckBox.TabIndex = 35;
            this.CopypeInfoCheckBox.Text = "コピペ詳細(ファイル毎の詳細結果)";
            this.CopypeInfoCheckBox.UseVisualStyleBackColor = false;
            this.CopypeInfoCheckBox.CheckedChanged += new System.EventHandler(this.CopypeInfoCheckBox_CheckedChanged);
            // 
            // Print_Button
            // 
            this.Print_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Print_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Print_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Print_Button.Curvature = 2;
            this.Print_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Print_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Print_Button.Location = new System.Drawing.Point(12, 377);
            this.Print_Button.Name = "Print_Button";
            this.Print_Button.Size = new System.Drawing.Size(90, 30);
            this.Print_Button.TabIndex = 37;
            this.Print_Button.Text = "印刷";
            this.Print_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.Print_Button.Click += new System.EventHandler(this.Print_Button_Click);
            // 
            // PreView_Button
            // 
            this.PreView_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PreView_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.PreView_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PreView_Button.Curvature = 2;
            this.PreView_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PreView_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PreView_Button.Location = new System.Drawing.Point(108, 377);
            this.PreView_Button.Name = "PreView_Button";
            this.PreView_Button.Size = new System.Drawing.Size(90, 30);
            this.PreView_Button.TabIndex = 38;
            this.PreView_Button.Text = "プレビュー";
            this.PreView_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.PreView_Button.Click += new System.EventHandler(this.PreView_Button_Click);
            // 
            // ReportDataGridView
            // 
            this.ReportDataGridView.AllowUserToAddRows = false;
            this.ReportDataGridView.AllowUserToDeleteRows = false;
            this.ReportDataGridView.AllowUserToOrderColumns = true;
            this.ReportDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(222)))), ((int)(((byte)(229)))));
            this.ReportDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.ReportDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ReportDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.ReportDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ReportDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.ReportDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ReportDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ReportDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ReportDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CheckColumn,
            this.ReportIDColumn,
            this.FileNameColumn,
            this.UserNameColumn,
            this.RateColumn});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ReportDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.ReportDataGridView.Enabled = false;
            this.ReportDataGridView.Location = new System.Drawing.Point(0, 116);
            this.ReportDataGridView.Name = "ReportDataGridView";
            this.ReportDataGridView.RowHeadersVisible = false;
            this.ReportDataGridView.RowTemplate.Height = 21;
            this.ReportDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ReportDataGridView.Size = new System.Drawing.Size(594, 212);
            this.ReportDataGridView.TabIndex = 39;
            this.ReportDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.ReportDataGridView_CellFormatting);
            this.ReportDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ReportDataGridView_CellMouseClick);
            // 
            // CheckColumn
            // 
            this.CheckColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CheckColumn.FillWeight = 20F;
            this.CheckColumn.HeaderText = "";
            this.CheckColumn.Name = "CheckColumn";
            this.CheckColumn.ReadOnly = true;
            // 
            // ReportIDColumn
            // 
            this.ReportIDColumn.DataPropertyName = "ReportData_ID";
            this.ReportIDColumn.HeaderText = "ReportID";
            this.ReportIDColumn.Name = "ReportIDColumn";
            this.ReportIDColumn.Visible = false;
            // 
            // FileNameColumn
            // 
            this.FileNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FileNameColumn.DataPropertyName = "FileName";
            this.FileNameColumn.FillWeight = 125.7217F;
            this.FileNameColumn.HeaderText = "ファイル名";
            this.FileNameColumn.Name = "FileNameColumn";
            this.FileNameColumn.ReadOnly = true;
            // 
            // UserNameColumn
            // 
            this.UserNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.UserNameColumn.DataPropertyName = "UserName";
            this.UserNameColumn.FillWeight = 37.89396F;
            this.UserNameColumn.HeaderText = "名前";
            this.UserNameColumn.MinimumWidth = 30;
            this.UserNameColumn.Name = "UserNameColumn";
            this.UserNameColumn.ReadOnly = true;
            // 
            // RateColumn
            // 
            this.RateColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.RateColumn.DataPropertyName = "CopypeRate";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.RateColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.RateColumn.FillWeight = 37.89396F;
            this.RateColumn.HeaderText = "コピペ率";
            this.RateColumn.MinimumWidth = 40;
            this.RateColumn.Name = "RateColumn";
            this.RateColumn.ReadOnly = true;
            // 
            // AllSelectButton
            // 
            this.AllSelectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AllSelectButton.ButtonHoverColor = System.Drawing.Color.White;
            this.AllSelectButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AllSelectButton.Curvature = 2;
            this.AllSelectButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.AllSelectButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AllSelectButton.Location = new System.Drawing.Point(4, 333);
            this.AllSelectButton.Name = "AllSelectButton";
            this.AllSelectButton.Size = new System.Drawing.Size(60, 27);
            this.AllSelectButton.TabIndex = 40;
            this.AllSelectButton.Text = "全選択";
            this.AllSelectButton.TransparentColor = System.Drawing.Color.Transparent;
            this.AllSelectButton.Click += new System.EventHandler(this.AllSelectButton_Click);
            // 
            // AllCancelButton
            // 
            this.AllCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AllCancelButton.ButtonHoverColor = System.Drawing.Color.White;
            this.AllCancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AllCancelButton.Curvature = 2;
            this.AllCancelButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.AllCancelButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AllCancelButton.Location = new System.Drawing.Point(70, 333);
            this.AllCancelButton.Name = "AllCancelButton";
            this.AllCancelButton.Size = new System.Drawing.Size(60, 27);
            this.AllCancelButton.TabIndex = 41;
            this.AllCancelButton.Text = "全解除";
            this.AllCancelButton.TransparentColor = System.Drawing.Color.Transparent;
            this.AllCancelButton.Click += new System.EventHandler(this.AllCancelButton_Click);
            // 
            // PercentUpDown
            // 
            this.PercentUpDown.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold);
            this.PercentUpDown.Location = new System.Drawing.Point(142, 335);
            this.PercentUpDown.Name = "PercentUpDown";
            this.PercentUpDown.Size = new System.Drawing.Size(50, 25);
            this.PercentUpDown.TabIndex = 42;
            this.PercentUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.PercentUpDown.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // Percent_Button
            // 
            this.Percent_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Percent_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Percent_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Percent_Button.Curvature = 2;
            this.Percent_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Percent_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Percent_Button.Location = new System.Drawing.Point(211, 333);
            this.Percent_Button.Name = "Percent_Button";
            this.Percent_Button.Size = new System.Drawing.Size(60, 27);
            this.Percent_Button.TabIndex = 44;
            this.Percent_Button.Text = "以上選択";
            this.Percent_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.Percent_Button.Click += new System.EventHandler(this.Percent_Button_Click);
            // 
            // labelEx4
            // 
            this.labelEx4.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx4.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx4.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(193, 339);
            this.labelEx4.MoneyFlag = false;
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.NumText = "";
            this.labelEx4.PasswordEnable = false;
            this.labelEx4.RightColor = System.Drawing.Color.Transparent;
            this.labelEx4.SelectFlag = false;
            this.labelEx4.Size = new System.Drawing.Size(18, 14);
            this.labelEx4.TabIndex = 45;
            this.labelEx4.Text = "%";
            // 
            // MyPrintDocument
            // 
            this.MyPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.MyPrintDocument_PrintPage);
            this.MyPrintDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.MyPrintDocument_EndPrint);
            // 
            // CopypePrintForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.Close_Button;
            this.ClientSize = new System.Drawing.Size(594, 412);
            this.Controls.Add(this.labelEx4);
            this.Controls.Add(this.Percent_Button);
            this.Controls.Add(this.PercentUpDown);
            this.Controls.Add(this.AllCancelButton);
            this.Controls.Add(this.AllSelectButton);
            this.Controls.Add(this.ReportDataGridView);
            this.Controls.Add(this.PreView_Button);
            this.Controls.Add(this.Print_Button);
            this.Controls.Add(this.CopypeInfoCheckBox);
            this.Controls.Add(this.CopypeListCheckBox);
            this.Controls.Add(this.SiteListCheckBox);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.Close_Button);
            this.Controls.Add(this.labelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CopypePrintForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "印刷設定";
            this.Load += new System.EventHandler(this.CopypePrintForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ReportDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PercentUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion


    }
}
