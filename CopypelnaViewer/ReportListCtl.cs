/*
 * Lists the analysis-result reports held in one report database file and offers actions on them.
 * SetReportFilePath must run first: it records the file path, loads the subject settings and reads
 * the ReportData rows that have DataType 0 and DeleteFlag 0. The single resulting DataTable is
 * bound to both the grid and the bar chart, and the parent MainForm's title is set from the file
 * name. Every later action reuses the stored path and name. These actions are detail windows
 * opened from link clicks, the print form, CSV export, the spider chart and user-name editing.
 * Name edits are written back to the file through UpdateReportData.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using CopypelnaViewer;
using LorsaZo;

namespace LorsaZo
{
    /// <summary>
    /// <para>解析結果レポートの一覧コントロール</para>
    /// </summary>
    public partial class ReportListCtl : UserControl
    {
        /// <summary>
        /// <para>一時保存用データベースファイル名</para>
        /// </summary>
        private string m_strDefDBFileName = "Base_LorsaZo.cylr.sdf";

        /// <summary>
        /// <para>ID2番号のデータベースファイルパス</para>
        /// </summary>
        private string m_strTempDBFilePath = "";

        /// <summary>
        /// <para>解析結果レポートのファイル名</para>
        /// </summary>
        private string m_strCurrentName = "";

        /// <summary>
        /// <para>コピーフレーズを表示するフォームリスト</para>
        /// </summary>
        private ArrayList m_alCopypeDetail = new ArrayList();

        /// <summary>
        /// <para>レポートをプリンタに印刷するクラス</para>
        /// </summary>
        private ReportPrinter m_ReportPrinter = null;

        /// <summary>
        /// <para>印刷用マージン</para>
        /// </summary>
        private Margins marginsHard = new Margins();

        /// <summary>
        /// <para>印刷用マージン</para>
        /// </summary>
        private Margins marginsPrintDocument = new Margins();

        /// <summary>
        /// <para>Aステータスのタイマー</para>
        /// </summary>
        private System.Windows.Forms.Timer m_AStatusTimer = null;

        /// <summary>
        /// <para>Cステータスのタイマー</para>
        /// </summary>
        private System.Windows.Forms.Timer m_CStatusTimer = null;

        /// <summary>
        /// <para>科目設定</para>
        /// </summary>
        private SubjectSetting m_SubjectSetting = null;

        /// <summary>
        /// <para>プログレス表示</para>
        /// </summary>
        private ProgressForm m_ProgressForm = null;

        /// <summary>
        /// <para>解析結果レポートファイルのパス</para>
        /// </summary>
        private string[] m_strReportFilePaths = null;

        /// <summary>
        /// <para>レポートを変更したかのフラグ</para>
        /// </summary>
        private bool m_bModifyFlag = false;

        /// <summary>
        /// <para>コンストラクタ</para>
        /// </summary>
        public ReportListCtl()
        {
            // InitializeComponent must run first, because the grid cell styles read below are
            // created there.
            InitializeComponent();

            // The designer gives 9-point fonts. Re-creating them in pixel units fixes the text
            // size at what it would be at 96 DPI, whatever DPI the screen uses.
            Font fnt_HeaderCell = GetDpiFont(ReportDataGridView.ColumnHeadersDefaultCellStyle.Font);
            ReportDataGridView.ColumnHeadersDefaultCellStyle.Font = fnt_HeaderCell;
            Font fnt_Cell = GetDpiFont(ReportDataGridView.DefaultCellStyle.Font);
            ReportDataGridView.DefaultCellStyle.Font = fnt_Cell;

            // With automatic columns off, binding a DataTable shows only the designer columns
            // whose DataPropertyName matches. The query's FilePath column therefore gets no grid
            // column.
            this.ReportDataGridView.AutoGenerateColumns = false;

        }

        /// <summary>
        /// <para>解析結果レポートのデータベースファイルパスの取得</para>
        /// </summary>
        public string TempFilePath
        {
            get
            {
                // Empty until SetReportFilePath accepts a path. After that it holds that path,
                // even if the later load failed.
                return (m_strTempDBFilePath);
            }
        }

        /// <summary>
        /// <para>解析結果レポートのファイルパスの取得/設定</para>
        /// </summary>
        public string[] ReportFilePaths
        {
            get
            {
                // Plain storage. The value is neither checked nor copied.
                return (m_strReportFilePaths);
            }
            set
            {
                m_strReportFilePaths = value;
            }
        }

        /// <summary>
        /// <para>レポートファイルを修正したか認識するフラグの取得</para>
        /// </summary>
        public bool IsModify
        {
            get
            {
                // Reports m_bModifyFlag, which starts as false.
                return (m_bModifyFlag);
            }
        }

        /// <summary>
        /// <para>DPIに対応するフォントの取得</para>
        /// </summary>
        /// <param name="oldFont">変更前のフォント</param>
        /// <returns>DPIに対応するフォント</returns>
        private Font GetDpiFont(Font oldFont)
        {
            //通常96dpi
            //“ビジュアルスタジオの機能でフォーム自動DPI調整”が機能しない為、DPI対応のフォントサイズを計算する。
            if (oldFont == null)
            {
                // A null font falls back to the control's own font, so the caller always gets a
                // result.
                oldFont = this.Font;
            }

            //Pointサイズが縮小される場合があるので、Pixcelで設定
            float dpiFontSize = oldFont.SizeInPoints * 96f / 72f;
            // Worked example: 9 points × 96 / 72 = 12 pixels.
            Font dpiFont = new Font(oldFont.FontFamily, dpiFontSize, oldFont.Style, GraphicsUnit.Pixel);
            return dpiFont;
        }

        /// <summary>
        /// <para>レポートファイルの設定(ID2)</para>
        /// </summary>
        /// <param name="strFilePath">レポートファイルのパス</param>
        /// <returns>設定したか</returns>
        public bool SetReportFilePath(string strFilePath)
        {
            // bResult stays false on every early return and on any exception. Only a load that
            // reaches the end sets it to true.
            bool bResult = false;

            try
            {
                // A null or empty path returns false and leaves the current path, grid and title
                // unchanged.
                if (string.IsNullOrEmpty(strFilePath))
                {
                    return (bResult);
                }

                // A path to a file that does not exist also returns false before any state is
                // touched.
                if (!File.Exists(strFilePath))
                {
                    return (bResult);
                }

                SDFAccess sdfAccess = null;
                try
                {
                    // The path is stored before the file is opened. If the open or the query
                    // throws, the field already names the new file while the grid still shows the
                    // old data.
                    m_strTempDBFilePath = strFilePath;

                    sdfAccess = new SDFAccess(m_strTempDBFilePath);

                    //科目設定を読み込む
                    m_SubjectSetting = new SubjectSetting(m_strTempDBFilePath);
                    // The loaded settings are kept and later passed to the print form.
                    m_SubjectSetting.LoadSetting();

                    //解析結果レポート一覧を取得
                    DataTable dt = sdfAccess.GetTableDataTable("select ReportData_ID, FileName, FilePath, UserName, CopypeRate, Status from ReportData WHERE DataType = 0 AND DeleteFlag = 0 ORDER BY CopypeRate DESC, ReportData_ID");

                    // The cast requires the control to sit directly on a MainForm. Any other
                    // parent throws InvalidCastException, and a null parent makes the next line
                    // throw. Both are caught below, leaving bResult false.
                    MainForm mainForm = (MainForm)this.Parent;

                    //解析結果帳票レポートコントロールのタイトルを更新
                    m_strCurrentName = System.IO.Path.GetFileNameWithoutExtension(m_strTempDBFilePath);
                    // Only the last extension is removed: "Class1.cylr.sdf" becomes the title
                    // "Class1.cylr".
                    mainForm.MainTitle = m_strCurrentName;

                    // The DataTable is already filled, so the connection can be closed before
                    // binding.
                    sdfAccess.Close();

                    //レポートデータを更新
                    this.ReportDataGridView.DataSource = dt;
                    // The grid and the chart share this one DataTable instance, so a row change in
                    // one is seen by the other.
                    this.barChartCtl1.ReportDataTable = dt;
                    //DataGridView内のデータを最初の行を選択する
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            // Rows arrive sorted by CopypeRate descending, then by ID, so row 0 is
                            // the highest rate. Selecting it raises SelectionChanged, which
                            // enables the name button.
                            this.ReportDataGridView.Rows[0].Selected = true;
                            this.ReportDataGridView.FirstDisplayedScrollingRowIndex = 0;
                        }
                    }
                    bResult = true;
                }
                catch (Exception err)
                {
                    //エラーが発生しても、処理を継続し、帳票を表示しない。
                    OutputLog.WriteLogData(err);
                }
                finally
                {
                    if(sdfAccess != null)
                    {
                        sdfAccess.Close();
                    }
                }
            }
            catch (Exception err)
            {
                // Catches failures outside the inner block, such as those from File.Exists, so the
                // method never throws.
                OutputLog.WriteLogData(err);
            }

            return (bResult);
        }

        /// <summary>
        /// <para>一時保存用データベースファイルの作成</para>
        /// </summary>
        /// <returns>作成したか</returns>
        private bool CreateTempDBFile()
        {
            // Acts only when no path has been set yet. It copies the template database from the
            // startup folder into the temp folder under a time-stamped name and makes that copy
            // the current path.
            bool bResult = false;

            try
            {
                if (m_strTempDBFilePath.Length == 0)
                {
                    // File.Exists of an empty string returns false, so this block runs whenever
                    // the path is empty.
                    if (!File.Exists(m_strTempDBFilePath))
                    {
                        //雛形データベースファイルをコピーしておく
                        string strBaseDB = System.Windows.Forms.Application.StartupPath + "\\" + m_strDefDBFileName;

                        string strTempDir = AppEnvironment.GetCopypelnaTempPath();
                        if (!Directory.Exists(strTempDir))
                        {
                            Directory.CreateDirectory(strTempDir);
                        }

                        // The name is appended without a separator, so the folder string from
                        // GetCopypelnaTempPath must end with one. Two calls in the same second
                        // give the same name, and File.Copy then throws, which returns false.
                        string strNowDB = strTempDir + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".cylr.sdf";
                        File.Copy(strBaseDB, strNowDB);

                        // The copy keeps the template's attributes. Clearing ReadOnly lets later
                        // writes to the copied database succeed.
                        FileAttributes attribute = File.GetAttributes(strNowDB);
                        //読み取り属性解除を行い、指定された場所に保存する
                        attribute &= ~FileAttributes.ReadOnly; //読み取り属性の解除
                        File.SetAttributes(strNowDB, attribute);

                        m_strTempDBFilePath = strNowDB;

                        bResult = true;
                    }
                }
            }
            catch (Exception err)
            {
                OutputLog.WriteLogData(err);
                bResult = false;
            }

            return (bResult);
        }

        /// <summary>
        /// <para>解析レポートの共有を閉じる</para>
        /// </summary>
        public void CloseCtl()
        {
            // Does nothing when no progress form is held. Otherwise it only asks that form to
            // start cancelling.
            if (m_ProgressForm != null)
            {
                m_ProgressForm.StartCancel();
            }
        }

        /// <summary>
        /// <para>コントロールの表示状態変化イベントハンドラ</para>
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // In the designer the base call is skipped, so no VisibleChanged event is raised
            // there.
            if (this.DesignMode)
            {
                return;
            }

            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// <para>コピーフレーズを表示するフォームの存在をチェック</para>
        /// </summary>
        /// <returns>コピーフレーズを表示するフォームが存在するか</returns>
        public bool CheckCopypeDetailShow()
        {
            bool bResult = false;

            // The list keeps every window ever opened, including closed ones, so the loop below
            // must skip null and disposed entries.
            if (m_alCopypeDetail.Count == 0)
            {
                return (bResult);
            }

            foreach (CopypeDetail copypeDetail in m_alCopypeDetail)
            {
                if (copypeDetail == null)
                {
                    continue;
                }

                if (copypeDetail.IsDisposed)
                {
                    continue;
                }

                // Returns true at the first live window, without checking the rest.
                bResult = true;
                break;
            }

            return (bResult);
        }

        /// <summary>
        /// <para>コピーフレーズを表示するフォームをすべて閉じる</para>
        /// </summary>
        public void AllCloseCopypeDetail()
        {
            if (m_alCopypeDetail.Count == 0)
            {
                return;
            }

            // Closed windows stay in the list, so each call walks every entry and skips those
            // already disposed.
            foreach (CopypeDetail copypeDetail in m_alCopypeDetail)
            {
                if (copypeDetail == null)
                {
                    continue;
                }

                if (copypeDetail.IsDisposed)
                {
                    continue;
                }

                // Closing a form shown with Show disposes it, so later checks of the list skip it.
                copypeDetail.Close();
            }
        }

        /// <summary>
        /// <para>ファイル名のリンククリックイベントハンドラ</para>
        /// </summary>
        /// <param name="sender">解析結果レポートの一覧テーブル</param>
        /// <param name="e">イベントデータ</param>
        private void ReportDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView sendDataGrid = (DataGridView)sender;
            // A click on the header row gives RowIndex -1 and is ignored.
            if (e.RowIndex != -1)
            {
                // A click on either link column, the file name or the copy rate, opens the same
                // detail window.
                if ((sendDataGrid.Columns[e.ColumnIndex].Name == "FileNameColumn")
                    || (sendDataGrid.Columns[e.ColumnIndex].Name == "RateColumn"))
                {
                    //選択のBindingManagerBaseを取得
                    BindingManagerBase bmb = sendDataGrid.BindingContext[sendDataGrid.DataSource, sendDataGrid.DataMember];

                    //アイテムの数が0の時(選択できるアイテムが存在しない時)は、処理しない
                    if (bmb.Count > 0)
                    {
                        //選択中のデータを取得
                        DataRowView drv = (DataRowView)bmb.Current;
                        DataRow checked_data_row = drv.Row;

                        //解析結果レポートのIDを取得（ID2）
                        string strReportIDCol = sendDataGrid.CurrentRow.Cells["ReportIDColumn"].Value.ToString();

                        // The ID comes from the hidden ReportIDColumn of the current row. Each
                        // click opens a new window, even for a row already open. Every window is
                        // kept in the list so it can be found and closed later.
                        CopypeDetail copypeDetail = new CopypeDetail(m_strTempDBFilePath, strReportIDCol, m_strCurrentName);
                        copypeDetail.Show();

                        m_alCopypeDetail.Add(copypeDetail);
                    }
                }
            }
        }

        /// <summary>
        /// <para>解析結果一覧表をフォーマット化するイベントハンドラ</para>
        /// </summary>
        /// <param name="sender">解析結果レポートの一覧テーブル</param>
        /// <param name="e">イベントデータ</param>
        private void ReportDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Converts the stored rate to text with one decimal and a percent sign. Worked
            // examples: "12.345" becomes 12.3%, and "50" becomes 50.0%.
            if (this.ReportDataGridView.Columns[e.ColumnIndex].Name.Equals("RateColumn"))
            {
                DataGridViewRow row = this.ReportDataGridView.Rows[e.RowIndex];
                String strRate = e.Value.ToString();
                // -1 is shown as an empty cell rather than a percentage.
                if (strRate == "-1")
                {
                    e.Value = "";
                }
                else
                {
                    float fRate = 0.0f;
                    // Text that cannot be parsed is shown as 0.0%.
                    if (!float.TryParse(strRate, out fRate))
                    {
                        fRate = 0.0f;
                    }

                    //少数第1位まで表示
                    fRate = (float)Math.Round(fRate * 10.0) / 10.0f;
                    // Math.Round rounds halves to even: 0.25 × 10 = 2.5 rounds to 2, so the cell
                    // shows 0.2%.
                    strRate = fRate.ToString();
                    //整数の時は、小数第1位の0を付ける
                    if(fRate%1 == 0)
                    {
                        // A whole number such as 50 prints as "50", so ".0" is appended to keep
                        // one decimal place.
                        strRate += ".0";
                    }

                    e.Value = strRate + "%";
                }
            }

            // Status codes 0 to 4 are replaced with labels. Any other value is shown unchanged.
            if (this.ReportDataGridView.Columns[e.ColumnIndex].Name.Equals("StatusColumn"))
            {
                DataGridViewRow row = this.ReportDataGridView.Rows[e.RowIndex];
                String strStatus = e.Value.ToString();
                if (strStatus == "0")
                {
                    // Only this cell's text colour changes, and only while it is being formatted.
                    e.CellStyle.ForeColor = Color.Red;
                    e.Value = "未処理";
                }
                else if (strStatus == "1")
                {
                    // Statuses 1 and 3 colour the whole row through the row's own style. That
                    // style stays set after the row is formatted.
                    row.DefaultCellStyle.BackColor = Color.FromArgb(255, 214, 95);
                    e.Value = "解析中";
                }
                else if (strStatus == "2")
                {
                    e.CellStyle.ForeColor = Color.Orange;
                    e.Value = "判定待ち";
                }
                else if (strStatus == "3")
                {
                    row.DefaultCellStyle.BackColor = Color.FromArgb(255, 214, 95);
                    e.Value = "判定中";
                }
                else if (strStatus == "4")
                {
                    e.Value = "判定済み";
                }
            }
        }

        /// <summary>
        /// <para>印刷ボタンクリックイベントハンドラ</para>
        /// </summary>
        /// <param name="sender">印刷ボタン</param>
        /// <param name="e">イベントデータ</param>
        private void ReportButton_Click(object sender, System.EventArgs e)
        {
            //印刷プレビューフォーム起動
            CopypePrintForm copypePrintForm = new CopypePrintForm(m_strTempDBFilePath, m_strCurrentName, m_SubjectSetting, this.ReportDataGridView, barChartCtl1);
            // The grid and chart objects themselves are passed, so the print form works from what
            // is on screen.
            copypePrintForm.ShowDialog();
        }

        /// <summary>
        /// <para>プレビューボタンクリックイベントハンドラ</para>
        /// </summary>
        /// <param name="sender">プレビューボタン</param>
        /// <param name="e">イベントデータ</param>
        private void PreViewButton_Click(object sender, System.EventArgs e)
        {
            // If the user cancels the printer dialog, no preview is shown.
            if (SetupPrint() == true)
            {
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                dialog.ClientSize = new Size(700, 550);
                dialog.ShowIcon = false;
                dialog.Document = MyPrintDocument;
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// <para>CSV出力ボタンクリックイベントハンドラ</para>
        /// </summary>
        /// <param name="sender">CSV出力ボタン</param>
        /// <param name="e">イベントデータ</param>
        private void CSVButton_Click(object sender, System.EventArgs e)
        {
            SDFAccess sdfAccess = null;
            try
            {
                // Reads the file again rather than using the grid's table, so export reflects what
                // is stored. The query adds creation and update dates and Japanese column
                // headings, and sorts by rate only.
                sdfAccess = new SDFAccess(m_strTempDBFilePath);

                //解析結果レポート一覧を取得
                DataTable dt = sdfAccess.GetTableDataTable("select ReportData_ID, FileName as ファイル名, FilePath as パス, UserName as 名前, CopypeRate as コピペ率, Status as ステータス, CreateDate as 作成日, ModifyDate as 更新日 from ReportData WHERE DataType = 0 AND DeleteFlag = 0 Order By CopypeRate DESC");

                sdfAccess.Close();
                // Clearing the reference stops the finally block from closing the connection a
                // second time.
                sdfAccess = null;

                //CSVエクスポートフォームを起動
                ReportCSV reportCSV = new ReportCSV(dt);
                reportCSV.Title = this.m_strCurrentName;
                reportCSV.ShowDialog();
                reportCSV.Dispose();
            }
            catch
            {
            }
            finally
            {
                if (sdfAccess != null)
                {
                    sdfAccess.Close();
                }
            }
        }

        /// <summary>
        /// <para>印刷開始前イベントハンドラ</para>
        /// </summary>
        /// <param name="sender">印刷対象</param>
        /// <param name="e">イベントデータ</param>
        private void MyPrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
        }

        /// <summary>
        /// <para>印刷終了後イベントハンドラ</para>
        /// </summary>
        /// <param name="sender">印刷対象</param>
        /// <param name="e">イベントデータ</param>
        private void MyPrintDocument_EndPrint(object sender, PrintEventArgs e)
        {
        }

        /// <summary>
        /// <para>ページ印刷開始前イベントハンドラ</para>
        /// </summary>
        /// <param name="sender">印刷対象</param>
        /// <param name="e">イベントデータ</param>
        private void MyPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
        }

        /// <summary>
        /// <para>印刷の初期設定</para>
        /// </summary>
        /// <returns>設定したか</returns>
        private bool SetupPrint()
        {
            //プリンタ
            PrintDialog setupdlg = new PrintDialog();
            // The dialog is limited to printing the whole document, to a printer rather than a
            // file.
            setupdlg.AllowCurrentPage = false;
            setupdlg.AllowPrintToFile = false;
            setupdlg.AllowSelection = false;
            setupdlg.AllowSomePages = false;
            setupdlg.PrintToFile = false;
            setupdlg.ShowHelp = false;
            setupdlg.ShowNetwork = false;
            // On cancel nothing is changed and false is returned.
            if (setupdlg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            //ドキュメント名の設定
            if (m_strCurrentName.Length == 0)
            {
                // A fixed document name is used when no report has been loaded.
                this.MyPrintDocument.DocumentName = "コピペルナーV4";
            }
            else
            {
                this.MyPrintDocument.DocumentName = m_strCurrentName;
            }
            this.MyPrintDocument.PrinterSettings = setupdlg.PrinterSettings;
            this.MyPrintDocument.DefaultPageSettings = setupdlg.PrinterSettings.DefaultPageSettings;

            //印刷位置設定
            int iPageWidth = 0;
            int iPageHeight = 0;
            // In landscape the paper's width and height are swapped, so iPageWidth is always the
            // printed width.
            if (this.MyPrintDocument.DefaultPageSettings.Landscape == false)
            {
                iPageWidth = this.MyPrintDocument.DefaultPageSettings.PaperSize.Width;
                iPageHeight = this.MyPrintDocument.DefaultPageSettings.PaperSize.Height;
            }
            else
            {
                iPageWidth = this.MyPrintDocument.DefaultPageSettings.PaperSize.Height;
                iPageHeight = this.MyPrintDocument.DefaultPageSettings.PaperSize.Width;
            }
            int iPrintWidth = iPageWidth - this.MyPrintDocument.DefaultPageSettings.Margins.Left
                - this.MyPrintDocument.DefaultPageSettings.Margins.Right;
            // The chart is drawn at a 3:1 ratio. Example: a width of 827 with margins of 100 each
            // gives 627 wide, and integer division gives 209 high.
            int iPrintHeight = iPrintWidth / 3;

            Image img = barChartCtl1.GetImageData(iPrintWidth, iPrintHeight);

            // A new printer object replaces the previous one on every setup. It holds the grid,
            // the document and the chart image taken at that moment.
            m_ReportPrinter = new ReportPrinter(this.ReportDataGridView, MyPrintDocument, MyPrintDocument.DocumentName, this.Font, true, img);

            return true;
        }

        /// <summary>
        /// <para>クモの巣相関図ボタンイベントハンドラ</para>
        /// </summary>
        /// <param name="sender">クモの巣相関図ボタン</param>
        /// <param name="e">イベントデータ</param>
        private void SpiderButton_Click(object sender, EventArgs e)
        {
            //クモの巣相関図起動
            SpiderChartForm spiderChartForm = new SpiderChartForm(m_strTempDBFilePath);
            // The chart form is modal and is disposed as soon as it closes.
            spiderChartForm.ShowDialog();
            spiderChartForm.Dispose();
        }

        /// <summary>
        /// <para>ファイル削除ボタンクリックイベントハンドラ</para>
        /// </summary>
        /// <param name="sender">ファイル削除ボタン</param>
        /// <param name="e">イベントデータ</param>
        private void DelFileImageButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// <para>ユーザー名変更</para>
        /// </summary>
        /// <param name="sender">ユーザー名変更ボタン</param>
        /// <param name="e">イベントデータ</param>
        private void ChangeUserNameButton_Click(object sender, EventArgs e)
        {
            ShowUserDataForm();
        }

        /// <summary>
        /// <para>ユーザー名変更フォームの表示</para>
        /// </summary>
        private void ShowUserDataForm()
        {
            // Stays false unless exactly one row is handled. In that case the error message below
            // is shown.
            bool bOperationFlag = false;
            //選択データを取得
            DataGridViewSelectedRowCollection SelectedRowCollection = this.ReportDataGridView.SelectedRows;
            if (SelectedRowCollection != null)
            {
                // Zero or several selected rows fall through to the message. This matches
                // SelectionChanged, which enables the button only for exactly one row.
                if (SelectedRowCollection.Count == 1)
                {
                    //選択中のデータを取得
                    DataRowView drv = (DataRowView)SelectedRowCollection[0].DataBoundItem;
                    DataRow checked_data_row = drv.Row;

                    //ユーザー名変更フォームの起動
                    EditUserNameForm editUserNameForm = new EditUserNameForm();
                    // The form receives the bound DataRow itself, not a copy of its values.
                    editUserNameForm.ReportDataRow = checked_data_row;
                    DialogResult result = editUserNameForm.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        // On OK the whole bound table is passed on, and UpdateReportData writes
                        // its pending changes to the database file.
                        UpdateReportData((DataTable)this.ReportDataGridView.DataSource);
                    }
                    editUserNameForm.Dispose();

                    bOperationFlag = true;
                }
            }

            if (!bOperationFlag)
            {
                // Reached whenever the selection was not exactly one row.
                MessageBox.Show("データ項目が選択されていません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// <para>解析結果レポートのデータを更新する</para>
        /// </summary>
        /// <param name="dtReportData">解析結果レポートのテーブル</param>
        /// <returns>更新したか</returns>
        private bool UpdateReportData(DataTable dtReportData)
        {
            bool bResult = false;

            // A null table returns false without opening the database.
            if (dtReportData == null)
            {
                return (bResult);
            }

            SDFAccess sdfAccess = null;
            try
            {
                sdfAccess = new SDFAccess(m_strTempDBFilePath);

                //解析結果レポートを更新
                bResult = sdfAccess.InsertUpdateTable(dtReportData, "select ReportData_ID, FileName, FilePath, UserName, CopypeRate, Status from ReportData Where ReportData_ID = -1");
                // After this call every row counts as unchanged, so the next save does not send
                // these edits again. This also happens when InsertUpdateTable returns false
                // without throwing.
                dtReportData.AcceptChanges();
            }
            catch (Exception err)
            {
                // Errors are logged and reported only through the false result.
                OutputLog.WriteLogData(err);
                bResult = false;
            }
            finally
            {
                if (sdfAccess != null)
                {
                    sdfAccess.Close();
                }
            }

            return (bResult);
        }

        /// <summary>
        /// <para>データグリッドビューのセルダブルクリック時イベントハンドラ</para>
        /// </summary>
        /// <param name="sender">データグリッドビュー</param>
        /// <param name="e">イベントデータ</param>
        private void ReportDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView sendDataGrid = (DataGridView)sender;
            if (e.RowIndex != -1)
            {
                // Double-clicking a name cell is a shortcut for the name button. The form still
                // works from the selected rows, not from e.RowIndex.
                if (sendDataGrid.Columns[e.ColumnIndex].Name == "UserNameColumn")
                {
                    ShowUserDataForm();
                }
            }
        }

        /// <summary>
        /// <para>選択項目変更時ハンドラ</para>
        /// </summary>
        /// <param name="sender">解析結果レポートの一覧</param>
        /// <param name="e">イベントデータ</param>
        private void ReportDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            //選択項目が変更される前に呼ばれる事を防ぐ
            DataGridViewSelectedRowCollection SelectedRowCollection = this.ReportDataGridView.SelectedRows;
            // Each branch disables the button, so the name button is enabled only when exactly one
            // row is selected.
            if(SelectedRowCollection == null)
            {
                ChangeUserNameButton.Enabled = false;
                return;
            }

            if (SelectedRowCollection.Count == 0)
            {
                ChangeUserNameButton.Enabled = false;
                return;
            }

            if (SelectedRowCollection.Count > 1)
            {
                ChangeUserNameButton.Enabled = false;
                return;
            }

            ChangeUserNameButton.Enabled = true;
        }
    }
}
