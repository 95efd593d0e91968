/*
 * Second step of a user import: shows which rows of a Shift_JIS CSV file would be added and lists
 * the rows rejected. The caller sets NowUserDataTable, whose schema is cloned into an empty import
 * table bound to the grid, and CSVFilePath. Each time the control becomes visible, StartImportCSV
 * reads the file line by line, skips the first line, checks each data line and adds the accepted
 * ones to the import table. Errors are gathered into one text shown in ErrorTextBox. The caller
 * then reads the accepted rows from ImportUserDataTable; without a table or an existing file the
 * read fails with a message box.
 */
using System;
using System.Text;
using System.IO;

namespace LorsaZo
{
    public class UserDataImportStep2Ctl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        // メモ: 以下のプロシージャは Windows Form デザイナで必要です。
        // Windows Form デザイナを使って変更できます。  
        // コード エディタは使用しないでください。
        private LabelEx labelEx16;
        private LabelEx labelEx1;
        private LabelEx labelEx2;
        private System.Windows.Forms.DataGridView UserDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserData_IDColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserIDColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserKanaColumn;
        private System.Windows.Forms.TextBox ErrorTextBox;
        private System.Windows.Forms.ProgressBar progressBar1;
        private LabelEx labelEx4;
        private LabelEx labelEx3;
        
        //UserControl は Dispose をオーバーライドして、コンポーネントの一覧を消去します。
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!(components == null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Windows フォーム デザイナで必要です。
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.UserDataGridView = new System.Windows.Forms.DataGridView();
            this.UserData_IDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserKanaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ErrorTextBox = new System.Windows.Forms.TextBox();
            this.labelEx2 = new LorsaZo.LabelEx();
            this.labelEx1 = new LorsaZo.LabelEx();
            this.labelEx16 = new LorsaZo.LabelEx();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelEx4 = new LorsaZo.LabelEx();
            this.labelEx3 = new LorsaZo.LabelEx();
            ((System.ComponentModel.ISupportInitialize)(this.UserDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // UserDataGridView
            // 
            this.UserDataGridView.AllowUserToAddRows = false;
            this.UserDataGridView.AllowUserToDeleteRows = false;
            this.UserDataGridView.AllowUserToOrderColumns = true;
            this.UserDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(222)))), ((int)(((byte)(229)))));
            this.UserDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.UserDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UserDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.UserDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.UserDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.UserDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.UserDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.UserDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.UserData_IDColumn,
            this.UserIDColumn,
            this.UserNameColumn,
            this.UserKanaColumn});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.UserDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.UserDataGridView.Location = new System.Drawing.Point(8, 75);
            this.UserDataGridView.Name = "UserDataGridView";
            this.UserDataGridView.ReadOnly = true;
            this.UserDataGridView.RowHeadersVisible = false;
            this.UserDataGridView.RowTemplate.Height = 21;
            this.UserDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.UserDataGridView.Size = new System.Drawing.Size(439, 138);
            this.UserDataGridView.TabIndex = 9;
            // 
            // UserData_IDColumn
            // 
            this.UserData_IDColumn.DataPropertyName = "UserData_ID";
            this.UserData_IDColumn.HeaderText = "UserData_ID";
            this.UserData_IDColumn.Name = "UserData_IDColumn";
            this.UserData_IDColumn.ReadOnly = true;
            this.UserData_IDColumn.Visible = false;
            // 
            // UserIDColumn
            // 
            this.UserIDColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.UserIDColumn.DataPropertyName = "UserID";
            this.UserIDColumn.HeaderText = "学生/社員ID";
            this.UserIDColumn.Name = "UserIDColumn";
            this.UserIDColumn.ReadOnly = true;
            // 
            // UserNameColumn
            // 
            this.UserNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.UserNameColumn.DataPropertyName = "UserName";
            this.UserNameColumn.HeaderText = "名前(漢字)";
            this.UserNameColumn.Name = "UserNameColumn";
            this.UserNameColumn.ReadOnly = true;
            // 
            // UserKanaColumn
            // 
            this.UserKanaColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.UserKanaColumn.DataPropertyName = "UserKana";
            this.UserKanaColumn.HeaderText = "フリガナ";
            this.UserKanaColumn.Name = "UserKanaColumn";
            this.UserKanaColumn.ReadOnly = true;
            // 
            // ErrorTextBox
            // 
            this.ErrorTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ErrorTextBox.BackColor = System.Drawing.Color.White;
            this.ErrorTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ErrorTextBox.Location = new System.Drawing.Point(8, 238);
            this.ErrorTextBox.Multiline = true;
            this.ErrorTextBox.Name = "ErrorTextBox";
            this.ErrorTextBox.ReadOnly = true;
            this.ErrorTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ErrorTextBox.Size = new System.Drawing.Size(439, 74);
            this.ErrorTextBox.TabIndex = 10;
            this.ErrorTextBox.Text = "なし";
            // 
            // labelEx2
            // 
            this.labelEx2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx2.ForeColor = System.Drawing.Color.Black;
            this.labelEx2.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx2.LeftColor = System.Drawing.Color.Empty;
            this.labelEx2.Location = new System.Drawing.Point(5, 216);
            this.labelEx2.MoneyFlag = false;
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.NumText = "";
            this.labelEx2.PasswordEnable = false;
            this.labelEx2.RightColor = System.Drawing.Color.Empty;
            this.labelEx2.SelectFlag = false;
            this.labelEx2.Size = new System.Drawing.Size(147, 19);
            this.labelEx2.TabIndex = 8;
            this.labelEx2.Text = "読込エラー：";
            // 
            // labelEx1
            // 
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.ForeColor = System.Drawing.Color.Black;
            this.labelEx1.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx1.LeftColor = System.Drawing.Color.Empty;
            this.labelEx1.Location = new System.Drawing.Point(5, 53);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Empty;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(104, 19);
            this.labelEx1.TabIndex = 7;
            this.labelEx1.Text = "登録するデータ：";
            // 
            // labelEx16
            // 
            this.labelEx16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx16.BackColor = System.Drawing.Color.White;
            this.labelEx16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelEx16.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx16.ForeColor = System.Drawing.Color.Black;
            this.labelEx16.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx16.LeftColor = System.Drawing.Color.Empty;
            this.labelEx16.Location = new System.Drawing.Point(-1, -1);
            this.labelEx16.MoneyFlag = false;
            this.labelEx16.Name = "labelEx16";
            this.labelEx16.NumText = "";
            this.labelEx16.PasswordEnable = false;
            this.labelEx16.RightColor = System.Drawing.Color.Empty;
            this.labelEx16.SelectFlag = false;
            this.labelEx16.Size = new System.Drawing.Size(461, 44);
            this.labelEx16.TabIndex = 6;
            this.labelEx16.Text = "  ステップ2：一括登録するデータの確認";
            this.labelEx16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(87, 317);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(360, 18);
            this.progressBar1.TabIndex = 13;
            // 
            // labelEx4
            // 
            this.labelEx4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelEx4.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx4.ForeColor = System.Drawing.Color.Black;
            this.labelEx4.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx4.LeftColor = System.Drawing.Color.Empty;
            this.labelEx4.Location = new System.Drawing.Point(8, 316);
            this.labelEx4.MoneyFlag = false;
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.NumText = "";
            this.labelEx4.PasswordEnable = false;
            this.labelEx4.RightColor = System.Drawing.Color.Empty;
            this.labelEx4.SelectFlag = false;
            this.labelEx4.Size = new System.Drawing.Size(85, 19);
            this.labelEx4.TabIndex = 12;
            this.labelEx4.Text = "読み込み中：";
            // 
            // labelEx3
            // 
            this.labelEx3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelEx3.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx3.LeftColor = System.Drawing.Color.Empty;
            this.labelEx3.Location = new System.Drawing.Point(127, 53);
            this.labelEx3.MoneyFlag = false;
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.NumText = "";
            this.labelEx3.PasswordEnable = false;
            this.labelEx3.RightColor = System.Drawing.Color.Empty;
            this.labelEx3.SelectFlag = false;
            this.labelEx3.Size = new System.Drawing.Size(320, 19);
            this.labelEx3.TabIndex = 14;
            this.labelEx3.Text = "「登録」ボタンを押すと実際に登録されます。";
            // 
            // UserDataImportStep2Ctl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labelEx4);
            this.Controls.Add(this.ErrorTextBox);
            this.Controls.Add(this.UserDataGridView);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.labelEx16);
            this.Name = "UserDataImportStep2Ctl";
            this.Size = new System.Drawing.Size(459, 338);
            this.Load += new System.EventHandler(this.UserDataImportStep2Ctl_Load);
            this.VisibleChanged += new System.EventHandler(this.UserDataImportStep2Ctl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.UserDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region "private変数"
        /// <summary>
        /// Existing users; IDs in a CSV line are looked up here to reject ones already registered.
        /// </summary>
        private System.Data.DataTable m_dtNowUserData = null;
        /// <summary>
        /// Empty copy of the existing table's schema that receives the accepted CSV rows and is the
        /// grid's data source.
        /// </summary>
        private System.Data.DataTable m_dtImportUserData = null;
        /// <summary>
        /// Checked only when reading starts, not when set.
        /// </summary>
        private string m_strCSVFilePath = "";
        #endregion

        #region "プロパティ"

        /// <summary>
        /// CSVファイルパスプロパティ
        /// </summary>
        /// <value></value>
        public string CSVFilePath
        {
            get
            {
                return this.m_strCSVFilePath;
            }
            set
            {
                // Stored as given; an empty or missing path makes the next read return false.
                this.m_strCSVFilePath = value;
            }
        }

        /// <summary>
        /// 現在のユーザーデータテーブルプロパティ
        /// </summary>
        /// <value></value>
        public System.Data.DataTable NowUserDataTable
        {
            get
            {
                return this.m_dtNowUserData;
            }
            set
            {
                // A null value only replaces the existing table; the import table and grid source
                // are left as they were.
                this.m_dtNowUserData = value;
                if ((this.m_dtNowUserData != null))
                {
                    //インポートユーザーデータテーブルをクローンで作成
                    this.m_dtImportUserData = this.m_dtNowUserData.Clone();
                    // A new clone is made on every non-null set, so setting this again before the
                    // control is shown starts the import from an empty table.
                    this.UserDataGridView.DataSource = this.m_dtImportUserData;
                }
            }
        }

        /// <summary>
        /// インポートユーザーデータテーブルプロパティ
        /// </summary>
        /// <value></value>
        public System.Data.DataTable ImportUserDataTable
        {
            get
            {
                return this.m_dtImportUserData;
            }
        }
        #endregion

        #region "メソッド"

        /// <summary>
        /// クリアメソッド
        /// </summary>
        public void Clear()
        {
            this.CSVFilePath = "";
            // Through the setter, so the import table built earlier is not cleared here.
            this.NowUserDataTable = null;
        }

        /// <summary>
        /// DPIに幅を合わせたフォントを返す
        /// </summary>
        /// <param name="oldFont">現在のフォント</param>
        /// <returns></returns>
        private System.Drawing.Font GetDpiFont(System.Drawing.Font oldFont)
        {
            if ((oldFont == null))
            {
                oldFont = this.Font;
            }

            // Points to pixels at 96 per inch, 72 points per inch: 9 points become 12 pixels, a
            // size that then stays fixed regardless of DPI.
            float newSize = (oldFont.SizeInPoints * 96) / 72;

            System.Drawing.Font newFont = new System.Drawing.Font(oldFont.FontFamily, newSize, oldFont.Style, System.Drawing.GraphicsUnit.Pixel);

            return newFont;

        }

        #endregion

        #region "コンストラクタ"
        public UserDataImportStep2Ctl()
        {

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            //フォントのDPI対応
            System.Drawing.Font dpiFont = GetDpiFont(this.Font);
            // When a style has no font, GetDpiFont falls back to this control's font, so every
            // style ends up with a pixel-sized font.
            this.ErrorTextBox.Font = dpiFont;
            dpiFont = GetDpiFont(this.UserDataGridView.ColumnHeadersDefaultCellStyle.Font);
            this.UserDataGridView.ColumnHeadersDefaultCellStyle.Font = dpiFont;
            dpiFont = GetDpiFont(this.UserDataGridView.DefaultCellStyle.Font);
            this.UserDataGridView.DefaultCellStyle.Font = dpiFont;
            dpiFont = GetDpiFont(this.UserDataGridView.RowHeadersDefaultCellStyle.Font);
            this.UserDataGridView.RowHeadersDefaultCellStyle.Font = dpiFont;
        }

        #endregion

        #region "イベント"

        /// <summary>
        /// UserControlのロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserDataImportStep2Ctl_Load(object sender, System.EventArgs e)
        {
            // Keeps the grid to its four designer columns, which bind by DataPropertyName; the
            // UserData_ID column is hidden and never filled by the import.
            this.UserDataGridView.AutoGenerateColumns = false; //DataGridViewの列を自動生成しない
        }

        /// <summary>
        /// 表示が変更したときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>CSVファイルの読み込みを行う</remarks>
        private void UserDataImportStep2Ctl_VisibleChanged(object sender, System.EventArgs e)
        {

            // Runs on every showing, so each time the control appears the file is read again and
            // its rows are added to the current import table.
            if (!(this.DesignMode) && this.Visible)
            {
                this.ErrorTextBox.Text = "";
                this.progressBar1.Value = 0;
                this.labelEx4.Text = "読み込み中：";

                string strErr = "";

                if (!(this.StartImportCSV(out strErr)))
                {
                    //ステータステキストを完了に
                    this.labelEx4.Text = "完了：";
                    // A false result covers a missing table, an empty or missing path and any
                    // exception while reading; ErrorTextBox stays empty in that case.
                    System.Windows.Forms.MessageBox.Show("CSVファイルデータ読み込み中にエラーが発生しました。", "コピペルナーV4", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }
                //ステータステキストを完了に
                this.labelEx4.Text = "完了：";

                // A successful read with no rejected lines shows the word for none instead of an
                // empty box.
                if (strErr.Length > 0)
                {
                    this.ErrorTextBox.Text = strErr;
                }
                else
                {
                    this.ErrorTextBox.Text = "なし";
                }

            }

        }

        /// <summary>
        /// CSVデータ読み込み開始
        /// </summary>
        /// <param name="strErr"></param>
        /// <returns></returns>
        private bool StartImportCSV(out string strErr)
        {
            bool retb = false;
            strErr = "";
            StringBuilder sbErr = new StringBuilder();

            // The lookup in m_dtNowUserData below is not guarded, so the existing table has to be
            // set along with the import table.
            if ((this.m_dtImportUserData == null))
            {
                return retb;
            }

            if ((this.m_strCSVFilePath.Length == 0))
            {
                return retb;
            }

            if ((File.Exists(this.m_strCSVFilePath) == false))
            {
                return retb;
            }

            System.IO.StreamReader sr = null;

            try
            {

                sr = new System.IO.StreamReader(this.m_strCSVFilePath, System.Text.Encoding.GetEncoding("Shift_JIS"));

                //プログレスバーの設定
                this.progressBar1.Maximum = this.GetCSVRowCount();

                int intRowCount = 0;

                //区切り文字列
                string strSepStr = ",";

                // Peek returns -1 at the end of the stream, so every line, including a final one
                // without a line break, is read.
                while ((sr.Peek() > -1))
                {
                    // Lets the window repaint and keep handling input while a long file is read on
                    // the UI thread.
                    System.Windows.Forms.Application.DoEvents();

                    string strLine = sr.ReadLine();

                    if ((intRowCount > 0))
                    {
                        // Only a truly empty line is reported here; a line of spaces reaches the
                        // split, gives one field and is reported as a wrong column count.
                        if ((strLine.Length == 0))
                        {
                            sbErr.Append(intRowCount.ToString() + "行目が空行です。");
                            sbErr.Append("\r\n");
                        }
                        else
                        {
                            //カンマで分割して配列に格納する
                            string[] strArray = strLine.Split(strSepStr.ToCharArray());

                            // Splitting treats quotes as ordinary characters, so a comma inside a
                            // value gives more than three fields and the line is rejected. Exactly
                            // ID, name and reading are expected, and the reading may be empty.
                            if ((strArray.Length == 3))
                            {
                                bool bolNextFlag = false;

                                string strID = strArray[0];
                                string strName = strArray[1];
                                string strKana = strArray[2];

                                // Each field is checked on its own, so one line can produce
                                // several messages before it is skipped.
                                if ((strID.Length == 0))
                                {
                                    sbErr.Append(intRowCount.ToString() + "行目の「学生/社員ID」が入力されていません。");
                                    sbErr.Append("\r\n");
                                    bolNextFlag = true;
                                }
                                else if ((strID.Length > 255))
                                {
                                    sbErr.Append(intRowCount.ToString() + "行目の「学生/社員ID」に255文字以上入力されています。");
                                    sbErr.Append("\r\n");
                                    bolNextFlag = true;
                                }

                                if ((strName.Length == 0))
                                {
                                    sbErr.Append(intRowCount.ToString() + "行目の「名前」が入力されていません。");
                                    sbErr.Append("\r\n");
                                    bolNextFlag = true;
                                }
                                else if ((strName.Length > 255))
                                {
                                    sbErr.Append(intRowCount.ToString() + "行目の「名前」に255文字以上入力されています。");
                                    sbErr.Append("\r\n");
                                    bolNextFlag = true;
                                }

                                if ((strKana.Length > 255))
                                {
                                    sbErr.Append(intRowCount.ToString() + "行目の「フリガナ」に255文字以上入力されています。");
                                    sbErr.Append("\r\n");
                                    bolNextFlag = true;
                                }
                                // Every path that skips a line must advance the counter and the
                                // bar itself, because continue jumps past the increment at the end
                                // of the loop.
                                if (bolNextFlag)
                                {
                                    intRowCount = intRowCount + 1;
                                    this.progressBar1.Value = intRowCount;
                                    continue;
                                }

                                //学生/社員IDが既に登録されていないかチェックする
                                string strFilterID = strID.Replace("'", "''");
                                System.Data.DataRow[] rowArray = this.m_dtNowUserData.Select("UserID = '" + strFilterID + "'");
                                if ((rowArray.Length > 0))
                                {
                                    sbErr.Append(intRowCount.ToString() + "行目の「学生/社員ID:" + strID + "」は既に登録されています。");
                                    sbErr.Append("\r\n");
                                    bolNextFlag = true;
                                }
                                // Only accepted lines are in the import table, so this catches an
                                // ID repeated within the file after its first valid line. Both
                                // checks run, so an ID can be reported both as registered and as
                                // repeated.
                                System.Data.DataRow[] rowArray2 = this.m_dtImportUserData.Select("UserID = '" + strFilterID + "'");
                                if ((rowArray2.Length > 0))
                                {
                                    sbErr.Append(intRowCount.ToString() + "行目の「学生/社員ID:" + strID + "」はCSV内で重複しています。");
                                    sbErr.Append("\r\n");
                                    bolNextFlag = true;
                                }

                                if (bolNextFlag)
                                {
                                    intRowCount = intRowCount + 1;
                                    this.progressBar1.Value = intRowCount;
                                    continue;
                                }

                                //行作成
                                System.Data.DataRow dr = this.m_dtImportUserData.NewRow();
                                dr.BeginEdit();
                                dr["UserID"] = strID;
                                dr["UserName"] = strName;
                                dr["UserKana"] = strKana;
                                dr.EndEdit();
                                this.m_dtImportUserData.Rows.Add(dr);
                            }
                            else
                            {
                                sbErr.Append(intRowCount.ToString() + "行目の列数が不正です。");
                                sbErr.Append("\r\n");
                            }
                        }
                    }
                    intRowCount = intRowCount + 1;
                    this.progressBar1.Value = intRowCount;
                }
                // True here means only that the file was read; rejected lines show up solely in
                // strErr.
                strErr = sbErr.ToString();
                retb = true;
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                retb = false;
            }
            finally
            {
                if (sr != null)
                {
                    // Runs on success and on failure, so the file is not left open.
                    sr.Close();
                }
            }

            return retb;

        }

        /// <summary>
        /// CSVファイルの行数を返す
        /// </summary>
        /// <returns></returns>
        private int GetCSVRowCount()
        {
            // Zero comes back for an empty path, a missing file or a read error, which sets the
            // bar's Maximum to 0.
            int intRet = 0;

            if ((this.m_strCSVFilePath.Length == 0))
            {
                return intRet;
            }

            if ((File.Exists(this.m_strCSVFilePath) == false))
            {
                return intRet;
            }

            System.IO.StreamReader sr = null;

            try
            {
                // Reads the file with the same encoding and line splitting as StartImportCSV, so
                // both passes count the same lines.
                sr = new System.IO.StreamReader(this.m_strCSVFilePath, System.Text.Encoding.GetEncoding("Shift_JIS"));

                int intRowCount = 0;

                while ((sr.Peek() > -1))
                {
                    sr.ReadLine();
                    intRowCount = intRowCount + 1;
                }

                intRet = intRowCount;
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                intRet = 0;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }

            return intRet;

        }
        #endregion
    }
}
