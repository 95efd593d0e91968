namespace LorsaZo
{
    partial class ReportListCtl
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (m_AStatusTimer != null)
            {
                m_AStatusTimer.Stop();
                m_AStatusTimer.Dispose();
                m_AStatusTimer = null;
            }
            if (m_CStatusTimer != null)
            {
                m_CStatusTimer.Stop();
                m_CStatusTimer.Dispose();
                m_CStatusTimer = null;
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。コードエディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ReportDataGridView = new System.Windows.Forms.DataGridView();
            this.IconColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.ReportIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileNameColumn = new System.Windows.Forms.DataGridViewLinkColumn();
            this.UserNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RateColumn = new System.Windows.Forms.DataGridViewLinkColumn();
            this.StatusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.MyPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.panel1 = new CopypelnaViewer.PanelEx();
            this.ChangeUserNameButton = new CopypelnaViewer.MetroImageButton();
            this.CSVButton = new CopypelnaViewer.MetroImageButton();
            this.SpiderButton = new CopypelnaViewer.MetroImageButton();
            this.PrintButton = new CopypelnaViewer.MetroImageButton();
            this.barChartCtl1 = new LorsaZo.BarChartCtl();
            ((System.ComponentModel.ISupportInitialize)(this.ReportDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ReportDataGridView
            // 
            this.ReportDataGridView.AllowUserToAddRows = false;
            this.ReportDataGridView.AllowUserToDeleteRows = false;
            this.ReportDataGridView.AllowUserToOrderColumns = true;
            this.ReportDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(222)))), ((int)(((byte)(229)))));
            this.ReportDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.ReportDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.ReportDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ReportDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.ReportDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ReportDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ReportDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ReportDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IconColumn,
            this.ReportIDColumn,
            this.FileNameColumn,
            this.UserNameColumn,
            this.RateColumn,
            this.StatusColumn});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ReportDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.ReportDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReportDataGridView.Location = new System.Drawing.Point(0, 0);
            this.ReportDataGridView.Name = "ReportDataGridView";
            this.ReportDataGridView.ReadOnly = true;
            this.ReportDataGridView.RowHeadersVisible = false;
            this.ReportDataGridView.RowTemplate.Height = 21;
            this.ReportDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ReportDataGridView.Size = new System.Drawing.Size(647, 167);
            this.ReportDataGridView.TabIndex = 0;
            this.ReportDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ReportDataGridView_CellContentClick);
            this.ReportDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ReportDataGridView_CellDoubleClick);
            this.ReportDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.ReportDataGridView_CellFormatting);
            this.ReportDataGridView.SelectionChanged += new System.EventHandler(this.ReportDataGridView_SelectionChanged);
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
            this.FileNameColumn.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(116)))), ((int)(((byte)(154)))));
            this.FileNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FileNameColumn.DataPropertyName = "FileName";
            this.FileNameColumn.FillWeight = 132.7089F;
            this.FileNameColumn.HeaderText = "ファイル名";
            this.FileNameColumn.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.FileNameColumn.Name = "FileNameColumn";
            this.FileNameColumn.ReadOnly = true;
            this.FileNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.FileNameColumn.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(116)))), ((int)(((byte)(154)))));
            // 
            // UserNameColumn
            // 
            this.UserNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.UserNameColumn.DataPropertyName = "UserName";
            this.UserNameColumn.FillWeight = 40F;
            this.UserNameColumn.HeaderText = "名前";
            this.UserNameColumn.MinimumWidth = 30;
            this.UserNameColumn.Name = "UserNameColumn";
            this.UserNameColumn.ReadOnly = true;
            // 
            // RateColumn
            // 
            this.RateColumn.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(116)))), ((int)(((byte)(154)))));
            this.RateColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.RateColumn.DataPropertyName = "CopypeRate";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.RateColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.RateColumn.FillWeight = 30F;
            this.RateColumn.HeaderText = "コピペ率";
            this.RateColumn.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.RateColumn.MinimumWidth = 30;
            this.RateColumn.Name = "RateColumn";
            this.RateColumn.ReadOnly = true;
            this.RateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.RateColumn.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(116)))), ((int)(((byte)(154)))));
            // 
            // StatusColumn
            // 
            this.StatusColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.StatusColumn.DataPropertyName = "Status";
            this.StatusColumn.FillWeight = 30F;
            this.StatusColumn.HeaderText = "";
            this.StatusColumn.Name = "StatusColumn";
            this.StatusColumn.ReadOnly = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.barChartCtl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ReportDataGridView);
            this.splitContainer1.Size = new System.Drawing.Size(647, 333);
            this.splitContainer1.SplitterDistance = 162;
            this.splitContainer1.TabIndex = 2;
            // 
            // MyPrintDocument
            // 
            this.MyPrintDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.MyPrintDocument_BeginPrint);
            this.MyPrintDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.MyPrintDocument_EndPrint);
            this.MyPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.MyPrintDocument_PrintPage);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.BottomRightColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.ChangeUserNameButton);
            this.panel1.Controls.Add(this.CSVButton);
            this.panel1.Controls.Add(this.SpiderButton);
            this.panel1.Controls.Add(this.PrintButton);
            this.panel1.GraSize = 100;
            this.panel1.HorizontalorVertical = CopypelnaViewer.PanelEx.HorV.Vertical;
            this.panel1.Location = new System.Drawing.Point(0, 332);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(647, 39);
            this.panel1.TabIndex = 7;
            this.panel1.TopLeftColor = System.Drawing.Color.WhiteSmoke;
            // 
            // ChangeUserNameButton
            // 
            this.ChangeUserNameButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ChangeUserNameButton.BackColor = System.Drawing.Color.Transparent;
            this.ChangeUserNameButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ChangeUserNameButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ChangeUserNameButton.Enabled = false;
            this.ChangeUserNameButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ChangeUserNameButton.LeftIconDisabledImage = global::CopypelnaViewer.Properties.Resources.ico_ChangeName_4;
            this.ChangeUserNameButton.LeftIconImage = global::CopypelnaViewer.Properties.Resources.ico_ChangeName_1;
            this.ChangeUserNameButton.Location = new System.Drawing.Point(2, 3);
            this.ChangeUserNameButton.Name = "ChangeUserNameButton";
            this.ChangeUserNameButton.Size = new System.Drawing.Size(100, 33);
            this.ChangeUserNameButton.TabIndex = 8;
            this.ChangeUserNameButton.Text = "名前編集...";
            this.ChangeUserNameButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ChangeUserNameButton.TransparentColor = System.Drawing.Color.Transparent;
            this.ChangeUserNameButton.Click += new System.EventHandler(this.ChangeUserNameButton_Click);
            // 
            // CSVButton
            // 
            this.CSVButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CSVButton.BackColor = System.Drawing.Color.Transparent;
            this.CSVButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CSVButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.CSVButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CSVButton.LeftIconDisabledImage = global::CopypelnaViewer.Properties.Resources.ico_CSV_4;
            this.CSVButton.LeftIconImage = global::CopypelnaViewer.Properties.Resources.ico_CSV_1;
            this.CSVButton.Location = new System.Drawing.Point(346, 3);
            this.CSVButton.Name = "CSVButton";
            this.CSVButton.Size = new System.Drawing.Size(102, 33);
            this.CSVButton.TabIndex = 6;
            this.CSVButton.Text = "CSV出力...";
            this.CSVButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CSVButton.TransparentColor = System.Drawing.Color.Transparent;
            this.CSVButton.Click += new System.EventHandler(this.CSVButton_Click);
            // 
            // SpiderButton
            // 
            this.SpiderButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SpiderButton.BackColor = System.Drawing.Color.Transparent;
            this.SpiderButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SpiderButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.SpiderButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SpiderButton.LeftIconDisabledImage = global::CopypelnaViewer.Properties.Resources.ico_Chart_4;
            this.SpiderButton.LeftIconImage = global::CopypelnaViewer.Properties.Resources.ico_Chart_1;
            this.SpiderButton.Location = new System.Drawing.Point(546, 3);
            this.SpiderButton.Name = "SpiderButton";
            this.SpiderButton.Size = new System.Drawing.Size(91, 33);
            this.SpiderButton.TabIndex = 4;
            this.SpiderButton.Text = "相関図...";
            this.SpiderButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SpiderButton.TransparentColor = System.Drawing.Color.Transparent;
            this.SpiderButton.Click += new System.EventHandler(this.SpiderButton_Click);
            // 
            // PrintButton
            // 
            this.PrintButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.PrintButton.BackColor = System.Drawing.Color.Transparent;
            this.PrintButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PrintButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PrintButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PrintButton.LeftIconDisabledImage = global::CopypelnaViewer.Properties.Resources.ico_Print_4;
            this.PrintButton.LeftIconImage = global::CopypelnaViewer.Properties.Resources.ico_Print_1;
            this.PrintButton.Location = new System.Drawing.Point(457, 3);
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new System.Drawing.Size(79, 33);
            this.PrintButton.TabIndex = 3;
            this.PrintButton.Text = "印刷...";
            this.PrintButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PrintButton.TransparentColor = System.Drawing.Color.Transparent;
            this.PrintButton.Click += new System.EventHandler(this.ReportButton_Click);
            // 
            // barChartCtl1
            // 
            this.barChartCtl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.barChartCtl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.barChartCtl1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.barChartCtl1.Location = new System.Drawing.Point(0, 0);
            this.barChartCtl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barChartCtl1.Name = "barChartCtl1";
            this.barChartCtl1.ReportDataTable = null;
            this.barChartCtl1.Size = new System.Drawing.Size(647, 162);
            this.barChartCtl1.TabIndex = 1;
            // 
            // ReportListCtl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitContainer1);
            this.Name = "ReportListCtl";
            this.Size = new System.Drawing.Size(647, 371);
            ((System.ComponentModel.ISupportInitialize)(this.ReportDataGridView)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView ReportDataGridView;
        private BarChartCtl barChartCtl1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private CopypelnaViewer.MetroImageButton PrintButton;
        private CopypelnaViewer.MetroImageButton SpiderButton;
        private CopypelnaViewer.MetroImageButton CSVButton;
        private System.Drawing.Printing.PrintDocument MyPrintDocument;
        private CopypelnaViewer.PanelEx panel1;
        private CopypelnaViewer.MetroImageButton ChangeUserNameButton;
        private System.Windows.Forms.DataGridViewImageColumn IconColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReportIDColumn;
        private System.Windows.Forms.DataGridViewLinkColumn FileNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserNameColumn;
        private System.Windows.Forms.DataGridViewLinkColumn RateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusColumn;
 

    }
}
