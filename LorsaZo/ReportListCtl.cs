/*
 * Shows the reports held in a working database in a grid and a bar chart, and takes them through
 * analysis, copy check and copy-rate recalculation in turn. When the control becomes visible it
 * resets rows left part way, registers the files in ReportFilePaths, starts the analysis worker
 * and polls it with a 500 ms timer. When no row is left at status 0 or 1, DoneAnalysie starts the
 * copy check, which a second timer polls the same way, and DoneCopypeCheck then starts a RateCheck
 * worker whose completion reloads the grid. Excluding files runs a DeleteReportDataWorker and then
 * its own RateCheck. Every stage shares the one m_ProgressForm field, and the parent, which must
 * be a NewCopypeForm, stays locked while a stage runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// コントロール.
    /// </summary>
    public class ReportListCtl : UserControl
    {
        /// <summary>
        /// デフォルトDBファイル名.
        /// </summary>
        private string m_strDefDBFileName = "Base_LorsaZo.cylr.sdf";

        /// <summary>
        /// テンポラリファイル名.
        /// </summary>
        private string m_strTempDBFilePath = "";

        /// <summary>
        /// 判定処理の開始位置.
        /// </summary>
        int m_iAStartPoint;

        /// <summary>
        /// 判定処理の開始位置.
        /// </summary>
        int m_iCStartPoint;

        /// <summary>
        /// レポート解析用タイマー.
        /// </summary>
        System.Windows.Forms.Timer m_AStatusTimer;

        /// <summary>
        /// コピペ判定用タイマー.
        /// </summary>
        System.Windows.Forms.Timer m_CStatusTimer;

        /// <summary>
        /// コピー先のパス.
        /// </summary>
        private string m_strCurrentName = "";

        /// <summary>
        /// レポートプリンタ.
        /// </summary>
        private ReportPrinter m_ReportPrinter;

        /// <summary>
        /// 科目設定.
        /// </summary>
        private SubjectSetting m_SubjectSetting;

        /// <summary>
        /// レポート解析.
        /// </summary>
        private AnalysieReport m_AnalysieReport;

        /// <summary>
        /// コピペ判定.
        /// </summary>
        private CopypeCheck m_CopypeCheck;

        /// <summary>
        /// プログレスフォーム.
        /// </summary>
        private ProgressForm m_ProgressForm;

        /// <summary>
        /// 新規判定フォーム.
        /// </summary>
        private NewCopypeForm m_NewCopypeForm;

        /// <summary>
        /// 比較対象フォーム.
        /// </summary>
        private ArrayList m_alCopypeDetail = new ArrayList();

        /// <summary>
        /// レポートファイルのパス.
        /// </summary>
        private string[] m_strReportFilePaths;

        /// <summary>
        /// モディファイフラグ.
        /// </summary>
        private bool m_bModifyFlag = false;

        /// <summary>
        /// キャンセルフラグ.
        /// </summary>
        private bool m_bACancelFlag = false;

        /// <summary>
        /// キャンセルフラグ.
        /// </summary>
        private bool m_bCCancelFlag = false;

        private Margins marginsHard = new Margins();

        private Margins marginsPrintDocument = new Margins();

        /// <summary>
        /// Designer container, disposed in Dispose only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Bound to a DataTable through the designer columns' DataPropertyName. Code elsewhere in
        /// the class finds cells by the column names, so renaming a column breaks those lookups.
        /// </summary>
        private System.Windows.Forms.DataGridView ReportDataGridView;
        /// <summary>
        /// Receives the same table as the grid each time the grid is rebound. SetupPrint also asks
        /// it for an image.
        /// </summary>
        private BarChartCtl barChartCtl1;
        /// <summary>
        /// Horizontal split with the chart in the top panel and the grid in the bottom one.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;

        private MetroImageButton PrintButton;
        private MetroImageButton SpiderButton;
        private MetroImageButton CSVButton;
        /// <summary>
        /// SetupPrint gives it the printer and page settings chosen in the dialog, then hands it to
        /// ReportPrinter.
        /// </summary>
        private System.Drawing.Printing.PrintDocument MyPrintDocument;

        /// <summary>
        /// When the constructor got an empty path, this is the copy that CreateTempDBFile made, or
        /// still empty if that copy failed.
        /// </summary>
        public string TempFilePath
        {
            get { return m_strTempDBFilePath; }
        }

        /// <summary>
        /// Must be set before the control becomes visible, because OnVisibleChanged passes it to
        /// SetReportDataReport.
        /// </summary>
        public string[] ReportFilePaths
        {
            get { return m_strReportFilePaths; }
            set { m_strReportFilePaths = value; }
        }

        /// <summary>
        /// Becomes true when analysis, copy check, rate recalculation or exclusion starts. Nothing
        /// in this class sets it back to false.
        /// </summary>
        public bool IsModify
        {
            get { return m_bModifyFlag; }
        }

        /// <summary>
        /// newCopypeForm may be null. In that case m_strCurrentName stays empty and the detail,
        /// print and CSV views get an empty name.
        /// </summary>
        public ReportListCtl(NewCopypeForm newCopypeForm, string strTempDBFilePath, SubjectSetting subjectSetting)
        {
            // An empty path here makes CreateTempDBFile create a fresh working copy of the default
            // database.
            m_strTempDBFilePath = strTempDBFilePath;
            m_SubjectSetting = subjectSetting;

            InitializeComponent();

            if(!this.DesignMode)
            {
                CreateTempDBFile();
            }
            // Both status timers are WinForms timers, so their ticks run on the UI thread and can
            // touch the grid and the progress dialog directly.
            m_AStatusTimer = new System.Windows.Forms.Timer();
            m_AStatusTimer.Interval = 500;
            m_AStatusTimer.Tick += new System.EventHandler(m_AStatusTimer_Tick);

            m_CStatusTimer = new System.Windows.Forms.Timer();
            m_CStatusTimer.Interval = 500;
            m_CStatusTimer.Tick += new System.EventHandler(m_CStatusTimer_Tick);

            // DoubleBuffered is protected on DataGridView, so it is set through reflection to
            // reduce flicker while the status timers rebind the grid every 500 ms.
            Type dgvType = typeof(DataGridView);
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered",
                BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(this.ReportDataGridView, true, null);

            // Kept only to read its CurrentName. The parent form used by the timers is looked up
            // through Parent instead.
            m_NewCopypeForm = newCopypeForm;

            if (m_NewCopypeForm != null)
            {
                m_strCurrentName = m_NewCopypeForm.CurrentName;
            }
            // Header and cell fonts are replaced by pixel-sized copies from GetDpiFont.
            Font gFont = GetDpiFont(ReportDataGridView.ColumnHeadersDefaultCellStyle.Font);
            ReportDataGridView.ColumnHeadersDefaultCellStyle.Font = gFont;

            gFont = GetDpiFont(ReportDataGridView.DefaultCellStyle.Font);
            ReportDataGridView.DefaultCellStyle.Font = gFont;
        }

        private Font GetDpiFont(Font oldFont)
        {
            // A style with no font of its own gives null, so the control's own font is used as the
            // base.
            if (oldFont == null) 
            {
                oldFont = this.Font;
            }
            // Convert the point size to pixels at a fixed 96 dpi, so the grid font keeps the same
            // pixel size whatever the system DPI is (AutoScaleMode is None). For example, 9 pt ×
            // 96 / 72 = 12 px.
            float hosei = oldFont.SizeInPoints * 96.0f / 72.0f;
            // GraphicsUnit.Pixel makes the computed size count as pixels rather than points.
            Font gfont = new Font(oldFont.FontFamily, hosei, oldFont.Style, GraphicsUnit.Pixel);
            return gfont;
        }

        /// <summary>
        /// レポート解析用DBファイルの初期化.
        /// </summary>
        private bool CreateTempDBFile()
        {
            // Returns true only when a copy was made. When the caller passed a path, nothing is
            // created and false is returned.
            bool bRet = false;

            try
            {
                // The temporary DB is created only when the caller passed no path. In that case
                // the default DB beside the executable is copied into the temp folder.
                if (m_strTempDBFilePath.Length == 0)
                {
                    if (System.IO.File.Exists(m_strTempDBFilePath) == false)
                    {
                        // The default database is taken from the startup folder. If it is missing,
                        // File.Copy throws, false is returned and the temp path stays empty.
                        string strDefDBFilePath = Application.StartupPath + "\\" + m_strDefDBFileName;

                        // The folder path is joined to the file name directly, so it has to end
                        // with a separator for the copy to land inside the folder.
                        string strCopyFolder = AppEnvironment.GetCopypelnaTempPath();
                        if (!System.IO.Directory.Exists(strCopyFolder))
                        {
                            System.IO.Directory.CreateDirectory(strCopyFolder);
                        }

                        // The copy is named by the second it is made. A second copy in the same
                        // second makes File.Copy throw, which is logged and gives false.
                        string strCopyFilePath = strCopyFolder + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".cylr.sdf";
                        System.IO.File.Copy(strDefDBFilePath, strCopyFilePath);

                        // テンポラリファイルの読み取り属性を解除しておく
                        System.IO.FileAttributes atr = System.IO.File.GetAttributes(strCopyFilePath);
                        // The read-only flag is cleared on the copy so the analysis can write to
                        // it, since File.Copy keeps the source file's attributes.
                        atr = atr & ~System.IO.FileAttributes.ReadOnly;
                        System.IO.File.SetAttributes(strCopyFilePath, atr);

                        // The path is stored only after the copy and the attribute change have
                        // both worked.
                        m_strTempDBFilePath = strCopyFilePath;

                        bRet = true;
                    }
                }
            }catch(Exception e)
            {
                // Failures are logged only. The control goes on with whatever path it has.
                OutputLog.WriteLogData(e);

                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// コントロールを閉じる.
        /// </summary>
        public void CloseCtl()
        {
            // Closing while a progress dialog is open asks it to cancel, which raises the cancel
            // handler for whichever step is running.
            if (m_ProgressForm != null)
            {
                m_ProgressForm.StartCancel();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // In the designer nothing is loaded or started.
            if (this.DesignMode == true)
            {
                return;
            }
            // Every time the control becomes visible, the recovery, the registration of files and
            // the start of analysis run again.
            if (Visible == true)
            {
                // The parent must be a NewCopypeForm. Its buttons stay locked until the analysis
                // and check chain finishes or fails.
                NewCopypeForm myParent = (NewCopypeForm)this.Parent;
                // The cast throws when the parent is any other type. The lock is lifted again by
                // whichever path ends the chain.
                myParent.EnableForm(false);

                // 解析途中のデータがあったら未解析レポートに戻しておく
                SDFAccess sda = null;
                try
                {
                    // The recovery uses its own connection, opened on the working database and
                    // closed before analysis starts.
                    sda = new SDFAccess(m_strTempDBFilePath);

                    // Status codes, as CellFormatting shows them: 0 unprocessed, 1 analysing, 2
                    // waiting for check, 3 checking, 4 checked. Rows left at 1 go back to 0 and
                    // rows left at 3 go back to 2, so a run that stopped part way is picked up
                    // again from the start of that step.
                    sda.ChangeReportDataRecovery(1, 0);
                    sda.ChangeReportDataRecovery(3, 2);

                    // Setting it to null after closing stops the catch block from closing the same
                    // connection a second time.
                    sda.Close();
                    sda = null;
                }catch(Exception ex)
                {
                    // A failed recovery is logged and the chain goes on with the statuses as they
                    // are.
                    OutputLog.WriteLogData(ex);

                    if(sda != null)
                    {
                        sda.Close();
                    }
                }

                // Created once per control and reused each time it is shown again.
                if (m_AnalysieReport == null)
                {
                    // レポート解析
                    m_AnalysieReport = new AnalysieReport(m_strTempDBFilePath);
                }
                // Registers the selected files as reports, then reads the table back to drive the
                // grid, the chart and the start counts.
                m_AnalysieReport.SetReportDataReport(m_strReportFilePaths);

                DataTable dt = m_AnalysieReport.GetReportDataReport();
                // Without a table there is nothing to analyse, so the parent is unlocked and the
                // steps are skipped.
                if (dt == null)
                {
                    myParent.EnableForm(true);
                    return;
                }

                // グリッドデータ作成
                ReportDataGridView.AutoGenerateColumns = false;
                // With AutoGenerateColumns off, only the designer columns appear, and they pick
                // their values by DataPropertyName.
                ReportDataGridView.DataSource = dt;

                // グラフデータ作成
                barChartCtl1.ReportDataTable = dt;

                // Status 0 rows are still to be analysed. The progress maximum is their count.
                DataRow[] StatusAs = dt.Select("Status = 0");
                // Recovery has reset status 1 to 0, so this counts rows at status 2 or above,
                // matching the tick's "Status >= 2".
                DataRow[] StatusBs = dt.Select("Status > 0");
                // Rows already past analysis when this step starts. The progress count subtracts
                // them so that it counts only reports analysed in this run.
                m_iAStartPoint = StatusBs.Length;

                if (StatusAs.Length > 0)
                {
                    m_bModifyFlag = true;

                    // A new CPSetting supplies the CPUAnalysie value passed to the analysis start.
                    CPSetting myCPSetting = new CPSetting();

                    // 解析中に表示するプログレスフォーム作成
                    m_ProgressForm = new ProgressForm("レポート解析中...");
                    m_ProgressForm.Minimum = 0;
                    // For example, 10 rows with 7 at status 0 give a bar from 0 to 7.
                    m_ProgressForm.Maximum = StatusAs.Length;
                    m_ProgressForm.Value = 0;
                    // Each stage wires its own cancel handler to the new dialog. The handler
                    // chosen here sets the analysis flag.
                    m_ProgressForm.CancelEvent += new EventHandler(m_ProgressForm_ACancelEvent);
                    // Shown without blocking, so the UI thread keeps running and the status timer
                    // can tick.
                    m_ProgressForm.Show(this);

                    // レポート解析開始
                    m_AnalysieReport.StartAnalysieReport(myCPSetting.CPUAnalysie);

                    // Wait up to 100 × 100 ms (10 s) for the worker thread to report itself
                    // active. If the first tick came before that, it would find no active thread
                    // and take the error branch.
                    for (int i = 0; i < 100; i++)
                    {
                        if (m_AnalysieReport.IsActiveThread() == true)
                        {
                            break;
                        }
                        // The wait sleeps on the UI thread, so the window does not respond while
                        // the worker starts.
                        System.Threading.Thread.Sleep(100);
                    }

                    // The timer runs even when nothing needs analysis. Its first tick then finds
                    // no row at status 0 or 1 and calls DoneAnalysie, which goes on to the copy
                    // check.
                    m_AStatusTimer.Start();
                }
                else
                {
                    // 解析してないレポートがないので、すでに解析済みとして...
                    // 解析状況を監視するタイマーも動かす
                    m_AStatusTimer.Start();
                }
            }
            base.OnVisibleChanged(e);
        }

        private void m_ProgressForm_ACancelEvent(Object sender, EventArgs e)
        {
            m_bACancelFlag = true;

            // Analysis cancel reaches the worker at once. The timer then sees the flag and closes
            // the dialog.
            m_AnalysieReport.CancelAnalysieReport();
        }

        private void m_AStatusTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped on entry and restarted only on the path that continues. Ticks
            // therefore never overlap, and every other exit leaves the timer stopped.
            m_AStatusTimer.Stop();

            // Returning here leaves the timer stopped, and the chain does not go on.
            if (m_AnalysieReport == null)
            {
                return;
            }

            DataTable dt = m_AnalysieReport.GetReportDataReport();
            // A missing or empty table ends the analysis step at once. DoneAnalysie reads the
            // table again to choose the next step.
            if (dt == null)
            {
                DoneAnalysie();
                return;
            }
            if (dt.Rows.Count == 0)
            {
                DoneAnalysie();
                return;
            }

            // グリッドデータ作成
            ReportDataGridView.DataSource = dt;

            // Rows at 0 or 1 are still to be analysed. When there are none, the analysis step is
            // over.
            DataRow[] StatusAs = dt.Select("Status <= 1", "ReportData_ID");
            // Sorting by ReportData_ID keeps the order fixed between ticks.
            if (StatusAs == null)
            {
                DoneAnalysie();
                return;
            }
            if (StatusAs.Length == 0)
            {
                if (m_ProgressForm != null)
                {
                    // The bar is filled before DoneAnalysie closes the dialog.
                    m_ProgressForm.Value = m_ProgressForm.Maximum;
                }

                DoneAnalysie();
                return;
            }

            DataRow[] StatusBs = dt.Select("Status >= 2", "ReportData_ID");
            if (StatusBs == null)
            {
                DoneAnalysie();
                return;
            }

            // Example: with 3 rows already past analysis at the start and 8 at status 2 or above
            // now, the title reads 5 of the maximum.
            int iStatusBsCount = StatusBs.Length;

            // プログレスの表示を「解析したレポートファイルの数 /　判定対象数」に書き換える
            int iCount = iStatusBsCount - m_iAStartPoint;
            if (m_ProgressForm != null)
            {
                m_ProgressForm.Title = "レポート解析中... (" + iCount.ToString() + "/" + m_ProgressForm.Maximum + ")";
                // Setting Value outside Minimum..Maximum throws. The exception is swallowed so the
                // tick carries on.
                try
                {
                    m_ProgressForm.Value = iCount;
                }catch
                {
                }
            }

            // Find the first row still pending (status 0 or 1) and scroll so it shows with up to 5
            // rows above it. For example, index 12 gives top row 7, and index 3 gives top row 0.
            int i = 0;
            // Rows are scanned in the grid's display order. When the user has sorted a column,
            // this can differ from the ID order used by Select.
            foreach (DataGridViewRow dr in ReportDataGridView.Rows)
            {
                // Status values are compared as text, so the column must hold the plain codes 0 to
                // 4.
                string strStatus = dr.Cells["StatusColumn"].Value.ToString();
                if (strStatus == "1" || strStatus == "0")
                {
                    break;
                }
                i++;
            }
            int iTopPos = i - 5;
            iTopPos = iTopPos < 0 ? 0 : iTopPos;

            ReportDataGridView.FirstDisplayedScrollingRowIndex = iTopPos;

            if (m_bACancelFlag == false)
            {
                // The thread has stopped while rows are still pending and no cancel was asked for.
                // This is reported to the user as an analysis error.
                if (m_AnalysieReport.IsActiveThread() == true)
                {
                    // 解析を続ける
                    m_AStatusTimer.Start();
                    return;
                }
                else
                {
                    // 処理異常時
                    // プログレスフォームを閉じる
                    if (m_ProgressForm != null)
                    {
                        // Disposed and set to null, so the next stage makes its own dialog and the
                        // checks on null elsewhere skip it.
                        m_ProgressForm.Close();
                        m_ProgressForm.Dispose();
                        m_ProgressForm = null;
                    }

                    // 親フォームのボタンロック解除
                    NewCopypeForm myParent = (NewCopypeForm)this.Parent;
                    myParent.EnableForm(true);

                    // Focus goes back to the parent form, which the dialog had taken.
                    this.Parent.Focus();

                    // Scrolled back to the top so the list shows from its first row after the
                    // stop.
                    ReportDataGridView.FirstDisplayedScrollingRowIndex = 0;
                    // Reset so that the next run does not read this error stop as a cancel.
                    m_bACancelFlag = false;

                    MessageBox.Show("レポート解析中にエラーが発生しました。\r\n処理を中断します。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The same text goes to the trace log. The false argument is passed through to
                    // WriteTraceLog as given.
                    OutputLog.WriteTraceLog("レポート解析中にエラーが発生しました。処理を中断します。", false);
                    return;
                }
            }
            else
            {
                // 中断時
                if (m_ProgressForm != null)
                {
                    // Cancel path: the worker was already told to stop in the cancel handler, so
                    // only the dialog and the lock are dealt with here.
                    m_ProgressForm.Close();
                    m_ProgressForm.Dispose();
                    m_ProgressForm = null;
                }

                // 親フォームのボタンロック解除
                NewCopypeForm myParent = (NewCopypeForm)this.Parent;
                myParent.EnableForm(true);

                this.Parent.Focus();

                ReportDataGridView.FirstDisplayedScrollingRowIndex = 0;
                // Cleared so that the next analysis run starts without a pending cancel.
                m_bACancelFlag = false;

                return;
            }
        }

        /// <summary>
        /// レポート解析終了.
        /// </summary>
        private void DoneAnalysie()
        {
            // Reached only from the analysis tick, when the table is missing or empty or no row is
            // left at 0 or 1. Error and cancel stops do not come here.
            m_bACancelFlag = false;

            // Collect and finalize before the copy check starts, after the analysis worker is done
            // with the data.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

			// Read again from the analysis object so the copy check starts from the latest
			// statuses.
			DataTable dt = m_AnalysieReport.GetReportDataReport();

            if (m_ProgressForm != null)
            {
                // プログレスフォームを閉じる
                m_ProgressForm.Close();
                m_ProgressForm.Dispose();
                m_ProgressForm = null;
            }

			if (dt != null)
            {
                if(dt.Rows.Count > 0 )
                {
                    // Looked up once here for the branch that unlocks the parent.
                    NewCopypeForm myParent = (NewCopypeForm)this.Parent;

                    // Rows waiting for the check, in ascending ID order. The first ID is passed to
                    // the check as its starting report.
                    DataRow[] drWaitList = dt.Select("Status = 2", "ReportData_ID ASC");

					// After recovery no row is left at 3, so in practice this counts rows at
					// status 4.
					DataRow[] StatusBs = dt.Select("Status > 2");
                    // Rows already checked or being checked before this run. The progress
                    // subtracts them, as in the analysis step.
                    m_iCStartPoint = StatusBs.Length;
					
                    if (drWaitList.Length > 0)
                    {
                        // Marked as changed only when there is really something to check.
                        m_bModifyFlag = true;
						
                        // 判定中に表示するプログレスフォーム作成
                        m_ProgressForm = new ProgressForm("コピペ判定中...");
                        m_ProgressForm.Minimum = 0;
                        // For example, 5 rows at status 2 give a bar from 0 to 5.
                        m_ProgressForm.Maximum = drWaitList.Length;
                        m_ProgressForm.Value = 0;
                        // The copy check cancel handler differs from the analysis one: it only
                        // sets a flag.
                        m_ProgressForm.CancelEvent += new EventHandler(m_ProgressForm_CCancelEvent);
                        m_ProgressForm.Show(this);

                        // コピペチェック
                        if (m_CopypeCheck == null)
                        {
                            // Created once and reused, like the analysis object.
                            m_CopypeCheck = new CopypeCheck(m_strTempDBFilePath);
                        }

                        // CPUCopype, the lowest waiting ReportData_ID and the subject's SiteOnly
                        // flag are passed to the check.
                        CPSetting myCPSetting = new CPSetting();

                        // 解析開始
                        m_CopypeCheck.StartCopypeCheck(myCPSetting.CPUCopype, drWaitList[0]["ReportData_ID"].ToString(), m_SubjectSetting.SiteOnly);

                        // Same start-up wait as for analysis: at most 10 s for the check thread to
                        // become active.
                        for (int i = 0; i < 100; i++)
                        {
                            if (m_CopypeCheck.IsActiveThread() == true)
                            {
                                break;
                            }
                            System.Threading.Thread.Sleep(100);
                        }

                        // The first tick comes 500 ms after the wait ends.
                        m_CStatusTimer.Start();

                        // Focus goes back to the parent while the dialog stays open.
                        this.Parent.Focus();
                    }
                    else
                    {
                        // Nothing waits for the check, so the parent's buttons are unlocked
                        // without running it.
                        myParent.EnableForm(true);

                        // Focus also goes back to the parent when no check is needed.
                        this.Parent.Focus();
                    }
                }
                else
                {
                    // 親フォームのボタンロック解除
                    NewCopypeForm myParent = (NewCopypeForm)this.Parent;
                    // The table has no rows, so the lock is lifted and nothing else runs.
                    myParent.EnableForm(true);

                    this.Parent.Focus();
                }
            }
            else
            {
                // 親フォームのボタンロック解除
                NewCopypeForm myParent = (NewCopypeForm)this.Parent;
                // No table at all: unlock and stop.
                myParent.EnableForm(true);

                this.Parent.Focus();
            }
        }

        private void m_ProgressForm_CCancelEvent(Object sender, EventArgs e)
        {
            // The copy check cancel only sets the flag. CancelCopypeCheck is called on the next
            // timer tick, so the check may process more rows before it stops.
            m_bCCancelFlag = true;
        }

        /// <summary>
        /// Works like the analysis tick, but over statuses 2 to 4, and it also redraws the chart on
        /// each pass.
        /// </summary>
        private void m_CStatusTimer_Tick(object sender, EventArgs e)
        {
            m_CStatusTimer.Stop();

            // With no check object the timer stays stopped and nothing follows.
            if (m_CopypeCheck == null)
            {
                return;
            }

            // The table comes from the check object, which has its own view of the same working
            // database.
            DataTable dt = m_CopypeCheck.GetReportDataReport();
            if (dt == null)
            {
                // DoneCopypeCheck also runs when there is no table, so the rate recalculation
                // still starts.
                DoneCopypeCheck();
                return;
            }
            if (dt.Rows.Count == 0)
            {
                DoneCopypeCheck();
                return;
            }

            // グリッドデータ作成
            ReportDataGridView.DataSource = dt;

            // グラフ再表示
            barChartCtl1.ReportDataTable = dt;

            // Rows at status 3 or below are not yet checked. When there are none, the check is
            // over.
            DataRow[] StatusAs = dt.Select("Status <= 3", "ReportData_ID");
            // Rows from 0 to 3 count as pending, so a row somehow left at 0 or 1 also keeps the
            // check going.
            if (StatusAs == null)
            {
                DoneCopypeCheck();
                return;
            }
            if (StatusAs.Length == 0)
            {
                if (m_ProgressForm != null)
                {
                    // The bar is filled before DoneCopypeCheck closes the dialog.
                    m_ProgressForm.Value = m_ProgressForm.Maximum;
                }

                DoneCopypeCheck();
                return;
            }

            DataRow[] StatusBs = dt.Select("Status >= 4", "ReportData_ID");
            if (StatusBs == null)
            {
                DoneCopypeCheck();
                return;
            }

            // Example: with 2 rows at status 4 at the start and 6 now, the title shows 4 of the
            // maximum.
            int iStatusBsCount = StatusBs.Length;

            // プログレスの表示を「終了済みのレポートファイルの数 /　判定対象数」に書き換える
            int iCount = iStatusBsCount - m_iCStartPoint;
            // Clamped at 0 so the count never goes negative when fewer rows are at status 4 than
            // at the start point.
            iCount = iCount < 0 ? 0 : iCount;
            if (m_ProgressForm != null)
            {
                m_ProgressForm.Title = "コピペ判定中... (" + iCount.ToString() + "/" + m_ProgressForm.Maximum + ")";
                try
                {
                    // Values above Maximum are skipped rather than set, because ProgressBar
                    // rejects them.
                    if (iCount <= m_ProgressForm.Maximum)
                    {
                        m_ProgressForm.Value = iCount;
                    }
                }catch
                {
                }
            }

            // The first row at status 2 or 3 is the next one for the check. The scroll keeps it in
            // view with 5 rows above it.
            int i = 0;
            // Same scroll logic as in the analysis tick, but here the pending codes are 2 and 3.
            foreach (DataGridViewRow dr in ReportDataGridView.Rows)
            {
                // A null cell value would throw here, so the bound Status column must hold a value
                // in every row.
                string strStatus = dr.Cells["StatusColumn"].Value.ToString();
                if (strStatus == "2" || strStatus == "3")
                {
                    break;
                }
                i++;
            }
            int iTopPos = i - 5;
            iTopPos = iTopPos < 0 ? 0 : iTopPos;

            ReportDataGridView.FirstDisplayedScrollingRowIndex = iTopPos;

            // The cancel flag is read only here, so a cancel takes effect on the next tick at the
            // latest.
            if (m_bCCancelFlag == false)
            {
                // The thread has stopped while unchecked rows remain and no cancel was asked for.
                // This is shown as a check error.
                if (m_CopypeCheck.IsActiveThread() == true)
                {
                    // コピペ判定を続ける
                    m_CStatusTimer.Start();
                    return;
                }
                else
                {
                    // 処理異常時
                    // プログレスフォームを閉じる
                    if (m_ProgressForm != null)
                    {
                        // Error path: dialog closed and the parent unlocked, with no rate
                        // recalculation.
                        m_ProgressForm.Close();
                        m_ProgressForm.Dispose();
                        m_ProgressForm = null;
                    }

                    // 親フォームのボタンロック解除
                    NewCopypeForm myParent = (NewCopypeForm)this.Parent;
                    // The parent's buttons come back after the check error.
                    myParent.EnableForm(true);

                    this.Parent.Focus();

                    ReportDataGridView.FirstDisplayedScrollingRowIndex = 0;
                    // Cleared so that a later run does not see a stale cancel.
                    m_bCCancelFlag = false;

                    MessageBox.Show("コピペ判定中にエラーが発生しました。\r\n処理を中断します。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The error also goes to the trace log.
                    OutputLog.WriteTraceLog("コピペ判定中にエラーが発生しました。処理を中断します。", false);
                    return;
                }
            }
            else
            {
                // 中断時
                m_CopypeCheck.CancelCopypeCheck();

                // The worker is told to stop before the dialog closes and the parent is unlocked.
                if (m_ProgressForm != null)
                {
                    m_ProgressForm.Close();
                    m_ProgressForm.Dispose();
                    m_ProgressForm = null;
                }

                // 親フォームのボタンロック解除
                NewCopypeForm myParent = (NewCopypeForm)this.Parent;
                // The parent's buttons come back after the cancel.
                myParent.EnableForm(true);

                this.Parent.Focus();

                ReportDataGridView.FirstDisplayedScrollingRowIndex = 0;
                // Cleared so that the next check run starts without a pending cancel.
                m_bCCancelFlag = false;

                return;
            }
        }

        /// <summary>
        /// コピペチェック終了
        /// </summary>
        private void DoneCopypeCheck()
        {
            // Reached only when the check tick finds the table missing or empty, or no row at 3 or
            // below. Error and cancel stops skip the recalculation.
            m_bCCancelFlag = false;

            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

            if (m_ProgressForm != null)
            {
                // プログレスフォームを閉じる
                m_ProgressForm.Close();
                m_ProgressForm.Dispose();
                m_ProgressForm = null;
            }

            // コピペ率を再計算 ===============================
            SDFAccess sda = null;
            try
            {
                // Marked as changed before the work starts, so it is set even if the recalculation
                // fails.
                m_bModifyFlag = true;

                // The connection is used only to count records and is closed in the finally block.
                sda = new SDFAccess(m_strTempDBFilePath);

                // レコード数を取得
                int iRecordCount = sda.GetRecordCount("select COUNT(ReportData_ID) from ReportData WHERE DataType = 0 AND DeleteFlag = 0");

                // Maximum is the number of live reports (DataType 0, not deleted). Progress events
                // report counts against it.
                m_ProgressForm = new ProgressForm("コピペ率再計算中...");
                m_ProgressForm.Minimum = 0;
                m_ProgressForm.Maximum = iRecordCount;
                // The recalculation cannot be cancelled from the dialog.
                m_ProgressForm.VisibleCancelButton = false;
                m_ProgressForm.Value = 0;

                // コピペ率を再計算 ===============================
                RateCheck rc = new RateCheck(m_strTempDBFilePath);
                // Its completion handler, not this method, reloads the grid and unlocks the
                // parent.
                rc.ProgressChangedEvent += new RateCheck.ProgressChangedEventHandler(rc_ProgressChangedEvent);
                rc.RunWorkerCompletedEvent += new RateCheck.RunWorkerCompletedEventHandler(rc_RunWorkerCompletedEvent);

                // The worker is started before the dialog is shown. Progress events update the
                // dialog once it exists, because m_ProgressForm is already assigned.
                rc.StartRateCheck();
                m_ProgressForm.Show(this);
                // ===============================
            }
            catch
            {
                return;
            }
            finally
            {
                // Closes the counting connection whether or not the start succeeded.
                if (sda != null)
                {
                    sda.Close();
                }
            }
        }


        /// <summary>
        /// Progress handler for the rate recalculation after a copy check.
        /// </summary>
        private void rc_ProgressChangedEvent(Object sender, ProgressChangedEventArgs e)
        {
            // プログレスの表示を作成
            if (m_ProgressForm != null)
            {
                try
                {
                    // ProgressPercentage carries a record count here, not a percentage, since
                    // Maximum is the record count.
                    m_ProgressForm.Title = "コピペ率再計算中... (" + e.ProgressPercentage.ToString() + "/" + m_ProgressForm.Maximum + ")";
                    // A count outside the bar's range throws, and the empty catch drops it.
                    m_ProgressForm.Value = e.ProgressPercentage;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Ends the whole chain: closes the dialog, reloads the list ordered by copy rate, unlocks
        /// the parent and then either saves and closes, or reports completion.
        /// </summary>
        private void rc_RunWorkerCompletedEvent(Object sender, RunWorkerCompletedEventArgs e)
        {
            if (m_ProgressForm != null)
            {
                // プログレスフォームを閉じる
                m_ProgressForm.Close();
                // Released before the reload, so the reload does not run with a dialog still open.
                m_ProgressForm.Dispose();
                m_ProgressForm = null;
            }

            // レポート再表示 ===============================
            SDFAccess sda = null;
            try
            {
                // The grid is reloaded straight from the database, ordered by CopypeRate
                // descending and then by ReportData_ID for equal rates.
                sda = new SDFAccess(m_strTempDBFilePath);

                // グリッドデータ作成
                DataTable dt = sda.GetTableDataTable("select ReportData_ID, FileName, FilePath, UserName, CopypeRate, Status from ReportData WHERE DataType = 0 AND DeleteFlag = 0 ORDER BY CopypeRate DESC, ReportData_ID");
                sda.Close();

                // The highest copy rate comes first after this rebind.
                ReportDataGridView.DataSource = dt;

                // グラフ再表示
                barChartCtl1.ReportDataTable = dt;

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Selecting the first row makes SelectionChanged enable the exclude and
                        // name buttons.
                        ReportDataGridView.Rows[0].Selected = true;
                        ReportDataGridView.FirstDisplayedScrollingRowIndex = 0;
                    }
                }

            }
            catch
            {
            }
            finally
            {
                if (sda != null)
                {
                    sda.Close();
                }
            }
            // ===============================

            // 親フォームのボタンロック解除
            NewCopypeForm myParent = (NewCopypeForm)this.Parent;
            // Unlocked before the save and the message box.
            myParent.EnableForm(true);

            // Focus goes to the parent before the command-line save or the completion message.
            this.Parent.Focus();

            // コマンドラインからの起動なら自動保存して閉じる
            if (myParent.m_oMainForm.m_strCmdLineParams.Length > 1)
            {
                // The save goes to SubjectsPath, named by the current time in yyyyMMdd_HHmmss form
                // with a .sdf extension.
                CPSetting myCPSetting = new CPSetting();

                string strDefaultSavePath = myCPSetting.SubjectsPath + "\\";

                strDefaultSavePath += DateTime.Now.ToString("yyyyMMdd_HHmmss");
                strDefaultSavePath += ".sdf";

                // Only a run started from the command line saves the result on its own.
                myParent.SaveSubjectFileAuto(strDefaultSavePath);

                myParent.CloseForm();
            }
            else
            {
                // Interactive runs end with a completion message instead of closing.
                MessageBox.Show("コピペチェック完了", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.None);

                this.Parent.Focus();
            }

            // Collected after the save or the message, before a command-line run closes its
            // windows.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

            // コマンドラインからの起動ならメイン画面も閉じる
            if (myParent.m_oMainForm.m_strCmdLineParams.Length > 1)
            {
                // A command-line run closes every viewer, then closes and disposes the main form
                // and the parent form.
                myParent.m_oMainForm.CloseAllCopypelnaViewer();
                myParent.m_oMainForm.Close();
                myParent.m_oMainForm.Dispose();
                myParent.Dispose();
            }
        }


        /// <summary>
        /// ロード時メソッド.
        /// </summary>
        private void ReportListCtl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 比較画面を閉じるメソッド.
        /// </summary>
        public bool CheckCopypeDetailShow()
        {
            // Returns true when at least one detail window opened from this list is still open.
            bool bRet = false;
            if (m_alCopypeDetail.Count == 0)
            {
                return bRet;
            }

            // Null entries and disposed windows are skipped. Closed windows stay in the list, so
            // they are checked and passed over each time.
            foreach (CopypeDetail obj in m_alCopypeDetail)
            {
                if (obj != null)
                {
                    if (obj.IsDisposed == false)
                    {
                        bRet = true;
                        break;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// Closes every detail window opened from this list that is not yet disposed.
        /// </summary>
        public void AllCloseCopypeDetail()
        {
            if (m_alCopypeDetail.Count == 0)
            {
                return;
            }

            foreach (CopypeDetail obj in m_alCopypeDetail)
            {
                if (obj != null)
                {
                    if (obj.IsDisposed == false)
                    {
                        // Close is called only on windows not yet disposed.
                        obj.Close();
                    }
                }
            }
        }

        /// <summary>
        /// グリッドのクリックイベント.
        /// </summary>
        private void ReportDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Handles clicks on the link columns. A click on the file name or the copy rate opens
            // that report's detail window.
            DataGridView dgv = (DataGridView)sender;

            // A RowIndex of -1 means the header row, which is ignored.
            if (e.RowIndex != -1)
            {
                // Only these two link columns open a detail window. Other columns do nothing here.
                if (dgv.Columns[e.ColumnIndex].Name == "FileNameColumn"
                    || dgv.Columns[e.ColumnIndex].Name == "RateColumn")
                {
                    // Only acts when the bound list has rows. The report ID is read from the
                    // current row's hidden ReportIDColumn.
                    BindingManagerBase bmb = dgv.BindingContext[dgv.DataSource, dgv.DataMember];
                    if (bmb.Count > 0)
                    {
                        DataRowView drv = (DataRowView)bmb.Current;
                        DataRow dr = drv.Row;

                        // 比較画面を開く
                        string strReportDataID = dgv.CurrentRow.Cells["ReportIDColumn"].Value.ToString();
                        // The detail window gets the working database path, the report ID and the
                        // current name.
                        CopypeDetail cd = new CopypeDetail(m_strTempDBFilePath, strReportDataID, m_strCurrentName);
                        // Shown without blocking, so several detail windows can be open at once.
                        cd.Show();

                        // Each detail window is kept so the two methods above can find and close
                        // it.
                        m_alCopypeDetail.Add(cd);
                    }
                }
            }
        }

        /// <summary>
        /// グリッドのフォーマットイベント.
        /// </summary>
        private void ReportDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // コピペ率を表示
            if (this.ReportDataGridView.Columns[e.ColumnIndex].Name.Equals("RateColumn"))
            {
                DataGridViewRow dr = this.ReportDataGridView.Rows[e.RowIndex];

                // The bound CopypeRate value is read as text before any formatting.
                string strVal = e.Value.ToString();
                // A rate of -1 is shown as a blank cell.
                if (strVal == "-1")
                {
                    e.Value = "";
                }
                else
                {
                    float fVal = 0.0f;
                    // Text that does not parse is treated as 0 before rounding.
                    if (float.TryParse(strVal, out fVal) == false)
                    {
                        fVal = 0.0f;
                    }
                    // The rate is rounded to one decimal: 23.47 shows as 23.5.
                    // Whole values get ".0" added, so 12 shows as "12.0%". Text that does not
                    // parse shows as "0.0%".
                    fVal = (float)Math.Round(fVal * 10d) / 10f;

                    // ToString uses the current culture, so the decimal separator follows the
                    // system settings.
                    strVal = fVal.ToString();
                    // A whole number leaves no remainder modulo 1, as 12 % 1 = 0, which is what
                    // triggers the ".0".
                    if (fVal % 1f == 0)
                    {
                        strVal += ".0";
                    }

                    e.Value = strVal + "%";
                }
            }

            // ステータスを日本語に変換
            if (this.ReportDataGridView.Columns[e.ColumnIndex].Name.Equals("StatusColumn"))
            {
                DataGridViewRow dr = this.ReportDataGridView.Rows[e.RowIndex];

                // Status codes are compared as text, the same way the timer scans compare them.
                string strVal = e.Value.ToString();
                if (strVal == "0")
                {
                    // Unprocessed rows get red text.
                    e.CellStyle.ForeColor = Color.Red;
                    e.Value = "未処理";
                }
                else if (strVal == "1")
                {
                    // Rows being analysed or checked get a highlighted background for the whole
                    // row. The other states only colour the text.
                    dr.DefaultCellStyle.BackColor = Color.FromArgb(255, 214, 95);
                    e.Value = "解析中";
                }
                else if (strVal == "2")
                {
                    // Rows waiting for the check get orange text.
                    e.CellStyle.ForeColor = Color.Orange;
                    e.Value = "判定待ち";
                }
                else if (strVal == "3")
                {
                    dr.DefaultCellStyle.BackColor = Color.FromArgb(255, 214, 95);
                    e.Value = "判定中";
                }
                else if (strVal == "4")
                {
                    // Checked rows keep the default colours. Values other than 0 to 4 are shown as
                    // they are.
                    e.Value = "判定済み";
                }
            }
        }

        /// <summary>
        /// 印刷ボタンクリックイベント.
        /// </summary>
        private void ReportButton_Click(object sender, EventArgs e)
        {
            // The print form gets the live grid and chart along with the database path, the
            // current name and the subject setting.
            CopypePrintForm pform = new CopypePrintForm(m_strTempDBFilePath, m_strCurrentName, m_SubjectSetting, ReportDataGridView, barChartCtl1);
            // Shown as a modal dialog, so the list waits until it closes.
            pform.ShowDialog();
        }

        /// <summary>
        /// 出力ボタンクリックイベント.
        /// </summary>
        private void CSVButton_Click(object sender, EventArgs e)
        {
            SDFAccess sda = null;
            try
            {
                // Reads straight from the working database rather than the grid, so the CSV also
                // holds path and date columns that the grid does not show.
                sda = new SDFAccess(m_strTempDBFilePath);

                // The columns are aliased to Japanese headers for the CSV view, and the rows are
                // ordered by copy rate, highest first.
                DataTable dt = sda.GetTableDataTable("select ReportData_ID, FileName as ファイル名, FilePath as パス, UserName as 名前, CopypeRate as コピペ率, Status as ステータス, CreateDate as 作成日, ModifyDate as 更新日 from ReportData WHERE DataType = 0 AND DeleteFlag = 0 Order By CopypeRate DESC");
                sda.Close();
                // Setting it to null keeps the finally block from closing the connection again.
                sda = null;

                // CSV表示
                using (ReportCSV csvForm = new ReportCSV(dt) { Title = m_strCurrentName }) { csvForm.ShowDialog(); }

            }
            catch
            {
                // Any failure in the query or the CSV dialog ends the handler with no message and
                // no log.
                return;
            }
            finally
            {
                if (sda != null)
                {
                    sda.Close();
                }
            }
        }

        /// <summary>
        /// 印刷開始.
        /// </summary>
        private void MyPrintDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

        }

        /// <summary>
        /// 印刷終了.
        /// </summary>
        private void MyPrintDocument_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

        }

        /// <summary>
        /// 印刷.
        /// </summary>
        private void MyPrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
        }

        /// <summary>
        /// プリント初期化.
        /// </summary>
        private bool SetupPrint()
        {
            // 印刷ダイアログ表示
            PrintDialog myPrintDilaog = new PrintDialog();

            // Only whole-document printing to a printer is offered: the current page, page ranges,
            // selection, file output, help and network are all turned off.
            myPrintDilaog.AllowCurrentPage = false;
            myPrintDilaog.AllowPrintToFile = false;
            myPrintDilaog.AllowSelection = false;
            myPrintDilaog.AllowSomePages = false;
            myPrintDilaog.PrintToFile = false;
            myPrintDilaog.ShowHelp = false;
            myPrintDilaog.ShowNetwork = false;

            // Anything but OK leaves the print document untouched and returns false.
            if (myPrintDilaog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // With no current name, the print job falls back to the fixed application title.
            if (m_strCurrentName.Length == 0)
            {
                MyPrintDocument.DocumentName = "コピペルナーV4";
            }
            else
            {
                MyPrintDocument.DocumentName = m_strCurrentName;
            }
            // The page settings come from the chosen printer's defaults, so any orientation change
            // made in the dialog comes with them.
            MyPrintDocument.PrinterSettings = myPrintDilaog.PrinterSettings;
            MyPrintDocument.DefaultPageSettings = myPrintDilaog.PrinterSettings.DefaultPageSettings;

            // In landscape the paper's height is the printable width. The chart image is a third
            // as high as the printable width: with a width of 827 and margins of 100 each side,
            // 627 × 209.
            int iWidth = 0;
            if (MyPrintDocument.DefaultPageSettings.Landscape == false)
            {
                // In portrait, the printable width is the paper width.
                iWidth = MyPrintDocument.DefaultPageSettings.PaperSize.Width;
            }
            else
            {
                iWidth = MyPrintDocument.DefaultPageSettings.PaperSize.Height;
            }
            // Margins use the same units as PaperSize, hundredths of an inch.
            int iRealWidth = iWidth - MyPrintDocument.DefaultPageSettings.Margins.Left - MyPrintDocument.DefaultPageSettings.Margins.Right;
            int iHeight = iRealWidth / 3;

            // The chart is drawn at that size for the printout.
            Image imgChart = barChartCtl1.GetImageData(iRealWidth, iHeight);

            // The printer is given the grid, the document, the job name, the control's font, the
            // flag true and the chart image.
            m_ReportPrinter = new ReportPrinter(ReportDataGridView, MyPrintDocument, MyPrintDocument.DocumentName, this.Font, true, imgChart);

            return true;
        }


        /// <summary>
        /// スパイダーチャートボタンクリックイベント.
        /// </summary>
        private void SpiderButton_Click(object sender, EventArgs e)
        {
            // The chart form reads the working database itself.
            SpiderChartForm spiderform = new SpiderChartForm(m_strTempDBFilePath);
            spiderform.ShowDialog();
            // Disposed right after the modal dialog closes.
            spiderform.Dispose();
        }

        /// <summary>
        /// ファイル削除ボタンクリックイベント.
        /// </summary>
        private void DelFileImageButton_Click(object sender, EventArgs e)
        {
            // Collects the IDs of the selected rows and starts exclusion after the user confirms.
            DataGridViewSelectedRowCollection dgvRows = ReportDataGridView.SelectedRows;
            if (dgvRows == null)
            {
                MessageBox.Show("ファイルが選択されていません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (dgvRows.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // 確認メッセージ
            string strMes = "";

            StringBuilder stbFileList = new StringBuilder();

            // Up to 10 selected files are listed by name in the confirmation, in reverse selection
            // order. With more than 10, only the count is shown.
            if (dgvRows.Count <= 10)
            {
                strMes = "以下のデータを除外します。よろしいですか？\r\n\r\n";

                // Listed from the last selected entry back to the first.
                for (int i = dgvRows.Count - 1; i >= 0; i--)
                {
                    stbFileList.Append("・[");
                    stbFileList.Append(dgvRows[i].Cells["FileNameColumn"].Value.ToString());
                    stbFileList.Append("]\r\n");
                }
                strMes += stbFileList.ToString();
            }
            else
            {
                // For more than 10 rows only the number is shown, for example "選択された12個のファイル".
                strMes = "選択された" + dgvRows.Count.ToString() + "個のファイルを除外します。\r\nよろしいですか？";
            }

            // Anything other than Yes leaves the data untouched.
            if (MessageBox.Show(strMes, "コピペルナーV4", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            ArrayList aDelReportDataID = new ArrayList();
            // IDs are taken in selection order. The confirmation list above shows them in reverse.
            for (int i = 0; i < dgvRows.Count; i++)
            {
                aDelReportDataID.Add(dgvRows[i].Cells["ReportIDColumn"].Value.ToString());
            }

            // The IDs come from the hidden ReportIDColumn, one for each selected row.
            StartDeleteReport((string[])(aDelReportDataID.ToArray(typeof(string))));
        }

        private void StartDeleteReport(string[] strReportDataIDs)
        {
            // The worker gets the working database, the IDs and the ReportData deletion type.
            DeleteReportDataWorker der = new DeleteReportDataWorker(m_strTempDBFilePath, strReportDataIDs, DeleteReportDataWorker.DelType.ReportData);
            // Progress and completion go to the handlers below. The completion handler goes on to
            // the rate recalculation.
            der.ProgressChangedEvent += new DeleteReportDataWorker.ProgressChangedEventHandler(deleteReportDataWorker_ProgressChangedEvent);
            der.RunWorkerCompletedEvent += new DeleteReportDataWorker.RunWorkerCompletedEventHandler(deleteReportDataWorker_RunWorkerCompletedEvent);

            // The dialog counts one step per excluded report and cannot be cancelled.
            m_ProgressForm = new ProgressForm("ファイル除外中...");
            // The bar counts one step per ID, for example 0 to 3 for three selected rows.
            m_ProgressForm.Minimum = 0;
            m_ProgressForm.Maximum = strReportDataIDs.Length;
            m_ProgressForm.Value = 0;
            m_ProgressForm.VisibleCancelButton = false;
            m_ProgressForm.Show(this);

            // The dialog is shown before the worker starts, the opposite order from the rate
            // recalculation.
            der.StartDeleteReportData();
        }

        /// <summary>
        /// 削除のプログレス.
        /// </summary>
        private void deleteReportDataWorker_ProgressChangedEvent(Object sender, ProgressChangedEventArgs e)
        {
            // プログレスの表示を作成
            if (m_ProgressForm != null)
            {
                try
                {
                    // A value outside the bar's range throws, and the empty catch drops it.
                    m_ProgressForm.Value = e.ProgressPercentage;
                }catch
                {
                }
            }
        }

        /// <summary>
        /// 削除の完了.
        /// </summary>
        private void deleteReportDataWorker_RunWorkerCompletedEvent(Object sender, RunWorkerCompletedEventArgs e)
        {
            // レポートのコピペ率を再計算 ===============================
            SDFAccess sda = null;
            try
            {
                // Marked as changed as soon as the deletion completes.
                m_bModifyFlag = true;

                // Opens its own connection on the working database for the record count. The
                // finally block closes it.
                sda = new SDFAccess(m_strTempDBFilePath);

                // レコード数を取得
                int iRecordCount = sda.GetRecordCount("select COUNT(ReportData_ID) from ReportData WHERE DataType = 0 AND DeleteFlag = 0");
                // When reports remain, their copy rates are recomputed, and the same progress
                // dialog is reused when it is still open. When none remain, the grid is only
                // reloaded.
                if (iRecordCount > 0)
                {
                    // コピペ率を再計算

                    if (m_ProgressForm != null)
                    {
                        // プログレスフォームを書き換え
                        m_ProgressForm.Title = "コピペ率再計算中...";
                        // The dialog from the exclusion step is reused and only relabelled and
                        // reset.
                        m_ProgressForm.Minimum = 0;
                        m_ProgressForm.Maximum = iRecordCount;
                        m_ProgressForm.VisibleCancelButton = false;
                        m_ProgressForm.Value = 0;
                    }
                    else
                    {
                        // プログレスフォーム
                        m_ProgressForm = new ProgressForm("コピペ率再計算中...");
                        // A new dialog, used when the exclusion dialog is gone.
                        m_ProgressForm.Minimum = 0;
                        m_ProgressForm.Maximum = iRecordCount;
                        m_ProgressForm.VisibleCancelButton = false;
                        m_ProgressForm.Value = 0;
                    }

                    // コピペ率を再計算 ===============================
                    RateCheck rc = new RateCheck(m_strTempDBFilePath);
                    // Uses the exclusion's own rate handlers, which reload the list without the
                    // completion message or the auto-save.
                    rc.ProgressChangedEvent += new RateCheck.ProgressChangedEventHandler(rc_DelProgressChangedEvent);
                    rc.RunWorkerCompletedEvent += new RateCheck.RunWorkerCompletedEventHandler(rc_DelRunWorkerCompletedEvent);

                    rc.StartRateCheck();

                    // The dialog is shown after the worker has started, as in DoneCopypeCheck.
                    m_ProgressForm.Show(this);
                    // ===============================
                }
                else
                {
                    // Nothing is left to recalculate, so the dialog is released before the reload.
                    if (m_ProgressForm != null)
                    {
                        // プログレスフォームを閉じる
                        m_ProgressForm.Close();
                        m_ProgressForm.Dispose();
                        m_ProgressForm = null;
                    }
                    // レポートを再表示

                    DataTable dtRep = m_AnalysieReport.GetReportDataReport();

                    // Columns stay limited to the designer's columns when the list is rebound.
                    ReportDataGridView.AutoGenerateColumns = false;
                    ReportDataGridView.DataSource = dtRep;

                    // グラフデータ作成
                    barChartCtl1.ReportDataTable = dtRep;

                    // The parent's buttons are unlocked here only when there is no data to show.
                    if (dtRep == null)
                    {
                        // 親フォームのボタンロック解除
                        NewCopypeForm myParent = (NewCopypeForm)this.Parent;
                        myParent.EnableForm(true);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (sda != null)
                {
                    sda.Close();
                }
            }

            // sender is the worker that raised this event.
            DeleteReportDataWorker der = (DeleteReportDataWorker)sender;

            // The worker raised this event and is not used again, so it is disposed here.
            der.Dispose();
            // Setting the local to null has no effect on other references to the worker.
            der = null;
        }

        /// <summary>
        /// コピペ率再計算のプログレス.
        /// </summary>
        private void rc_DelProgressChangedEvent(Object sender, ProgressChangedEventArgs e)
        {
            // プログレスの表示を作成
            if (m_ProgressForm != null)
            {
                try
                {
                    // Same display as rc_ProgressChangedEvent: the count over the record total.
                    m_ProgressForm.Title = "コピペ率再計算中... (" + e.ProgressPercentage.ToString() + "/" + m_ProgressForm.Maximum + ")";
                    // Out-of-range counts throw, and the empty catch drops them.
                    m_ProgressForm.Value = e.ProgressPercentage;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// コピペ率再除算の終了.
        /// </summary>
        private void rc_DelRunWorkerCompletedEvent(Object sender, RunWorkerCompletedEventArgs e)
        {
            // Closed before the grid is reloaded.
            if (m_ProgressForm != null)
            {
                // プログレスフォームを閉じる
                m_ProgressForm.Close();
                m_ProgressForm.Dispose();
                m_ProgressForm = null;
            }

            // レポートを再表示
            DataTable dt = m_AnalysieReport.GetReportDataReport();

            // The list is reloaded from the analysis object, not by the copy-rate query used after
            // a copy check.
            ReportDataGridView.AutoGenerateColumns = false;
            // The new table replaces the grid's data.
            ReportDataGridView.DataSource = dt;

            // グラフデータ作成
            barChartCtl1.ReportDataTable = dt;

            if (dt == null)
            {
                // 親フォームのボタンロック解除
                NewCopypeForm myParent = (NewCopypeForm)this.Parent;
                // As in the deletion handler, the lock is lifted here only when there is no table.
                myParent.EnableForm(true);
            }

            // Same as above for the rate recalculation worker.
            RateCheck rc = (RateCheck)sender;

            // The finished recalculation worker is released.
            rc.Dispose();
            rc = null;
        }

        /// <summary>
        /// グリッドの行選択変更.
        /// </summary>
        private void ReportDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Keeps the two buttons in step with the selection: none selected disables both, and
            // exactly one enables both.
            DataGridViewSelectedRowCollection dgvRows = ReportDataGridView.SelectedRows;
            if (dgvRows == null)
            {
                DelFileImageButton.Enabled = false;
                ChangeUserNameButton.Enabled = false;
                return;
            }
            if (dgvRows.Count == 0)
            {
                DelFileImageButton.Enabled = false;
                ChangeUserNameButton.Enabled = false;
                return;
            }
            // With several rows selected, exclusion stays enabled but name editing does not,
            // because names are edited one row at a time.
            if (dgvRows.Count > 1)
            {
                ChangeUserNameButton.Enabled = false;
                return;
            }
            // Exactly one row is selected, so both buttons are enabled.
            DelFileImageButton.Enabled = true;
            ChangeUserNameButton.Enabled = true;
        }

        /// <summary>
        /// 名前編集ボタンクリックイベント.
        /// </summary>
        private void ChangeUserNameButton_Click(object sender, EventArgs e)
        {
            // ユーザーデータ
            ShowUserDataForm();
        }

        private void ShowUserDataForm()
        {
            // Name editing works on exactly one selected row. Any other count shows an error
            // message.
            DataGridViewSelectedRowCollection dgvRows = ReportDataGridView.SelectedRows;

            bool bModifyFlag = false;
            if ((dgvRows != null) && (dgvRows.Count == 1))
            {
                // ユーザーデータ
                DataRowView drv = (DataRowView)dgvRows[0].DataBoundItem;
                DataRow dr = drv.Row;

                // The dialog gets the bound DataRow itself, so edits made in it change the grid's
                // table directly.
                EditUserNameForm eunForm = new EditUserNameForm();
                eunForm.ReportDataRow = dr;

                // Only OK saves. A cancelled dialog writes nothing back to the database.
                if (eunForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The whole bound table is passed. Only its changed rows carry something to
                    // write.
                    UpdateReportData((DataTable)ReportDataGridView.DataSource);
                }
                // Released after the modal dialog closes, whatever the result.
                eunForm.Dispose();

                // Set even when the dialog is cancelled. The flag only stops the "nothing
                // selected" message.
                bModifyFlag = true;
            }

            if (bModifyFlag == false)
            {
                // Shown when the selection is not exactly one row.
                MessageBox.Show("データ項目が選択されていません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// グリッドの編集.
        /// </summary>
        private bool UpdateReportData(DataTable dtReportData)
        {
            // Returns false for a null table or a failed write. Otherwise it returns
            // InsertUpdateTable's result.
            bool bRet = false;
            if (dtReportData == null)
            {
                return bRet;
            }

            SDFAccess sda = null;
            try
            {
                // A new connection on the working database for this one save.
                sda = new SDFAccess(m_strTempDBFilePath);

                // This select gives the ReportData columns the update covers. The rows written
                // come from dtReportData.
                bRet = sda.InsertUpdateTable(dtReportData, "select ReportData_ID, FileName, FilePath, UserName, CopypeRate, Status from ReportData Where ReportData_ID = -1");
                // Accepting the changes after the save clears the row states, so the same edits
                // are not written again on a later save.
                dtReportData.AcceptChanges();
            }
            catch(Exception ex)
            {
                // Failures are logged. The table keeps its pending changes, because AcceptChanges
                // is skipped on a throw.
                OutputLog.WriteLogData(ex);
                bRet = false;
            }
            finally
            {
                if (sda != null)
                {
                    // Closed whether the save worked or threw.
                    sda.Close();
                }
            }

            // The caller in ShowUserDataForm does not look at this result.
            return bRet;
        }

        private void ReportDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on a name cell opens the same name editor as the button.
            DataGridView dgv = (DataGridView)sender;

            // Header double-clicks, with a RowIndex of -1, are ignored.
            if (e.RowIndex != -1)
            {
                if (dgv.Columns[e.ColumnIndex].Name == "UserNameColumn")
                {
                    // Goes through the same single-row check as the button.
                    ShowUserDataForm();
                }
            }
        }

        /// <summary>
        /// Components
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The status timers are stopped and released whatever the value of disposing, so no
            // tick runs against a disposed grid.
            if (m_AStatusTimer != null)
            {
                m_AStatusTimer.Stop();
                m_AStatusTimer.Dispose();
                m_AStatusTimer = null;
            }
            if (m_CStatusTimer != null)
            {
                m_CStatusTimer.Stop();
                m_CStatusTimer.Dispose();
                m_CStatusTimer = null;
            }

            // The base class disposes the child controls, including the grid, the chart and the
            // buttons.
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ReportDataGridView = new System.Windows.Forms.DataGridView();
            this.IconColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.ReportIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileNameColumn = new System.Windows.Forms.DataGridViewLinkColumn();
            this.UserNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RateColumn = new System.Windows.Forms.DataGridViewLinkColumn();
            this.StatusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.barChartCtl1 = new LorsaZo.BarChartCtl();
            this.MyPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.panel1 = new LorsaZo.PanelEx();
            this.ChangeUserNameButton = new LorsaZo.MetroImageButton();
            this.DelFileImageButton = new LorsaZo.MetroImageButton();
            this.CSVButton = new LorsaZo.MetroImageButton();
            this.SpiderButton = new LorsaZo.MetroImageButton();
            this.PrintButton = new LorsaZo.MetroImageButton();

            ((System.ComponentModel.ISupportInitialize)(this.ReportDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ReportDataGridView
            // 
            this.ReportDataGridView.AllowUserToAddRows = false;
            this.ReportDataGridView.AllowUserToDeleteRows = false;
            this.ReportDataGridView.AllowUserToOrderColumns = true;
            this.ReportDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(222)))), ((int)(((byte)(229)))));
            this.ReportDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.ReportDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.ReportDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ReportDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.ReportDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ReportDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ReportDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ReportDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IconColumn,
            this.ReportIDColumn,
            this.FileNameColumn,
            this.UserNameColumn,
            this.RateColumn,
            this.StatusColumn});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ReportDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.ReportDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReportDataGridView.GridColor = System.Drawing.Color.LightGray;
            this.ReportDataGridView.Location = new System.Drawing.Point(0, 0);
            this.ReportDataGridView.Name = "ReportDataGridView";
            this.ReportDataGridView.ReadOnly = true;
            this.ReportDataGridView.RowHeadersVisible = false;
            this.ReportDataGridView.RowTemplate.Height = 21;
            this.ReportDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ReportDataGridView.Size = new System.Drawing.Size(647, 167);
            this.ReportDataGridView.TabIndex = 0;
            this.ReportDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ReportDataGridView_CellContentClick);
            this.ReportDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ReportDataGridView_CellDoubleClick);
            this.ReportDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.ReportDataGridView_CellFormatting);
            this.ReportDataGridView.SelectionChanged += new System.EventHandler(this.ReportDataGridView_SelectionChanged);
            // 
            // IconColumn
            // 
            this.IconColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.IconColumn.FillWeight = 21.19289F;
            this.IconColumn.HeaderText = "";
            this.IconColumn.MinimumWidth = 20;
            this.IconColumn.Name = "IconColumn";
            this.IconColumn.ReadOnly = true;
            this.IconColumn.Visible = false;
            // 
            // ReportIDColumn
            // 
            this.ReportIDColumn.DataPropertyName = "ReportData_ID";
            this.ReportIDColumn.HeaderText = "ReportID";
            this.ReportIDColumn.Name = "ReportIDColumn";
            this.ReportIDColumn.ReadOnly = true;
            this.ReportIDColumn.Visible = false;
            // 
            // FileNameColumn
            // 
            this.FileNameColumn.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(116)))), ((int)(((byte)(154)))));
            this.FileNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FileNameColumn.DataPropertyName = "FileName";
            this.FileNameColumn.FillWeight = 132.7089F;
            this.FileNameColumn.HeaderText = "ファイル名";
            this.FileNameColumn.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.FileNameColumn.Name = "FileNameColumn";
            this.FileNameColumn.ReadOnly = true;
            this.FileNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.FileNameColumn.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(116)))), ((int)(((byte)(154)))));
            // 
            // UserNameColumn
            // 
            this.UserNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.UserNameColumn.DataPropertyName = "UserName";
            this.UserNameColumn.FillWeight = 40F;
            this.UserNameColumn.HeaderText = "名前";
            this.UserNameColumn.MinimumWidth = 30;
            this.UserNameColumn.Name = "UserNameColumn";
            this.UserNameColumn.ReadOnly = true;
            // 
            // RateColumn
            // 
            this.RateColumn.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(116)))), ((int)(((byte)(154)))));
            this.RateColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.RateColumn.DataPropertyName = "CopypeRate";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.RateColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.RateColumn.FillWeight = 30F;
            this.RateColumn.HeaderText = "コピペ率";
            this.RateColumn.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.RateColumn.MinimumWidth = 30;
            this.RateColumn.Name = "RateColumn";
            this.RateColumn.ReadOnly = true;
            this.RateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.RateColumn.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(116)))), ((int)(((byte)(154)))));
            // 
            // StatusColumn
            // 
            this.StatusColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.StatusColumn.DataPropertyName = "Status";
            this.StatusColumn.FillWeight = 30F;
            this.StatusColumn.HeaderText = "";
            this.StatusColumn.Name = "StatusColumn";
            this.StatusColumn.ReadOnly = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.barChartCtl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ReportDataGridView);
            this.splitContainer1.Size = new System.Drawing.Size(647, 333);
            this.splitContainer1.SplitterDistance = 162;
            this.splitContainer1.TabIndex = 2;
            // 
            // barChartCtl1
            // 
            this.barChartCtl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.barChartCtl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.barChartCtl1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.barChartCtl1.Location = new System.Drawing.Point(0, 0);
            this.barChartCtl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barChartCtl1.Name = "barChartCtl1";
            this.barChartCtl1.ReportDataTable = null;
            this.barChartCtl1.Size = new System.Drawing.Size(647, 162);
            this.barChartCtl1.TabIndex = 1;
            // 
            // MyPrintDocument
            // 
            this.MyPrintDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.MyPrintDocument_BeginPrint);
            this.MyPrintDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.MyPrintDocument_EndPrint);
            this.MyPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.MyPrintDocument_PrintPage);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BottomRightColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.ChangeUserNameButton);
            this.panel1.Controls.Add(this.DelFileImageButton);
            this.panel1.Controls.Add(this.CSVButton);
            this.panel1.Controls.Add(this.SpiderButton);
            this.panel1.Controls.Add(this.PrintButton);
            this.panel1.GraSize = 100;
            this.panel1.HorizontalorVertical = LorsaZo.PanelEx.HorV.Vertical;
            this.panel1.Location = new System.Drawing.Point(0, 332);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(647, 39);
            this.panel1.TabIndex = 7;
            this.panel1.TopLeftColor = System.Drawing.Color.WhiteSmoke;
            // 
            // ChangeUserNameButton
            // 
            this.ChangeUserNameButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.ChangeUserNameButton.BackColor = System.Drawing.Color.Transparent;
            this.ChangeUserNameButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ChangeUserNameButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ChangeUserNameButton.Enabled = false;
            this.ChangeUserNameButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ChangeUserNameButton.ForeColor = System.Drawing.Color.White;
            this.ChangeUserNameButton.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_ChangeName_4;
            this.ChangeUserNameButton.LeftIconImage = global::LorsaZo.Properties.Resources.ico_ChangeName_1;
            this.ChangeUserNameButton.Location = new System.Drawing.Point(174, 5);
            this.ChangeUserNameButton.Name = "ChangeUserNameButton";
            this.ChangeUserNameButton.Size = new System.Drawing.Size(104, 33);
            this.ChangeUserNameButton.TabIndex = 8;
            this.ChangeUserNameButton.Text = "名前編集...";
            this.ChangeUserNameButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ChangeUserNameButton.TransparentColor = System.Drawing.Color.Transparent;
            this.ChangeUserNameButton.Click += new System.EventHandler(this.ChangeUserNameButton_Click);
            // 
            // DelFileImageButton
            // 
            this.DelFileImageButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.DelFileImageButton.BackColor = System.Drawing.Color.Transparent;
            this.DelFileImageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DelFileImageButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.DelFileImageButton.Enabled = false;
            this.DelFileImageButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.DelFileImageButton.ForeColor = System.Drawing.Color.White;
            this.DelFileImageButton.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_ClearFile_4;
            this.DelFileImageButton.LeftIconImage = global::LorsaZo.Properties.Resources.ico_ClearFile_1;
            this.DelFileImageButton.Location = new System.Drawing.Point(2, 5);
            this.DelFileImageButton.Name = "DelFileImageButton";
            this.DelFileImageButton.Size = new System.Drawing.Size(166, 33);
            this.DelFileImageButton.TabIndex = 7;
            this.DelFileImageButton.Text = "選択ファイルを除外...";
            this.DelFileImageButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DelFileImageButton.TransparentColor = System.Drawing.Color.Transparent;
            this.DelFileImageButton.Click += new System.EventHandler(this.DelFileImageButton_Click);
            // 
            // CSVButton
            // 
            this.CSVButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.CSVButton.BackColor = System.Drawing.Color.Transparent;
            this.CSVButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CSVButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.CSVButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CSVButton.ForeColor = System.Drawing.Color.White;
            this.CSVButton.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_CSV_4;
            this.CSVButton.LeftIconImage = global::LorsaZo.Properties.Resources.ico_CSV_1;
            this.CSVButton.Location = new System.Drawing.Point(350, 5);
            this.CSVButton.Name = "CSVButton";
            this.CSVButton.Size = new System.Drawing.Size(104, 33);
            this.CSVButton.TabIndex = 6;
            this.CSVButton.Text = "CSV出力...";
            this.CSVButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CSVButton.TransparentColor = System.Drawing.Color.Transparent;
            this.CSVButton.Click += new System.EventHandler(this.CSVButton_Click);
            // 
            // SpiderButton
            // 
            this.SpiderButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.SpiderButton.BackColor = System.Drawing.Color.Transparent;
            this.SpiderButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SpiderButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.SpiderButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SpiderButton.ForeColor = System.Drawing.Color.White;
            this.SpiderButton.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_Chart_4;
            this.SpiderButton.LeftIconImage = global::LorsaZo.Properties.Resources.ico_Chart_1;
            this.SpiderButton.Location = new System.Drawing.Point(551, 5);
            this.SpiderButton.Name = "SpiderButton";
            this.SpiderButton.Size = new System.Drawing.Size(93, 33);
            this.SpiderButton.TabIndex = 4;
            this.SpiderButton.Text = "相関図...";
            this.SpiderButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SpiderButton.TransparentColor = System.Drawing.Color.Transparent;
            this.SpiderButton.Click += new System.EventHandler(this.SpiderButton_Click);
            // 
            // PrintButton
            // 
            this.PrintButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.PrintButton.BackColor = System.Drawing.Color.Transparent;
            this.PrintButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PrintButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PrintButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PrintButton.ForeColor = System.Drawing.Color.White;
            this.PrintButton.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_Print_4;
            this.PrintButton.LeftIconImage = global::LorsaZo.Properties.Resources.ico_Print_1;
            this.PrintButton.Location = new System.Drawing.Point(459, 5);
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new System.Drawing.Size(86, 33);
            this.PrintButton.TabIndex = 3;
            this.PrintButton.Text = "印刷...";
            this.PrintButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PrintButton.TransparentColor = System.Drawing.Color.Transparent;
            this.PrintButton.Click += new System.EventHandler(this.ReportButton_Click);
            // 
            // ReportListCtl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitContainer1);
            this.Name = "ReportListCtl";
            this.Size = new System.Drawing.Size(647, 371);
            this.Load += new System.EventHandler(this.ReportListCtl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ReportDataGridView)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Hidden image column that nothing binds to.
        /// </summary>
        private DataGridViewImageColumn IconColumn;
        /// <summary>
        /// Hidden, bound to ReportData_ID. Clicks, exclusion and the detail window read the ID from
        /// it.
        /// </summary>
        private DataGridViewTextBoxColumn ReportIDColumn;
        /// <summary>
        /// Link column for the file name. Clicking it opens the detail window, and the exclusion
        /// confirmation reads names from it.
        /// </summary>
        private DataGridViewLinkColumn FileNameColumn;
        /// <summary>
        /// Bound to UserName. Double-clicking it opens the name editor.
        /// </summary>
        private DataGridViewTextBoxColumn UserNameColumn;
        /// <summary>
        /// Bound to CopypeRate. CellFormatting rewrites its display, and clicking it opens the
        /// detail window.
        /// </summary>
        private DataGridViewLinkColumn RateColumn;
        /// <summary>
        /// Bound to Status. CellFormatting shows its codes as words, and the status timers read the
        /// raw codes.
        /// </summary>
        private DataGridViewTextBoxColumn StatusColumn;
        /// <summary>
        /// Bottom strip that holds the five action buttons.
        /// </summary>
        private PanelEx panel1;
        /// <summary>
        /// Starts disabled. SelectionChanged enables it once a row is selected.
        /// </summary>
        private MetroImageButton DelFileImageButton;
        /// <summary>
        /// Starts disabled. Enabled only while exactly one row is selected.
        /// </summary>
        private MetroImageButton ChangeUserNameButton;

    }
}
