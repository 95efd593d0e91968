/*
 * Shows two reports side by side in web browser panes and links sentences that the database pairs
 * between them. On load, each report's file name and path are read from the ReportData table into
 * the header link labels, and the HTML built by CopypeAnalysie is assigned to each pane. Mouse
 * handlers are attached to each document once it has loaded. Hovering a sentence appends "Hover"
 * to its class name. Clicking one appends "Selected", looks up the paired element ID for the other
 * pane in CompData, and starts a 100 ms one-shot timer whose tick selects that element and scrolls
 * to it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorsaZo.Ctls
{
	//**************************************************************************
	/// <summary>
	/// 類似度二画面表示用フォーム
	/// </summary>
	//**************************************************************************
	public class DocCompareForm : BaseSubjectForm
	{
        /// <summary>
        /// One-shot timer that runs ToJumpHtml 100 ms after a click in the From pane has found a
        /// match; its tick handler stops it before doing anything else.
        /// </summary>
        private Timer m_ToTimer;
        private Timer m_FromTimer;
        /// <summary>
        /// Element in the To pane whose class name currently carries the appended "Hover" suffix,
        /// or null if none; the next mouse move or click strips the suffix from it.
        /// </summary>
        private HtmlElement OldToHoverSentence = null;
        /// <summary>
        /// Element in the To pane carrying the "Selected" suffix, set either by a click in the To
        /// pane or by ToJumpHtml; at most one is tracked at a time.
        /// </summary>
        private HtmlElement OldToSelectedSentence = null;
        private HtmlElement OldFromSelectedSentence = null;
        private HtmlElement OldFromHoverSentence = null;
        /// <summary>
        /// Database file path used by every SDFAccess and CopypeAnalysie instance in this form;
        /// stays empty when the parameterless constructor is used.
        /// </summary>
        private string m_strDBFilePath = "";
        /// <summary>
        /// Report IDs are appended to SQL text without quotes, so they must be values the database
        /// accepts as bare literals.
        /// </summary>
        private string m_strFromReportID = "";
        private string m_strToReportID = "";
        /// <summary>
        /// ID of the element ToJumpHtml selects on the next m_ToTimer tick; written by
        /// FromWebBrowserDocument_Click just before the timer starts.
        /// </summary>
        private string m_strToJump = "";
        private string m_strFromJump = "";
        private IContainer components = null;
        private SplitContainer splitContainer1;
        private WebBrowserEx FromWebBrowser;
        private WebBrowserEx ToWebBrowser;
        private LabelEx labelEx1;
        private Panel panel5;
        private LinkLabelEx FromLinkLabel;
        private Panel panel1;
        private LinkLabelEx ToLinkLabel;
        private MetroImageButton Close_Button;
        private ImageButton ManualButton;

		//==========================================================================
		/// <summary>
		/// コンストラクタ
		/// </summary>
		//==========================================================================
		public DocCompareForm()
		{
			// With this constructor the report IDs stay empty, so GetReportInfo returns before
			// querying and both header labels start blank.
			InitializeComponent();
		}

		//==========================================================================
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="strDBFilePath">DBファイルパス</param>
		/// <param name="dbid1">FromレポートID</param>
		/// <param name="dbid2">ToレポートID</param>
		//==========================================================================
        public DocCompareForm(string strDBFilePath, string dbid1, string dbid2)
		{
            // The fields are set before InitializeComponent, but they are only read later in the
            // Load handler, once the form is shown.
            m_strDBFilePath = strDBFilePath;
            m_strFromReportID = dbid1;
            m_strToReportID = dbid2;
			InitializeComponent();
		}

		//==========================================================================
		/// <summary>
		/// ロード
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		//==========================================================================
		private void DocCompareForm_Load(object sender, EventArgs e)
		{
            // Both timers start disabled and only act as one-shot delays, because each tick
            // handler stops its own timer before running.
            m_ToTimer = new Timer();
            m_ToTimer.Enabled = false;
            m_ToTimer.Interval = 100;
            m_ToTimer.Tick += this.m_ToTimer_Tick;

            m_FromTimer = new Timer();
            m_FromTimer.Enabled = false;
            m_FromTimer.Interval = 100;
            m_FromTimer.Tick += this.m_FromTimer_Tick;

            //Fromの情報取得
            string strFileName_From = "";
            string strFilePath_From = "";
            string strPageTitle_From = "";
            // The return value is not checked. On a missing row or a failure, the outputs are
            // simply empty strings.
            GetReportInfo(m_strFromReportID, out strFileName_From, out strFilePath_From, out strPageTitle_From);

            FromLinkLabel.Text = strFileName_From;
            // With an empty FilePath column, the file name itself becomes the target, e.g.
            // FileName "a.docx" and FilePath "" give Tag "a.docx", which IsLocalPath then treats
            // as a local path.
            if (strFilePath_From.Length == 0)
            {
                strFilePath_From = strFileName_From;
            }
            // FromLinkLabel_Click reads this Tag back as a string to decide what to open.
            FromLinkLabel.Tag = strFilePath_From;

            //Toの情報取得
            string strFileName_To = "";
            string strFilePath_To = "";
            string strPageTitle_To = "";
            GetReportInfo(m_strToReportID, out strFileName_To, out strFilePath_To, out strPageTitle_To);

            ToLinkLabel.Text = strFileName_To;
            if (strFilePath_To.Length == 0)
            {
                strFilePath_To = strFileName_To;
            }
            ToLinkLabel.Tag = strFilePath_To;

            //Html取得
            CopypeAnalysie copypeAnalysie = new CopypeAnalysie(m_strDBFilePath);
            // Both calls take the IDs in the same From, To order and differ only in which side's
            // HTML they return.
            string strFromHtmlText = copypeAnalysie.GetFromCopypeDataHTML(m_strFromReportID, m_strToReportID);
            string strToHtmlText = copypeAnalysie.GetToCopypeDataHTML(m_strFromReportID, m_strToReportID);

            // Document handlers are attached once the assigned HTML has finished loading. Without
            // them the pane shows the text but does not react to hover or click.
            FromWebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.FromWebBrowser_DocumentCompleted);
            // Subscribing before this assignment ensures the DocumentCompleted raised by this load
            // reaches the handler.
            FromWebBrowser.DocumentText = strFromHtmlText;

            // Document handlers are attached once the assigned HTML has finished loading. Without
            // them the pane shows the text but does not react to hover or click.
            ToWebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.ToWebBrowser_DocumentCompleted);
            ToWebBrowser.DocumentText = strToHtmlText;
		}

        /// <summary>
        /// Runs after each completed load of the From pane and (re)attaches the document-level
        /// click and mouse-move handlers.
        /// </summary>
        private void FromWebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (FromWebBrowser.Document != null)
            {
                // Removing each handler before adding it keeps a repeated DocumentCompleted from
                // stacking a duplicate subscription; removing a handler that was never added does
                // nothing.
                FromWebBrowser.Document.Click -= new HtmlElementEventHandler(this.FromWebBrowserDocument_Click);
                FromWebBrowser.Document.MouseMove -= new HtmlElementEventHandler(this.FromWebBrowserDocument_MouseMove);
                FromWebBrowser.Document.Click += new HtmlElementEventHandler(this.FromWebBrowserDocument_Click);
                FromWebBrowser.Document.MouseMove += new HtmlElementEventHandler(this.FromWebBrowserDocument_MouseMove);
            }
        }

        /// <summary>
        /// Mirror of FromWebBrowser_DocumentCompleted for the To pane and its two document
        /// handlers.
        /// </summary>
        private void ToWebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (ToWebBrowser.Document != null)
            {
                ToWebBrowser.Document.Click -= new HtmlElementEventHandler(this.ToWebBrowserDocument_Click);
                ToWebBrowser.Document.MouseMove -= new HtmlElementEventHandler(this.ToWebBrowserDocument_MouseMove);
                ToWebBrowser.Document.Click += new HtmlElementEventHandler(this.ToWebBrowserDocument_Click);
                ToWebBrowser.Document.MouseMove += new HtmlElementEventHandler(this.ToWebBrowserDocument_MouseMove);
            }
        }

        //==========================================================================
        /// <summary>
        /// レポートデータデータ取得
        /// </summary>
        /// <param name="strReportDataID">レポートデータID</param>
        /// <param name="strFileName">出力：ファイル名</param>
        /// <returns>True:OK / False:NG</returns>
        //==========================================================================
        private bool GetReportInfo(string strReportDataID, out string strFileName, out string strFilePath, out string strPageTitle)
        {
            bool bRes = false;

            // Outputs are set to empty strings first, so callers get non-null values even for an
            // empty ID, a failed query or a missing row.
            strFileName = "";
            strFilePath = "";
            strPageTitle = "";
            // An empty ID returns before any database connection is opened.
            if (strReportDataID.Length == 0)
            {
                return bRes;
            }

            SDFAccess sdf = null;
            try
            {
                sdf = new SDFAccess(m_strDBFilePath);
                // The ID is appended as-is into the WHERE clause.
                var v1 = sdf.GetTableDataTable("SELECT ReportData_ID, PageTitle, FileName, FilePath FROM ReportData where ReportData_ID = " + strReportDataID);
                if (v1 != null)
                {
                    if (v1.Rows.Count > 0)
                    {
                        // Only the first row is read. A NULL column becomes an empty string
                        // through DBNull.ToString.
                        strFileName = v1.Rows[0]["FileName"].ToString();
                        strFilePath = v1.Rows[0]["FilePath"].ToString();
                        strPageTitle = v1.Rows[0]["PageTitle"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the outputs keep whatever had been assigned
                // before the failure.
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                // sdf is still null here if the SDFAccess constructor threw, so Close is only
                // called on an opened instance.
                if (sdf != null)
                {
                    sdf.Close();
                }
            }

            return bRes;
        }

        private void ToWebBrowserDocument_MouseMove(object sender, HtmlElementEventArgs e)
        {
            try
            {

                // The previous hover mark is removed on every move, so at most one To element
                // carries "Hover"; Replace strips every occurrence, e.g. "xHover" becomes "x".
                if (OldToHoverSentence != null)
                {
                    string strClass = OldToHoverSentence.GetAttribute("className");
                    strClass = strClass.Replace("Hover", "");
                    OldToHoverSentence.SetAttribute("className", strClass);
                    OldToHoverSentence = null;
                }

                // MousePosition is relative to the document's client area, which
                // GetElementFromPoint expects.
                HtmlElement el = ToWebBrowser.Document.GetElementFromPoint(e.MousePosition);
                if (el != null)
                {
                    string strClass = el.GetAttribute("className");
                    string strID = el.GetAttribute("ID");
                    // Elements whose ID is "-1" never get a hover mark.
                    if (strID != null && strID != "-1")
                    {
                        // Elements with an empty class or one already containing "Selected" are
                        // left alone, so "xSelected" stays as is while "x" becomes "xHover".
                        if (strClass.Length > 0 && strClass.IndexOf("Selected") == -1)
                        {
                            el.SetAttribute("className", strClass + "Hover");
                            OldToHoverSentence = el;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        private void ToWebBrowserDocument_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                // Hover is cleared before the clicked element's class is read, so a hovered
                // "xHover" becomes "x" and then "xSelected" rather than "xHoverSelected".
                if (OldToHoverSentence != null)
                {
                    string strClass = OldToHoverSentence.GetAttribute("className");
                    strClass = strClass.Replace("Hover", "");
                    OldToHoverSentence.SetAttribute("className", strClass);
                    OldToHoverSentence = null;
                }

                // The previous selection is cleared first, so the To pane holds at most one
                // element marked "Selected".
                if (OldToSelectedSentence != null)
                {
                    string strClass = OldToSelectedSentence.GetAttribute("className");
                    strClass = strClass.Replace("Selected", "");
                    OldToSelectedSentence.SetAttribute("className", strClass);
                    OldToSelectedSentence = null;
                }

                HtmlElement el = ToWebBrowser.Document.GetElementFromPoint(e.MousePosition);
                if (el != null)
                {
                    string strClass = el.GetAttribute("className");
                    string strID = el.GetAttribute("ID");
                    // Unlike the hover handler, there is no "-1" check here. Such an element is
                    // still marked and looked up, and an element with an empty class is not marked
                    // but is still looked up.
                    if (strID != null)
                    {
                        if (strClass.Length > 0)
                        {
                            el.SetAttribute("className", strClass + "Selected");
                            OldToSelectedSentence = el;
                        }

                        SDFAccess sdf = null;
                        try
                        {
                            //最新のデータに基づいて比較結果を取得
                            sdf = new SDFAccess(m_strDBFilePath);
                            // Finds the From-side element paired with the clicked one for this
                            // report pair. Single quotes in the ID are doubled to fit inside the
                            // quoted literal, and only the first matching row is used.
                            var v1 = sdf.GetTableDataTable("SELECT FromAmbiguousData_ID FROM CompData WHERE ToAmbiguousData_ID = '" + strID.Replace("'", "''") + "' AND FromReport_ID = " + m_strFromReportID + " AND ToReport_ID = " + m_strToReportID);
                            if (v1 != null)
                            {
                                if (v1.Rows.Count > 0)
                                {
                                    m_strFromJump = v1.Rows[0]["FromAmbiguousData_ID"].ToString();
                                    // The jump runs on the timer tick, not here. A second click
                                    // before the tick overwrites m_strFromJump, so only the latest
                                    // target is used. With no matching row the timer is not
                                    // started and the From pane is left untouched.
                                    m_FromTimer.Start();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            OutputLog.WriteLogData(ex);
                        }
                        finally
                        {
                            if (sdf != null)
                            {
                                sdf.Close();
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirror of ToWebBrowserDocument_MouseMove for the From pane, using OldFromHoverSentence.
        /// </summary>
        private void FromWebBrowserDocument_MouseMove(object sender, HtmlElementEventArgs e)
        {
            try
            {

                // Keeps at most one From element marked "Hover" by stripping the suffix from the
                // previous one on every move.
                if (OldFromHoverSentence != null)
                {
                    string strClass = OldFromHoverSentence.GetAttribute("className");
                    strClass = strClass.Replace("Hover", "");
                    OldFromHoverSentence.SetAttribute("className", strClass);
                    OldFromHoverSentence = null;
                }

                HtmlElement el = FromWebBrowser.Document.GetElementFromPoint(e.MousePosition);
                if (el != null)
                {
                    string strClass = el.GetAttribute("className");
                    string strID = el.GetAttribute("ID");
                    // Elements whose ID is "-1" or null, or whose class is empty or already
                    // contains "Selected", get no hover mark.
                    if (strID != null && strID != "-1")
                    {
                        if (strClass.Length > 0 && strClass.IndexOf("Selected") == -1)
                        {
                            el.SetAttribute("className", strClass + "Hover");
                            OldFromHoverSentence = el;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirror of ToWebBrowserDocument_Click: marks the clicked From element, then looks up its
        /// To-side partner and schedules ToJumpHtml through m_ToTimer.
        /// </summary>
        private void FromWebBrowserDocument_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                // Clearing hover first keeps the clicked element from ending up as
                // "xHoverSelected".
                if (OldFromHoverSentence != null)
                {
                    string strClass = OldFromHoverSentence.GetAttribute("className");
                    strClass = strClass.Replace("Hover", "");
                    OldFromHoverSentence.SetAttribute("className", strClass);
                    OldFromHoverSentence = null;
                }

                if (OldFromSelectedSentence != null)
                {
                    string strClass = OldFromSelectedSentence.GetAttribute("className");
                    strClass = strClass.Replace("Selected", "");
                    OldFromSelectedSentence.SetAttribute("className", strClass);
                    OldFromSelectedSentence = null;
                }

                HtmlElement el = FromWebBrowser.Document.GetElementFromPoint(e.MousePosition);
                if (el != null)
                {
                    string strClass = el.GetAttribute("className");
                    string strID = el.GetAttribute("ID");
                    if (strID != null)
                    {
                        if (strClass.Length > 0)
                        {
                            el.SetAttribute("className", strClass + "Selected");
                            OldFromSelectedSentence = el;
                        }

                        SDFAccess sdf = null;
                        try
                        {
                            //最新のデータに基づいて比較結果を取得
                            sdf = new SDFAccess(m_strDBFilePath);
                            // Same lookup as the To-side click with the columns swapped: the
                            // clicked ID is matched as FromAmbiguousData_ID and ToAmbiguousData_ID
                            // is returned.
                            var v1 = sdf.GetTableDataTable("SELECT ToAmbiguousData_ID FROM CompData WHERE FromAmbiguousData_ID = '" + strID.Replace("'", "''") + "' AND FromReport_ID = " + m_strFromReportID + " AND ToReport_ID = " + m_strToReportID);
                            if (v1 != null)
                            {
                                if (v1.Rows.Count > 0)
                                {
                                    m_strToJump = v1.Rows[0]["ToAmbiguousData_ID"].ToString();
                                    m_ToTimer.Start();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            OutputLog.WriteLogData(ex);
                        }
                        finally
                        {
                            if (sdf != null)
                            {
                                sdf.Close();
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Moves the To pane's selection to the element with the given ID and scrolls it into view.
        /// </summary>
        private void ToJumpHtml(string strJump)
        {

            // The old selection is cleared even when strJump is empty or not found, leaving the To
            // pane with no selected element.
            if (OldToSelectedSentence != null)
            {
                string strClass = OldToSelectedSentence.GetAttribute("className");
                strClass = strClass.Replace("Selected", "");
                OldToSelectedSentence.SetAttribute("className", strClass);
                OldToSelectedSentence = null;
            }

            // Hover is not cleared here, so a target currently classed "xHover" becomes
            // "xHoverSelected". The next mouse move in the pane then strips "Hover", leaving
            // "xSelected".
            if (strJump != null && strJump.Length > 0)
            {
                // GetElementById returns the first element with this ID; when none exists, nothing
                // is selected or scrolled.
                HtmlElement el = ToWebBrowser.Document.GetElementById(strJump);
                if (el != null)
                {
                    string strClass = el.GetAttribute("className");
                    if (strClass.Length > 0)
                    {
                        el.SetAttribute("className", strClass + "Selected");
                        OldToSelectedSentence = el;
                    }
                    // Scrolling happens even when the element has an empty class and was not
                    // marked; true aligns the element with the top of the view.
                    el.ScrollIntoView(true);
                }
            }
        }

        /// <summary>
        /// Stopping first makes each Start produce exactly one jump.
        /// </summary>
        private void m_ToTimer_Tick(object sender, EventArgs e)
        {
            // タイマーを停止する
            m_ToTimer.Stop();
            ToJumpHtml(m_strToJump);
        }

        /// <summary>
        /// Mirror of ToJumpHtml for the From pane: clears the old From selection, then marks and
        /// scrolls to the element with the given ID.
        /// </summary>
        private void FromJumpHtml(string strJump)
        {
            if (OldFromSelectedSentence != null)
            {
                string strClass = OldFromSelectedSentence.GetAttribute("className");
                strClass = strClass.Replace("Selected", "");
                OldFromSelectedSentence.SetAttribute("className", strClass);
                OldFromSelectedSentence = null;
            }

            // An empty or null ID only clears the previous From selection.
            if (strJump != null && strJump.Length > 0)
            {
                HtmlElement el = FromWebBrowser.Document.GetElementById(strJump);
                if (el != null)
                {
                    string strClass = el.GetAttribute("className");
                    if (strClass.Length > 0)
                    {
                        el.SetAttribute("className", strClass + "Selected");
                        OldFromSelectedSentence = el;
                    }
                    el.ScrollIntoView(true);
                }
            }
        }

        /// <summary>
        /// Stops the timer so that each Start triggered by a click in the To pane yields a single
        /// FromJumpHtml call.
        /// </summary>
        private void m_FromTimer_Tick(object sender, EventArgs e)
        {
            // タイマーを停止する
            m_FromTimer.Stop();
            FromJumpHtml(m_strFromJump);
        }

		//==========================================================================
		/// <summary>
		/// サイズ変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		//==========================================================================
		private void DocCompareForm_SizeChanged(object sender, EventArgs e)
		{
            // ClientRectangle
            Point point = Close_Button.Location;

            // Keeps the close button horizontally centred and leaves its vertical position
            // unchanged.
            int nWidth, nCloseButtonWidth;
            Rectangle rect = this.ClientRectangle;

            nWidth = rect.Width;
            nCloseButtonWidth = Close_Button.ClientRectangle.Width;

            // Integer division truncates: a client width of 684 and a button width of 110 give x =
            // (684 - 110) / 2 = 287, the same as the designer's location.
            Close_Button.Location = new Point((nWidth - nCloseButtonWidth) / 2, point.Y);
		}

		//==========================================================================
		/// <summary>
		/// Fromのリンクラベルをクリックした場合の処理（ファイル表示）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		//==========================================================================
		private void FromLinkLabel_Click(object sender, EventArgs e)
		{
            // Tag is still null if the Load handler never ran, in which case the click does
            // nothing.
            string str = (string)FromLinkLabel.Tag;
            if (str == null)
            {
                return;
            }

            // An empty path, from both FileName and FilePath being empty, shows an error message
            // box instead of trying to open anything.
            if (str.Length == 0)
            {
                MessageBox.Show("指定されたファイルが存在しません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only local paths are checked for existence; URL targets such as http addresses go
            // straight to Process.Start.
            if (IsLocalPath(str))
            {
                if (!System.IO.File.Exists(str))
                {
                    MessageBox.Show("指定されたファイルが存在しません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            try
            {
                // Process.Start opens the path or URL with its associated handler. Any failure to
                // open is ignored without a message.
                System.Diagnostics.Process.Start(str);
            }
            catch
            {
            }
        }

		//==========================================================================
		/// <summary>
		/// Toのリンクラベルをクリックした場合の処理（ファイル表示）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		//==========================================================================
		private void ToLinkLabel_Click(object sender, EventArgs e)
		{
            // Mirror of FromLinkLabel_Click for the To report's path stored in ToLinkLabel.Tag.
            string str = (string)ToLinkLabel.Tag;
            if (str == null)
            {
                return;
            }

            if (str.Length == 0)
            {
                MessageBox.Show("指定されたファイルが存在しません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A missing local file shows an error message box; non-file URIs skip the existence
            // check.
            if (IsLocalPath(str))
            {
                if (!System.IO.File.Exists(str))
                {
                    MessageBox.Show("指定されたファイルが存在しません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            try
            {
                System.Diagnostics.Process.Start(str);
            }
            catch
            {
            }
        }

		//==========================================================================
		/// <summary>
		/// ローカルファイルパスか確認
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		//==========================================================================
        private bool IsLocalPath(string p)
        {
            // A string that does not parse as an absolute URI, such as "a.docx", counts as local.
            // "C:\dir\a.docx" and a UNC path parse as file URIs and also count as local, while an
            // http URL does not.
            Uri uri;
            if (!Uri.TryCreate(p, UriKind.Absolute, out uri))
            {
                return true;
            }
            return uri.IsFile;
        }

		//==========================================================================
		/// <summary>
		/// 使い方クリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		//==========================================================================
		private void ManualButton_Click(object sender, EventArgs e)
		{
            // Each click opens a new non-modal ManualForm instead of reusing an existing one.
            ManualForm frm = new ManualForm();
            frm.Show();
		}

		//==========================================================================
		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		//==========================================================================
        protected override void Dispose(bool disposing)
        {
            // Both timers are created in the Load handler rather than added to components, so they
            // are stopped and disposed explicitly here, whatever the value of disposing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (m_ToTimer != null)
            {
                m_ToTimer.Stop();
                m_ToTimer.Dispose();
            }

            if (m_FromTimer != null)
            {
                m_FromTimer.Stop();
                m_FromTimer.Dispose();
            }

            // The base class disposal runs last, after this form's own timers and components have
            // been released.
            base.Dispose(disposing);
        }

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocCompareForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel5 = new System.Windows.Forms.Panel();
            this.FromLinkLabel = new LorsaZo.LinkLabelEx();
            this.FromWebBrowser = new LorsaZo.WebBrowserEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ToLinkLabel = new LorsaZo.LinkLabelEx();
            this.ToWebBrowser = new LorsaZo.WebBrowserEx();
            this.labelEx1 = new LorsaZo.LabelEx();
            this.Close_Button = new LorsaZo.MetroImageButton();
            this.ManualButton = new LorsaZo.ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Location = new System.Drawing.Point(2, 34);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel5);
            this.splitContainer1.Panel1.Controls.Add(this.FromWebBrowser);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.ToWebBrowser);
            this.splitContainer1.Size = new System.Drawing.Size(682, 426);
            this.splitContainer1.SplitterDistance = 342;
            this.splitContainer1.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(92)))), ((int)(((byte)(150)))));
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.FromLinkLabel);
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(342, 39);
            this.panel5.TabIndex = 3;
            // 
            // FromLinkLabel
            // 
            this.FromLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FromLinkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FromLinkLabel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.FromLinkLabel.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FromLinkLabel.ForeColor = System.Drawing.Color.White;
            this.FromLinkLabel.IconImage = global::LorsaZo.Properties.Resources.ico_report_blue;
            this.FromLinkLabel.Location = new System.Drawing.Point(4, 3);
            this.FromLinkLabel.Name = "FromLinkLabel";
            this.FromLinkLabel.Size = new System.Drawing.Size(327, 31);
            this.FromLinkLabel.TabIndex = 0;
            this.FromLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.FromLinkLabel.Click += new System.EventHandler(this.FromLinkLabel_Click);
            // 
            // FromWebBrowser
            // 
            this.FromWebBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FromWebBrowser.Location = new System.Drawing.Point(0, 40);
            this.FromWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.FromWebBrowser.Name = "FromWebBrowser";
            this.FromWebBrowser.Size = new System.Drawing.Size(342, 386);
            this.FromWebBrowser.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(92)))), ((int)(((byte)(150)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.ToLinkLabel);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(334, 39);
            this.panel1.TabIndex = 4;
            // 
            // ToLinkLabel
            // 
            this.ToLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ToLinkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ToLinkLabel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ToLinkLabel.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ToLinkLabel.ForeColor = System.Drawing.Color.White;
            this.ToLinkLabel.IconImage = global::LorsaZo.Properties.Resources.ico_report_blue;
            this.ToLinkLabel.Location = new System.Drawing.Point(4, 3);
            this.ToLinkLabel.Name = "ToLinkLabel";
            this.ToLinkLabel.Size = new System.Drawing.Size(328, 31);
            this.ToLinkLabel.TabIndex = 0;
            this.ToLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ToLinkLabel.Click += new System.EventHandler(this.ToLinkLabel_Click);
            // 
            // ToWebBrowser
            // 
            this.ToWebBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ToWebBrowser.Location = new System.Drawing.Point(0, 40);
            this.ToWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.ToWebBrowser.Name = "ToWebBrowser";
            this.ToWebBrowser.Size = new System.Drawing.Size(336, 386);
            this.ToWebBrowser.TabIndex = 1;
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.ForeColor = System.Drawing.Color.White;
            this.labelEx1.HorizontalorVertical = LorsaZo.LabelEx.HorV.Vertical;
            this.labelEx1.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(9, 4);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Transparent;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(85, 28);
            this.labelEx1.TabIndex = 7;
            this.labelEx1.Text = "詳細判定結果";
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Close_Button
            // 
            this.Close_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Close_Button.BackColor = System.Drawing.Color.Transparent;
            this.Close_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Close_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close_Button.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Close_Button.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_Close_4;
            this.Close_Button.LeftIconImage = global::LorsaZo.Properties.Resources.ico_Close_1;
            this.Close_Button.LeftIconSpace = 17;
            this.Close_Button.Location = new System.Drawing.Point(287, 463);
            this.Close_Button.Name = "Close_Button";
            this.Close_Button.Size = new System.Drawing.Size(110, 38);
            this.Close_Button.TabIndex = 8;
            this.Close_Button.Text = "閉じる";
            this.Close_Button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Close_Button.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ManualButton
            // 
            this.ManualButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ManualButton.ButtonHoverColor = System.Drawing.Color.White;
            this.ManualButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ManualButton.Curvature = 2;
            this.ManualButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ManualButton.HoverImage = global::LorsaZo.Properties.Resources.bt2_Manual_2;
            this.ManualButton.Location = new System.Drawing.Point(653, 6);
            this.ManualButton.Name = "ManualButton";
            this.ManualButton.NormalImage = global::LorsaZo.Properties.Resources.bt2_Manual_1;
            this.ManualButton.PressedImage = global::LorsaZo.Properties.Resources.bt2_Manual_3;
            this.ManualButton.ShowFocusRect = false;
            this.ManualButton.Size = new System.Drawing.Size(20, 20);
            this.ManualButton.TabIndex = 12;
            this.ManualButton.TransparentColor = System.Drawing.Color.Transparent;
            this.ManualButton.Click += new System.EventHandler(this.ManualButton_Click);
            // 
            // DocCompareForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(684, 504);
            this.Controls.Add(this.ManualButton);
            this.Controls.Add(this.Close_Button);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "DocCompareForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "コピペルナーV4";
            this.Load += new System.EventHandler(this.DocCompareForm_Load);
            this.SizeChanged += new System.EventHandler(this.DocCompareForm_SizeChanged);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
	}
}
