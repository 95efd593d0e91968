/*
 * A user control that keeps keywords one per line in a text box and fills it from a
 * PickKeywordCheck run over the report files and database path set by the host. The button starts
 * the run asynchronously; when the completion event arrives, a selection dialog opens, and an OK
 * replaces the text. SetAutoKeyword starts the same run but pumps messages until it completes,
 * then appends up to seven picked words as one line. Both paths share the progress form, the end
 * flag and a 50 ms timer that animates the progress bar until completion sets the flag.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>キーワード選択コントロール</summary>
    public class MultiSelectCtlEx : UserControl
    {
        /// <summary>
        /// Null or empty means no progress form is shown during a run.
        /// </summary>
        private string[] m_strReportFilePaths = null;
        private System.Windows.Forms.Timer m_Timer;

        private ProgressForm m_ProgressForm = null;

        /// <summary>
        /// Set by either completion handler; the next timer tick clears it and stops the animation.
        /// </summary>
        private bool m_bEndFlag = false;
        /// <summary>
        /// Polled by GetAutoKeyword's wait loop and set only by the second completion handler.
        /// </summary>
        private bool m_bAutoKeywordEnd = false;

        private string[] m_strAutoKeywords = null;

        private PickKeywordCheck m_PickKeywordCheck = null;

        /// <summary>
        /// Progress value cycling 1 to 100; it is not reset between runs, so a new run continues
        /// from where the last stopped.
        /// </summary>
        private int m_iCount = 0;

        /// <summary>
        /// Passed through to the text box and handed on to the selection dialog.
        /// </summary>
        public int LimitItem
        {
            get { return SelectTextBox.LimitLine; }
            set
            {
                SelectTextBox.LimitLine = value;
            }
        }

        /// <summary>選択されたアイテム配列を取得</summary>
        public string[] SelectedItems
        {
            get
            {
                string sSelectText = this.SelectTextBox.Text.Replace("\r\n", "\n");
                string sSplit = "\n";
                string[] strKeywordArray = sSelectText.Split(sSplit.ToCharArray());
                ArrayList stringArray = new ArrayList();
                if (strKeywordArray != null)
                {
                    for (int i = 0; i < strKeywordArray.Length; i++)
                    {
                        string strKeyword = strKeywordArray[i].Replace(" ", "");
                        strKeyword = strKeyword.Replace("　", "");
                        if (strKeyword.Length > 0)
                        {
                            stringArray.Add(strKeywordArray[i]);
                        }
                    }
                }
                // Never null; empty when no line qualifies.
                return (string[])stringArray.ToArray(typeof(string));
            }
            set
            {
                // A null value leaves the text unchanged and an empty array clears it. Otherwise
                // the items are joined with CRLF, with no trailing separator and no blank-line
                // filtering.
                if (value != null)
                {
                    string[] aryWordList = value;
                    if (aryWordList.Length == 0)
                    {
                        this.SelectTextBox.Text = "";
                        return;
                    }


                    // 値を展開
                    string strRtn = "";
                    for (int i = 0; i < aryWordList.Length; i++)
                    {
                        strRtn += aryWordList[i];
                        if (i < aryWordList.Length - 1)
                        {
                            strRtn += "\r\n";
                        }
                    }
                    this.SelectTextBox.Text = strRtn;
                }
            }
        }

        public string[] ReportFilePaths
        {
            get { return m_strReportFilePaths; }
            set { m_strReportFilePaths = value; }
        }

        public string DBFilePath
        {
            get { return m_strDBFilePath; }
            set { m_strDBFilePath = value; }
        }
        private string m_strDBFilePath = "";

        /// <summary>コンストラクタ</summary>
        public MultiSelectCtlEx()
        {
            InitializeComponent();
            this.m_Timer = new System.Windows.Forms.Timer();
            // Each tick restarts the timer itself, so 50 ms is the gap between progress steps
            // rather than a fixed period.
            this.m_Timer.Interval = 50;
            this.m_Timer.Tick += new EventHandler(m_Timer_Tick);
        }

        public void SetAutoKeyword()
        {
            // Blocks until the background run finishes; the result is several words joined by
            // spaces and is compared and appended as a single line.
            string strKeyword = GetAutoKeyword();
            if (strKeyword.Length > 0)
            {
                string[] aryKeyword = this.SelectedItems;
                if (aryKeyword == null) { this.SelectTextBox.Text = strKeyword; return; }
                if (aryKeyword.Length == 0) { this.SelectTextBox.Text = strKeyword; return; }

                // Only an exact, whole-line match counts as already present.
                bool bolFind = false;
                foreach (string Keyword in aryKeyword) {
                    if (Keyword == strKeyword) {
                        bolFind = true;break;
                    }
                }

                if(!bolFind)                {
                    // Appended to the raw text rather than through SelectedItems, so existing
                    // blank lines are kept.
                    this.SelectTextBox.Text += "\r\n" + strKeyword;
                }
            }
        }


        /// <summary>自動キーワード候補を算出して取得する</summary>
        private string GetAutoKeyword()
        {
            System.Diagnostics.FileVersionInfo version = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);

            OutputLog.WriteTraceLog("プロダクトバージョン：" + version.ProductVersion.ToString(),true);
            OutputLog.WriteTraceLog("ファイルバージョン：" + version.FileVersion.ToString(),false);
            if (m_strReportFilePaths != null){                foreach (string strPath in m_strReportFilePaths){                    OutputLog.WriteTraceLog("ファイル：" + strPath, false);}}


            string strKeywords = "";

            // Cleared before the run starts, so a flag left from an earlier call cannot end the
            // wait loop at once.
            m_bAutoKeywordEnd = false;

            // A new checker is created per call and overwrites the field; this path subscribes the
            // handler that stores results instead of opening the dialog.
            m_PickKeywordCheck = new PickKeywordCheck(m_strDBFilePath, m_strReportFilePaths);
            m_PickKeywordCheck.RunWorkerCompletedEvent += new PickKeywordCheck.RunWorkerCompletedEventHandler(m_PickKeywordCheck_RunWorkerCompletedEvent2);

            if (m_strReportFilePaths != null && m_strReportFilePaths.Length > 0){
                m_ProgressForm = new ProgressForm("自動キーワード候補算出中...");
                m_ProgressForm.Minimum = 0;
                m_ProgressForm.Maximum = 100;
                m_ProgressForm.Value = 0;
                m_ProgressForm.Show(this);
            }


            m_PickKeywordCheck.SetPickKeywordCheck();

            // The timer only animates the progress form; it plays no part in ending the wait
            // below.
            m_Timer.Start();


            // Returns only after OnRunWorkerCompletedEvent2 sets m_bAutoKeywordEnd. The completion
            // handler reaches this thread through Invoke, and DoEvents keeps the thread pumping
            // messages so that call can be serviced while the loop waits.
            while(true)
            {
                if(m_bAutoKeywordEnd)
                {
                    break;
                }

                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }

            int iCntKeywords = 0;
            // At most seven results are kept, joined by single spaces: nine results a to i give "a
            // b c d e f g". Null or empty results give an empty string, which SetAutoKeyword
            // ignores.
            if (m_strAutoKeywords != null && m_strAutoKeywords.Length > 0)
            {
                foreach (string strKeyword in m_strAutoKeywords) {
                    if (strKeywords.Length > 0) { strKeywords += " "; }
                    strKeywords += strKeyword;
                    if (++iCntKeywords >= 7) { break; }
                }

            }
            return strKeywords;
        }

        private void InitializeComponent()
        {
            this.SelectTextBox = new MTextBox();
            this.SelectButton = new ImageButton();
            this.SuspendLayout();
            this.SelectTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SelectTextBox.LimitLine = 5;
            this.SelectTextBox.Location = new System.Drawing.Point(0, 0);
            this.SelectTextBox.Multiline = true;
            this.SelectTextBox.Name = "SelectTextBox";
            this.SelectTextBox.Size = new System.Drawing.Size(141, 66);
            this.SelectTextBox.TabIndex = 1;
            this.SelectTextBox.WordWrap = false;
            this.SelectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SelectButton.ButtonHoverColor = System.Drawing.Color.White;
            this.SelectButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SelectButton.Curvature = 2;
            this.SelectButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.SelectButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SelectButton.Location = new System.Drawing.Point(147, 0);
            this.SelectButton.Name = "SelectButton";
            this.SelectButton.Size = new System.Drawing.Size(24, 24);
            this.SelectButton.TabIndex = 2;
            this.SelectButton.Text = "...";
            this.SelectButton.TransparentColor = System.Drawing.Color.Transparent;
            this.SelectButton.Click += new System.EventHandler(this.SelectButton_Click);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.SelectTextBox);
            this.Controls.Add(this.SelectButton);
            this.Name = "MultiSelectCtlEx";
            this.Size = new System.Drawing.Size(174, 66);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (this.m_Timer != null)
            {
                this.m_Timer.Dispose();
            }
            base.Dispose(disposing);
        }

        private MTextBox SelectTextBox;
        private ImageButton SelectButton;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Matches the completion handler's signature so the handler can be passed to Invoke.
        /// </summary>
        private delegate void RunWorkerCompletedEventDelegate(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e);

        private void SelectButton_Click(object sender, EventArgs e)
        {
            // Each click creates a new checker and subscribes the handler that shows the dialog.
            m_PickKeywordCheck = new PickKeywordCheck(m_strDBFilePath, m_strReportFilePaths);
            m_PickKeywordCheck.RunWorkerCompletedEvent += new PickKeywordCheck.RunWorkerCompletedEventHandler(m_PickKeywordCheck_RunWorkerCompletedEvent);

            if (m_strReportFilePaths != null && m_strReportFilePaths.Length > 0)
            {
                m_ProgressForm = new ProgressForm("キーワード候補算出中...");
                m_ProgressForm.Minimum = 0;
                m_ProgressForm.Maximum = 100;
                m_ProgressForm.Value = 0;
                m_ProgressForm.Show(this);
            }

            m_PickKeywordCheck.SetPickKeywordCheck();

            // Starts the progress animation; the click returns at once and the result arrives
            // through m_PickKeywordCheck_RunWorkerCompletedEvent.
            m_Timer.Start();
        }

        private void OnRunWorkerCompletedEvent(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {

            // Runs on the UI thread through Invoke. The progress form is closed and the end flag
            // set before the modal dialog opens, so the timer stops while the dialog is shown.
            if (m_ProgressForm != null) {
                m_ProgressForm.Close();
                m_ProgressForm.Dispose();
                m_ProgressForm = null;
            }
            m_bEndFlag = true;

            MultiSelectCtlExKeyPopup frm = new MultiSelectCtlExKeyPopup();
            // The dialog gets the computed candidates, the current lines and the line limit. Only
            // OK replaces the text, joined with CRLF, and an empty selection clears it.
            frm.PickKeywords = (string[])e.Result;
            frm.SelectedItems = this.SelectedItems;
            frm.LimitItem = this.LimitItem;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string strRtn = "";
                string[] aryItem = frm.SelectedItems;
                foreach (string strItem in aryItem)
                {
                    if (strRtn.Length > 0) { strRtn += "\r\n"; }
                    strRtn += strItem;
                }

                this.SelectTextBox.Text = strRtn;
            }
            frm.Dispose();
        }

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // Stopped on entry and restarted only at the end, so ticks never overlap, and the
            // timer stays off once the end flag is seen or no progress form exists.
            m_Timer.Stop();

            if (m_bEndFlag)
            {
                // The flag is consumed here; the completion handler has normally closed the form
                // already, so this close only acts if one is still open.
                m_bEndFlag = false;

                if (m_ProgressForm != null)
                {
                    m_ProgressForm.Close();
                    m_ProgressForm.Dispose();
                    m_ProgressForm = null;
                }

                return;
            }

            if (m_ProgressForm != null)
            {
                m_iCount++;
                // Any exception from setting the value is discarded so the animation keeps going.
                try
                {
                    m_ProgressForm.Value = m_iCount;
                }
                catch { }

                // Wraps at 100, the form's maximum, so the bar restarts from 1.
                if (m_iCount == 100)
                {
                    m_iCount = 0;
                }

                m_Timer.Start();
            }
        }

        private void m_PickKeywordCheck_RunWorkerCompletedEvent(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Invoke runs the handler synchronously on the control's thread before this returns,
            // whichever thread raised the event.
            this.Invoke(new RunWorkerCompletedEventDelegate(OnRunWorkerCompletedEvent), new object[] { sender, e });
        }




        private delegate void RunWorkerCompletedEventDelegate2(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e);

        private void OnRunWorkerCompletedEvent2(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (m_ProgressForm != null)
            {
                m_ProgressForm.Close();
                m_ProgressForm.Dispose();
                m_ProgressForm = null;
            }

            m_bEndFlag = true;

            // Results are stored before the flag is set, so GetAutoKeyword's loop never sees the
            // flag without the data.
            m_strAutoKeywords = (string[])e.Result;
            m_bAutoKeywordEnd = true;

        }

        private void m_PickKeywordCheck_RunWorkerCompletedEvent2(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Marshals to the UI thread like the dialog path; GetAutoKeyword's DoEvents loop is
            // what lets this call get through.
            this.Invoke(new RunWorkerCompletedEventDelegate2(OnRunWorkerCompletedEvent2), new object[] { sender, e });
        }
    }
    

}
