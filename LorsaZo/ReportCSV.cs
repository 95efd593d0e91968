/*
 * Lets the user pick which columns of a supplied DataTable to export, choose an existing folder,
 * and write those columns as a quoted, comma-separated CSV file. The Load handler fills the
 * checklist with fixed column names, which must match the table's ColumnName values because
 * GetDataTable keeps columns by exact name. OutputButton_Click validates the input, builds a
 * trimmed copy of the table through GetDataTable, and hands it to CSVOutput. CSVOutput writes the
 * header captions and then every row, rewriting the percentage and status columns into display
 * text. The form closes with DialogResult.OK only after a successful write, and stays open on
 * validation or write failure.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace LorsaZo
{
	/// <summary>
	/// ReportCSV の概要の説明です。
	/// </summary>
	public class ReportCSV : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each checked item's text is matched exactly against a column name of dt, so an item
        /// whose text matches no column exports nothing.
        /// </summary>
        private CheckedListBox ItmeCheckedListBox;
        private ImageButton Output_Button;
        private ImageButton Cancel_Button;
        private ImageButton imageButton3;
        private TextBox PathTextBox;
        private LabelEx labelEx1;
        private LabelEx labelEx2;
        /// <summary>
        /// Only the DataTable constructor sets this field, and GetDataTable reads it directly, so
        /// the parameterless constructor leaves nothing to export.
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// Used as the file name prefix in CSVOutput, and an empty value is replaced there by a
        /// fixed default name.
        /// </summary>
        private string m_strTitle = "";

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Output_Button is the AcceptButton, so Enter runs OutputButton_Click. Cancel_Button is
        /// the CancelButton with DialogResult.Cancel, so Esc or a click closes the form without
        /// writing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportCSV));
            this.ItmeCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.PathTextBox = new System.Windows.Forms.TextBox();
            this.labelEx2 = new LorsaZo.LabelEx();
            this.labelEx1 = new LorsaZo.LabelEx();
            this.imageButton3 = new LorsaZo.ImageButton();
            this.Cancel_Button = new LorsaZo.ImageButton();
            this.Output_Button = new LorsaZo.ImageButton();
            this.SuspendLayout();
            // 
            // ItmeCheckedListBox
            // 
            this.ItmeCheckedListBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ItmeCheckedListBox.FormattingEnabled = true;
            this.ItmeCheckedListBox.Location = new System.Drawing.Point(15, 28);
            this.ItmeCheckedListBox.Name = "ItmeCheckedListBox";
            this.ItmeCheckedListBox.Size = new System.Drawing.Size(449, 184);
            this.ItmeCheckedListBox.TabIndex = 0;
            // 
            // PathTextBox
            // 
            this.PathTextBox.Location = new System.Drawing.Point(15, 236);
            this.PathTextBox.Name = "PathTextBox";
            this.PathTextBox.Size = new System.Drawing.Size(417, 19);
            this.PathTextBox.TabIndex = 4;
            // 
            // labelEx2
            // 
            this.labelEx2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx2.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx2.LeftColor = System.Drawing.Color.Empty;
            this.labelEx2.Location = new System.Drawing.Point(12, 217);
            this.labelEx2.MoneyFlag = false;
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.NumText = "";
            this.labelEx2.PasswordEnable = false;
            this.labelEx2.RightColor = System.Drawing.Color.Empty;
            this.labelEx2.SelectFlag = false;
            this.labelEx2.Size = new System.Drawing.Size(119, 16);
            this.labelEx2.TabIndex = 8;
            this.labelEx2.Text = "出力先フォルダー";
            // 
            // labelEx1
            // 
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx1.LeftColor = System.Drawing.Color.Empty;
            this.labelEx1.Location = new System.Drawing.Point(12, 9);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Empty;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(222, 16);
            this.labelEx1.TabIndex = 7;
            this.labelEx1.Text = "出力する項目を選択してください。";
            // 
            // imageButton3
            // 
            this.imageButton3.ButtonHoverColor = System.Drawing.Color.White;
            this.imageButton3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imageButton3.Curvature = 2;
            this.imageButton3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.imageButton3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.imageButton3.Location = new System.Drawing.Point(438, 233);
            this.imageButton3.Name = "imageButton3";
            this.imageButton3.Size = new System.Drawing.Size(26, 23);
            this.imageButton3.TabIndex = 3;
            this.imageButton3.Text = "...";
            this.imageButton3.TransparentColor = System.Drawing.Color.Transparent;
            this.imageButton3.Click += new System.EventHandler(this.imageButton3_Click);
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Cancel_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cancel_Button.Curvature = 2;
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Cancel_Button.Location = new System.Drawing.Point(315, 267);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(90, 28);
            this.Cancel_Button.TabIndex = 2;
            this.Cancel_Button.Text = "キャンセル";
            this.Cancel_Button.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // Output_Button
            // 
            this.Output_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Output_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Output_Button.Curvature = 2;
            this.Output_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Output_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Output_Button.Location = new System.Drawing.Point(81, 267);
            this.Output_Button.Name = "Output_Button";
            this.Output_Button.Size = new System.Drawing.Size(90, 28);
            this.Output_Button.TabIndex = 1;
            this.Output_Button.Text = "出力";
            this.Output_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.Output_Button.Click += new System.EventHandler(this.OutputButton_Click);
            // 
            // ReportCSV
            // 
            this.AcceptButton = this.Output_Button;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.Cancel_Button;
            this.ClientSize = new System.Drawing.Size(486, 307);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.PathTextBox);
            this.Controls.Add(this.imageButton3);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.Output_Button);
            this.Controls.Add(this.ItmeCheckedListBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportCSV";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CSV出力";
            this.Load += new System.EventHandler(this.ReportCSV_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// CSVファイルのタイトルをセットする
        /// </summary>
        public string Title
        {
            get
            {
                return m_strTitle;
            }
            set
            {
                m_strTitle = value;
            }
        }

        /// <summary>
        /// DPI設定にあったフォント(ピクセル)を取得する
        /// </summary>
        /// <param name="oldFont"></param>
        /// <returns></returns>
        private Font GetDpiFont(Font oldFont)
        {
            // 引数がなければ、このクラスのフォント
            if (oldFont == null)
            {
                oldFont = this.Font;
            }

            // Converts points to pixels at the 96-per-inch baseline. For example, a 9 pt font
            // becomes 9 × 96 / 72 = 12 px.
            float iNewSize = oldFont.SizeInPoints * 96.0F / 72.0F;
            // A pixel-unit font keeps the same pixel height whatever the display DPI, which
            // matches AutoScaleMode.None set in InitializeComponent.
            Font newFont = new Font(oldFont.FontFamily, iNewSize, oldFont.Style, System.Drawing.GraphicsUnit.Pixel);
            return newFont;
        }

        public ReportCSV()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // DPIによって大きさが変わるコントロールのフォントサイズをDPIにあわせたものに直す
            Font newFont = GetDpiFont(this.ItmeCheckedListBox.Font);
            // This has to run after InitializeComponent, otherwise the designer's point-based font
            // would overwrite it.
            this.ItmeCheckedListBox.Font = newFont;

            newFont = GetDpiFont(this.PathTextBox.Font);
            this.PathTextBox.Font = newFont;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dataTable"></param>
        public ReportCSV(DataTable dataTable)
        {
            // Stored before InitializeComponent runs. Nothing during control setup reads it, so
            // only GetDataTable depends on it later.
            dt = dataTable;

            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // DPIによって大きさが変わるコントロールのフォントサイズをDPIにあわせたものに直す
            Font newFont = GetDpiFont(this.ItmeCheckedListBox.Font);
            this.ItmeCheckedListBox.Font = newFont;

            newFont = GetDpiFont(this.PathTextBox.Font);
            this.PathTextBox.Font = newFont;
        }

        /// <summary>
        /// フォルダー選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageButton3_Click(object sender, EventArgs e)
        {
            // If the dialog is cancelled, the text box keeps whatever it held, including a path
            // the user typed by hand.
            FolderBrowserDialog folder_dlg = new FolderBrowserDialog();

            // ダイアログのタイトルを指定する
            folder_dlg.Description = "フォルダーを指定してください。";

            // ダイアログを表示する
            DialogResult ret = folder_dlg.ShowDialog(this);

            // OKボタンがクリックされたら表示する
            if (ret == DialogResult.OK)
            {
                this.PathTextBox.Text = folder_dlg.SelectedPath;
            }
        }

        /// <summary>
        /// 出力ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OutputButton_Click(object sender, EventArgs e)
        {
            //入力チェック
            string strErrMsg = "";
            // The checks gather every problem into one message, separated by CRLF, so the user
            // sees all errors at once.
            if (this.ItmeCheckedListBox.CheckedItems.Count == 0)
            {
                strErrMsg += "出力する項目を選択してください。";
            }
            if (this.PathTextBox.Text.Length == 0)
            {
                if (strErrMsg.Length > 0)
                {
                    strErrMsg += "\r\n";
                }
                strErrMsg += "出力先フォルダーを指定してください。";
            }
            else
            {
                if (strErrMsg.Length > 0)
                {
                    strErrMsg += "\r\n";
                }
                // The folder's existence is checked only when some path was entered, so an empty
                // path gives just the "specify a folder" message.
                if (System.IO.Directory.Exists(this.PathTextBox.Text) == false)
                {
                    strErrMsg += "指定したフォルダーは存在しません。";
                }
            }
            if (strErrMsg.Length > 0)
            {
                MessageBox.Show(strErrMsg, "CSV出力", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Resets the result explicitly so that a validation error can never close the
                // modal form.
                this.DialogResult = DialogResult.None;
                return;
            }

            //------------------------------
            //  CSV出力
            //------------------------------
            string[] strItems = null;
            int count = this.ItmeCheckedListBox.CheckedItems.Count;
            strItems = new string[count];
            for (int i = 0; i < count; i++)
            {
                // CheckedItems follows list order, not the order of checking. GetDataTable keeps
                // the table's own column order anyway.
                strItems[i] = this.ItmeCheckedListBox.CheckedItems[i].ToString();
            }
            string strFileName = "";
            // On success, strFileName receives only the generated file name without the folder,
            // and that is what the message shows.
            if (CSVOutput(GetDataTable(strItems), this.PathTextBox.Text, this.m_strTitle, ref strFileName))
            {
                MessageBox.Show("「" + strFileName + "」に出力しました。", "CSV出力");
                // Setting DialogResult on a modal form closes it and returns OK to the caller.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // CSVOutput catches every exception, so no detail about the cause reaches this
                // point, and the form stays open for another try.
                MessageBox.Show("CSV出力に失敗しました。", "CSV出力", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// チェックした項目で作成したデータテーブルを取得する
        /// </summary>
        /// <param name="strItems"></param>
        /// <returns></returns>
        private DataTable GetDataTable(string[] strItems)
        {
            // DataTable.Copy duplicates both schema and rows, so removing columns from the copy
            // leaves the caller's table untouched.
            DataTable Dt = dt.Copy();
            int iColCount = dt.Columns.Count;
            for (int i = 0; i < iColCount; i++)
            {
                string strColName = dt.Columns[i].ColumnName;
                // Array.IndexOf compares names exactly and is case-sensitive, so any column not
                // listed among the checked items is dropped.
                if (Array.IndexOf(strItems, strColName) < 0)
                {
                    // Columns are removed by name from the copy while the loop indexes the
                    // original table, so removals never shift the indices being walked.
                    Dt.Columns.Remove(strColName);
                }
            }

            return Dt;
        }

        /// <summary>
        /// CSV出力処理
        /// </summary>
        /// <param name="dTable"></param>
        /// <param name="folderPath"></param>
        /// <param name="groupName"></param>
        /// <returns></returns>
        private bool CSVOutput(System.Data.DataTable dTable, string folderPath, string groupName, ref string strFileName)
        {
            bool bRet = false;

            // A null table writes no file and reports failure.
            if (dTable == null)
            {
                return bRet;
            }

            string strFilePath = folderPath;
            // Adds the separator only when it is missing. For example, "C:\out" becomes "C:\out\".
            if (!strFilePath.EndsWith("\\"))
            {
                strFilePath += "\\";
            }

            if (groupName.Length == 0)
            {
                groupName = "コピペルナー";
            }

            // The name has the form Title_yyyyMMddHHmmss.csv, with one-second resolution. Because
            // the writer is opened with append set to false, a second export in the same second
            // overwrites the first.
            strFileName = groupName + '_' + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
            strFilePath += strFileName;

            // Starts as null so the finally block can tell whether a writer is still open.
            StreamWriter sw = null;
            try
            {
                // 日本語以外(unicodeなど)を出力したいときは、UTF-8などを使う
                sw = new StreamWriter(strFilePath, false, System.Text.Encoding.GetEncoding("Shift_JIS"));

                //フィールド名を取得して保存
                for (int i = 0; i < dTable.Columns.Count; i++)
                {
                    // フィールド名取得
                    string field = dTable.Columns[i].Caption;

                    //必要なら整形
                    if (field.IndexOf('"') > -1)
                        field = field.Replace("\"", "\"\""); // "→""

                    // Every header cell is quoted, and any inner quotes have already been doubled,
                    // so a caption containing a comma stays one field.
                    field = "\"" + field + "\"";

                    // 全フィールド(ヘッダー部分)を書き込む
                    sw.Write(field);

                    //フィールドの区切りを付ける
                    if (i < dTable.Columns.Count - 1) // 最後に , をつけないための処理
                    {
                        sw.Write(','); // ダブルクオーテーションはつけない
                    }
                    else
                    {
                        // Rows end with CRLF. A table with zero columns writes neither a header
                        // nor any row content.
                        sw.Write("\r\n"); // 複数のフィールドはセットなので、最後に改行(タブなら"\t")を入れておく
                    }
                }
                // Cell values go through ToString, so DBNull becomes an empty string before any
                // column-specific formatting.
                foreach (DataRow dRow in dTable.Rows)
                {
                    // テーブルをフィールド(列)の数だけ列挙する
                    for (int i = 0; i < dTable.Columns.Count; i++)
                    {
                        // フィールド①,②,③を切り出して保存
                        string field = dRow[i].ToString(); // ここで文字列として切り出し

                        // 文字のパーセントは小数第1位まで（保存値は小数第1位）
                        if (dRow.Table.Columns[i].ColumnName == "コピペ率")
                        {
                            // If the text cannot be parsed, as with an empty DBNull cell, the
                            // value is treated as 0 and written as "0.0%".
                            float fPerText = 0;
                            if (!float.TryParse(field, out fPerText))
                            {
                                fPerText = 0;
                            }

                            // 四捨五入
                            fPerText = (float)Math.Round(fPerText * 10d) / 10;

                            // The rounding uses Math.Round's default midpoint-to-even rule. For
                            // example, 12.345 gives 123.45, rounds to 123, and becomes 12.3, while
                            // 12.25 gives 122.5, rounds to 122, and becomes 12.2.
                            field = fPerText.ToString();
                            // Whole values print without a decimal, so one is added. For example,
                            // 40 prints as "40" and ends up as "40.0%".
                            if (fPerText % 1 == 0)
                            {
                                field += ".0";
                            }
                            field += "%";
                        }

                        if (dRow.Table.Columns[i].ColumnName == "ステータス")
                        {
                            // The status code is mapped before quoting. Codes outside "0" to "4"
                            // become an empty cell.
                            field = GetStatusText(field);
                        }

                        //必要なら整形
                        if (field.IndexOf('"') > -1)
                            field = field.Replace("\"", "\"\""); // "→""

                        // Same quoting rule as the header: inner quotes are doubled, then the
                        // whole field is wrapped in quotes.
                        field = "\"" + field + "\"";

                        // フィールドを書き込む
                        sw.Write(field);

                        //フィールドの区切りを付ける
                        if (i < dTable.Columns.Count - 1) // 最後に , をつけないための処理
                        {
                            sw.Write(','); // ダブルクオーテーションはつけない
                        }
                        else
                        {
                            sw.Write("\r\n"); // 複数のフィールドはセットなので、最後に改行(タブなら"\t")を入れておく
                        }
                    }
                }

                // そんでもって吐き出したら終了の定型句
                sw.Close();
                // Cleared after a successful Close so the finally block does not close the writer
                // a second time.
                sw = null;
                bRet = true;
            }
            catch
            {
                // Any exception, from I/O or from encoding, lands here as a false result. A file
                // that was already created may remain with partial content.
                bRet = false;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }

            return bRet;
        }

        /// <summary>
        /// ステータスの文字列変換
        /// </summary>
        /// <param name="strStatus"></param>
        /// <returns></returns>
        private string GetStatusText(string strStatus)
        {
            string strRet = "";

            // Compares the cell text, not a number, so a value like " 1" or "01" matches nothing
            // and returns an empty string.
            if (strStatus == "0")
            {
                strRet = "未処理";
            }
            else if (strStatus == "1")
            {
                strRet = "解析中";
            }
            else if (strStatus == "2")
            {
                strRet = "判定待ち";
            }
            else if (strStatus == "3")
            {
                strRet = "判定中";
            }
            else if (strStatus == "4")
            {
                strRet = "判定済み";
            }

            return strRet;
        }

        /// <summary>
        /// ロード時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReportCSV_Load(object sender, EventArgs e)
        {
            // These texts must equal the table's column names. The second argument sets the
            // initial check state, so path and the two date columns start unchecked.
            this.ItmeCheckedListBox.Items.Add("ファイル名", true);
            this.ItmeCheckedListBox.Items.Add("パス", false);
            this.ItmeCheckedListBox.Items.Add("名前", true);
            this.ItmeCheckedListBox.Items.Add("コピペ率", true);
            this.ItmeCheckedListBox.Items.Add("ステータス", true);
            this.ItmeCheckedListBox.Items.Add("作成日", false);
            this.ItmeCheckedListBox.Items.Add("更新日", false);
        }
	}
}
