namespace LorsaZo
{
	partial class LibraryListForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        // 文献追加ボタン
        private MetroImageButton AddLibrart_Button;
        // 文献集名
        private LabelEx labelEx1;
        // 文献集名入力エリア
        private System.Windows.Forms.TextBox NameTextBox;
        // キャンセルボタン
        private MetroImageButton Cancel_Button;
        // 追加ボタン
        private MetroImageButton Addition_Button;
        // データグリッドビュー
        private System.Windows.Forms.DataGridView LibraryDataGridView;
        // アイコン
        private System.Windows.Forms.DataGridViewImageColumn IconColumn;
        // ファイル名
        private System.Windows.Forms.DataGridViewTextBoxColumn FileNameColumn;
        // 状態
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusColumn;
        // ファイルパス
        private System.Windows.Forms.DataGridViewTextBoxColumn FilePathColumn;
        // 再解析ボタン
        private MetroImageButton AnalysieButton;
        private PanelEx panel1;
        // データベースのID
        private System.Windows.Forms.DataGridViewTextBoxColumn ReportIDColumn;
        private MetroImageButton DelFileButton;
        // 除外ボタン
        private System.Windows.Forms.DataGridViewButtonColumn DeleteColumn;
        private ImageButton ManualButton;
        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
            }
            // Timer
            if (m_AStatusTimer != null)
            {
                m_AStatusTimer.Stop();
                m_AStatusTimer.Dispose();
                m_AStatusTimer = null;
            }
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード
		
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LibraryListForm));
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.LibraryDataGridView = new System.Windows.Forms.DataGridView();
            this.IconColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.ReportIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StatusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FilePathColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeleteColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.panel1 = new LorsaZo.PanelEx();
            this.DelFileButton = new LorsaZo.MetroImageButton();
            this.AnalysieButton = new LorsaZo.MetroImageButton();
            this.Cancel_Button = new LorsaZo.MetroImageButton();
            this.Addition_Button = new LorsaZo.MetroImageButton();
            this.labelEx1 = new LorsaZo.LabelEx();
            this.lblTitle = new LorsaZo.LabelEx();
            this.ManualButton = new LorsaZo.ImageButton();
            this.AddLibrart_Button = new LorsaZo.MetroImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.LibraryDataGridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // NameTextBox
            // 
            this.NameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.NameTextBox.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NameTextBox.Location = new System.Drawing.Point(75, 40);
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new System.Drawing.Size(374, 27);
            this.NameTextBox.TabIndex = 0;
            // 
            // LibraryDataGridView
            // 
            this.LibraryDataGridView.AllowUserToAddRows = false;
            this.LibraryDataGridView.AllowUserToDeleteRows = false;
            this.LibraryDataGridView.AllowUserToOrderColumns = true;
            this.LibraryDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(222)))), ((int)(((byte)(229)))));
            this.LibraryDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.LibraryDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LibraryDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.LibraryDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LibraryDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.LibraryDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.LibraryDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.LibraryDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.LibraryDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IconColumn,
            this.ReportIDColumn,
            this.FileNameColumn,
            this.StatusColumn,
            this.FilePathColumn,
            this.DeleteColumn});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.LibraryDataGridView.DefaultCellStyle = dataGridViewCellStyle4;
            this.LibraryDataGridView.Location = new System.Drawing.Point(-1, 78);
            this.LibraryDataGridView.Name = "LibraryDataGridView";
            this.LibraryDataGridView.ReadOnly = true;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.LibraryDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.LibraryDataGridView.RowHeadersVisible = false;
            this.LibraryDataGridView.RowTemplate.Height = 21;
            this.LibraryDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.LibraryDataGridView.Size = new System.Drawing.Size(566, 282);
            this.LibraryDataGridView.TabIndex = 2;
            this.LibraryDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.LibraryDataGridView_CellFormatting);
            this.LibraryDataGridView.SelectionChanged += new System.EventHandler(this.LibraryDataGridView_SelectionChanged);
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
            this.FileNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FileNameColumn.DataPropertyName = "FileName";
            this.FileNameColumn.FillWeight = 110.7492F;
            this.FileNameColumn.HeaderText = "ファイル名";
            this.FileNameColumn.Name = "FileNameColumn";
            this.FileNameColumn.ReadOnly = true;
            this.FileNameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // StatusColumn
            // 
            this.StatusColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.StatusColumn.DataPropertyName = "Status";
            this.StatusColumn.FillWeight = 24.18383F;
            this.StatusColumn.HeaderText = "";
            this.StatusColumn.Name = "StatusColumn";
            this.StatusColumn.ReadOnly = true;
            // 
            // FilePathColumn
            // 
            this.FilePathColumn.DataPropertyName = "FilePath";
            this.FilePathColumn.HeaderText = "ファイルパス";
            this.FilePathColumn.Name = "FilePathColumn";
            this.FilePathColumn.ReadOnly = true;
            this.FilePathColumn.Visible = false;
            // 
            // DeleteColumn
            // 
            this.DeleteColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DeleteColumn.FillWeight = 25F;
            this.DeleteColumn.HeaderText = "";
            this.DeleteColumn.Name = "DeleteColumn";
            this.DeleteColumn.ReadOnly = true;
            this.DeleteColumn.Text = "除外";
            this.DeleteColumn.UseColumnTextForButtonValue = true;
            this.DeleteColumn.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BottomRightColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.DelFileButton);
            this.panel1.Controls.Add(this.AnalysieButton);
            this.panel1.GraSize = 100;
            this.panel1.HorizontalorVertical = LorsaZo.PanelEx.HorV.Vertical;
            this.panel1.Location = new System.Drawing.Point(-1, 360);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(566, 40);
            this.panel1.TabIndex = 6;
            this.panel1.TopLeftColor = System.Drawing.Color.WhiteSmoke;
            // 
            // DelFileButton
            // 
            this.DelFileButton.BackColor = System.Drawing.Color.Transparent;
            this.DelFileButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DelFileButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.DelFileButton.Enabled = false;
            this.DelFileButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.DelFileButton.ForeColor = System.Drawing.Color.White;
            this.DelFileButton.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_ClearFile_4;
            this.DelFileButton.LeftIconImage = global::LorsaZo.Properties.Resources.ico_ClearFile_1;
            this.DelFileButton.Location = new System.Drawing.Point(3, 3);
            this.DelFileButton.Name = "DelFileButton";
            this.DelFileButton.Size = new System.Drawing.Size(165, 32);
            this.DelFileButton.TabIndex = 7;
            this.DelFileButton.Text = "選択ファイルを除外...";
            this.DelFileButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DelFileButton.TransparentColor = System.Drawing.Color.Transparent;
            this.DelFileButton.Click += new System.EventHandler(this.DelFileButton_Click);
            // 
            // AnalysieButton
            // 
            this.AnalysieButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AnalysieButton.BackColor = System.Drawing.Color.Transparent;
            this.AnalysieButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AnalysieButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.AnalysieButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AnalysieButton.ForeColor = System.Drawing.Color.White;
            this.AnalysieButton.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_Reanalyze_4;
            this.AnalysieButton.LeftIconImage = global::LorsaZo.Properties.Resources.ico_Reanalyze_1;
            this.AnalysieButton.Location = new System.Drawing.Point(479, 3);
            this.AnalysieButton.Name = "AnalysieButton";
            this.AnalysieButton.Size = new System.Drawing.Size(83, 32);
            this.AnalysieButton.TabIndex = 5;
            this.AnalysieButton.Text = "再解析";
            this.AnalysieButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AnalysieButton.TransparentColor = System.Drawing.Color.Transparent;
            this.AnalysieButton.Click += new System.EventHandler(this.AnalysieButton_Click);
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Cancel_Button.BackColor = System.Drawing.Color.Transparent;
            this.Cancel_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Cancel_Button.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_Cancell_4;
            this.Cancel_Button.LeftIconImage = global::LorsaZo.Properties.Resources.ico_Cancell_1;
            this.Cancel_Button.Location = new System.Drawing.Point(322, 403);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(120, 38);
            this.Cancel_Button.TabIndex = 4;
            this.Cancel_Button.Text = "キャンセル";
            this.Cancel_Button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Cancel_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.Cancel_Button.Click += new System.EventHandler(this.Cancel_Button_Click);
            // 
            // Addition_Button
            // 
            this.Addition_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Addition_Button.BackColor = System.Drawing.Color.Transparent;
            this.Addition_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Addition_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Addition_Button.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Addition_Button.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_Add_4;
            this.Addition_Button.LeftIconImage = global::LorsaZo.Properties.Resources.ico_Add_1;
            this.Addition_Button.LeftIconSpace = 20;
            this.Addition_Button.Location = new System.Drawing.Point(122, 403);
            this.Addition_Button.Name = "Addition_Button";
            this.Addition_Button.Size = new System.Drawing.Size(113, 38);
            this.Addition_Button.TabIndex = 3;
            this.Addition_Button.Text = "追加...";
            this.Addition_Button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Addition_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.Addition_Button.Click += new System.EventHandler(this.Addition_Button_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.ForeColor = System.Drawing.Color.DimGray;
            this.labelEx1.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx1.LeftColor = System.Drawing.Color.Empty;
            this.labelEx1.Location = new System.Drawing.Point(9, 43);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Empty;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(60, 20);
            this.labelEx1.TabIndex = 4;
            this.labelEx1.Text = "文献集名";
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.ForeColor = System.Drawing.Color.DimGray;
            this.lblTitle.HorizontalorVertical = LorsaZo.LabelEx.HorV.Vertical;
            this.lblTitle.LeftColor = System.Drawing.Color.Transparent;
            this.lblTitle.Location = new System.Drawing.Point(5, 3);
            this.lblTitle.MoneyFlag = false;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.NumText = "";
            this.lblTitle.PasswordEnable = false;
            this.lblTitle.RightColor = System.Drawing.Color.Transparent;
            this.lblTitle.SelectFlag = false;
            this.lblTitle.Size = new System.Drawing.Size(120, 26);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "新規文献集";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ManualButton
            // 
            this.ManualButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ManualButton.ButtonHoverColor = System.Drawing.Color.White;
            this.ManualButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ManualButton.Curvature = 2;
            this.ManualButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ManualButton.HoverImage = Properties.Resources.bt2_Manual_2;
            this.ManualButton.Location = new System.Drawing.Point(534, 6);
            this.ManualButton.Name = "ManualButton";
            this.ManualButton.NormalImage = Properties.Resources.bt2_Manual_1;
            this.ManualButton.PressedImage = Properties.Resources.bt2_Manual_3;
            this.ManualButton.ShowFocusRect = false;
            this.ManualButton.Size = new System.Drawing.Size(20, 20);
            this.ManualButton.TabIndex = 11;
            this.ManualButton.TransparentColor = System.Drawing.Color.Transparent;
            this.ManualButton.Click += new System.EventHandler(this.ManualButton_Click);
            // 
            // AddLibrart_Button
            // 
            this.AddLibrart_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AddLibrart_Button.BackColor = System.Drawing.Color.Transparent;
            this.AddLibrart_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddLibrart_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.AddLibrart_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AddLibrart_Button.ForeColor = System.Drawing.Color.White;
            this.AddLibrart_Button.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_AddLib_4;
            this.AddLibrart_Button.LeftIconImage = global::LorsaZo.Properties.Resources.ico_AddLib_1;
            this.AddLibrart_Button.Location = new System.Drawing.Point(455, 36);
            this.AddLibrart_Button.Name = "AddLibrart_Button";
            this.AddLibrart_Button.Size = new System.Drawing.Size(102, 32);
            this.AddLibrart_Button.TabIndex = 1;
            this.AddLibrart_Button.Text = "文献追加...";
            this.AddLibrart_Button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AddLibrart_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.AddLibrart_Button.Click += new System.EventHandler(this.AddLibrart_Button_Click);
            // 
            // LibraryListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.Cancel_Button;
            this.ClientSize = new System.Drawing.Size(564, 445);
            this.Controls.Add(this.ManualButton);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.LibraryDataGridView);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.Addition_Button);
            this.Controls.Add(this.NameTextBox);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.AddLibrart_Button);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(420, 323);
            this.Name = "LibraryListForm";
            this.ShowInTaskbar = false;
            this.Text = "新規文献集";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LibraryListForm_FormClosing);
            this.Load += new System.EventHandler(this.LibraryListForm_Load);
            this.SizeChanged += new System.EventHandler(this.LibraryListForm_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.LibraryDataGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


        /// <summary> 文献一覧取得用DB一時保存先ファイルパス </summary>
        public string TempFilePath
        {
            get
            {
                return m_strTempDBFilePath;
            }
        }

        /// <summary> 現在の文献集名 </summary>
        public string CurrentName
        {
            get
            {
                return m_strCurrentName;
            }
        }

        /// <summary> タイトル名 </summary>
        public LabelEx lblTitle;

        /// <summary> 文献集管理画面クラス </summary>
        private LibraryForm m_oLibraryForm;

        #region ■解析状態確認用タイマー

        private System.Windows.Forms.Timer m_AStatusTimer;

        /// <summary>文献ファイル解析クラス</summary>
        private AnalysieLibrary m_AnalysieLibrary;

        /// <summary> 解析中メッセージ画面 </summary>
        ProgressForm m_ProgressForm;

        /// <summary>解析開始時点の解析済みファイル数</summary>
        private int m_iAStartPoint;

        /// <summary>解析キャンセル</summary>
        private bool m_bACancelFlag;

        #endregion

        /// <summary>
        /// フォントの変更時に倍率を調整する
        /// </summary>
        /// <param name="oldFont"></param>
        /// <returns></returns>
        private System.Drawing.Font GetDpiFont(System.Drawing.Font oldFont)
        {
            if (oldFont == null)
            {
                oldFont = this.Font;
            }
            float fNewFontSize = oldFont.SizeInPoints * 96 / 72;
            System.Drawing.Font NewFont = new System.Drawing.Font(oldFont.FontFamily, fNewFontSize, oldFont.Style, System.Drawing.GraphicsUnit.Pixel);
            return NewFont;
        }
	}
}
