/*
 * Lets the user build a new collection of documents, or view an existing one, held in a local
 * database file. For a new collection, the constructor copies a template database to a timestamped
 * temp file, and every later read and write goes through m_strTempDBFilePath. Adding documents
 * inserts rows and starts a background analysis. A 500 ms timer then re-reads the table, updates
 * the grid and progress dialog, and decides when the analysis is finished, cancelled or failed.
 * EnableCtls(false) locks the form while work runs, and FormClosing refuses to close until it is
 * re-enabled. Saving moves the temp file to the chosen path, and closing without saving deletes
 * it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace LorsaZo
{
    public partial class LibraryListForm : BaseMainForm
    {
        /// <summary> デフォルトのDBファイル名 </summary>
        private string m_strDefDBFileName = "Base_LorsaZo.cyll.sdf";

        /// <summary> 作成データベースファイルパス </summary>
        private string m_strTempDBFilePath = "";
        /// <summary> 現在の文献集名 </summary>
        string m_strCurrentName = "";
        /// <summary> キャンセルフラグ </summary>
        private bool bCancelFlag = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="oLibraryForm">文献集管理画面クラス</param>
        /// <param name="strDBFilePath">文献集一覧表示をするファイル</param>
        public LibraryListForm(LibraryForm oLibraryForm ,string strDBFilePath)
        {
            //---文献集管理画面クラス
            m_oLibraryForm = oLibraryForm;

            //---文献集一覧通知ファイルパス
            m_strTempDBFilePath = strDBFilePath;

            //---新規時はテンポラリ文献集ファイル作成
            if (!this.DesignMode)
            {
                // Runs before InitializeComponent and does nothing unless strDBFilePath is empty,
                // so only a new collection gets a temp copy. In the designer no file is touched.
                CreateTempDBFile();
            }

            //---コンポーネント

            InitializeComponent();

            // Each font is rebuilt in pixel units at SizeInPoints * 96 / 72. For example, the text
            // box's 9.75 pt font becomes 13 px and the grid's 9 pt fonts become 12 px, so sizes
            // stay fixed whatever the system DPI.
            System.Drawing.Font NewFont = GetDpiFont(NameTextBox.Font);
            this.NameTextBox.Font = NewFont;

            System.Drawing.Font NewFont2 = GetDpiFont(LibraryDataGridView.ColumnHeadersDefaultCellStyle.Font);
            this.LibraryDataGridView.ColumnHeadersDefaultCellStyle.Font = NewFont2;
            System.Drawing.Font NewFont3 = GetDpiFont(LibraryDataGridView.DefaultCellStyle.Font);
            this.LibraryDataGridView.DefaultCellStyle.Font = NewFont3;
            System.Drawing.Font NewFont4 = GetDpiFont(LibraryDataGridView.RowHeadersDefaultCellStyle.Font);
            this.LibraryDataGridView.RowHeadersDefaultCellStyle.Font = NewFont4;

            // Timer
            m_AStatusTimer = new System.Windows.Forms.Timer();
            // Polls every 500 ms while an analysis runs. The Tick handler stops the timer itself
            // and restarts it only while the analysis thread is active.
            m_AStatusTimer.Interval = 500;
            m_AStatusTimer.Tick += new EventHandler(m_AStatusTimer_Tick);

            // 新規時はReadonlyを外す
            if (strDBFilePath.Length == 0)
            {
                this.Text = "新規文献集";
                return;
            }

            // Existing-collection mode. The name shown is the file name without folder or
            // extension, so "Abc.sdf" becomes "Abc". A non-empty m_strCurrentName is what later
            // keeps FormClosing from deleting the file.
            String strFileName = Path.GetFileNameWithoutExtension(strDBFilePath);
            this.Text = "文献集 (" + strFileName + ")";
            m_strCurrentName = strFileName;
            NameTextBox.Text = m_strCurrentName;
            // Viewing an existing file allows no save. The add button is hidden, the name is read
            // only, and the Cancel button, relabelled OK, is the only way to close the dialog.
            Addition_Button.Visible = false;
            NameTextBox.ReadOnly = true;
            Cancel_Button.Text = "OK";
            Cancel_Button.LeftIconSpace = 32;
            int mw, cw;
            // Centres the single remaining button. With the designer client width of 564 and the
            // button width of 120, Left becomes (564 - 120) / 2 = 222.
            Rectangle rct5 = this.ClientRectangle;
            mw = rct5.Width;
            cw = Cancel_Button.ClientRectangle.Width;
            //親フォームの中央へ移動 
            Cancel_Button.Left = (mw - cw) / 2;
        }

        /// <summary>
        /// テンポラリファイルの作成
        /// </summary>
        /// <returns>作成できた時trueを返す</returns>
        private bool CreateTempDBFile()
        {
            // Returns true only when a new temp file was created and its path stored. Any
            // exception is logged and gives false, leaving the field empty.
            bool bReturn = false;

            try
            {
                // Only an empty path triggers creation. A path passed in by the caller is used as
                // is and never copied.
                if (m_strTempDBFilePath.Length == 0
                    && !File.Exists(m_strTempDBFilePath))
                {

                    // The template database is read from the application's startup folder. The
                    // copy is what gets filled, so the template itself stays unchanged.
                    String strDefDBFilePath = Application.StartupPath + "\\" + m_strDefDBFileName;

                    // The returned folder is joined to the file name below with no separator
                    // added.
                    String strTempDir = AppEnvironment.GetCopypelnaTempPath();
                    if (!Directory.Exists(strTempDir))
                    {
                        //---既存フォルダがない場合は新規
                        Directory.CreateDirectory(strTempDir);
                    }

                    // The name is built from the current time to the second. File.Copy without
                    // overwrite throws if that name already exists, for example when two forms are
                    // created within the same second, and that exception reaches the catch below.
                    String strTempDBFile = strTempDir + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".sdf";
                    System.IO.File.Copy(strDefDBFilePath, strTempDBFile);

                    //テンポラリファイルの読み取り専用属性を外す
                    FileAttributes attribs = File.GetAttributes(strTempDBFile);
                    // Clears only the ReadOnly bit and keeps the other attributes. Without this, a
                    // read-only template would produce a copy that the inserts and the later
                    // File.Move/Delete could not use.
                    attribs = attribs & ~FileAttributes.ReadOnly;
                    File.SetAttributes(strTempDBFile, attribs);

                    m_strTempDBFilePath = strTempDBFile;

                    bReturn = true;
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// 保存・キャンセル実行後に文献集一覧画面を表示
        /// </summary>
        private void LibraryListForm_Load(object sender, EventArgs e)
        {
            // AutoGenerateをオフにしない場合、列が追加される
            LibraryDataGridView.AutoGenerateColumns = false;

            // DataTableを取得
            System.Data.DataTable dt = GetLibraryListDataTable();

            // AutoGenerateColumns is turned off first, so only the six designer columns appear,
            // bound by their DataPropertyName to ReportData_ID, FileName, FilePath and Status.
            LibraryDataGridView.DataSource = dt;

            // Re-analysis is offered only when the collection has at least one non-deleted row.
            if (dt.Rows.Count == 0)
            {
                AnalysieButton.Enabled = false;
            }
            else
            {
                AnalysieButton.Enabled = true;
            }
        }

        #region ■ 各種ボタン処理

        /// <summary>
        /// 文献追加ボタン押下
        /// </summary>
        private void AddLibrart_Button_Click(object sender, EventArgs e)
        {
            // 文献指定画面の表示
            SelectFileForm oSelectFileForm = new SelectFileForm(null);
            // Nothing is written unless the selection dialog returns OK with at least one path.
            // Null and empty selections both return silently.
            if (oSelectFileForm.ShowDialog() == DialogResult.OK)
            {
                String[] strSelectPaths = oSelectFileForm.SelectFilePaths();
                if (strSelectPaths == null)
                {
                    return;
                }
                if (strSelectPaths.Length == 0)
                {
                    return;
                }

                SDFAccess sdfAccess = null;
                try
                {
                    // Each operation opens its own connection on the current file path and closes
                    // it again, so nothing stays open between clicks.
                    sdfAccess = new SDFAccess(m_strTempDBFilePath);

                    bool bFlag = sdfAccess.InsertLibraryDataTable(strSelectPaths);
                    if (bFlag == true)
                    {
                        // DataTableを取得
                        System.Data.DataTable dtSource = sdfAccess.GetTableDataTable("Select ReportData_ID, FileName, FilePath, Status from ReportData where DeleteFlag = 0 Order By ReportData_ID");

                        LibraryDataGridView.DataSource = dtSource;

                        // 解析開始
                        StartAnalysieLibrary(dtSource);

                        if (dtSource.Rows.Count == 0)
                        {
                            AnalysieButton.Enabled = false;
                        }
                        else
                        {
                            AnalysieButton.Enabled = true;
                        }
                    }
                    // The reference is cleared after closing so the finally block does not close
                    // the connection a second time. It closes it only when an exception skipped
                    // this line.
                    sdfAccess.Close();
                    sdfAccess = null;
                }
                catch (Exception ex)
                {
                    OutputLog.WriteLogData(ex);
                }
                finally
                {
                    //DB解放
                    if (sdfAccess != null)
                    {
                        sdfAccess.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 解析を開始する
        /// </summary>
        /// <param name="dtLibraryData">文献データ</param>
        private void StartAnalysieLibrary(DataTable dtLibraryData)
        {
            // コントロール無効化
            EnableCtls(false);

            // 文献データベース解析クラスの作成
            if (m_AnalysieLibrary == null)
            {
                // Created once per form and reused by later adds and re-analyses. It is bound to
                // the temp path current at that moment.
                m_AnalysieLibrary = new AnalysieLibrary(m_strTempDBFilePath);
            }

            // 解析が完了していないデータ
            DataRow[] drPendings = dtLibraryData.Select("Status = 0");

            // 解析が完了しているデータ
            DataRow[] drCompletes = dtLibraryData.Select("Status > 0");
            // The baseline for the progress count. Rows already past Status 0 are not counted as
            // this run's work. For example, with 4 rows done and 6 at Status 0, the baseline is 4
            // and the progress maximum is 6.
            m_iAStartPoint = drCompletes.Length;

            // With nothing pending, no dialog is shown and no analysis is started. The timer still
            // runs once so that its Tick handler can re-enable the controls disabled above.
            if (drPendings.Length > 0)
            {
                // CPU数の取得
                var oCPSetting = new CPSetting();
                // 解析中画面の作成
                m_ProgressForm = new ProgressForm("レポート解析中...");
                m_ProgressForm.Minimum = 0;
                m_ProgressForm.Maximum = drPendings.Length;
                m_ProgressForm.Value = 0;

                // 解析キャンセル処理の登録
                m_ProgressForm.CancelEvent += new EventHandler(m_ProgressForm_ACancelEvent);
                // Shown modeless with this form as owner, so the timer keeps running on the UI
                // thread while it is visible.
                m_ProgressForm.Show(this);

                // 解析開始
                m_AnalysieLibrary.StartAnalysieReport(//
                    oCPSetting.CPUAnalysie
                    );
                // 状態チェック開始
                m_AStatusTimer.Start();
            }
            else
            {
                // Starts the timer only. The first tick finds no rows below Status 2 and calls
                // DoneAnalysie.
                m_AStatusTimer.Start();
            }
        }

        /// <summary>
        /// 解析キャンセル処理
        /// </summary>
        private void m_ProgressForm_ACancelEvent(object sender, EventArgs e)
        {
            // Only records the request and forwards it. The next tick sees the flag, closes the
            // dialog and re-enables the form.
            m_bACancelFlag = true;

            // キャンセルフラグ指定
            m_AnalysieLibrary.CancelAnalysieReport();
        }

        /// <summary>
        /// DB監視タイマーより定期的に処理を行う
        /// </summary>
        private void m_AStatusTimer_Tick(object sender, EventArgs e)
        {
            // タイマーの監視を停止
            m_AStatusTimer.Stop();

            // No analyser means nothing was ever started. The timer stays stopped and the controls
            // are left as they are.
            if (m_AnalysieLibrary == null)
            {
                return;
            }

            // DataTableを取得
            System.Data.DataTable dt = GetLibraryListDataTable();
            // A failed read or an empty table both end the run as if it were finished. Clearing
            // the cancel flag keeps it from affecting the next run.
            if (dt == null)
            {
                DoneAnalysie();
                m_bACancelFlag = false;
                return;
            }
            // 文献がない場合
            if (dt.Rows.Count == 0)
            {
                DoneAnalysie();
                m_bACancelFlag = false;
                return;
            }
            // Re-binding each tick shows the latest statuses. CellFormatting turns 0, 1 and 2 into
            // text as the rows are drawn.
            LibraryDataGridView.DataSource = dt;

            // 取り込みが完了していないものの数
            DataRow[] drPendingFileRows = dt.Select("Status <= 1", "ReportData_ID");
            if (drPendingFileRows == null)
            {
                DoneAnalysie();
                m_bACancelFlag = false;
                return;
            }
            // No row left at Status 0 or 1 means all rows reached Status 2 or higher. The bar is
            // filled before the dialog is closed.
            if (drPendingFileRows.Length == 0)
            {
                if (m_ProgressForm != null)
                {
                    m_ProgressForm.Value = m_ProgressForm.Maximum;
                }

                DoneAnalysie();
                m_bACancelFlag = false;
                return;
            }

            // 取り込みが完了しているものの数
            DataRow[] drProcessedFileRows = dt.Select("Status >= 2", "ReportData_ID");
            if (drProcessedFileRows == null)
            {
                DoneAnalysie();
                m_bACancelFlag = false;
                return;
            }
            // This run's progress is the count of rows at Status 2 or higher minus the baseline.
            // Continuing the example: 7 finished rows against a baseline of 4 shows "(3/6)".
            int iCompleteCount = drProcessedFileRows.Length;
            int iRealCompleteCount = iCompleteCount - m_iAStartPoint;

            if (m_ProgressForm != null)
            {
                // ---進捗状況の表示---
                m_ProgressForm.Title = "文献ファイル解析中... (" + iRealCompleteCount.ToString() + "/" + m_ProgressForm.Maximum + ")";
                try
                {
                    // Setting a Value outside Minimum..Maximum can throw. Any exception here is
                    // swallowed so the tick goes on to the scroll and state checks.
                    m_ProgressForm.Value = iRealCompleteCount;
                }
                catch
                {
                    //---通信中の文献によって時折発生する
                    //    例外処理を回避するため、暫定的に停止する
                }
            }

            // DataGridViewのカレントセル位置調整
            int iScroolIndex = 0;
            // Counts the rows before the first row still at "0" or "1". If the first unfinished
            // row is at index 12, the grid scrolls so that row 7 is at the top and the current
            // work stays visible with five finished rows above it.
            foreach (DataGridViewRow row in LibraryDataGridView.Rows)
            {
                // まだ対象ファイルがあるか確認する
                String strStatus = row.Cells["StatusColumn"].Value.ToString();
                if (strStatus == "1" || strStatus == "0")
                {
                    break;
                }
                iScroolIndex++;
            }
            // 下へ5行分スクロールさせる
            int iVertScroolPoint = iScroolIndex - 5;
            if (iVertScroolPoint < 0)
            {
                iVertScroolPoint = 0;
            }
            LibraryDataGridView.FirstDisplayedScrollingRowIndex = iVertScroolPoint;

            // The cancel check comes after the grid refresh, so the statuses written before
            // cancellation are shown before the form unlocks and scrolls back to the top.
            if (m_bACancelFlag)
            {
                if (m_ProgressForm != null)
                {
                    // ---ダイアログ終了---							
                    m_ProgressForm.Close();
                    m_ProgressForm.Dispose();
                    m_ProgressForm = null;
                }

                EnableCtls(true);
                LibraryDataGridView.FirstDisplayedScrollingRowIndex = 0;
                m_bACancelFlag = false;
                return;
            }

            // Rows are still below Status 2 here. An active thread means the work continues, so
            // monitoring resumes.
            if (m_AnalysieLibrary.IsActiveThread())
            {
                // 監視再開
                m_AStatusTimer.Start();
            }
            else
            {
                // Rows are unfinished but the analysis thread has stopped without a cancel
                // request. This is treated as an error: the form is unlocked, an error message is
                // shown and a trace line is logged. The timer is not restarted.
                if (m_ProgressForm != null)
                {
                    // ---ダイアログ終了---							
                    m_ProgressForm.Close();
                    m_ProgressForm.Dispose();
                    m_ProgressForm = null;
                }

                EnableCtls(true);
                LibraryDataGridView.FirstDisplayedScrollingRowIndex = 0;
                m_bACancelFlag = false;
                // エラーの場合
                DialogResult oResult = MessageBox.Show(//
                    "文献ファイル解析中にエラーが発生しました。\r\n" + //
                    "処理を中断します。", //
                    "コピペルナーV4",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                    );
                OutputLog.WriteTraceLog("文献ファイル解析中にエラーが発生しました。" +
                    "処理を中断します。", false);
                return;
            }
        }

        /// <summary>
        /// 文献ファイル解析が正常に終了した時の処理
        /// </summary>
        private void DoneAnalysie()
        {
            // ガーベージコレクタの実行
            GC.Collect();
            // Forces a collection and waits for finalizers before the dialog closes. Objects left
            // by the analysis are finalised while the form is unlocked.
            GC.WaitForPendingFinalizers();

            // Every close path sets m_ProgressForm to null. The null checks elsewhere rely on this
            // to know whether a dialog is open.
            if (m_ProgressForm != null)
            {
                // ---ダイアログ終了---							
                m_ProgressForm.Close();
                m_ProgressForm.Dispose();
                m_ProgressForm = null;
            }

            // コントロールを有効化
            EnableCtls(true);
        }

        /// <summary>
        /// OKボタン押下
        /// </summary>
        private void Addition_Button_Click(object sender, EventArgs e)
        {
            try
            {
                // ---新規の場合で、文献集を追加してOKを押した時---
                String strName = NameTextBox.Text;

                // 文献集名のチェック
                String strErr = CheckLibraryName(strName);
                // An empty result means the name passed every check. Otherwise the returned text
                // is shown as the error.
                if (strErr.Length == 0)
                {

                    // ---保存ファイルの決定---
                    SaveFileForm oSaveFileForm = new SaveFileForm();
                    oSaveFileForm.FolderMode = SaveFileForm.FolderType.Library;
                    oSaveFileForm.FileNameText = strName;
                    if (oSaveFileForm.ShowDialog() == DialogResult.OK)
                    {
                        String strSaveFilePath = oSaveFileForm.SaveFilePath;
                        // If the chosen path already exists, nothing is moved and the dialog stays
                        // open with no message.
                        if (!File.Exists(strSaveFilePath))
                        {
                            // ---テンポラリファイルをファイル名に変更---
                            System.IO.File.Move(m_strTempDBFilePath, strSaveFilePath);

                            //---テンポラリファイルのパスを決定したファイルパスに変更する
                            m_strTempDBFilePath = strSaveFilePath;

                            // Clearing this flag stops FormClosing from deleting the file that was
                            // just saved.
                            bCancelFlag = false;

                            // 戻り値セット
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                    // Disposed only when the name was valid, because the form is created only on
                    // that branch.
                    oSaveFileForm.Dispose();
                }
                else
                {
                    // 入力不備時
                    DialogResult oResult = MessageBox.Show(//
                            strErr,
                            "コピペルナーV4",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                            );
                }
            }
            catch (Exception ex)
            {
                // Any failure in the check, the dialog or the move is logged and reported as a
                // save failure. The dialog stays open and bCancelFlag stays true.
                OutputLog.WriteLogData(ex);
                DialogResult oResult = MessageBox.Show(//
                    "保存に失敗しました。",
                    "コピペルナーV4",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                    );
            }
        }

        /// <summary>
        /// キャンセルボタン押下
        /// </summary>
        private void Cancel_Button_Click(object sender, EventArgs e)
        {
            //---新規の場合で、文献集を追加せずにOKを押した時
            try
            {
                // 戻り値セット
                this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                // Setting DialogResult on a modal form closes it. The closing path then goes
                // through FormClosing, which may still refuse or delete the temp file.
                OutputLog.WriteLogData(ex);
            }
        }

        #endregion


        /// <summary>
        /// フォーム閉じる際に実行されます
        /// </summary>
        private void LibraryListForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // EnableCtls(false) disables this button during analysis or removal, so its state
            // doubles as the "busy" flag. Any close request during that time is silently
            // cancelled. The button is hidden in existing mode but still enabled.
            if (!Addition_Button.Enabled)
            {
                //OKボタン無効状態(ダイアログ閉じる禁止状態)なら静かに終わる
                e.Cancel = true;
                return;
            }

            // ---新規の場合でデータベースファイル名が指定されていない(追加や保存されていない)時テンポラリファイル削除---
            if (bCancelFlag == true && m_strCurrentName.Length == 0)
            {
                // A new collection that was never saved leaves its temp copy behind, and it is
                // removed here. After a save or in existing mode, the file is kept.
                System.IO.File.Delete(m_strTempDBFilePath);

                return;
            }
        }

        #region ■ ファイルパス等のエラーチェック

        /// <summary>
        /// 文献集名を正しくパスできるようにエラーチェック
        /// </summary>
        private String CheckLibraryName(String strName)
        {
            // ---文献集が未指定か---
            if (strName.Length == 0)
            {
                // An empty name returns the first message before any trimming.
                return "文献集名が指定されていません。";
            }

            // ---スペースのみか判定---	
            String strTrim = " 　";
            String strTrimName = strName.Trim(strTrim.ToCharArray());
            if (strTrimName.Length == 0)
            {
                return "文献集名が正しくありません。";
            }

            //---文字列内に使ってはいけない記号があるか判定
            Char[] kigoInvalidFileName = System.IO.Path.GetInvalidFileNameChars();

            // The invalid-character test runs on the untrimmed name, using the platform's list of
            // characters not allowed in file names. An empty string is the success value that the
            // caller checks by length.
            if (strName.IndexOfAny(kigoInvalidFileName) < 0)
            {
                // 変なマークがファイル名に含まれていないので、正常
                return "";
            }
            else
            {
                // 変なマークがファイル名に含まれているので、エラー
                return "文献集名に使用できない文字が含まれています。\r\n" + //
                    "\r\n" + //
                    @" \ / : * ? "" < > | は使用出来ません。";
            }
        }

        #endregion

        #region ■ 文献一覧の取得

        /// <summary>
        /// 文献を一覧タイトルを変更する
        /// </summary>
        /// <param name="strTitle"></param>
        public void SetTitleName(String strTitle)
        {
            // Public so that the owner can change the heading label after construction. The window
            // caption set in the constructor is left unchanged.
            lblTitle.Text = strTitle;
        }

        /// <summary>
        /// 文献datatableを返す
        /// </summary>
        /// <returns></returns>
        private DataTable GetLibraryListDataTable()
        {
            // Returns the non-deleted rows ordered by ID, or null if opening or querying fails.
            // The exception is logged, not thrown.
            SDFAccess sdfAccess = null;
            System.Data.DataTable dtTarget = null;

            try
            {
                sdfAccess = new SDFAccess(m_strTempDBFilePath);
                dtTarget = sdfAccess.GetTableDataTable("Select ReportData_ID, FileName, FilePath, Status from ReportData where DeleteFlag = 0 Order By ReportData_ID");

                // The connection is closed and the reference cleared on success. The finally block
                // closes it only when an exception left it open.
                sdfAccess.Close();
                sdfAccess = null;
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                //DB解放
                if (sdfAccess != null)
                {
                    sdfAccess.Close();
                }
            }

            return dtTarget;
        }

        #endregion

        #region ■ 関数

        /// <summary>
        /// コントロールの有効／無効化
        /// </summary>
        /// <param name="bEnable">trueなら有効</param>
        private void EnableCtls(bool bEnable)
        {
            // Toggles every interactive control together. Enabling also turns on the remove button
            // regardless of the grid selection, and the re-analysis button regardless of the row
            // count.
            NameTextBox.Enabled = bEnable;			//文献集名
            AddLibrart_Button.Enabled = bEnable;		//文献追加ボタン
            LibraryDataGridView.Enabled = bEnable;			//データグリッドビュー
            Addition_Button.Enabled = bEnable;		//追加ボタン
            Cancel_Button.Enabled = bEnable;			//キャンセルボタン
            AnalysieButton.Enabled = bEnable;		//再解析ボタン
            DelFileButton.Enabled = bEnable;
        }

        /// <summary>
        /// リサイズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LibraryListForm_SizeChanged(object sender, EventArgs e)
        {
            // 新規、保存の時は追加、キャンセルボタンの位置を合わせる
            if (m_strCurrentName.Length == 0)
            {
                // New mode places the add and cancel buttons side by side in the centre, keeping
                // their current Y positions.
                Point addButtonPosition = Addition_Button.Location;
                Point cancelButtonPosition = Cancel_Button.Location;

                Rectangle rct = this.ClientRectangle;
                int mw = rct.Width;

                Rectangle rct2 = Addition_Button.ClientRectangle;
                int aw = rct2.Width;

                // ボタン間のマージン
                int mg = aw;
                // The gap is at most one button width and shrinks to a third of the leftover
                // width. With width 564 and button width 113: (564 - 226) / 3 = 112, which is less
                // than 113, so the gap is 112. Add goes to (564 - 338) / 2 = 113 and Cancel to 282
                // + 56 = 338.
                if ((mw - (aw * 2)) / 3 < mg)
                {
                    mg = (mw - (aw * 2)) / 3;
                }

                Addition_Button.Location = new Point((mw - (aw * 2 + mg)) / 2, addButtonPosition.Y);
                Cancel_Button.Location = new Point(mw / 2 + mg / 2, cancelButtonPosition.Y);
            }
            else
            {
                // Existing mode repeats the constructor's centring of the single OK button.
                int mw, cw;

                Rectangle rct5 = this.ClientRectangle;
                mw = rct5.Width;
                cw = Cancel_Button.ClientRectangle.Width;
                //親フォームの中央へ移動 
                Cancel_Button.Left = (mw - cw) / 2;
            }
        }

        #endregion

        #region ■ 解析状態の取得

        /// <summary>
        /// ステータスの状態をテキストに変更、背景色を黄色にする
        /// </summary>
        private void LibraryDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // ステータス列
            if (LibraryDataGridView.Columns[e.ColumnIndex].Name.Equals("StatusColumn"))
            {
                // Status codes: 0 means not processed, 1 means being analysed, 2 means analysed.
                // Only the displayed text changes, and the bound value stays numeric. Other values
                // are shown unchanged.
                DataGridViewRow row = LibraryDataGridView.Rows[e.RowIndex];

                String strStatus = e.Value.ToString();
                // 未解析データ
                if (strStatus == "0")
                {
                    e.CellStyle.ForeColor = Color.Red;
                    e.Value = "未処理";
                }
                // 解析モード
                else if (strStatus == "1")
                {
                    // For status 1, the colour is set on the row's style, not just the cell's, so
                    // the whole row is highlighted. Re-binding creates new rows, so the highlight
                    // lasts only until the next refresh.
                    row.DefaultCellStyle.BackColor = Color.FromArgb(255, 214, 95);
                    e.Value = "解析中";
                }
                // 2 解析済み
                else if (strStatus == "2")
                {
                    e.CellStyle.ForeColor = Color.Black;
                    e.Value = "解析済み";
                }
            }
        }

        #endregion

        #region ■ 解析ボタン押下

        /// <summary>
        /// 再解析ボタン押下
        /// </summary>
        private void AnalysieButton_Click(object sender, EventArgs e)
        {
            // Dataの取得
            DataTable dt = GetLibraryListDataTable();
            // Re-reads the table before starting, so the baseline and pending counts in
            // StartAnalysieLibrary reflect the current statuses.
            LibraryDataGridView.DataSource = dt;

            // 再解析開始
            StartAnalysieLibrary(dt);
        }

        #endregion

        #region ■ 選択ファイルを除外

        /// <summary>
        /// 選択ファイルを除外ボタン押下
        /// </summary>
        private void DelFileButton_Click(object sender, EventArgs e)
        {
            // Two separate checks, first for null and then for an empty selection, show the same
            // error message.
            DataGridViewSelectedRowCollection OneRows = LibraryDataGridView.SelectedRows;

            // 選択ファイルが null なのかどうかチェック
            if (OneRows == null)
            {
                DialogResult oResult = MessageBox.Show(//
                  "ファイルが選択されていません。",
                  "コピペルナーV4",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error
                  );
                return;
            }

            // OneRowsの配列の要素数が 0 なのかどうかを見る
            if (OneRows.Count == 0)
            {
                DialogResult oResult = MessageBox.Show(//
                  "ファイルが選択されていません。",
                  "コピペルナーV4",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error
                  );
                return;
            }

            String strMessage = "";
            StringBuilder sbFiles = new StringBuilder();

            // Up to 10 selected files are listed by name, iterated from the end of the selection
            // collection. More than 10 shows only the count, for example "選択された12個…".
            if (OneRows.Count <= 10)
            {
                strMessage = "以下のデータを除外します。よろしいですか？\r\n\r\n";
                for (int i = OneRows.Count - 1; i >= 0; i--)
                {
                    sbFiles.Append("・[");
                    sbFiles.Append(OneRows[i].Cells["FileNameColumn"].Value.ToString());
                    sbFiles.Append("]\r\n");
                }
                strMessage += sbFiles.ToString();
            }
            else
            {
                strMessage = "選択された" + OneRows.Count.ToString() + "個のファイルを除外します。\r\nよろしいですか？";
            }

            // ファイルを除外するかの確認
            if (MessageBox.Show(//
                strMessage,
                "コピペルナーV4",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // 除外全体
                ArrayList alDeletes = new ArrayList();

                // The IDs come from the hidden ReportIDColumn, bound to ReportData_ID. They are
                // the keys passed to the removal worker, not the displayed names.
                for (int i = 0; i < OneRows.Count; i++)
                {
                    alDeletes.Add(OneRows[i].Cells["ReportIDColumn"].Value.ToString());
                }

                String[] strDeletes = (String[])alDeletes.ToArray(typeof(String));

                // 除外開始
                StartDeleteLibrary(strDeletes);
            }
        }

        /// <summary>
        /// 選択行を除外する処理
        /// </summary>
        /// <param name="strReportDataIDs">除外対象のData_Id</param>
        private void StartDeleteLibrary(string[] strReportDataIDs)
        {
            // コントロール無効化
            EnableCtls(false);

            // ファイルを削除する
            DeleteReportDataWorker oDeleteReportDataWorker = new DeleteReportDataWorker(//
                m_strTempDBFilePath, strReportDataIDs, DeleteReportDataWorker.DelType.LibraryData);

            // The worker reports through these two events. The completion handler closes the
            // progress dialog, unlocks the form and disposes the worker.
            oDeleteReportDataWorker.ProgressChangedEvent += new DeleteReportDataWorker.ProgressChangedEventHandler(deleteReportDataWorker_ProgressChangedEvent);
            oDeleteReportDataWorker.RunWorkerCompletedEvent += new DeleteReportDataWorker.RunWorkerCompletedEventHandler(deleteReportDataWorker_RunWorkerCompletedEvent);

            // 処理中画面の作成と表示
            m_ProgressForm = new ProgressForm("文献除外中...");
            m_ProgressForm.Minimum = 0;
            // The bar's maximum is the number of IDs to remove. The worker's ProgressPercentage is
            // placed directly on this scale.
            m_ProgressForm.Maximum = strReportDataIDs.Length;
            m_ProgressForm.Value = 0;
            // Removal offers no cancel button, so the form stays locked until the worker
            // completes.
            m_ProgressForm.VisibleCancelButton = false;
            m_ProgressForm.Show(this);

            // 処理開始
            oDeleteReportDataWorker.StartDeleteReportData();
        }

        /// <summary>
        /// 文献情報の削除が進捗した際に処理を実行する
        /// </summary>
        private void deleteReportDataWorker_ProgressChangedEvent(object sender,//
            System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (m_ProgressForm != null)
            {
                try
                {
                    // A value outside the bar's range can throw. It is swallowed so progress
                    // updates never stop the removal.
                    m_ProgressForm.Value = e.ProgressPercentage;
                }
                catch
                {
                    //---通信中の文献によって時折発生する
                    //    例外処理を回避するため、暫定的に停止する
                }
            }
        }

        /// <summary>
        /// 文献情報の削除が終了した際に処理を実行する
        /// </summary>
        private void deleteReportDataWorker_RunWorkerCompletedEvent(//
            object sender,//
            System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The form is re-enabled only here, inside the dialog check. Because
            // StartDeleteLibrary always creates the dialog, this branch runs after each removal.
            if (m_ProgressForm != null)
            {
                // ---ダイアログ終了---							
                m_ProgressForm.Close();
                m_ProgressForm.Dispose();

                // コントロールを有効化
                EnableCtls(true);

                m_ProgressForm = null;
            }

            //---ワーカーの解放
            DeleteReportDataWorker oDRDWorker = (DeleteReportDataWorker)sender;

            // The worker is reached through sender because no field holds it. Disposing it here
            // ends its lifetime.
            oDRDWorker.Dispose();
            oDRDWorker = null;

            // 除外後の画面更新
            DataTable dt = GetLibraryListDataTable();
            // Reloads the grid so removed rows disappear, because the query skips them.
            // Re-analysis is allowed only if rows remain.
            LibraryDataGridView.DataSource = dt;
            if (dt.Rows.Count == 0)
            {
                AnalysieButton.Enabled = false;
            }
            else
            {
                AnalysieButton.Enabled = true;
            }
        }

        /// <summary>
        /// 選択ファイルの状態変更時処理
        /// </summary>
        private void LibraryDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection OneRows = LibraryDataGridView.SelectedRows;

            // 選択ファイルが null なのかどうかチェック
            if (OneRows == null)
            {
                // Keeps the remove button enabled only while at least one row is selected.
                DelFileButton.Enabled = false;
                return;
            }

            // OneRowsの配列の要素数が 0 なのかどうかを見る
            if (OneRows.Count == 0)
            {
                DelFileButton.Enabled = false;
                return;
            }

            DelFileButton.Enabled = true;

        }

        #endregion

        private void ManualButton_Click(object sender, EventArgs e)
        {
            // Opens the manual without an owner and without blocking, so it can stay open after
            // this dialog closes.
            ManualForm f = new ManualForm();
            f.Show();
        }
    }
}
