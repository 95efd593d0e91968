/*
 * Shows the detailed comparison result for one report. The constructor reads the report's row from
 * the database file. Load fills the From pane with the report's marked-up text, the rate box with
 * its rounded rate, and the grid with every report compared against it. Clicking a From sentence
 * narrows the grid to reports that share it. Selecting a row reloads the To pane, and for a
 * filtered row a one-shot 100 ms timer later scrolls to the matching sentence; clicking a To
 * sentence scrolls the From pane the same way through CompData. The four Old* fields hold each
 * pane's single hover and selected element, whose class suffixes are added and stripped as the
 * mouse moves and clicks.
 */
namespace LorsaZo
{
    using LorsaZo.Ctls;
    using LorsaZo.Properties;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using WebCache;

    /// <summary>
    /// Detail window for one report. The upper left pane shows the report's own text (the "From"
    /// side). The list holds the other reports it was compared with. The lower right pane shows the
    /// selected report's text (the "To" side). Sentence elements carry an ID, and class names that
    /// gain a "Hover" or "Selected" suffix to mark them.
    /// </summary>
    public class CopypeDetail : BaseSubjectForm
    {
        /// <summary>
        /// Designer container that owns the tooltip. Dispose releases it together with everything
        /// else it holds.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Result of the constructor's query. It is null when the path or ID was missing, or when
        /// the query threw. Load fills the window only when this table has at least one row, and it
        /// reads row 0 only.
        /// </summary>
        private DataTable m_dtReprotData;
        /// <summary>
        /// Name used in the window title, for empty report-name cells and for the print job name.
        /// The constructor never leaves it empty, because an empty argument is replaced by a fixed
        /// fallback name.
        /// </summary>
        private string m_strCurrentName = "";
        /// <summary>
        /// Sentence ID that the From timer scrolls to. The To-pane click handler writes it just
        /// before starting the timer, and the tick reads whatever value is current.
        /// </summary>
        private string m_strFromJump = "";
        /// <summary>
        /// Stored only after the constructor's query returns. Every later query and every
        /// CopypeAnalysie instance opens this same file.
        /// </summary>
        private string m_strMDBFilePath = "";
        /// <summary>
        /// ID of this window's report. Every query and HTML build in this class uses it as the From
        /// side of a pair.
        /// </summary>
        private string m_strReportDataID = "";
        /// <summary>
        /// Sentence ID that the To timer scrolls to. It is set by ToWebBrowserDocDataView and read
        /// on the next tick.
        /// </summary>
        private string m_strToJump = "";
        /// <summary>
        /// One-shot timer that delays the To-pane jump. It is created in Load only when a report
        /// row exists, so it stays null otherwise.
        /// </summary>
        private System.Windows.Forms.Timer m_ToTimer;
        private MetroImageButton Close_Button;
        private DataGridViewTextBoxColumn CompData_IDColumn;
        private DataGridView CopypeListDataGridView;
        private DataGridViewTextBoxColumn CopypeRateColumn;
        private DataGridViewTextBoxColumn FileNameColumn;
        private DataGridViewTextBoxColumn FilePathColumn;
        private LinkLabelEx FromLinkLabel;
        /// <summary>
        /// One-shot timer for the From-pane jump, started from the To-pane click handler. Like
        /// m_ToTimer, it stays null when Load found no row.
        /// </summary>
        private System.Windows.Forms.Timer m_FromTimer;
        /// <summary>
        /// 1-based page number for the current print job. Both print buttons reset it to 1, and
        /// PrintPage advances it by one per page.
        /// </summary>
        private uint m_iPage = 1u;
        /// <summary>
        /// Renderer built anew for each print or preview. MyPrintDocument_PrintPage uses the most
        /// recent one.
        /// </summary>
        private PrintCopypeDetail m_PrintCopypeDetail;
        private ImageButton ManualButton;
        private Panel panel2;
        private Panel panel3;
        private Panel panel5;
        private Panel panel6;
        private MetroImageButton PreViewButton;
        private MetroImageButton PrintButton;
        private PrintDocument MyPrintDocument;
        private RateCtl rateCtl1;
        private DataGridViewTextBoxColumn ReportIDColumn;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private DataGridViewTextBoxColumn SubjectNameColumn;
        private DataGridViewTextBoxColumn ToAmbiguousDataIDColumn;
        private LinkLabelEx ToLinkLabel;
        private ToolTip toolTip1;
        private LabelEx labelEx1;
        private LabelEx labelEx2;
        /// <summary>
        /// Element in the To pane that currently carries the "Hover" suffix, or null. Each pane
        /// keeps at most one hovered and one selected element.
        /// </summary>
        private HtmlElement OldToHoverSentence;
        /// <summary>
        /// Element in the To pane that currently carries the "Selected" suffix. ToWebBClip copies
        /// its text, and a To reload clears it.
        /// </summary>
        private HtmlElement OldToSelectedSentence;
        /// <summary>
        /// From-pane hover element, handled the same way as OldToHoverSentence.
        /// </summary>
        private HtmlElement OldFromHoverSentence;
        /// <summary>
        /// From-pane selected element. It is cleared by a From click and moved by FromJumpHtml.
        /// </summary>
        private HtmlElement OldFromSelectedSentence;
        private WebBrowserEx FromWebBrowser;
        private WebBrowserEx ToWebBrowser;

        /// <summary>
        /// Every argument must be non-null, because the constructor reads Length on each one before
        /// any other check.
        /// </summary>
        public CopypeDetail(string strMDBFilePath, string strReportDataID, string strCurrentName)
        {
            if (strCurrentName.Length == 0)
            {
                // A fixed fallback name keeps the title and the report-name cells from ever
                // showing blank.
                this.m_strCurrentName = "無題";
            }
            else
            {
                this.m_strCurrentName = strCurrentName;
            }
            // The report row is loaded only when a database path that exists on disk and a report
            // ID are both given. Otherwise m_dtReprotData stays null and the Load handler fills
            // nothing in, leaving the window empty.
            if (((strMDBFilePath.Length > 0) && File.Exists(strMDBFilePath)) && (strReportDataID.Length > 0))
            {
                // Declared outside the try block so the finally block can close the connection
                // even when the query throws.
                SDFAccess access = null;
                try
                {
                    access = new SDFAccess(strMDBFilePath);
                    // The ID goes through ToSqlNumber, so only a whole number reaches the SQL
                    // text.
                    this.m_dtReprotData = access.GetTableDataTable("select ReportData_ID, FileName, FilePath, CopypeRate, Comment from ReportData where ReportData_ID = " + ToSqlNumber(strReportDataID));
                    // These are assigned only after the query returns. If it throws, both stay
                    // empty and the table stays null, so Load later shows nothing.
                    this.m_strReportDataID = strReportDataID;
                    this.m_strMDBFilePath = strMDBFilePath;
                }
                catch (Exception exception)
                {
                    // The exception is logged and not rethrown, so the form still opens, just
                    // empty.
                    OutputLog.WriteLogData(exception);
                }
                finally
                {
                    if (access != null)
                    {
                        // Runs on both success and failure, so each connection opened here is
                        // closed before the form is built.
                        access.Close();
                    }
                }
            }
            // The DPI fonts are applied after InitializeComponent because the grid and its cell
            // styles exist only from that point on.
            this.InitializeComponent();
            // The header, row-header and cell styles each get a pixel-sized copy of their designer
            // font, so all three scale the same way.
            Font font = this.GetDpiFont(this.CopypeListDataGridView.ColumnHeadersDefaultCellStyle.Font);
            this.CopypeListDataGridView.ColumnHeadersDefaultCellStyle.Font = font;
            Font font2 = this.GetDpiFont(this.CopypeListDataGridView.RowHeadersDefaultCellStyle.Font);
            this.CopypeListDataGridView.RowHeadersDefaultCellStyle.Font = font2;
            Font font3 = this.GetDpiFont(this.CopypeListDataGridView.DefaultCellStyle.Font);
            this.CopypeListDataGridView.DefaultCellStyle.Font = font3;
        }

        /// <summary>
        /// Turns a string into a SQL integer literal. If the text does not parse as a long, it
        /// returns NULL, so a comparison against it matches no rows instead of injecting text into
        /// the query.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            // Examples: "42" gives "42", " 42 " also gives "42" because the default integer parse
            // allows surrounding spaces, while "12a" or a value beyond the long range gives
            // "NULL".
            long number;
            if (long.TryParse(value, out number))
            {
                // The parsed number is printed back out, so only digits and an optional minus sign
                // reach the SQL text.
                return number.ToString();
            }
            return "NULL";
        }

        /// <summary>
        /// Escapes a value for use inside single quotes by doubling every quote. A null value
        /// becomes an empty literal.
        /// </summary>
        private static string ToSqlText(string value)
        {
            if (value == null)
            {
                // An empty result inside the surrounding quotes gives the literal '' in the query.
                return "";
            }
            // Example: it's becomes it''s, which SQL reads back as a single quote inside the
            // string literal.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Converts a point size to a pixel size at a fixed 96 dpi, so the grid text keeps the same
        /// pixel height whatever the system DPI is. For example, 9 pt * 96 / 72 = 12 px. A null
        /// font falls back to the form's font.
        /// </summary>
        private Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null)
            {
                oldFont = this.Font;
            }
            // SizeInPoints converts from whatever unit the font was defined in, so a font that is
            // already pixel-sized is handled too.
            float sizeInPoints = oldFont.SizeInPoints;
            sizeInPoints = (sizeInPoints * 96f) / 72f;
            // A new Font is returned on each call. The caller stores it in the style in place of
            // the old one.
            return new Font(oldFont.FontFamily, sizeInPoints, oldFont.Style, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Load runs once, before the window is first shown. All timers and browser handlers are
        /// set up here, and only when the report row exists.
        /// </summary>
        private void CopypeDetail_Load(object sender, EventArgs e)
        {
            // Null when the constructor skipped or failed the query, in which case the window
            // keeps its designer defaults.
            if (this.m_dtReprotData != null)
            {
                if (this.m_dtReprotData.Rows.Count != 0)
                {
                    // Both jump timers wait 100 ms. Setting DocumentText loads asynchronously, so
                    // a jump requested right after a reload runs on a later tick, once the new
                    // document has had a chance to build.
                    this.m_ToTimer = new System.Windows.Forms.Timer();
                    this.m_ToTimer.Enabled = false;
                    this.m_ToTimer.Interval = 100;
                    this.m_ToTimer.Tick += new EventHandler(this.m_ToTimer_Tick);
                    this.m_FromTimer = new System.Windows.Forms.Timer();
                    this.m_FromTimer.Enabled = false;
                    this.m_FromTimer.Interval = 100;
                    this.m_FromTimer.Tick += new EventHandler(this.m_FromTimer_Tick);
                    // Only row 0 is read. The other columns the constructor selected are not shown
                    // here.
                    string text = this.m_dtReprotData.Rows[0]["FileName"].ToString();
                    string tag = this.m_dtReprotData.Rows[0]["FilePath"].ToString();
                    // With no stored path, the file name itself serves as the target to open.
                    if (tag.Length == 0)
                    {
                        tag = text;
                    }
                    this.FromLinkLabel.Text = text;
                    this.FromLinkLabel.Tag = tag;
                    this.toolTip1.SetToolTip(this.FromLinkLabel, tag);
                    // A DBNull rate turns into an empty string, which fails the parse and ends up
                    // displayed as 0.0.
                    string s = this.m_dtReprotData.Rows[0]["CopypeRate"].ToString();
                    float result = 0f;
                    if (!float.TryParse(s, out result))
                    {
                        result = 0f;
                    }
                    // The rate is rounded to one decimal: 37.86 becomes 37.9. A
                    // whole number gains ".0" so the display always shows one decimal: 40 becomes
                    // "40.0". Unparsable text shows as "0.0".
                    result = ((float) Math.Round((double) (result * 10.0)))/10f;
                    // Math.Round rounds halves to even, so 12.25 * 10 = 122.5 rounds to 122 and
                    // shows as 12.2, not 12.3.
                    s = result.ToString();
                    if ((result % 1f) == 0f)
                    {
                        s = s + ".0";
                    }
                    this.rateCtl1.Text = s;
                    // Builds the From pane's marked-up HTML from the same database file for this
                    // report ID.
                    CopypeAnalysie analysie = new CopypeAnalysie(this.m_strMDBFilePath);
                    string fromCopypeDataHTML = analysie.GetFromCopypeDataHTML(this.m_strReportDataID);
                    // The mouse handlers attach once each assigned HTML has finished loading.
                    this.FromWebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.FromWebBrowser_DocumentCompleted);
                    this.ToWebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.ToWebBrowser_DocumentCompleted);
                    // The assignment returns at once. The document is built later, and mouse
                    // handling starts only when DocumentCompleted fires.
                    this.FromWebBrowser.DocumentText = fromCopypeDataHTML;
                    // The list starts with every compared report, sorted by rate from highest to
                    // lowest.
                    DataTable allCopypeList = this.GetAllCopypeList(this.m_strReportDataID);
                    // With auto-generation off, only the designer's columns appear. They bind by
                    // DataPropertyName, so the extra ToAmbiguousData_ID column of a filtered list
                    // lands in its hidden column.
                    this.CopypeListDataGridView.AutoGenerateColumns = false;
                    this.CopypeListDataGridView.DataSource = allCopypeList;
                    // The title gains the current name in parentheses, and that name is never
                    // empty.
                    this.Text = "コピペルナーV4 (" + this.m_strCurrentName + ")";
                }
            }
        }

        /// <summary>
        /// Removing each handler before adding it keeps exactly one subscription per handler, even
        /// if DocumentCompleted fires more than once for a document.
        /// </summary>
        private void FromWebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (this.FromWebBrowser.Document != null)
            {
                this.FromWebBrowser.Document.Click -= new HtmlElementEventHandler(this.FromWebBrowserDocument_Click);
                this.FromWebBrowser.Document.MouseMove -= new HtmlElementEventHandler(this.FromWebBrowserDocument_MouseMove);
                this.FromWebBrowser.Document.Click += new HtmlElementEventHandler(this.FromWebBrowserDocument_Click);
                this.FromWebBrowser.Document.MouseMove += new HtmlElementEventHandler(this.FromWebBrowserDocument_MouseMove);
            }
        }

        /// <summary>
        /// Runs after every To reload from ToWebBrowserDocDataView, so each newly loaded document
        /// gets its click and move handlers.
        /// </summary>
        private void ToWebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (this.ToWebBrowser.Document != null)
            {
                this.ToWebBrowser.Document.Click -= new HtmlElementEventHandler(this.ToWebBrowserDocument_Click);
                this.ToWebBrowser.Document.MouseMove -= new HtmlElementEventHandler(this.ToWebBrowserDocument_MouseMove);
                this.ToWebBrowser.Document.Click += new HtmlElementEventHandler(this.ToWebBrowserDocument_Click);
                this.ToWebBrowser.Document.MouseMove += new HtmlElementEventHandler(this.ToWebBrowserDocument_MouseMove);
            }
        }

        /// <summary>
        /// Moves the hover mark in the To pane. The previous hover element loses its "Hover" suffix
        /// first, so at most one element is marked. Elements with ID "-1", without a class, or
        /// already Selected are not hover-marked. Exceptions are swallowed so mouse movement never
        /// raises an error.
        /// </summary>
        private void ToWebBrowserDocument_MouseMove(object sender, HtmlElementEventArgs e)
        {
            // A mouse move fires very often, so each call undoes the previous mark before it looks
            // at the element under the cursor.
            try
            {
                if (this.OldToHoverSentence != null)
                {
                    string attribute = this.OldToHoverSentence.GetAttribute("className");
                    // Replace removes every "Hover" in the class string, which restores the class
                    // it had before the mark.
                    attribute = attribute.Replace("Hover", "");
                    this.OldToHoverSentence.SetAttribute("className", attribute);
                    this.OldToHoverSentence = null;
                }
                // GetElementFromPoint returns the innermost element under the cursor, so a
                // sentence counts only when it is that innermost element.
                HtmlElement elementFromPoint = this.ToWebBrowser.Document.GetElementFromPoint(e.MousePosition);
                if (elementFromPoint != null)
                {
                    string className = elementFromPoint.GetAttribute("className");
                    string sentenceID = elementFromPoint.GetAttribute("ID");
                    // Checking for "Selected" stops a selected sentence from getting
                    // "SelectedHover", which the later Replace("Hover") would strip back to the
                    // selected class anyway.
                    if (((sentenceID != null) && (sentenceID != "-1")) && ((className.Length > 0) && (className.IndexOf("Selected") == -1)))
                    {
                        elementFromPoint.SetAttribute("className", className + "Hover");
                        this.OldToHoverSentence = elementFromPoint;
                    }
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        /// <summary>
        /// A click in the To pane selects the sentence under the cursor. It then looks up the
        /// matching From sentence for the selected report pair, and scrolls the From pane there
        /// through the From timer.
        /// </summary>
        private void ToWebBrowserDocument_Click(object sender, HtmlElementEventArgs e)
        {
            // Any exception in this handler is swallowed by the outer empty catch, so a failed
            // click leaves the pane as far as it got.
            try
            {
                // Hover is cleared before the selection changes so the two suffixes never stack on
                // one element.
                if (this.OldToHoverSentence != null)
                {
                    string attribute = this.OldToHoverSentence.GetAttribute("className");
                    attribute = attribute.Replace("Hover", "");
                    this.OldToHoverSentence.SetAttribute("className", attribute);
                    this.OldToHoverSentence = null;
                }
                if (this.OldToSelectedSentence != null)
                {
                    // The previous selection loses its suffix even when the new click lands on
                    // nothing, so a click on empty space simply deselects.
                    string oldClassName = this.OldToSelectedSentence.GetAttribute("className");
                    oldClassName = oldClassName.Replace("Selected", "");
                    this.OldToSelectedSentence.SetAttribute("className", oldClassName);
                    this.OldToSelectedSentence = null;
                }
                HtmlElement elementFromPoint = this.ToWebBrowser.Document.GetElementFromPoint(e.MousePosition);
                if (elementFromPoint != null)
                {
                    string className = elementFromPoint.GetAttribute("className");
                    string sentenceID = elementFromPoint.GetAttribute("ID");
                    // An element with an ID but no class is not marked, yet the lookup below still
                    // runs for it.
                    if (sentenceID != null)
                    {
                        if (className.Length > 0)
                        {
                            elementFromPoint.SetAttribute("className", className + "Selected");
                            this.OldToSelectedSentence = elementFromPoint;
                        }
                        // The To report's ID comes from the selected list row. The From report is
                        // always this window's report.
                        DataGridViewSelectedRowCollection selectedRows = this.CopypeListDataGridView.SelectedRows;
                        if (selectedRows == null)
                        {
                            return;
                        }
                        if (selectedRows.Count > 0)
                        {
                            SDFAccess access;
                            // The grid is bound to a DataTable, so each row's DataBoundItem is a
                            // DataRowView that can be read by column name.
                            DataRowView dataBoundItem = (DataRowView) selectedRows[0].DataBoundItem;
                            string fromReportID = this.m_strReportDataID;
                            string toReportID = dataBoundItem["ReportData_ID"].ToString();
                            access = null;
                            try
                            {
                                access = new SDFAccess(this.m_strMDBFilePath);
                                // The sentence ID goes in as quoted, escaped text, and both report
                                // IDs go in as numbers. All three must match for a row to be
                                // found.
                                DataTable table = access.GetTableDataTable("SELECT FromAmbiguousData_ID FROM CompData WHERE ToAmbiguousData_ID = '" + ToSqlText(sentenceID) + "' AND FromReport_ID = " + ToSqlNumber(fromReportID) + " AND ToReport_ID = " + ToSqlNumber(toReportID));
                                // Only the first matching From sentence is used when several rows
                                // match.
                                if ((table != null) && (table.Rows.Count > 0))
                                {
                                    // The ID is stored in a field because the jump happens later,
                                    // on the timer tick.
                                    this.m_strFromJump = table.Rows[0]["FromAmbiguousData_ID"].ToString();
                                    // Starting the timer defers the scroll until after this click
                                    // handler has returned.
                                    this.m_FromTimer.Start();
                                }
                            }
                            catch (Exception exception)
                            {
                                // A failed lookup is only logged. The To selection made above
                                // stays in place.
                                OutputLog.WriteLogData(exception);
                            }
                            finally
                            {
                                if (access != null)
                                {
                                    access.Close();
                                }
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
        /// Same hover logic as the To pane, applied to the From pane.
        /// </summary>
        private void FromWebBrowserDocument_MouseMove(object sender, HtmlElementEventArgs e)
        {
            try
            {
                if (this.OldFromHoverSentence != null)
                {
                    string attribute = this.OldFromHoverSentence.GetAttribute("className");
                    attribute = attribute.Replace("Hover", "");
                    this.OldFromHoverSentence.SetAttribute("className", attribute);
                    this.OldFromHoverSentence = null;
                }
                HtmlElement elementFromPoint = this.FromWebBrowser.Document.GetElementFromPoint(e.MousePosition);
                if (elementFromPoint != null)
                {
                    string className = elementFromPoint.GetAttribute("className");
                    string sentenceID = elementFromPoint.GetAttribute("ID");
                    // Elements with ID "-1" never get a hover mark, although a click on one still
                    // clears the list.
                    if (((sentenceID != null) && (sentenceID != "-1")) && ((className.Length > 0) && (className.IndexOf("Selected") == -1)))
                    {
                        elementFromPoint.SetAttribute("className", className + "Hover");
                        this.OldFromHoverSentence = elementFromPoint;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A click in the From pane filters the list. A real sentence ID shows only the reports
        /// that share that sentence. ID "-1" empties the list and the To pane. A click on anything
        /// without an ID restores the full list, because listSet stays false.
        /// </summary>
        private void FromWebBrowserDocument_Click(object sender, HtmlElementEventArgs e)
        {
            // The full list is restored at the end whenever no branch below has set the grid,
            // including when the click hits no element at all.
            try
            {
                // Records whether one of the branches has already set the grid contents.
                bool listSet = false;
                if (this.OldFromHoverSentence != null)
                {
                    string attribute = this.OldFromHoverSentence.GetAttribute("className");
                    attribute = attribute.Replace("Hover", "");
                    this.OldFromHoverSentence.SetAttribute("className", attribute);
                    this.OldFromHoverSentence = null;
                }
                if (this.OldFromSelectedSentence != null)
                {
                    string oldClassName = this.OldFromSelectedSentence.GetAttribute("className");
                    oldClassName = oldClassName.Replace("Selected", "");
                    this.OldFromSelectedSentence.SetAttribute("className", oldClassName);
                    this.OldFromSelectedSentence = null;
                }
                HtmlElement elementFromPoint = this.FromWebBrowser.Document.GetElementFromPoint(e.MousePosition);
                if (elementFromPoint != null)
                {
                    string className = elementFromPoint.GetAttribute("className");
                    string sentenceID = elementFromPoint.GetAttribute("ID");
                    if (sentenceID != null)
                    {
                        if (className.Length > 0)
                        {
                            elementFromPoint.SetAttribute("className", className + "Selected");
                            this.OldFromSelectedSentence = elementFromPoint;
                        }
                        // Example: clicking a sentence with ID "123" shows only the reports whose
                        // CompData rows start from "123". An element whose ID is "" falls through
                        // to the full list.
                        if ((sentenceID.Length > 0) && (sentenceID != "-1"))
                        {
                            // SetCompList also reloads the To pane for the first selected row of
                            // the new list.
                            this.SetCompList(this.m_strReportDataID, sentenceID);
                            listSet = true;
                        }
                        else if (sentenceID == "-1")
                        {
                            // Clearing the DataSource leaves no selected row, so the To pane text,
                            // the link and the selection reference are reset here by hand.
                            this.CopypeListDataGridView.DataSource = null;
                            this.ToWebBrowser.DocumentText = "";
                            this.ToLinkLabel.Text = "";
                            this.ToLinkLabel.Tag = null;
                            // The To pane is emptied, so the old selected element no longer
                            // belongs to any shown document.
                            this.OldToSelectedSentence = null;
                            listSet = true;
                        }
                    }
                }
                if (!listSet)
                {
                    // Rebinds the grid to every compared report, undoing any earlier sentence
                    // filter.
                    this.SetCompList(this.m_strReportDataID, "");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// An empty sentence ID means the full comparison list. Any other ID filters the list to
        /// that sentence. The To pane is refreshed right away, because a new DataSource may not
        /// change the selected row's identity.
        /// </summary>
        private void SetCompList(string strReportDataID, string strAmbiguousData_ID)
        {
            // The table stays null if the query throws. The grid then shows no rows, and
            // ToWebBrowserDocDataView finds no selection and leaves the To pane as it was.
            DataTable table = null;
            if (strAmbiguousData_ID.Length == 0)
            {
                table = this.GetAllCopypeList(strReportDataID);
            }
            else
            {
                table = this.GetTargetCopypeList(strReportDataID, strAmbiguousData_ID);
            }
            // Rebinding replaces the grid's rows, so any row the user had selected before is gone.
            this.CopypeListDataGridView.DataSource = table;
            this.ToWebBrowserDocDataView();
        }

        /// <summary>
        /// Lists the reports whose CompData rows start from the given From sentence. Each row
        /// carries the To sentence ID for the later jump and the pair's rate from SpiderChartData,
        /// sorted by rate, highest first. The result is null if the query throws.
        /// </summary>
        private DataTable GetTargetCopypeList(string strReportDataID, string strAmbiguousData_ID)
        {
            // The innermost query picks the CompData rows for the From sentence. Joining
            // SpiderChartData on the report pair adds the pair's rate, and joining ReportData adds
            // the name, file name and path.
            DataTable table = null;
            SDFAccess access = null;
            try
            {
                // Each call opens its own connection to the file and closes it in the finally
                // block.
                access = new SDFAccess(this.m_strMDBFilePath);
                table = access.GetTableDataTable("SELECT ReportData.SubjectName AS SubjectName, ToAmbiguousData_ID,  ReportData.ReportData_ID AS ReportData_ID, FileName, FilePath, SCD.CopypeRate AS CopypeRate FROM (SELECT ToAmbiguousData_ID,  ToReport_ID AS ReportData_ID, CopypeRate FROM (SELECT FromAmbiguousData_ID, ToAmbiguousData_ID, FromReport_ID, ToReport_ID FROM CompData WHERE FromAmbiguousData_ID = '" + ToSqlText(strAmbiguousData_ID) + "') AS CD  INNER JOIN SpiderChartData ON CD.FromReport_ID = SpiderChartData.FromReportData_ID AND  CD.ToReport_ID = SpiderChartData.ToReportData_ID) AS SCD  INNER JOIN ReportData ON ReportData.ReportData_ID = SCD.ReportData_ID ORDER BY SCD.CopypeRate DESC;");
            }
            catch (Exception exception)
            {
                OutputLog.WriteLogData(exception);
            }
            finally
            {
                if (access != null)
                {
                    access.Close();
                }
            }
            return table;
        }

        /// <summary>
        /// Lists every report compared with this window's report, with the pair rate, sorted
        /// highest first. The filter uses m_strReportDataID, not the parameter. The result is null
        /// on failure.
        /// </summary>
        private DataTable GetAllCopypeList(string strReportDataID)
        {
            // SpiderChartData supplies one rate for each To report paired with this report.
            // ReportData supplies that report's name, file name and path.
            DataTable table = null;
            SDFAccess access = null;
            try
            {
                access = new SDFAccess(this.m_strMDBFilePath);
                table = access.GetTableDataTable("SELECT ReportData_ID, SubjectName, FileName, FilePath, SCD.CopypeRate AS CopypeRate FROM ReportData INNER JOIN (SELECT ToReportData_ID, CopypeRate From SpiderChartData  WHERE FromReportData_ID = " + ToSqlNumber(this.m_strReportDataID) + ") As SCD ON ReportData.ReportData_ID = SCD.ToReportData_ID ORDER BY SCD.CopypeRate DESC;");
                // The connection is closed and nulled here so the finally block does not close it
                // a second time.
                access.Close();
                access = null;
            }
            catch (Exception exception)
            {
                OutputLog.WriteLogData(exception);
            }
            finally
            {
                if (access != null)
                {
                    access.Close();
                }
            }
            return table;
        }

        /// <summary>
        /// Any change of the selected row reloads the To pane for the newly selected report.
        /// </summary>
        private void CopypeListDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            this.ToWebBrowserDocDataView();
        }

        /// <summary>
        /// Reloads the To pane for the selected row and, when the row came from a sentence filter,
        /// schedules a scroll to the matching To sentence. Does nothing when no row is selected.
        /// </summary>
        private void ToWebBrowserDocDataView()
        {
            // With MultiSelect off and full-row selection, at most one row is selected, so row 0
            // is the only one used.
            DataGridViewSelectedRowCollection selectedRows = this.CopypeListDataGridView.SelectedRows;
            if (selectedRows != null)
            {
                if (selectedRows.Count > 0)
                {
                    DataRowView dataBoundItem = (DataRowView) selectedRows[0].DataBoundItem;
                    // The pair is always this window's report as From and the selected row's
                    // report as To.
                    string strReportDataID = this.m_strReportDataID;
                    string strToReportDataID = dataBoundItem["ReportData_ID"].ToString();
                    string text = dataBoundItem["FileName"].ToString();
                    string tag = dataBoundItem["FilePath"].ToString();
                    // With no stored path, the file name becomes the target the link opens, just
                    // as in Load.
                    if (tag.Length == 0)
                    {
                        tag = text;
                    }
                    this.ToLinkLabel.Text = text;
                    this.ToLinkLabel.Tag = tag;
                    this.toolTip1.SetToolTip(this.ToLinkLabel, tag);
                    // ToAmbiguousData_ID exists only in the filtered list's columns. On the full
                    // list the lookup throws, and the ID stays empty, so no jump happens.
                    string strToSentenceID = "";
                    try
                    {
                        strToSentenceID = dataBoundItem["ToAmbiguousData_ID"].ToString();
                    }
                    catch
                    {
                    }
                    // The handlers are removed before reloading so they are not attached twice.
                    // Attaching twice would run each click twice and toggle the suffixes twice.
                    if (this.ToWebBrowser.Document != null)
                    {
                        this.ToWebBrowser.Document.Click -= new HtmlElementEventHandler(this.ToWebBrowserDocument_Click);
                        this.ToWebBrowser.Document.MouseMove -= new HtmlElementEventHandler(this.ToWebBrowserDocument_MouseMove);
                    }
                    // OpenNew below needs an existing Document. Navigating to about:blank makes
                    // one on first use.
                    if (this.ToWebBrowser.Document == null)
                    {
                        this.ToWebBrowser.Navigate("about:blank");
                    }
                    CopypeAnalysie analysie = new CopypeAnalysie(this.m_strMDBFilePath);
                    // Builds the To pane's HTML for this exact report pair, so the marks match the
                    // selected row.
                    string toCopypeDataHTML = analysie.GetToCopypeDataHTML(strReportDataID, strToReportDataID);
                    // 描画エンジンの無い環境では about:blank でも Document が作られない
                    if (this.ToWebBrowser.Document != null)
                    {
                        // OpenNew(true) opens a fresh document in place of the current one before
                        // the new text is assigned.
                        this.ToWebBrowser.Document.OpenNew(true);
                    }
                    // The load is asynchronous. DocumentCompleted later attaches the click and
                    // move handlers again, and ToJumpHtml waits for loading to finish.
                    this.ToWebBrowser.DocumentText = toCopypeDataHTML;
                    // References into the old document are dropped, because the reload replaces
                    // those elements.
                    if (this.OldToHoverSentence != null)
                    {
                        this.OldToHoverSentence = null;
                    }
                    this.OldToSelectedSentence = null;
                    // The jump runs only when there is HTML to search and the sentence ID is a
                    // real one, meaning non-empty and not "-1".
                    if (((toCopypeDataHTML.Length > 0) && (strToSentenceID != null)) && ((strToSentenceID.Length > 0) && (strToSentenceID != "-1")))
                    {
                        // Only the ID is stored now. The timer reads it on its tick, so a second
                        // request made before the tick replaces the first.
                        this.m_strToJump = strToSentenceID;
                        this.m_ToTimer.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Moves the Selected mark in the To pane to the element with the given ID and scrolls it
        /// to the top. An empty or null ID only clears the previous selection.
        /// </summary>
        private void ToJumpHtml(string strJump)
        {
            // After a reload this reference is already null, so this step matters mainly for a
            // jump within the same document.
            if (this.OldToSelectedSentence != null)
            {
                string attribute = this.OldToSelectedSentence.GetAttribute("className");
                attribute = attribute.Replace("Selected", "");
                this.OldToSelectedSentence.SetAttribute("className", attribute);
                this.OldToSelectedSentence = null;
            }
            if ((strJump != null) && (strJump.Length > 0))
            {
                // Waits up to 100 * 50 ms = 5 s for the page to finish loading, pumping messages
                // so the browser can progress. After that it proceeds even if loading is still
                // incomplete.
                if (this.ToWebBrowser.ReadyState != WebBrowserReadyState.Complete)
                {
                    for (int i = 0; i < 100; i++)
                    {
                        // DoEvents lets the browser process its loading messages. Other handlers
                        // of this form, such as clicks, can also run during these waits.
                        Application.DoEvents();
                        Thread.Sleep(50);
                        Application.DoEvents();
                        if (this.ToWebBrowser.ReadyState == WebBrowserReadyState.Complete)
                        {
                            break;
                        }
                    }
                }
                // An element without a class is scrolled to but not marked.
                HtmlElement elementById = this.ToWebBrowser.Document.GetElementById(strJump);
                if (elementById != null)
                {
                    string attribute = elementById.GetAttribute("className");
                    if (attribute.Length > 0)
                    {
                        elementById.SetAttribute("className", attribute + "Selected");
                        this.OldToSelectedSentence = elementById;
                    }
                    // With true, the element is aligned to the top of the visible area.
                    elementById.ScrollIntoView(true);
                }
            }
        }

        /// <summary>
        /// Copies the selected To sentence's text to the clipboard, if there is one and it is
        /// non-empty.
        /// </summary>
        private void ToWebBClip()
        {
            // Clipboard.SetText throws on null or empty text, which is why the text is checked
            // first.
            if (this.OldToSelectedSentence != null)
            {
                string innerText = this.OldToSelectedSentence.InnerText;
                if ((innerText != null) && (innerText.Length > 0))
                {
                    Clipboard.SetText(innerText);
                }
            }
        }

        /// <summary>
        /// The timer stops first so each scheduled jump runs exactly once.
        /// </summary>
        private void m_ToTimer_Tick(object sender, EventArgs e)
        {
            this.m_ToTimer.Stop();
            // The ID is read at tick time, so it is the latest one stored by
            // ToWebBrowserDocDataView.
            this.ToJumpHtml(this.m_strToJump);
        }

        /// <summary>
        /// From pane version of ToJumpHtml. It does not wait for the page to load, because the From
        /// document is loaded only once, in Load.
        /// </summary>
        private void FromJumpHtml(string strJump)
        {
            // The previous From selection is cleared first, so only the jump target ends up
            // marked.
            if (this.OldFromSelectedSentence != null)
            {
                string attribute = this.OldFromSelectedSentence.GetAttribute("className");
                attribute = attribute.Replace("Selected", "");
                this.OldFromSelectedSentence.SetAttribute("className", attribute);
                this.OldFromSelectedSentence = null;
            }
            if ((strJump != null) && (strJump.Length > 0))
            {
                // Elements are looked up by their ID attribute, so the target must be an element
                // ID in the From HTML.
                HtmlElement elementById = this.FromWebBrowser.Document.GetElementById(strJump);
                if (elementById != null)
                {
                    string attribute = elementById.GetAttribute("className");
                    if (attribute.Length > 0)
                    {
                        elementById.SetAttribute("className", attribute + "Selected");
                        this.OldFromSelectedSentence = elementById;
                    }
                    elementById.ScrollIntoView(true);
                }
            }
        }

        /// <summary>
        /// Stops first so the jump runs once, then scrolls the From pane to the ID stored by the
        /// To-pane click.
        /// </summary>
        private void m_FromTimer_Tick(object sender, EventArgs e)
        {
            this.m_FromTimer.Stop();
            this.FromJumpHtml(this.m_strFromJump);
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
        }

        /// <summary>
        /// A rate of "-1" shows as a blank cell. Other rates are rounded to one decimal with a
        /// "%" suffix, so 12.34 shows as "12.3%" and 5 as "5.0%". An empty report name falls back
        /// to the window's current name.
        /// </summary>
        private void CopypeListDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Runs for every cell as it is formatted. Only the rate and report-name columns are
            // changed, and all other cells keep their raw values.
            if (this.CopypeListDataGridView.Columns[e.ColumnIndex].Name.Equals("CopypeRateColumn"))
            {
                // A DBNull rate gives "", which fails the parse and shows as "0.0%".
                string s = e.Value.ToString();
                if (s == "-1")
                {
                    e.Value = "";
                }
                else
                {
                    float result = 0f;
                    if (!float.TryParse(s, out result))
                    {
                        result = 0f;
                    }
                    // Rounding works as in Load: 12.34 * 10 = 123.4 becomes 123, which shows as
                    // 12.3.
                    result = ((float) Math.Round((double) (result * 10.0)))/10f;
                    s = result.ToString();
                    if ((result % 1f) == 0f)
                    {
                        s = s + ".0";
                    }
                    e.Value = s + "%";
                }
            }
            else if (this.CopypeListDataGridView.Columns[e.ColumnIndex].Name.Equals("SubjectNameColumn"))
            {
                // The report-name value is replaced only in the display. The bound DataTable keeps
                // its empty value.
                if (e.Value.ToString().Length == 0)
                {
                    e.Value = this.m_strCurrentName;
                }
            }
        }

        /// <summary>
        /// An empty target shows the not-found message. A local path is checked for existence
        /// first, while URLs are passed straight to the shell. Errors from Process.Start are
        /// ignored.
        /// </summary>
        private void ToLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The Tag holds the path or file name set when the row was selected, or null after a
            // "-1" click.
            string tag = (string) this.ToLinkLabel.Tag;
            if (tag.Length == 0)
            {
                MessageBox.Show("指定されたファイルが存在しません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (this.IsLocalPath(tag) && !File.Exists(tag))
            {
                MessageBox.Show("指定されたファイルが存在しません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                try
                {
                    // Process.Start hands the target to the shell, which opens it with the program
                    // associated with it.
                    System.Diagnostics.Process.Start(tag);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Before the file opens, the selected To sentence goes to the clipboard so it can be
        /// pasted into a search in the opened document. A null Tag, as after a "-1" click, does
        /// nothing.
        /// </summary>
        private void ToLinkLabel_Click(object sender, EventArgs e)
        {
            // A null Tag, left by a "-1" click in the From pane, makes the click do nothing.
            string tag = (string) this.ToLinkLabel.Tag;
            if (tag != null)
            {
                if (tag.Length == 0)
                {
                    MessageBox.Show("指定されたファイルが存在しません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (this.IsLocalPath(tag) && !File.Exists(tag))
                {
                    MessageBox.Show("指定されたファイルが存在しません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // The sentence goes to the clipboard before the file starts, so it is already
                    // there when the opened program shows.
                    this.ToWebBClip();
                    try
                    {
                        System.Diagnostics.Process.Start(tag);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Also copies the selected To sentence, not a From sentence, before opening.
        /// </summary>
        private void FromLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The same checks as ToLinkLabel_Click are applied to the From report's target.
            string tag = (string) this.FromLinkLabel.Tag;
            if (tag != null)
            {
                if (tag.Length == 0)
                {
                    MessageBox.Show("指定されたファイルが存在しません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (this.IsLocalPath(tag) && !File.Exists(tag))
                {
                    MessageBox.Show("指定されたファイルが存在しません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    try
                    {
                        // The clipboard call is inside the try, so a clipboard error is swallowed
                        // too, and in that case the file does not open.
                        this.ToWebBClip();
                        System.Diagnostics.Process.Start(tag);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the LinkClicked version, this one copies nothing to the clipboard before opening
        /// the From report.
        /// </summary>
        private void FromLinkLabel_Click(object sender, EventArgs e)
        {
            string tag = (string) this.FromLinkLabel.Tag;
            if (tag != null)
            {
                if (tag.Length == 0)
                {
                    MessageBox.Show("指定されたファイルが存在しません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (this.IsLocalPath(tag) && !File.Exists(tag))
                {
                    MessageBox.Show("指定されたファイルが存在しません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    try
                    {
                        System.Diagnostics.Process.Start(tag);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Text that does not parse as an absolute URI, such as a relative path, counts as local,
        /// so it still gets the existence check. A file: URI counts as local too.
        /// </summary>
        private bool IsLocalPath(string p)
        {
            // Examples: "report.doc" fails to parse as absolute and counts as local, a drive path
            // parses as a file URI and counts as local, and an http URI counts as not local.
            Uri uri;
            if (!Uri.TryCreate(p, UriKind.Absolute, out uri))
            {
                return true;
            }
            return uri.IsFile;
        }

        private void CopypeListDataGridView_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows ManualForm modally, so the detail window waits until the manual is closed.
        /// </summary>
        private void ManualButton_Click(object sender, EventArgs e)
        {
            ManualForm form = new ManualForm();
            form.ShowDialog();
        }

        /// <summary>
        /// Printing uses the full comparison list, not whatever filter the grid currently shows.
        /// The From pane's HTML is printed as it currently is, including its class marks.
        /// </summary>
        private void PrintButton_Click(object sender, EventArgs e)
        {
            // Each job numbers its pages from 1.
            this.m_iPage = 1u;
            // When the dialog is cancelled, nothing is queried or printed.
            if (this.SetupPrint())
            {
                DataTable allCopypeList = this.GetAllCopypeList(this.m_strReportDataID);
                // The renderer gets the From HTML, the print document, the name, the From link
                // text, the displayed rate and the full list.
                this.m_PrintCopypeDetail = new PrintCopypeDetail(this.FromWebBrowser.DocumentText, this.MyPrintDocument, this.m_strCurrentName, this.FromLinkLabel.Text, this.rateCtl1.Text, allCopypeList);
                // Print raises PrintPage once per page until HasMorePages stays false.
                this.MyPrintDocument.Print();
            }
        }

        /// <summary>
        /// Builds the same renderer as PrintButton_Click, but sends the pages to a preview window.
        /// </summary>
        private void PreViewButton_Click(object sender, EventArgs e)
        {
            this.m_iPage = 1u;
            if (this.SetupPrint())
            {
                DataTable allCopypeList = this.GetAllCopypeList(this.m_strReportDataID);
                this.m_PrintCopypeDetail = new PrintCopypeDetail(this.FromWebBrowser.DocumentText, this.MyPrintDocument, this.m_strCurrentName, this.FromLinkLabel.Text, this.rateCtl1.Text, allCopypeList);
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                // A fixed 700 x 550 client area is used for the preview window.
                dialog.ClientSize = new Size(700, 550);
                dialog.ShowIcon = false;
                dialog.Document = this.MyPrintDocument;
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Close_Button also has DialogResult Cancel, which closes the form as well when it is
        /// shown modally.
        /// </summary>
        private void Close_Button_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// m_iPage is passed to the renderer and incremented after every page. More pages follow
        /// only while PrintHtmlData returns true.
        /// </summary>
        private void MyPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The renderer gets the page Graphics, the form's font and the 1-based page number it
            // should draw.
            bool morePages = this.m_PrintCopypeDetail.PrintHtmlData(e.Graphics, this.Font, this.m_iPage);
            if (morePages)
            {
                // HasMorePages is set to true only here. Otherwise it stays false and the job ends
                // after this page.
                e.HasMorePages = true;
            }
            // Advanced after every page, so the next PrintPage call draws the next page.
            this.m_iPage++;
        }

        /// <summary>
        /// Returns false when the dialog is cancelled, and the caller then prints nothing.
        /// Otherwise it copies the chosen printer and its default page settings into the document.
        /// </summary>
        private bool SetupPrint()
        {
            // Page ranges, selection, current page, print-to-file and network browsing are all
            // turned off, so the dialog only picks a printer and its settings.
            PrintDialog dialog = new PrintDialog();
            dialog.AllowCurrentPage = false;
            dialog.AllowPrintToFile = false;
            dialog.AllowSelection = false;
            dialog.AllowSomePages = false;
            dialog.PrintToFile = false;
            dialog.ShowHelp = false;
            dialog.ShowNetwork = false;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            if (this.m_strCurrentName.Length == 0)
            {
                this.MyPrintDocument.DocumentName = "コピペルナーV4 - " + this.FromLinkLabel.Text;
            }
            else
            {
                this.MyPrintDocument.DocumentName = this.m_strCurrentName + " - " + this.FromLinkLabel.Text;
            }
            // The document takes the chosen printer together with that printer's default page
            // settings.
            this.MyPrintDocument.PrinterSettings = dialog.PrinterSettings;
            this.MyPrintDocument.DefaultPageSettings = dialog.PrinterSettings.DefaultPageSettings;
            BitmapPrintController.Setup(this.MyPrintDocument);
            return true;
        }

        /// <summary>
        /// The timers are created in Load, outside the components container, so they are stopped
        /// and disposed here. They are null if Load found no report.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip. The grid, browsers and buttons are children of the
            // form and are released by the base Dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (this.m_ToTimer != null)
            {
                this.m_ToTimer.Stop();
                this.m_ToTimer.Dispose();
            }
            if (this.m_FromTimer != null)
            {
                this.m_FromTimer.Stop();
                this.m_FromTimer.Dispose();
            }
            // The base form releases its child controls, including both browsers and the grid.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. splitContainer1 places the rate box and From browser on the left, and
        /// on the right splitContainer2 stacks the grid above the To link and To browser, with the
        /// print, preview and close buttons along the bottom. The ReportID, CompData_ID,
        /// ToAmbiguousData_ID and FilePath columns are hidden but still bound. AutoScaleMode is
        /// None, which matches the fixed pixel fonts that the constructor sets.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            DataGridViewCellStyle style5 = new DataGridViewCellStyle();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(CopypeDetail));
            this.splitContainer1 = new SplitContainer();
            this.FromWebBrowser = new WebBrowserEx();
            this.rateCtl1 = new Ctls.RateCtl();
            this.splitContainer2 = new SplitContainer();
            this.panel6 = new Panel();
            this.CopypeListDataGridView = new DataGridView();
            this.ReportIDColumn = new DataGridViewTextBoxColumn();
            this.CompData_IDColumn = new DataGridViewTextBoxColumn();
            this.ToAmbiguousDataIDColumn = new DataGridViewTextBoxColumn();
            this.SubjectNameColumn = new DataGridViewTextBoxColumn();
            this.FileNameColumn = new DataGridViewTextBoxColumn();
            this.CopypeRateColumn = new DataGridViewTextBoxColumn();
            this.FilePathColumn = new DataGridViewTextBoxColumn();
            this.panel3 = new Panel();
            this.labelEx2 = new LabelEx();
            this.panel2 = new Panel();
            this.ToWebBrowser = new WebBrowserEx();
            this.panel5 = new Panel();
            this.ToLinkLabel = new LinkLabelEx();
            this.toolTip1 = new ToolTip(this.components);
            this.labelEx1 = new LabelEx();
            this.FromLinkLabel = new LinkLabelEx();
            this.ManualButton = new ImageButton();
            this.PrintButton = new MetroImageButton();
            this.MyPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.PreViewButton = new MetroImageButton();
            this.Close_Button = new MetroImageButton();
            ((ISupportInitialize)this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)this.splitContainer2).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel6.SuspendLayout();
            ((ISupportInitialize)this.CopypeListDataGridView).BeginInit();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            base.SuspendLayout();
            this.splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer1.BackColor = Color.Transparent;
            this.splitContainer1.Location = new Point(-1, 30);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.FromWebBrowser);
            this.splitContainer1.Panel1.Controls.Add(this.rateCtl1);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new Size(686, 426);
            this.splitContainer1.SplitterDistance = 0x155;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.SplitterMoved += new SplitterEventHandler(this.splitContainer1_SplitterMoved);
            this.FromWebBrowser.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.FromWebBrowser.IsWebBrowserContextMenuEnabled = false;
            this.FromWebBrowser.Location = new Point(1, 0x24);
            this.FromWebBrowser.MinimumSize = new Size(20, 20);
            this.FromWebBrowser.Name = "FromWebBrowser";
            this.FromWebBrowser.Size = new Size(0x153, 388);
            this.FromWebBrowser.TabIndex = 0;
            this.rateCtl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.rateCtl1.BackColor = Color.Transparent;
            this.rateCtl1.Font = new Font("メイリオ", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.rateCtl1.ForeColor = Color.LemonChiffon;
            this.rateCtl1.IconImage = Resources.ico_total;
            this.rateCtl1.Location = new Point(0, 0);
            this.rateCtl1.Name = "rateCtl1";
            this.rateCtl1.Size = new Size(340, 0x23);
            this.rateCtl1.TabIndex = 2;
            this.rateCtl1.Text = "50";
            this.rateCtl1.TextAlign = ContentAlignment.MiddleCenter;
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.BackColor = Color.Transparent;
            this.splitContainer2.Panel1.Controls.Add(this.panel6);
            this.splitContainer2.Panel2.Controls.Add(this.ToWebBrowser);
            this.splitContainer2.Panel2.Controls.Add(this.panel5);
            this.splitContainer2.Size = new Size(0x155, 0x1aa);
            this.splitContainer2.SplitterDistance = 0x8b;
            this.splitContainer2.TabIndex = 0;
            this.panel6.BackColor = Color.DarkGray;
            this.panel6.Controls.Add(this.CopypeListDataGridView);
            this.panel6.Controls.Add(this.panel3);
            this.panel6.Dock = DockStyle.Fill;
            this.panel6.Location = new Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(0x155, 0x8b);
            this.panel6.TabIndex = 0x18;
            this.CopypeListDataGridView.AllowUserToAddRows = false;
            this.CopypeListDataGridView.AllowUserToDeleteRows = false;
            this.CopypeListDataGridView.AllowUserToOrderColumns = true;
            this.CopypeListDataGridView.AllowUserToResizeRows = false;
            style.BackColor = Color.FromArgb(0xda, 0xde, 0xe5);
            this.CopypeListDataGridView.AlternatingRowsDefaultCellStyle = style;
            this.CopypeListDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.CopypeListDataGridView.BackgroundColor = Color.White;
            this.CopypeListDataGridView.BorderStyle = BorderStyle.None;
            this.CopypeListDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.CopypeListDataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = Color.White;
            style2.Font = new Font("メイリオ", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            style2.ForeColor = SystemColors.WindowText;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.True;
            this.CopypeListDataGridView.ColumnHeadersDefaultCellStyle = style2;
            this.CopypeListDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CopypeListDataGridView.Columns.AddRange(new DataGridViewColumn[] { this.ReportIDColumn, this.CompData_IDColumn, this.ToAmbiguousDataIDColumn, this.SubjectNameColumn, this.FileNameColumn, this.CopypeRateColumn, this.FilePathColumn });
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style3.BackColor = SystemColors.Window;
            style3.Font = new Font("メイリオ", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            style3.ForeColor = SystemColors.ControlText;
            style3.SelectionBackColor = Color.FromArgb(0x98, 0xcc, 0xff);
            style3.SelectionForeColor = SystemColors.HighlightText;
            style3.WrapMode = DataGridViewTriState.False;
            this.CopypeListDataGridView.DefaultCellStyle = style3;
            this.CopypeListDataGridView.GridColor = Color.LightGray;
            this.CopypeListDataGridView.Location = new Point(3, 0x19);
            this.CopypeListDataGridView.MultiSelect = false;
            this.CopypeListDataGridView.Name = "CopypeListDataGridView";
            this.CopypeListDataGridView.ReadOnly = true;
            this.CopypeListDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            style4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style4.BackColor = SystemColors.Control;
            style4.Font = new Font("メイリオ", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            style4.ForeColor = SystemColors.WindowText;
            style4.SelectionBackColor = SystemColors.Highlight;
            style4.SelectionForeColor = SystemColors.HighlightText;
            style4.WrapMode = DataGridViewTriState.True;
            this.CopypeListDataGridView.RowHeadersDefaultCellStyle = style4;
            this.CopypeListDataGridView.RowHeadersVisible = false;
            this.CopypeListDataGridView.RowTemplate.Height = 0x15;
            this.CopypeListDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.CopypeListDataGridView.Size = new Size(0x14f, 0x6f);
            this.CopypeListDataGridView.TabIndex = 0;
            this.CopypeListDataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(this.CopypeListDataGridView_CellFormatting);
            this.CopypeListDataGridView.SelectionChanged += new EventHandler(this.CopypeListDataGridView_SelectionChanged);
            this.CopypeListDataGridView.MouseEnter += new EventHandler(this.CopypeListDataGridView_MouseEnter);
            this.ReportIDColumn.DataPropertyName = "ReportData_ID";
            this.ReportIDColumn.HeaderText = "ReportID";
            this.ReportIDColumn.Name = "ReportIDColumn";
            this.ReportIDColumn.ReadOnly = true;
            this.ReportIDColumn.Visible = false;
            this.CompData_IDColumn.DataPropertyName = "CompData_ID";
            this.CompData_IDColumn.HeaderText = "CompData_ID";
            this.CompData_IDColumn.Name = "CompData_IDColumn";
            this.CompData_IDColumn.ReadOnly = true;
            this.CompData_IDColumn.Visible = false;
            this.ToAmbiguousDataIDColumn.DataPropertyName = "ToAmbiguousData_ID";
            this.ToAmbiguousDataIDColumn.HeaderText = "ToAmbiguousData";
            this.ToAmbiguousDataIDColumn.Name = "ToAmbiguousDataIDColumn";
            this.ToAmbiguousDataIDColumn.ReadOnly = true;
            this.ToAmbiguousDataIDColumn.Visible = false;
            this.SubjectNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.SubjectNameColumn.DataPropertyName = "SubjectName";
            this.SubjectNameColumn.FillWeight = 56.85446f;
            this.SubjectNameColumn.HeaderText = "レポート名";
            this.SubjectNameColumn.Name = "SubjectNameColumn";
            this.SubjectNameColumn.ReadOnly = true;
            this.FileNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.FileNameColumn.DataPropertyName = "FileName";
            this.FileNameColumn.FillWeight = 81.88801f;
            this.FileNameColumn.HeaderText = "ファイル名";
            this.FileNameColumn.Name = "FileNameColumn";
            this.FileNameColumn.ReadOnly = true;
            this.CopypeRateColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.CopypeRateColumn.DataPropertyName = "CopypeRate";
            style5.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.CopypeRateColumn.DefaultCellStyle = style5;
            this.CopypeRateColumn.FillWeight = 47.92966f;
            this.CopypeRateColumn.HeaderText = "コピペ率";
            this.CopypeRateColumn.MinimumWidth = 0x20;
            this.CopypeRateColumn.Name = "CopypeRateColumn";
            this.CopypeRateColumn.ReadOnly = true;
            this.FilePathColumn.DataPropertyName = "FilePath";
            this.FilePathColumn.HeaderText = "ファイルパス";
            this.FilePathColumn.Name = "FilePathColumn";
            this.FilePathColumn.ReadOnly = true;
            this.FilePathColumn.Visible = false;
            this.panel3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel3.BackColor = Color.DarkGray;
            this.panel3.Controls.Add(this.labelEx2);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(0x155, 0x17);
            this.panel3.TabIndex = 0x17;
            this.labelEx2.BackColor = Color.Transparent;
            this.labelEx2.Font = new Font("メイリオ", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.labelEx2.ForeColor = Color.White;
            this.labelEx2.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.labelEx2.LeftColor = Color.Transparent;
            this.labelEx2.Location = new Point(0x2d, 4);
            this.labelEx2.MoneyFlag = false;
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.NumText = "";
            this.labelEx2.PasswordEnable = false;
            this.labelEx2.RightColor = Color.Transparent;
            this.labelEx2.SelectFlag = false;
            this.labelEx2.Size = new Size(0x69, 15);
            this.labelEx2.TabIndex = 7;
            this.labelEx2.Text = "比較レポート";
            this.labelEx2.TextAlign = ContentAlignment.MiddleLeft;
            this.panel2.BackgroundImage = Resources.ico_several;
            this.panel2.BackgroundImageLayout = ImageLayout.None;
            this.panel2.Location = new Point(6, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0x21, 0x10);
            this.panel2.TabIndex = 8;
            this.ToWebBrowser.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ToWebBrowser.IsWebBrowserContextMenuEnabled = false;
            this.ToWebBrowser.Location = new Point(1, 0x24);
            this.ToWebBrowser.MinimumSize = new Size(20, 20);
            this.ToWebBrowser.Name = "ToWebBrowser";
            this.ToWebBrowser.Size = new Size(338, 246);
            this.ToWebBrowser.TabIndex = 0;
            this.panel5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel5.BackColor = Color.Silver;
            this.panel5.Controls.Add(this.ToLinkLabel);
            this.panel5.Location = new Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(339, 0x23);
            this.panel5.TabIndex = 2;
            this.ToLinkLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ToLinkLabel.Cursor = Cursors.Hand;
            this.ToLinkLabel.DialogResult = DialogResult.None;
            this.ToLinkLabel.Font = new Font("メイリオ", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.ToLinkLabel.ForeColor = Color.MidnightBlue;
            this.ToLinkLabel.IconImage = Resources.ico_report_blue;
            this.ToLinkLabel.Location = new Point(6, 7);
            this.ToLinkLabel.Name = "ToLinkLabel";
            this.ToLinkLabel.Size = new Size(0x146, 0x19);
            this.ToLinkLabel.TabIndex = 0;
            this.ToLinkLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.ToLinkLabel.Click += new EventHandler(this.ToLinkLabel_Click);
            this.toolTip1.ShowAlways = true;
            this.labelEx1.BackColor = Color.Transparent;
            this.labelEx1.Font = new Font("メイリオ", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.labelEx1.ForeColor = Color.DimGray;
            this.labelEx1.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.labelEx1.LeftColor = Color.Transparent;
            this.labelEx1.Location = new Point(8, 2);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = Color.Transparent;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new Size(0x63, 0x1c);
            this.labelEx1.TabIndex = 6;
            this.labelEx1.Text = "判定結果詳細";
            this.labelEx1.TextAlign = ContentAlignment.MiddleCenter;
            this.FromLinkLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.FromLinkLabel.Cursor = Cursors.Hand;
            this.FromLinkLabel.DialogResult = DialogResult.None;
            this.FromLinkLabel.Font = new Font("メイリオ", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.FromLinkLabel.ForeColor = Color.MidnightBlue;
            this.FromLinkLabel.IconImage = Resources.ico_report_red;
            this.FromLinkLabel.Location = new Point(0x6c, 5);
            this.FromLinkLabel.Name = "FromLinkLabel";
            this.FromLinkLabel.Size = new Size(0x1c8, 0x19);
            this.FromLinkLabel.TabIndex = 3;
            this.FromLinkLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.FromLinkLabel.Click += new EventHandler(this.FromLinkLabel_Click);
            this.ManualButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ManualButton.ButtonHoverColor = Color.White;
            this.ManualButton.Cursor = Cursors.Hand;
            this.ManualButton.Curvature = 2;
            this.ManualButton.DialogResult = DialogResult.None;
            this.ManualButton.HoverImage = Resources.bt2_Manual_2;
            this.ManualButton.Location = new Point(0x290, 5);
            this.ManualButton.Name = "ManualButton";
            this.ManualButton.NormalImage = Resources.bt2_Manual_1;
            this.ManualButton.PressedImage = Resources.bt2_Manual_3;
            this.ManualButton.ShowFocusRect = false;
            this.ManualButton.Size = new Size(20, 20);
            this.ManualButton.TabIndex = 11;
            this.ManualButton.TransparentColor = Color.Transparent;
            this.ManualButton.Click += new EventHandler(this.ManualButton_Click);
            this.PrintButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.PrintButton.BackColor = Color.Transparent;
            this.PrintButton.Cursor = Cursors.Hand;
            this.PrintButton.DialogResult = DialogResult.None;
            this.PrintButton.Font = new Font("メイリオ", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.PrintButton.LeftIconDisabledImage = Resources.ico_Print_4;
            this.PrintButton.LeftIconImage = Resources.ico_Print_1;
            this.PrintButton.LeftIconSpace = 10;
            this.PrintButton.Location = new Point(8, 0x1cd);
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new Size(0x5e, 0x26);
            this.PrintButton.TabIndex = 12;
            this.PrintButton.Text = "印刷...";
            this.PrintButton.TextAlign = ContentAlignment.MiddleLeft;
            this.PrintButton.TransparentColor = Color.Transparent;
            this.PrintButton.Click += new EventHandler(this.PrintButton_Click);
            this.MyPrintDocument.PrintPage += new PrintPageEventHandler(this.MyPrintDocument_PrintPage);
            this.PreViewButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.PreViewButton.BackColor = Color.Transparent;
            this.PreViewButton.Cursor = Cursors.Hand;
            this.PreViewButton.DialogResult = DialogResult.None;
            this.PreViewButton.Font = new Font("メイリオ", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.PreViewButton.LeftIconDisabledImage = (Image) manager.GetObject("PreViewButton.LeftIconDisabledImage");
            this.PreViewButton.LeftIconImage = (Image) manager.GetObject("PreViewButton.LeftIconImage");
            this.PreViewButton.LeftIconSpace = 10;
            this.PreViewButton.Location = new Point(0x6c, 0x1cd);
            this.PreViewButton.Name = "PreViewButton";
            this.PreViewButton.Size = new Size(140, 0x26);
            this.PreViewButton.TabIndex = 13;
            this.PreViewButton.Text = "プレビュー...";
            this.PreViewButton.TextAlign = ContentAlignment.MiddleLeft;
            this.PreViewButton.TransparentColor = Color.Transparent;
            this.PreViewButton.Click += new EventHandler(this.PreViewButton_Click);
            this.Close_Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Close_Button.BackColor = Color.Transparent;
            this.Close_Button.Cursor = Cursors.Hand;
            this.Close_Button.DialogResult = DialogResult.Cancel;
            this.Close_Button.Font = new Font("メイリオ", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.Close_Button.LeftIconDisabledImage = Resources.ico_Close_4;
            this.Close_Button.LeftIconImage = Resources.ico_Close_1;
            this.Close_Button.LeftIconSpace = 0x12;
            this.Close_Button.Location = new Point(0x22f, 0x1cd);
            this.Close_Button.Name = "Close_Button";
            this.Close_Button.Size = new Size(0x71, 0x26);
            this.Close_Button.TabIndex = 14;
            this.Close_Button.Text = "閉じる";
            this.Close_Button.TextAlign = ContentAlignment.MiddleLeft;
            this.Close_Button.TransparentColor = Color.Transparent;
            this.Close_Button.Click += new EventHandler(this.Close_Button_Click);
            base.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(0x2b4, 0x1f9);
            base.Controls.Add(this.Close_Button);
            base.Controls.Add(this.PreViewButton);
            base.Controls.Add(this.PrintButton);
            base.Controls.Add(this.ManualButton);
            base.Controls.Add(this.labelEx1);
            base.Controls.Add(this.splitContainer1);
            base.Controls.Add(this.FromLinkLabel);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MinimumSize = new Size(300, 300);
            base.Name = "CopypeDetail";
            base.SizeGripStyle = SizeGripStyle.Show;
            this.Text = "コピペルナーV4";
            base.UnderPaint = false;
            base.Load += new EventHandler(this.CopypeDetail_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer2).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((ISupportInitialize)this.CopypeListDataGridView).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
