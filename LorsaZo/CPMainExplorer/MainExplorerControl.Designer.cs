namespace LorsaZo.CPMainExplorer {
    partial class MainExplorerControl {
        private System.ComponentModel.IContainer components = null;

        #region コンポーネント デザイナーで生成されたコード
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.labelEx3 = new LabelEx();
            this.treeView1 = new TreeViewEx();
            this.menuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mntNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mntCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mntCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mntPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mntDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mntRename = new System.Windows.Forms.ToolStripMenuItem();
            this.imglistTree = new System.Windows.Forms.ImageList(this.components);
            this.FileListGridView = new System.Windows.Forms.DataGridView();
            this.EditLinkColumn = new System.Windows.Forms.DataGridViewLinkColumn();
            this.FileIconColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.FileNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SizeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ModifyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FilePathColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnlNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnlSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnlCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnlCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnlPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnlSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnlDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnlRename = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.menuTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FileListGridView)).BeginInit();
            this.menuList.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel1.Controls.Add(this.labelEx3);
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.FileListGridView);
            this.splitContainer1.Size = new System.Drawing.Size(571, 316);
            this.splitContainer1.SplitterDistance = 207;
            this.splitContainer1.TabIndex = 0;
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx3.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.labelEx3.LeftColor = System.Drawing.Color.White;
            this.labelEx3.Location = new System.Drawing.Point(0, 0);
            this.labelEx3.MoneyFlag = false;
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.NumText = "";
            this.labelEx3.PasswordEnable = false;
            this.labelEx3.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.labelEx3.SelectFlag = false;
            this.labelEx3.Size = new System.Drawing.Size(207, 23);
            this.labelEx3.TabIndex = 6;
            this.labelEx3.Text = " 既存の判定結果";
            this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelEx3.Visible = false;
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.ContextMenuStrip = this.menuTree;
            this.treeView1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imglistTree;
            this.treeView1.LabelEdit = true;
            this.treeView1.Location = new System.Drawing.Point(0, 3);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.ShowLines = false;
            this.treeView1.Size = new System.Drawing.Size(207, 313);
            this.treeView1.TabIndex = 0;
            this.treeView1.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_BeforeLabelEdit);
            this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
            this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.Click += new System.EventHandler(this.treeView1_Click);
            this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
            this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView1_DragEnter);
            this.treeView1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView1_DragOver);
            this.treeView1.DragLeave += new System.EventHandler(this.treeView1_DragLeave);
            this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            this.treeView1.MouseLeave += new System.EventHandler(this.treeView1_MouseLeave);
            this.treeView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseMove);
            this.treeView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseUp);
            // 
            // menuTree
            // 
            this.menuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mntNew,
            this.toolStripSeparator4,
            this.mntCut,
            this.mntCopy,
            this.mntPaste,
            this.toolStripSeparator1,
            this.mntDelete,
            this.mntRename});
            this.menuTree.Name = "menuTree";
            this.menuTree.Size = new System.Drawing.Size(146, 148);
            this.menuTree.Opening += new System.ComponentModel.CancelEventHandler(this.menuTree_Opening);
            // 
            // mntNew
            // 
            this.mntNew.Name = "mntNew";
            this.mntNew.Size = new System.Drawing.Size(145, 22);
            this.mntNew.Text = "新規フォルダ(&N)";
            this.mntNew.Click += new System.EventHandler(this.mntNew_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(142, 6);
            // 
            // mntCut
            // 
            this.mntCut.Name = "mntCut";
            this.mntCut.Size = new System.Drawing.Size(145, 22);
            this.mntCut.Text = "切り取り(&T)";
            this.mntCut.Click += new System.EventHandler(this.mntCut_Click);
            // 
            // mntCopy
            // 
            this.mntCopy.Name = "mntCopy";
            this.mntCopy.Size = new System.Drawing.Size(145, 22);
            this.mntCopy.Text = "コピー(&C)";
            this.mntCopy.Click += new System.EventHandler(this.mntCopy_Click);
            // 
            // mntPaste
            // 
            this.mntPaste.Name = "mntPaste";
            this.mntPaste.Size = new System.Drawing.Size(145, 22);
            this.mntPaste.Text = "貼り付け(&P)";
            this.mntPaste.Click += new System.EventHandler(this.mntPaste_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(142, 6);
            // 
            // mntDelete
            // 
            this.mntDelete.Name = "mntDelete";
            this.mntDelete.Size = new System.Drawing.Size(145, 22);
            this.mntDelete.Text = "削除(&D)";
            this.mntDelete.Click += new System.EventHandler(this.mntDelete_Click);
            // 
            // mntRename
            // 
            this.mntRename.Name = "mntRename";
            this.mntRename.Size = new System.Drawing.Size(145, 22);
            this.mntRename.Text = "名前の変更(&M)";
            this.mntRename.Click += new System.EventHandler(this.mntRename_Click);
            // 
            // imglistTree
            // 
            this.imglistTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imglistTree.ImageSize = new System.Drawing.Size(16, 16);
            this.imglistTree.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FileListGridView
            // 
            this.FileListGridView.AllowDrop = true;
            this.FileListGridView.AllowUserToAddRows = false;
            this.FileListGridView.AllowUserToDeleteRows = false;
            this.FileListGridView.AllowUserToOrderColumns = true;
            this.FileListGridView.AllowUserToResizeRows = false;
            this.FileListGridView.BackgroundColor = System.Drawing.Color.White;
            this.FileListGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FileListGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.FileListGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.FileListGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("メイリオ", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.FileListGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.FileListGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FileListGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.EditLinkColumn,
            this.FileIconColumn,
            this.FileNameColumn,
            this.SizeColumn,
            this.ModifyColumn,
            this.FilePathColumn});
            this.FileListGridView.ContextMenuStrip = this.menuList;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("メイリオ", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(233)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.FileListGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.FileListGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileListGridView.GridColor = System.Drawing.Color.LightGray;
            this.FileListGridView.Location = new System.Drawing.Point(0, 0);
            this.FileListGridView.MultiSelect = false;
            this.FileListGridView.Name = "FileListGridView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(233)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.FileListGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.FileListGridView.RowHeadersVisible = false;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("メイリオ", 9F);
            this.FileListGridView.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.FileListGridView.RowTemplate.Height = 21;
            this.FileListGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.FileListGridView.Size = new System.Drawing.Size(360, 316);
            this.FileListGridView.TabIndex = 0;
            this.FileListGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.FileListGridView_CellBeginEdit);
            this.FileListGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.FileListGridView_CellContentClick);
            this.FileListGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.FileListGridView_CellEndEdit);
            this.FileListGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.FileListGridView_CellFormatting);
            this.FileListGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.FileListGridView_CellMouseClick);
            this.FileListGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.FileListGridView_CellMouseDown);
            this.FileListGridView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.FileListGridView_CellMouseEnter);
            this.FileListGridView.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.FileListGridView_CellMouseLeave);
            this.FileListGridView.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.FileListGridView_CellMouseMove);
            this.FileListGridView.DragDrop += new System.Windows.Forms.DragEventHandler(this.FileListGridView_DragDrop);
            this.FileListGridView.DragEnter += new System.Windows.Forms.DragEventHandler(this.FileListGridView_DragEnter);
            this.FileListGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FileListGridView_KeyDown);
            this.FileListGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FileListGridView_MouseDown);
            // 
            // EditLinkColumn
            // 
            this.EditLinkColumn.ActiveLinkColor = System.Drawing.Color.Blue;
            this.EditLinkColumn.DataPropertyName = "EditLink";
            this.EditLinkColumn.FillWeight = 60F;
            this.EditLinkColumn.HeaderText = "";
            this.EditLinkColumn.Name = "EditLinkColumn";
            this.EditLinkColumn.ReadOnly = true;
            this.EditLinkColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.EditLinkColumn.VisitedLinkColor = System.Drawing.Color.Blue;
            this.EditLinkColumn.Width = 60;
            // 
            // FileIconColumn
            // 
            this.FileIconColumn.DataPropertyName = "FileIcon";
            this.FileIconColumn.FillWeight = 20F;
            this.FileIconColumn.HeaderText = "";
            this.FileIconColumn.Name = "FileIconColumn";
            this.FileIconColumn.ReadOnly = true;
            this.FileIconColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.FileIconColumn.Width = 20;
            // 
            // FileNameColumn
            // 
            this.FileNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FileNameColumn.DataPropertyName = "FileName";
            dataGridViewCellStyle5.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Blue;
            this.FileNameColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.FileNameColumn.FillWeight = 180F;
            this.FileNameColumn.HeaderText = "名前";
            this.FileNameColumn.Name = "FileNameColumn";
            // 
            // SizeColumn
            // 
            this.SizeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SizeColumn.DataPropertyName = "FileSize";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SizeColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.SizeColumn.HeaderText = "サイズ";
            this.SizeColumn.Name = "SizeColumn";
            this.SizeColumn.ReadOnly = true;
            // 
            // ModifyColumn
            // 
            this.ModifyColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ModifyColumn.DataPropertyName = "FileModify";
            this.ModifyColumn.HeaderText = "更新日時";
            this.ModifyColumn.Name = "ModifyColumn";
            // 
            // FilePathColumn
            // 
            this.FilePathColumn.DataPropertyName = "FilePath";
            this.FilePathColumn.HeaderText = "FilePath";
            this.FilePathColumn.Name = "FilePathColumn";
            this.FilePathColumn.ReadOnly = true;
            this.FilePathColumn.Visible = false;
            // 
            // menuList
            // 
            this.menuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnlNew,
            this.mnlSep1,
            this.mnlCut,
            this.mnlCopy,
            this.mnlPaste,
            this.mnlSep2,
            this.mnlDelete,
            this.mnlRename});
            this.menuList.Name = "menuTree";
            this.menuList.Size = new System.Drawing.Size(146, 148);
            this.menuList.Opening += new System.ComponentModel.CancelEventHandler(this.menuList_Opening);
            // 
            // mnlNew
            // 
            this.mnlNew.Name = "mnlNew";
            this.mnlNew.Size = new System.Drawing.Size(145, 22);
            this.mnlNew.Text = "新規フォルダ(&N)";
            this.mnlNew.Click += new System.EventHandler(this.mnlNew_Click);
            // 
            // mnlSep1
            // 
            this.mnlSep1.Name = "mnlSep1";
            this.mnlSep1.Size = new System.Drawing.Size(142, 6);
            // 
            // mnlCut
            // 
            this.mnlCut.Name = "mnlCut";
            this.mnlCut.Size = new System.Drawing.Size(145, 22);
            this.mnlCut.Text = "切り取り(&T)";
            this.mnlCut.Click += new System.EventHandler(this.mnlCut_Click);
            // 
            // mnlCopy
            // 
            this.mnlCopy.Name = "mnlCopy";
            this.mnlCopy.Size = new System.Drawing.Size(145, 22);
            this.mnlCopy.Text = "コピー(&C)";
            this.mnlCopy.Click += new System.EventHandler(this.mnlCopy_Click);
            // 
            // mnlPaste
            // 
            this.mnlPaste.Name = "mnlPaste";
            this.mnlPaste.Size = new System.Drawing.Size(145, 22);
            this.mnlPaste.Text = "貼り付け(&P)";
            this.mnlPaste.Click += new System.EventHandler(this.mnlPaste_Click);
            // 
            // mnlSep2
            // 
            this.mnlSep2.Name = "mnlSep2";
            this.mnlSep2.Size = new System.Drawing.Size(142, 6);
            // 
            // mnlDelete
            // 
            this.mnlDelete.Name = "mnlDelete";
            this.mnlDelete.Size = new System.Drawing.Size(145, 22);
            this.mnlDelete.Text = "削除(&D)";
            this.mnlDelete.Click += new System.EventHandler(this.mnlDelete_Click);
            // 
            // mnlRename
            // 
            this.mnlRename.Name = "mnlRename";
            this.mnlRename.Size = new System.Drawing.Size(145, 22);
            this.mnlRename.Text = "名前の変更(&M)";
            this.mnlRename.Click += new System.EventHandler(this.mnlRename_Click);
            // 
            // MainExplorerControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.splitContainer1);
            this.Name = "MainExplorerControl";
            this.Size = new System.Drawing.Size(571, 316);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.menuTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FileListGridView)).EndInit();
            this.menuList.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private TreeViewEx treeView1;
        private System.Windows.Forms.ImageList imglistTree;
        private System.Windows.Forms.ContextMenuStrip menuTree;
        private System.Windows.Forms.ToolStripMenuItem mntCopy;
        private System.Windows.Forms.ToolStripMenuItem mntPaste;
        private System.Windows.Forms.ToolStripMenuItem mntDelete;
        private System.Windows.Forms.ContextMenuStrip menuList;
        private System.Windows.Forms.ToolStripMenuItem mnlNew;
        private System.Windows.Forms.ToolStripMenuItem mnlCopy;
        private System.Windows.Forms.ToolStripMenuItem mnlPaste;
        private System.Windows.Forms.ToolStripMenuItem mnlDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mntRename;
        private System.Windows.Forms.ToolStripSeparator mnlSep1;
        private System.Windows.Forms.ToolStripSeparator mnlSep2;
        private System.Windows.Forms.ToolStripMenuItem mnlRename;
        private System.Windows.Forms.ToolStripMenuItem mntCut;
        private System.Windows.Forms.ToolStripMenuItem mnlCut;
        private System.Windows.Forms.ToolStripMenuItem mntNew;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.DataGridView FileListGridView;
        private LabelEx labelEx3;
        private System.Windows.Forms.DataGridViewLinkColumn EditLinkColumn;
        private System.Windows.Forms.DataGridViewImageColumn FileIconColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SizeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ModifyColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FilePathColumn;
    }
}
