/*
 * Runs a three-step wizard for a copy-paste check: pick reports, set search conditions, then view
 * the judgment results. The constructor makes sure a working database file exists and loads the
 * subject settings from it. Load adds the file-selection control, and the Next and Back buttons
 * move between steps by showing one child control and hiding the others while restyling the step
 * labels and the Next button. The database path passes from the selection control to the search
 * control and then to the report list. On closing, changed results are saved by moving the working
 * file to a user-chosen path; an untitled, unchanged file is deleted.
 */
#region using 定義

using System; // supports IDisposable
using System.Collections; // supports Stack
using System.Collections.Generic; // supports List<T>
using System.ComponentModel; // supports MarshalByValueComponent
using System.Drawing; // supports Graphics, Font, StringFormat, and others.
using System.IO;
using System.Net; // supports IPAddress
using System.Net.NetworkInformation; // supports IPGlobalProperties
using System.Runtime.InteropServices; // supports DllImport, Marshal, and StructLayout
using System.Windows.Forms; // supports Form, Control, and others
using System.Xml.Serialization;

using Ionic.Zip;

using SearchEngine;

#endregion

namespace LorsaZo
{
    public partial class NewCopypeForm : BaseSubjectForm
    {

        /// <summary>
        /// Owning window; this form sets its re-analyse flag, reads its command-line parameters and
        /// refreshes it after closing.
        /// </summary>
        public MainForm m_oMainForm;
        /// <summary>
        /// The three step controls are created on first use and then reused; null means that step
        /// has not been reached yet, and whichever one is visible decides what Next and Back do.
        /// </summary>
        private SelectFileCtl selectFileCtl1;
        public WebSearchCtl webSearchCtl1;
        public ReportListCtl reportListCtl1;
        /// <summary>
        /// Loaded in the constructor from the working database path, and saved before any close
        /// started by Next, Back or CloseForm.
        /// </summary>
        private SubjectSetting m_SubjectSetting;
        private bool m_bSiteOnly = false;

        /// <summary>
        /// Step controls start at y = 30, just below the step labels, which sit between y = 1 and y
        /// = 29.
        /// </summary>
        private int m_iCtlTop = 30;
        /// <summary>
        /// Colour for inactive step labels; the current step is drawn in DimGray.
        /// </summary>
        private Color m_color = Color.DarkGray;
        /// <summary>
        /// Last accepted click times of Next and Back; a click within 1000 ms of the previous
        /// accepted one is ignored.
        /// </summary>
        private uint iNTickCount = 0;
        private int iBTickCount = 0;

        /// <summary>
        /// Template database copied from the application folder when no file path is given.
        /// </summary>
        private string m_strDefDBFileName = "Base_LorsaZo.cylr.sdf";
        /// <summary>
        /// Working database path; empty until CreateTempDBFile succeeds, and replaced by the saved
        /// path after a successful move.
        /// </summary>
        private string m_strTempDBFilePath = "";
        public string TempFilePath
        {
            get { return m_strTempDBFilePath; }
        }
 
        /// <summary>
        /// Empty while the check is untitled; when set, closing neither asks for a save name nor
        /// deletes the working file.
        /// </summary>
        private string m_strCurrentName = "";
        public string CurrentName
        {
            get { return m_strCurrentName; }
        }

        public bool SiteOnly
        {
            get { return m_bSiteOnly; }
            set { m_bSiteOnly = value; }
        }
        
        public NewCopypeForm(MainForm oMainForm, string strDBFilePath, bool bReAnalyse = false)
        {
            m_oMainForm = oMainForm;
            m_strTempDBFilePath = strDBFilePath;
            // The flag is stored on the main form rather than here.
            if (bReAnalyse) m_oMainForm.m_bReAnalyse = true; else m_oMainForm.m_bReAnalyse = false;



            // The working file must exist before SubjectSetting is built from its path below.
            if (!DesignMode)
            {
                CreateTempDBFile();
            }

            // サブジェクトファイルの設定を保持するクラスのインスタンス
            m_SubjectSetting = new SubjectSetting(m_strTempDBFilePath);
            m_SubjectSetting.LoadSetting();
            m_bSiteOnly = m_SubjectSetting.SiteOnly;

            InitializeComponent();

            // For example, a path ending in "abc.cylr.sdf" yields the title name "abc.cylr", since
            // only the last extension is removed.
            if (strDBFilePath.Length == 0)
            {
                this.Text = "新規コピペ判定 (無題)";
            }
            else
            {
                String strFileName = System.IO.Path.GetFileNameWithoutExtension(strDBFilePath);
                this.Text = "コピペ判定 (" + strFileName + ")";
                m_strCurrentName = strFileName;
            }
        }

        /// <summary>
        /// Disabling also disables BackButton, which makes FormClosing refuse to close until the
        /// form is enabled again.
        /// </summary>
        public void EnableForm(bool bFlag)
        {
            if (bFlag)
            {
                if (selectFileCtl1 != null) selectFileCtl1.Enabled = true;
                if (webSearchCtl1 != null) webSearchCtl1.Enabled = true;
                if (reportListCtl1 != null) reportListCtl1.Enabled = true;
                BackButton.Enabled = true;
                NextButton.Enabled = true;
            }
            else
            {
                if (selectFileCtl1 != null) selectFileCtl1.Enabled = false;
                if (webSearchCtl1 != null) webSearchCtl1.Enabled = false;
                if (reportListCtl1 != null) reportListCtl1.Enabled = false;
                BackButton.Enabled = false;
                NextButton.Enabled = false;
            }
        }

        /// <summary>
        /// Copies the template into the temp folder under a name stamped as yyyyMMdd_HHmmss, and
        /// acts only when no path was supplied. Returns false and leaves the path empty on any
        /// error, including a second form created within the same second, because File.Copy will
        /// not overwrite an existing file.
        /// </summary>
        private bool CreateTempDBFile()
        {
            bool bRet = false;
            try
            {
                if (m_strTempDBFilePath.Length == 0 && !File.Exists(m_strTempDBFilePath))
                {
                    // コピペルナー本体があるフォルダのパス
                    string strSetupPath = Application.StartupPath + "\\" + m_strDefDBFileName;

                    // データファイル保存先のフォルダのパス
                    string strSubjectPath = AppEnvironment.GetCopypelnaTempPath();
                    if (!Directory.Exists(strSubjectPath)) Directory.CreateDirectory(strSubjectPath);

                    // The file name is appended directly, so the folder path needs a trailing
                    // separator for the file to land inside it.
                    string strTempFilePath = strSubjectPath + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".cylr.sdf";
                    File.Copy(strSetupPath, strTempFilePath);
                    FileAttributes fat = File.GetAttributes(strTempFilePath);
                    // A read-only attribute on the template would carry over to the copy, so it is
                    // cleared to keep the database writable.
                    fat &= ~FileAttributes.ReadOnly;
                    File.SetAttributes(strTempFilePath, fat);
                    m_strTempDBFilePath = strTempFilePath;

                    bRet = true;
                }
            }
            catch (Exception ex)
            {
                // エラーログ
                OutputLog.WriteLogData(ex);
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Builds the selection control at run time because it needs the working path and settings.
        /// Width + 2 at x = -1 hides its side borders, and height - 78 leaves 30 px at the top for
        /// the labels and 48 px at the bottom: with a client height of 512 the control ends at y =
        /// 464, above the buttons at y = 471.
        /// </summary>
        private void NewCopypeForm_Load(object sender, EventArgs e)
        {
            this.selectFileCtl1 = new SelectFileCtl(m_strTempDBFilePath, m_SubjectSetting);

            // selectFileCtl1
            this.SuspendLayout();
            this.selectFileCtl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.selectFileCtl1.Location = new Point(-1, m_iCtlTop);
            this.selectFileCtl1.Name = "selectFileCtl1";
            this.selectFileCtl1.Size = new System.Drawing.Size(this.ClientRectangle.Width + 2, this.ClientRectangle.Height - 78);
            this.selectFileCtl1.TabIndex = 0;
            this.selectFileCtl1.TabStop = true;
            this.Controls.Add(this.selectFileCtl1);
            this.ResumeLayout(false);

            // When a second command-line parameter exists, it holds semicolon-separated report
            // paths. These replace the paths copied by MakeWebSearchCtl, and the simulated Next
            // click finds the search control visible and starts the search straight away.
            if (m_oMainForm.m_strCmdLineParams.Length > 1)
            {
                // webSearchCtl1
                MakeWebSearchCtl();
                string[] strSplitFilePaths = m_oMainForm.m_strCmdLineParams[1].Split(';');
                webSearchCtl1.ReportFilePaths = strSplitFilePaths;
                NextButton_Click(null, EventArgs.Empty);
            }
        }

        public void CloseForm()
        {
            if (m_SubjectSetting != null) m_SubjectSetting.SaveSetting();
            this.Close();
        }

        /// <summary>
        /// Shifting the tick count by int.MaxValue into a uint keeps the unsigned subtraction equal
        /// to the elapsed milliseconds. For example, at TickCount 5000 the stored value is
        /// 2147488647, and a click 600 ms later gives a difference of 600, so it is ignored. The
        /// three checks are separate ifs run from the last step back to the first, so a step made
        /// visible by a later branch is not handled again by the same click.
        /// </summary>
        private void NextButton_Click(object sender, EventArgs e)
        {
            uint time = (uint)(Environment.TickCount + int.MaxValue);
            if ((time - this.iNTickCount) > 1000)
            {
                this.iNTickCount = (uint)(Environment.TickCount + int.MaxValue);
                if (this.reportListCtl1 != null && this.reportListCtl1.Visible)
                {
                    // 設定値の保存
                    if (m_SubjectSetting != null) m_SubjectSetting.SaveSetting();

                    // If closing is cancelled, the report list stays visible and the other
                    // branches do nothing, because their controls are hidden.
                    this.Close();
                }
                if (this.webSearchCtl1 != null && this.webSearchCtl1.Visible)
                {
                    // ガベージコレクション
                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();

                    this.webSearchCtl1.StartWebSearch();                    
                }
                if (this.selectFileCtl1 != null && this.selectFileCtl1.Visible)
                {
                    MakeWebSearchCtl();
                }
            }
        }

        /// <summary>
        /// Moves the wizard to the search-condition step. The handler for the search-done event is
        /// attached only when the control is created, so reusing the control never subscribes it
        /// twice. The report paths are copied from the selection control on every call, so changes
        /// made after going back are picked up.
        /// </summary>
        private void MakeWebSearchCtl()
        {
            // ガベージコレクション
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

            if (webSearchCtl1 == null)
            {
                // webSearchCtl1
                this.webSearchCtl1 = new WebSearchCtl(selectFileCtl1.TempFilePath, m_SubjectSetting);
                this.SuspendLayout();
                this.webSearchCtl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                this.webSearchCtl1.Location = new Point(-1, m_iCtlTop);
                this.webSearchCtl1.Name = "webSearchCtl1";
                this.webSearchCtl1.Size = new System.Drawing.Size(this.ClientRectangle.Width + 2, this.ClientRectangle.Height - 78);
                this.webSearchCtl1.TabIndex = 0;
                this.webSearchCtl1.TabStop = true;
                this.webSearchCtl1.WebSearchDoneEvent += new WebSearchCtl.WebSearchDoneEventHandler(webSearchCtl1_WebSearchDoneEvent);
                this.Controls.Add(this.webSearchCtl1);
                this.ResumeLayout(false);
            }

            webSearchCtl1.ReportFilePaths = selectFileCtl1.ReportFilePaths;
            webSearchCtl1.Show();
            this.selectFileCtl1.Hide();
            this.NextButton.Text = "解析開始";
            this.NextButton.LeftIconSpace = 10;
            this.NextButton.LeftIconDisabledImage = LorsaZo.Properties.Resources.ico_Analyze_4;
            this.NextButton.LeftIconImage = LorsaZo.Properties.Resources.ico_Analyze_1;
            labelEx1.ForeColor = m_color;
            labelEx3.ForeColor = Color.DimGray;
            labelEx5.ForeColor = m_color;
            labelEx1.SelectFlag = false;
            labelEx3.SelectFlag = true;
            labelEx5.SelectFlag = false;

        }


        /// <summary>
        /// Ignored unless the search step is showing. The report list is created hidden and
        /// receives its paths before it is shown, using the database path handed on by the search
        /// control.
        /// </summary>
        private void webSearchCtl1_WebSearchDoneEvent(object sender, EventArgs e)
        {
            if (this.webSearchCtl1.Visible)
            {
                if (this.reportListCtl1 == null)
                {
                    // reportListCtl1
                    this.reportListCtl1 = new ReportListCtl(this, webSearchCtl1.TempFilePath, m_SubjectSetting);
                    this.reportListCtl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    this.reportListCtl1.Location = new Point(0, m_iCtlTop);
                    this.reportListCtl1.Name = "reportListCtl1";
                    this.reportListCtl1.Size = new System.Drawing.Size(this.ClientRectangle.Width + 2, this.ClientRectangle.Height - 78);
                    this.reportListCtl1.TabIndex = 2;
                    this.reportListCtl1.TabStop = true;
                    this.reportListCtl1.Visible = false;
                    this.Controls.Add(this.reportListCtl1);
                }

                reportListCtl1.ReportFilePaths = webSearchCtl1.ReportFilePaths;

                this.reportListCtl1.Show();
                this.webSearchCtl1.Hide();
                this.NextButton.Text = "閉じる";
                this.NextButton.LeftIconSpace = 15;
                this.NextButton.LeftIconDisabledImage = LorsaZo.Properties.Resources.ico_Close_4;
                this.NextButton.LeftIconImage = LorsaZo.Properties.Resources.ico_Close_1;
                labelEx1.ForeColor = m_color;
                labelEx3.ForeColor = m_color;
                labelEx5.ForeColor = Color.DimGray;
                labelEx1.SelectFlag = false;
                labelEx3.SelectFlag = false;
                labelEx5.SelectFlag = true;

            }
        }

        /// <summary>
        /// Uses signed subtraction of the raw tick count; with the initial 0, the first click is
        /// accepted once the system has been up for more than 1000 ms. The branches run from the
        /// first step to the last, so a control shown by one branch was already checked earlier and
        /// is not handled twice in one click.
        /// </summary>
        private void BackButton_Click(object sender, EventArgs e)
        {
            int time = Environment.TickCount;
            if ((time - this.iBTickCount) > 1000)
            {
                this.iBTickCount = Environment.TickCount;

                // レポート選択画面の場合
                if (this.selectFileCtl1 != null && this.selectFileCtl1.Visible)
                {
                    // 設定値の保存
                    if (m_SubjectSetting != null) m_SubjectSetting.SaveSetting();

                    this.Close();
                }

                // 検索条件設定画面の場合
                if (this.webSearchCtl1 != null && this.webSearchCtl1.Visible)
                {
                    this.selectFileCtl1.Show();
                    this.webSearchCtl1.Hide();
                    this.NextButton.Text = "次へ";
                    this.NextButton.LeftIconSpace = 22;
                    this.NextButton.LeftIconDisabledImage = LorsaZo.Properties.Resources.ico_Next_4;
                    this.NextButton.LeftIconImage = LorsaZo.Properties.Resources.ico_Next_1;
                    labelEx1.ForeColor = Color.DimGray;
                    labelEx3.ForeColor = m_color;
                    labelEx5.ForeColor = m_color;
                    labelEx1.SelectFlag = true;
                    labelEx3.SelectFlag = false;
                    labelEx5.SelectFlag = false;
                }

                // レポート一覧画面の場合
                if (this.reportListCtl1 != null && this.reportListCtl1.Visible)
                {
                    // Going back from the results clears the search control's paths instead of
                    // copying them from the selection control.
                    webSearchCtl1.ReportFilePaths = null;
                    this.webSearchCtl1.Show();
                    this.reportListCtl1.Hide();
                    this.NextButton.Text = "解析開始";
                    this.NextButton.LeftIconSpace = 10;
                    this.NextButton.LeftIconDisabledImage = LorsaZo.Properties.Resources.ico_Analyze_4;
                    this.NextButton.LeftIconImage = LorsaZo.Properties.Resources.ico_Analyze_1;
                    labelEx1.ForeColor = m_color;
                    labelEx3.ForeColor = Color.Gray;
                    labelEx5.ForeColor = m_color;
                    labelEx1.SelectFlag = false;
                    labelEx3.SelectFlag = true;
                    labelEx5.SelectFlag = false;
                }
            }
        }

        /// <summary>
        /// Only the search and report-list controls are consulted; choices made on the selection
        /// step alone never count as a change.
        /// </summary>
        private Boolean IsModifiy()
        {
            if (this.webSearchCtl1 != null && this.webSearchCtl1.IsModify) return true;
            else if (this.reportListCtl1 != null && this.reportListCtl1.IsModify) return true;

            return false;
        }

        /// <summary>
        /// Deletes only untitled working files, so a file opened by path is never removed here.
        /// </summary>
        private void DeleteTempDBFile()
        {
            try
            {
                if (this.m_strCurrentName.Length == 0 && this.m_strTempDBFilePath.Length > 0 && File.Exists(this.m_strTempDBFilePath))
                {
                    File.Delete(this.m_strTempDBFilePath);
                }
            }
            catch (System.Exception ex)
            {
                // エラーログ
                OutputLog.WriteLogData(ex);
            }
        }

        /// <summary>
        /// A disabled BackButton marks work in progress, during a search or while the save dialog
        /// is open, and blocks closing. In command-line mode the form closes without prompts,
        /// saving or deleting; otherwise open detail windows, unsaved changes and the temp file are
        /// handled before the controls are closed.
        /// </summary>
        private void NewCopypeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 処理中の場合
            if (!BackButton.Enabled)
            {
                e.Cancel = true;
                return;
            }

            if (m_oMainForm.m_strCmdLineParams.Length > 1)
            {
                if (this.webSearchCtl1 != null)
                {
                    this.webSearchCtl1.CloseCtl();
                }
                if (this.reportListCtl1 != null)
                {
                    this.reportListCtl1.CloseCtl();
                }
            }
            else
            {
                // コピペ詳細が開いているか調べる
                if (reportListCtl1 != null && reportListCtl1.CheckCopypeDetailShow())
                {
                    if (MessageBox.Show("表示しているコピペ詳細画面を全て終了しますか？", "コピペルナーV4",
                                          MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        reportListCtl1.AllCloseCopypeDetail();
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // 変更点があるか調べる
                if (IsModifiy())
                {
                    // ファイルに保存するか 資料名をいれてもらう
                    e.Cancel = SaveSubjectFile();
                }
                else
                {
                    DeleteTempDBFile();
                }

                // 処理を継続する場合
                if (!e.Cancel)
                {
                    if (this.webSearchCtl1 != null)
                    {
                        this.webSearchCtl1.CloseCtl();
                    }
                    if (this.reportListCtl1 != null)
                    {
                        this.reportListCtl1.CloseCtl();
                    }
                }
            }
        }

        /// <summary>
        /// Moves the working file to the given path without any prompt, trying up to 10 times with
        /// 500 ms pauses, so up to 5 s are spent sleeping before it gives up. File.Move will not
        /// overwrite, so an existing target makes every attempt fail. On success only the path
        /// changes; the title and current name stay as they were.
        /// </summary>
        public bool SaveSubjectFileAuto(string strFilePath)
        {
            bool bMoved = false;
            // 最大10回リトライ
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    File.Move(m_strTempDBFilePath, strFilePath);
                }
                catch
                {
                    System.Threading.Thread.Sleep(500);
                    continue;
                }
                bMoved = true;
                break;
            }
            if (!bMoved) return false;
            m_strTempDBFilePath = strFilePath;

            return true;
        }

        /// <summary>
        /// Prompts only for an untitled check; a named one returns false at once because the
        /// working file already is the saved file. OK moves the file, Cancel keeps the form open,
        /// and any other dialog result discards the work by deleting the working file.
        /// </summary>
        private Boolean SaveSubjectFile()
        {
            Boolean bCancel = false;

            if (m_strCurrentName.Length == 0)
            {
                // Disabling the form while the dialog is open also stops a second close from
                // starting through FormClosing.
                EnableForm(false);
                SaveFileForm wndForm = new SaveFileForm();

                wndForm.FolderMode = SaveFileForm.FolderType.Subject;
                DialogResult result = wndForm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    string strSaveFilePath = wndForm.SaveFilePath;
                    bool bMoved = false;

                    // 最大10回リトライ
                    for (int i = 0; i < 10; i++)
                    {
                        try
                        {
                            File.Move(m_strTempDBFilePath, strSaveFilePath);
                        }
                        catch
                        {
                            System.Threading.Thread.Sleep(500);
                            continue;
                        }
                        bMoved = true;
                        break;
                    }
                    if (bMoved)
                    {
                        m_strTempDBFilePath = strSaveFilePath;
                    }
                    else
                    {
                        MessageBox.Show("ファイルの保存に失敗しました。", this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        bCancel = true;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    bCancel = true;
                }
                else
                {
                    DeleteTempDBFile();
                }
                wndForm.Dispose();
                EnableForm(true);
            }

            return bCancel;
        }

        /// <summary>
        /// Skips the refresh when the main form is already disposed, as when the application is
        /// shutting down.
        /// </summary>
        private void NewCopypeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_oMainForm != null && !m_oMainForm.IsDisposed)
                m_oMainForm.RefreshForm();
        }

        /// <summary>
        /// Opens a new modeless manual window on each click.
        /// </summary>
        private void ManualButton_Click(object sender, EventArgs e)
        {
            ManualForm wndForm = new ManualForm();
            wndForm.Show();
        }
    }
}
