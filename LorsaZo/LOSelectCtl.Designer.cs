namespace LorsaZo
{
    partial class LOSelectCtl
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.LODataGridView = new System.Windows.Forms.DataGridView();
            this.FileNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FilePathColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DelButton = new ImageButton();
            this.RefButton = new ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.LODataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // LODataGridView
            // 
            this.LODataGridView.AllowUserToAddRows = false;
            this.LODataGridView.AllowUserToDeleteRows = false;
            this.LODataGridView.AllowUserToResizeColumns = false;
            this.LODataGridView.AllowUserToResizeRows = false;
            this.LODataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LODataGridView.BackgroundColor = System.Drawing.Color.White;
            this.LODataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LODataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.LODataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.LODataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.LODataGridView.ColumnHeadersVisible = false;
            this.LODataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FileNameColumn,
            this.FilePathColumn});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(92)))), ((int)(((byte)(150)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.LODataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.LODataGridView.EnableHeadersVisualStyles = false;
            this.LODataGridView.GridColor = System.Drawing.Color.Silver;
            this.LODataGridView.Location = new System.Drawing.Point(0, 0);
            this.LODataGridView.MultiSelect = false;
            this.LODataGridView.Name = "LODataGridView";
            this.LODataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.LODataGridView.RowHeadersVisible = false;
            this.LODataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.LODataGridView.RowTemplate.Height = 21;
            this.LODataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.LODataGridView.Size = new System.Drawing.Size(141, 66);
            this.LODataGridView.TabIndex = 1;
            this.LODataGridView.SelectionChanged += new System.EventHandler(this.LODataGridView_SelectionChanged);
            // 
            // FileNameColumn
            // 
            this.FileNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FileNameColumn.DataPropertyName = "FileName";
            this.FileNameColumn.FillWeight = 111.5736F;
            this.FileNameColumn.HeaderText = "ファイル名";
            this.FileNameColumn.Name = "FileNameColumn";
            this.FileNameColumn.ReadOnly = true;
            // 
            // FilePathColumn
            // 
            this.FilePathColumn.DataPropertyName = "FilePath";
            this.FilePathColumn.HeaderText = "ファイルパス";
            this.FilePathColumn.Name = "FilePathColumn";
            this.FilePathColumn.ReadOnly = true;
            this.FilePathColumn.Visible = false;
            // 
            // DelButton
            // 
            this.DelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DelButton.ButtonHoverColor = System.Drawing.Color.White;
            this.DelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DelButton.Curvature = 2;
            this.DelButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.DelButton.Enabled = false;
            this.DelButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.DelButton.Location = new System.Drawing.Point(147, 28);
            this.DelButton.Name = "DelButton";
            this.DelButton.Size = new System.Drawing.Size(24, 38);
            this.DelButton.TabIndex = 3;
            this.DelButton.Text = "除外";
            this.DelButton.TransparentColor = System.Drawing.Color.Transparent;
            this.DelButton.Click += new System.EventHandler(this.DelButton_Click);
            // 
            // RefButton
            // 
            this.RefButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RefButton.ButtonHoverColor = System.Drawing.Color.White;
            this.RefButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RefButton.Curvature = 2;
            this.RefButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.RefButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.RefButton.Location = new System.Drawing.Point(147, 0);
            this.RefButton.Name = "RefButton";
            this.RefButton.Size = new System.Drawing.Size(24, 24);
            this.RefButton.TabIndex = 2;
            this.RefButton.Text = "...";
            this.RefButton.TransparentColor = System.Drawing.Color.Transparent;
            this.RefButton.Click += new System.EventHandler(this.RefButton_Click);
            // 
            // LOSelectCtl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.DelButton);
            this.Controls.Add(this.RefButton);
            this.Controls.Add(this.LODataGridView);
            this.Name = "LOSelectCtl";
            this.Size = new System.Drawing.Size(174, 66);
            this.Load += new System.EventHandler(this.LOSelectCtl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.LODataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.DataGridView LODataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FilePathColumn;
        private ImageButton RefButton;
        private ImageButton DelButton;

    }
}
