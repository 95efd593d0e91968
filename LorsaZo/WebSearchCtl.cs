using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// 検索条件設定画面（新規コピペ判定の2ページ目）。
    /// キーワード・Web/PDF/特定ドメイン検索・言語・比較する文献集と過去レポートを設定し、
    /// 解析開始で条件を保存して文献集と過去レポートを取り込み、Webページを収集する。
    /// </summary>
    public class WebSearchCtl : UserControl
    {
        public delegate void WebSearchDoneEventHandler(object sender, EventArgs e);
        public event WebSearchDoneEventHandler WebSearchDoneEvent;

        private string m_strTempDBFilePath = "";
        private SubjectSetting m_SubjectSetting;
        private string[] m_strReportFilePaths = null;
        /// <summary>
        /// Set to true by StartWebSearch on every run, whether the run succeeds, fails or is
        /// cancelled. Nothing here resets it.
        /// </summary>
        private bool m_bModifyFlag = false;
        private bool m_bCancelFlag = false;
        private int m_iDoneCount = 0;
        private WebSearchDownload m_WebSearchDownload = null;
        private ProgressForm m_ProgressForm = null;

        public string[] ReportFilePaths
        {
            get { return m_strReportFilePaths; }
            set { m_strReportFilePaths = value; }
        }

        public string TempFilePath
        {
            get { return m_strTempDBFilePath; }
        }

        public bool IsModify
        {
            get { return m_bModifyFlag; }
        }

        public WebSearchCtl(string strTempDBFilePath, SubjectSetting subjectSetting)
        {
            m_strTempDBFilePath = strTempDBFilePath;
            m_SubjectSetting = subjectSetting;

            InitializeComponent();

            if (!this.DesignMode)
            {
                LoadSetting();
            }
        }

        /// <summary>
        /// 保存されている検索条件を画面に設定する（件数と自動キーワードの既定値は CPSetting）
        /// </summary>
        private void LoadSetting()
        {
            KeywordCtl.DBFilePath = m_strTempDBFilePath;
            // Keywords are stored joined by '\n' (see SaveSetting). Empty entries are dropped, so
            // an empty setting yields no keywords.
            KeywordCtl.SelectedItems = m_SubjectSetting.Keywords.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            AutoKeywordCheckBox.Checked = m_SubjectSetting.IsAutoKeyword;
            HTMLCheckBox.Checked = m_SubjectSetting.HTMLCheck != 0;
            // Clamped to the 1 to 100 range of the up-downs, because NumericUpDown rejects a Value
            // outside Minimum and Maximum. For example, a stored 0 shows as 1 and 250 shows as
            // 100.
            HTMLNumUpDown.Value = Math.Max(1, Math.Min(100, m_SubjectSetting.HTMLNum));
            PDFCheckBox.Checked = m_SubjectSetting.PDFCheck != 0;
            PDFNumUpDown.Value = Math.Max(1, Math.Min(100, m_SubjectSetting.PDFNum));
            DomainCheckBox.Checked = m_SubjectSetting.DomainCheck != 0;
            DomainNumUpDown.Value = Math.Max(1, Math.Min(100, m_SubjectSetting.DomainNum));
            SiteOnlyCheckBox.Checked = m_SubjectSetting.SiteOnly;

            //言語
            string strLangName = m_SubjectSetting.LangName.Length > 0 ? m_SubjectSetting.LangName : "日本語";
            DataTable dtLang = new CopypelnaSetting().LanguageData;
            if (dtLang != null)
            {
                foreach (DataRow dr in dtLang.Rows) LangComboBox.Items.Add(dr["LangName"].ToString());
            }
            // A DropDownList can only select an existing item, so a saved language missing from
            // the language data is added first.
            if (!LangComboBox.Items.Contains(strLangName)) LangComboBox.Items.Add(strLangName);
            LangComboBox.SelectedItem = strLangName;
            // The language's domain list is set before the saved checked domains are applied on
            // the next line.
            SetDomains(strLangName);
            DomainsListCtl.CheckedDomains = m_SubjectSetting.Domains.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

            //比較する文献集と過去レポート
            LibrarySelectCtl.SelectFilePath = new LibrarysSetting(m_strTempDBFilePath).LibraryPaths;
            SubjectSelectCtl.SelectFilePath = new OldSubjectSetting(m_strTempDBFilePath).OldSubjectPaths;
        }

        /// <summary>
        /// 言語の特定ドメイン一覧を表示する
        /// </summary>
        private void SetDomains(string strLangName)
        {
            CopypelnaSetting setting = new CopypelnaSetting();
            setting.CurrentLangName = strLangName;
            DomainsListCtl.LangName = strLangName;
            DomainsListCtl.DomainsTable = setting.DefaultDomains;
        }

        private void LangComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted fires only on a user change, not on the SelectedItem
            // assignment in LoadSetting, which therefore calls SetDomains itself.
            SetDomains(LangComboBox.Text);
        }

        /// <summary>
        /// 画面の検索条件を保存する
        /// </summary>
        private void SaveSetting()
        {
            m_SubjectSetting.Keywords = string.Join("\n", KeywordCtl.SelectedItems);
            m_SubjectSetting.Domains = string.Join("\n", DomainsListCtl.CheckedDomains);
            m_SubjectSetting.IsAutoKeyword = AutoKeywordCheckBox.Checked;
            m_SubjectSetting.HTMLCheck = HTMLCheckBox.Checked ? 1 : 0;
            m_SubjectSetting.HTMLNum = (int)HTMLNumUpDown.Value;
            m_SubjectSetting.PDFCheck = PDFCheckBox.Checked ? 1 : 0;
            m_SubjectSetting.PDFNum = (int)PDFNumUpDown.Value;
            m_SubjectSetting.DomainCheck = DomainCheckBox.Checked ? 1 : 0;
            m_SubjectSetting.DomainNum = (int)DomainNumUpDown.Value;
            m_SubjectSetting.LangName = LangComboBox.Text;
            m_SubjectSetting.SiteOnly = SiteOnlyCheckBox.Checked;
            m_SubjectSetting.SaveSetting();
        }

        /// <summary>
        /// 解析開始：条件を保存し、レポートを登録し、文献集・過去レポートを取り込み、Webページを収集する
        /// </summary>
        public void StartWebSearch()
        {
            // The control must sit directly on a NewCopypeForm. Otherwise the cast throws out of
            // this method before the form is disabled.
            NewCopypeForm myParent = (NewCopypeForm)this.Parent;
            MainForm mainForm = myParent.m_oMainForm;
            myParent.EnableForm(false);
            m_bCancelFlag = false;
            m_bModifyFlag = true;
            try
            {
                //コマンドラインの指定
                if (mainForm.m_strCmdLineParams != null && mainForm.m_strCmdLineParams.Length > 1)
                {
                    if (mainForm.m_strCmdLineKeywords.Length > 0)
                    {
                        KeywordCtl.SelectedItems = mainForm.m_strCmdLineKeywords.Split('\n');
                    }
                    AutoKeywordCheckBox.Checked = mainForm.m_bCmdLineAutoKeywords;
                }

                //判定するレポートを登録（3ページ目は同じパスを重ねて登録しない）
                new AnalysieReport(m_strTempDBFilePath).SetReportDataReport(m_strReportFilePaths);

                //自動キーワード（再解析では保存済みのキーワードを使う）
                KeywordCtl.ReportFilePaths = m_strReportFilePaths;
                if (AutoKeywordCheckBox.Checked && !mainForm.m_bReAnalyse)
                {
                    KeywordCtl.SetAutoKeyword();
                }
                // Saved before DownloadWebPages, which reads the language from m_SubjectSetting
                // rather than from the combo box.
                SaveSetting();

                MergeLibrarys();
                MergeOldSubjects();
                if (!m_bCancelFlag)
                {
                    DownloadWebPages(mainForm.m_bCmdLineImportantPhrase);
                }
            }
            catch (Exception ex)
            {
                // An exception is only logged. It does not set the cancel flag, so
                // WebSearchDoneEvent is still raised below.
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                CloseProgressForm();
                myParent.EnableForm(true);
            }

            if (!m_bCancelFlag && WebSearchDoneEvent != null)
            {
                //3ページ目は今のメッセージの後に作る（コマンドラインでは画面の読み込み中に呼ばれ、表示前に作ると解析が二度始まるため）
                this.BeginInvoke(WebSearchDoneEvent, this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 選択された文献集の追加・削除を判定用DBに反映する
        /// </summary>
        private void MergeLibrarys()
        {
            string[] strPaths = LibrarySelectCtl.SelectFilePath;
            LibrarysSetting librarysSetting = new LibrarysSetting(m_strTempDBFilePath);
            string[] strAddPaths, strDelPaths;
            // A true result skips the merge and leaves the saved library paths untouched.
            if (librarysSetting.CheckLibraryPaths(strPaths, out strAddPaths, out strDelPaths)) return;
            // Only the added paths are mapped to their real names; paths to delete are passed as
            // selected.
            strAddPaths = Array.ConvertAll(strAddPaths, GetActualPath);

            LibraryMerge libraryMerge = new LibraryMerge(m_strTempDBFilePath, strAddPaths, strDelPaths);
            ShowProgressForm("文献集を取り込み中...", libraryMerge.GetMaxCount(), false);
            // Subscribed after the progress form exists and before the merge starts.
            libraryMerge.ProgressChangedEvent += delegate(object sender, System.ComponentModel.ProgressChangedEventArgs e) { SetProgress(e.ProgressPercentage); };
            libraryMerge.StartLibraryMerge();
            //完了まで待つ
            libraryMerge.CancelLibrary();
            // Saved only after the merge has returned. If the merge throws, the old list stays and
            // the next run computes the same differences again.
            librarysSetting.LibraryPaths = strPaths;
            librarysSetting.SaveSetting();
        }

        /// <summary>
        /// 選択された過去レポートの追加・削除を判定用DBに反映する
        /// </summary>
        private void MergeOldSubjects()
        {
            string[] strPaths = SubjectSelectCtl.SelectFilePath;
            OldSubjectSetting oldSubjectSetting = new OldSubjectSetting(m_strTempDBFilePath);
            string[] strAddPaths, strDelPaths;
            if (oldSubjectSetting.CheckOldReportPaths(strPaths, out strAddPaths, out strDelPaths)) return;
            strAddPaths = Array.ConvertAll(strAddPaths, GetActualPath);

            OldSubjectMerge oldSubjectMerge = new OldSubjectMerge(m_strTempDBFilePath, strAddPaths, strDelPaths);
            ShowProgressForm("過去レポートを取り込み中...", oldSubjectMerge.GetMaxCount(), false);
            oldSubjectMerge.ProgressChangedEvent += delegate(object sender, System.ComponentModel.ProgressChangedEventArgs e) { SetProgress(e.ProgressPercentage); };
            oldSubjectMerge.StartOldReportMerge();
            //完了まで待つ
            oldSubjectMerge.CancelLibrary();
            oldSubjectSetting.OldSubjectPaths = strPaths;
            oldSubjectSetting.SaveSetting();
        }

        /// <summary>
        /// 選択されたパスは小文字にされているため、大文字小文字を区別するファイルシステムでは実際の名前に戻す
        /// </summary>
        private static string GetActualPath(string strPath)
        {
            // Returned unchanged unless the separator is '/' and the path is absolute.
            if (Path.DirectorySeparatorChar != '/' || !strPath.StartsWith("/")) return strPath;
            string strActual = "/";
            foreach (string strName in strPath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Each name is matched case-insensitively against the real entries, taking the
                // first match. For example, "/home/user/docs/a.pdf" becomes
                // "/home/User/Docs/A.pdf" when those are the real names.
                string strFound = Directory.Exists(strActual) ? Array.Find(Directory.GetFileSystemEntries(strActual), e => string.Equals(Path.GetFileName(e), strName, StringComparison.OrdinalIgnoreCase)) : null;
                // With no match or a missing directory, the given name is kept, and the rest of
                // the path is appended without matching.
                strActual = strFound ?? Path.Combine(strActual, strName);
            }
            return strActual;
        }

        /// <summary>
        /// キーワード・PDF・特定ドメインを検索し、見つかったページを取得して断片に分ける
        /// </summary>
        private void DownloadWebPages(bool bImportantPhrase)
        {
            WebSearchDownloadData data = new WebSearchDownloadData();
            data.DbFilePath = m_strTempDBFilePath;
            data.Keywords = KeywordCtl.SelectedItems;
            if (bImportantPhrase)
            {
                //重要な一文（/P）：各行をその文のまま検索する
                data.Keywords = Array.ConvertAll(data.Keywords, s => "#SENTENCE#" + s);
            }
            // Any language other than "日本語" is searched as "en".
            data.LangID = m_SubjectSetting.LangName == "日本語" ? "ja" : "en";
            // An unchecked search type gets a count of 0 or no domains. DomainLangth is passed
            // even when domain search is off.
            data.ResultsLength = HTMLCheckBox.Checked ? (int)HTMLNumUpDown.Value : 0;
            data.PDFLength = PDFCheckBox.Checked ? (int)PDFNumUpDown.Value : 0;
            data.Domains = DomainCheckBox.Checked ? DomainsListCtl.CheckedDomains : null;
            data.DomainLangth = (int)DomainNumUpDown.Value;

            //引用の設定
            ReferenceTextSetting referenceTextSetting = new ReferenceTextSetting(m_SubjectSetting.LangName);
            data.StartRef = referenceTextSetting.RefStartText;
            data.EndRef = referenceTextSetting.RefEndText;
            data.StartNum = referenceTextSetting.RefStartNumText;
            data.EndNum = referenceTextSetting.RefEndNumText;
            data.StartTitle = referenceTextSetting.RefStartTitle;
            data.EndTitle = referenceTextSetting.RefEndTitle;

            //プロキシー
            ProxySetting proxySetting = new ProxySetting();
            data.ProxyUser = proxySetting.ProxyUser;
            data.ProxyPass = proxySetting.ProxyPass;

            // At least one worker, even when CPUWeb is 0 or negative.
            m_WebSearchDownload = new WebSearchDownload(data, Math.Max(1, new CPSetting().CPUWeb));
            try
            {
                //検索結果をDBに登録（エラーはメッセージ表示済み）
                m_WebSearchDownload.InitWebSearchDownload();

                DataTable dt = m_WebSearchDownload.GetReportDataUrls();
                // Only rows with Status 0 are counted as pages to fetch; a null table counts as
                // none.
                int iCount = dt == null ? 0 : dt.Select("Status = 0").Length;
                // Returning here still disposes the downloader in finally.
                if (iCount == 0 || m_bCancelFlag) return;

                m_iDoneCount = 0;
                ShowProgressForm("Webページ取得中...", iCount, true);
                // Progress events can arrive from download threads, so the count is incremented
                // atomically and read by the loop below on the UI thread.
                m_WebSearchDownload.ProgressChangedEvent += delegate { Interlocked.Increment(ref m_iDoneCount); };
                m_WebSearchDownload.StartWebSearchDownlod();
                // Polls every 100 ms. DoEvents keeps the progress form responsive, so its Cancel
                // button can reach DownloadCancel while this waits.
                while (m_WebSearchDownload.IsActiveThread())
                {
                    SetProgress(m_iDoneCount);
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
            }
            finally
            {
                // Cleared after disposal, so a later cancel does not call DownloadCancel on a
                // disposed object.
                m_WebSearchDownload.Dispose();
                m_WebSearchDownload = null;
            }
        }

        private void ShowProgressForm(string strTitle, int iMax, bool bCancel)
        {
            // Only one progress form is open at a time; the previous one is closed first.
            CloseProgressForm();
            m_ProgressForm = new ProgressForm(strTitle);
            m_ProgressForm.Minimum = 0;
            // At least 1, so an empty merge or fetch still gives a valid range.
            m_ProgressForm.Maximum = Math.Max(1, iMax);
            m_ProgressForm.Value = 0;
            m_ProgressForm.VisibleCancelButton = bCancel;
            m_ProgressForm.CancelEvent += new EventHandler(m_ProgressForm_CancelEvent);
            m_ProgressForm.Show(this);
        }

        private void SetProgress(int iValue)
        {
            if (m_ProgressForm != null)
            {
                // Clamped, so a value above Maximum is never passed to the form.
                m_ProgressForm.Value = Math.Min(iValue, m_ProgressForm.Maximum);
            }
        }

        private void CloseProgressForm()
        {
            if (m_ProgressForm != null)
            {
                m_ProgressForm.Close();
                m_ProgressForm.Dispose();
                m_ProgressForm = null;
            }
        }

        private void m_ProgressForm_CancelEvent(object sender, EventArgs e)
        {
            // The flag stops StartWebSearch before downloading and suppresses WebSearchDoneEvent.
            m_bCancelFlag = true;
            if (m_WebSearchDownload != null)
            {
                m_WebSearchDownload.DownloadCancel();
            }
        }

        /// <summary>
        /// 画面を閉じる：実行中の収集を中止する
        /// </summary>
        public void CloseCtl()
        {
            // With a progress form open, cancelling is started through it; otherwise the cancel
            // handler runs directly.
            if (m_ProgressForm != null)
            {
                m_ProgressForm.StartCancel();
            }
            else
            {
                m_ProgressForm_CancelEvent(this, EventArgs.Empty);
            }
        }

        #region 画面の部品

        private LabelEx KeywordLabelEx;
        private MultiSelectCtlEx KeywordCtl;
        private CheckBox AutoKeywordCheckBox;
        private LabelEx SearchLabelEx;
        private CheckBox HTMLCheckBox;
        private NumericUpDown HTMLNumUpDown;
        private CheckBox PDFCheckBox;
        private NumericUpDown PDFNumUpDown;
        private CheckBox DomainCheckBox;
        private NumericUpDown DomainNumUpDown;
        private Ctls.DomainsListCtl DomainsListCtl;
        private Label LangLabel;
        private ComboBox LangComboBox;
        private LabelEx LibraryLabelEx;
        private LOSelectCtl LibrarySelectCtl;
        private LabelEx SubjectLabelEx;
        private LOSelectCtl SubjectSelectCtl;
        private CheckBox SiteOnlyCheckBox;

        private LabelEx NewLabelEx(string strText, int x, int y, int width)
        {
            LabelEx labelEx = new LabelEx();
            labelEx.BorderStyle = BorderStyle.FixedSingle;
            labelEx.HorizontalorVertical = LabelEx.HorV.Vertical;
            labelEx.LeftColor = Color.White;
            labelEx.RightColor = Color.FromArgb(230, 230, 230);
            labelEx.Location = new Point(x, y);
            labelEx.Size = new Size(width, 26);
            labelEx.Text = "  " + strText;
            labelEx.TextAlign = ContentAlignment.MiddleLeft;
            this.Controls.Add(labelEx);
            return labelEx;
        }

        private CheckBox NewCheckBox(string strText, int x, int y, int width)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.Location = new Point(x, y);
            checkBox.Size = new Size(width, 24);
            checkBox.Text = strText;
            this.Controls.Add(checkBox);
            return checkBox;
        }

        private NumericUpDown NewNumUpDown(int x, int y)
        {
            NumericUpDown numUpDown = new NumericUpDown();
            numUpDown.Location = new Point(x, y);
            numUpDown.Size = new Size(60, 24);
            // Same 1 to 100 range as the clamp in LoadSetting.
            numUpDown.Minimum = 1;
            numUpDown.Maximum = 100;
            this.Controls.Add(numUpDown);
            return numUpDown;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.Name = "WebSearchCtl";
            this.Size = new Size(786, 434);

            //キーワードと検索の設定（左側）
            KeywordLabelEx = NewLabelEx("検索キーワード（1行に1つ）", 10, 10, 370);
            KeywordCtl = new MultiSelectCtlEx();
            KeywordCtl.Location = new Point(10, 40);
            KeywordCtl.Size = new Size(370, 100);
            KeywordCtl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.Controls.Add(KeywordCtl);
            AutoKeywordCheckBox = NewCheckBox("レポートから自動でキーワードを追加する", 10, 145, 370);

            SearchLabelEx = NewLabelEx("Web検索", 10, 175, 370);
            HTMLCheckBox = NewCheckBox("Webページを検索する（件数/キーワード）", 10, 205, 290);
            HTMLNumUpDown = NewNumUpDown(310, 205);
            PDFCheckBox = NewCheckBox("PDFを検索する（件数/キーワード）", 10, 233, 290);
            PDFNumUpDown = NewNumUpDown(310, 233);
            DomainCheckBox = NewCheckBox("特定ドメインを検索する（件数/ドメイン）", 10, 261, 290);
            DomainNumUpDown = NewNumUpDown(310, 261);
            DomainsListCtl = new Ctls.DomainsListCtl();
            DomainsListCtl.Location = new Point(10, 290);
            DomainsListCtl.Size = new Size(370, 100);
            DomainsListCtl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.Controls.Add(DomainsListCtl);
            LangLabel = new Label();
            LangLabel.Location = new Point(10, 400);
            LangLabel.Size = new Size(60, 24);
            LangLabel.Text = "言語";
            LangLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Controls.Add(LangLabel);
            LangComboBox = new ComboBox();
            LangComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            LangComboBox.Location = new Point(70, 398);
            LangComboBox.Size = new Size(150, 24);
            LangComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            LangComboBox.SelectionChangeCommitted += new EventHandler(LangComboBox_SelectionChangeCommitted);
            this.Controls.Add(LangComboBox);

            //比較対象（右側）
            LibraryLabelEx = NewLabelEx("比較する文献集", 400, 10, 375);
            LibraryLabelEx.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LibrarySelectCtl = new LOSelectCtl(LOSelectCtl.Type.Library);
            LibrarySelectCtl.Location = new Point(400, 40);
            LibrarySelectCtl.Size = new Size(375, 150);
            LibrarySelectCtl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(LibrarySelectCtl);
            SubjectLabelEx = NewLabelEx("比較する過去レポート", 400, 200, 375);
            SubjectLabelEx.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            SubjectSelectCtl = new LOSelectCtl(LOSelectCtl.Type.Subject);
            SubjectSelectCtl.Location = new Point(400, 230);
            SubjectSelectCtl.Size = new Size(375, 150);
            SubjectSelectCtl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(SubjectSelectCtl);
            SiteOnlyCheckBox = NewCheckBox("Web・文献集・過去レポートとだけ比較する", 400, 398, 375);
            SiteOnlyCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            this.ResumeLayout(false);
        }

        #endregion
    }
}
