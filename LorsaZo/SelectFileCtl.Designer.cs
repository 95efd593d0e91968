namespace LorsaZo
{
    partial class SelectFileCtl
    {
        #region コンポーネントデザイナーで生成されたコード

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ExplorerTreeViewWnd explorerTreeViewWnd1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private PanelEx panel1;
        private LabelEx labelEx1;
        private LabelEx labelEx3;
        private LabelEx labelEx2;
        private FilesListBox FilesListBox;
        private FilesListBox SelectFilesListBox;
        private FilesListBox DoneFilesListBox;
        private LabelEx labelEx4;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private MetroImageButton AddButton;
        private MetroImageButton DeleteButton;
        private MetroImageButton AddFolderButton;
        private MetroImageButton AddAllButton;
        private System.Windows.Forms.Panel panel2;
        private MetroImageButton DeleteAllButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label1;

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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.labelEx3 = new LorsaZo.LabelEx();
            this.explorerTreeViewWnd1 = new LorsaZo.ExplorerTreeViewWnd();
            this.labelEx2 = new LorsaZo.LabelEx();
            this.FilesListBox = new LorsaZo.FilesListBox();
            this.panel1 = new LorsaZo.PanelEx();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.DeleteAllButton = new LorsaZo.MetroImageButton();
            this.DeleteButton = new LorsaZo.MetroImageButton();
            this.AddFolderButton = new LorsaZo.MetroImageButton();
            this.AddButton = new LorsaZo.MetroImageButton();
            this.AddAllButton = new LorsaZo.MetroImageButton();
            this.labelEx1 = new LorsaZo.LabelEx();
            this.SelectFilesListBox = new LorsaZo.FilesListBox();
            this.DoneFilesListBox = new LorsaZo.FilesListBox();
            this.labelEx4 = new LorsaZo.LabelEx();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel1MinSize = 300;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer1.Panel2MinSize = 130;
            this.splitContainer1.Size = new System.Drawing.Size(785, 397);
            this.splitContainer1.SplitterDistance = 400;
            this.splitContainer1.TabIndex = 3;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer2.Panel1.Controls.Add(this.labelEx3);
            this.splitContainer2.Panel1.Controls.Add(this.explorerTreeViewWnd1);
            this.splitContainer2.Panel1MinSize = 150;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer2.Panel2.Controls.Add(this.labelEx2);
            this.splitContainer2.Panel2.Controls.Add(this.FilesListBox);
            this.splitContainer2.Panel2MinSize = 100;
            this.splitContainer2.Size = new System.Drawing.Size(400, 397);
            this.splitContainer2.SplitterDistance = 180;
            this.splitContainer2.TabIndex = 0;
            // 
            // splitContainer4
            // 
            this.splitContainer4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer4.Panel1.Controls.Add(this.panel1);
            this.splitContainer4.Panel1MinSize = 100;
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer4.Panel2.Controls.Add(this.splitContainer5);
            this.splitContainer4.Size = new System.Drawing.Size(381, 397);
            this.splitContainer4.SplitterDistance = 120;
            this.splitContainer4.TabIndex = 0;
            // 
            // splitContainer5
            // 
            this.splitContainer5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainer5.Name = "splitContainer5";
            this.splitContainer5.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer5.Panel1.Controls.Add(this.labelEx1);
            this.splitContainer5.Panel1.Controls.Add(this.SelectFilesListBox);
            // 
            // splitContainer5.Panel2
            // 
            this.splitContainer5.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer5.Panel2.Controls.Add(this.DoneFilesListBox);
            this.splitContainer5.Panel2.Controls.Add(this.labelEx4);
            this.splitContainer5.Size = new System.Drawing.Size(257, 397);
            this.splitContainer5.SplitterDistance = 250;
            this.splitContainer5.TabIndex = 0;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelEx3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx3.HorizontalorVertical = LorsaZo.LabelEx.HorV.Vertical;
            this.labelEx3.LeftColor = System.Drawing.Color.White;
            this.labelEx3.Location = new System.Drawing.Point(0, 0);
            this.labelEx3.MoneyFlag = false;
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.NumText = "";
            this.labelEx3.PasswordEnable = false;
            this.labelEx3.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.labelEx3.SelectFlag = false;
            this.labelEx3.Size = new System.Drawing.Size(400, 26);
            this.labelEx3.TabIndex = 5;
            this.labelEx3.Text = "  フォルダー";
            this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // explorerTreeViewWnd1
            // 
            this.explorerTreeViewWnd1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.explorerTreeViewWnd1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.explorerTreeViewWnd1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.explorerTreeViewWnd1.HideSelection = false;
            this.explorerTreeViewWnd1.Location = new System.Drawing.Point(0, 25);
            this.explorerTreeViewWnd1.Name = "explorerTreeViewWnd1";
            this.explorerTreeViewWnd1.ShowLines = false;
            this.explorerTreeViewWnd1.Size = new System.Drawing.Size(400, 155);
            this.explorerTreeViewWnd1.TabIndex = 2;
            this.explorerTreeViewWnd1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.explorerTreeViewWnd1_AfterSelect);
            // 
            // labelEx2
            // 
            this.labelEx2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelEx2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx2.HorizontalorVertical = LorsaZo.LabelEx.HorV.Vertical;
            this.labelEx2.LeftColor = System.Drawing.Color.White;
            this.labelEx2.Location = new System.Drawing.Point(0, 0);
            this.labelEx2.MoneyFlag = false;
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.NumText = "";
            this.labelEx2.PasswordEnable = false;
            this.labelEx2.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.labelEx2.SelectFlag = false;
            this.labelEx2.Size = new System.Drawing.Size(400, 26);
            this.labelEx2.TabIndex = 4;
            this.labelEx2.Text = "  ファイル";
            this.labelEx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FilesListBox
            // 
            this.FilesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FilesListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FilesListBox.DoneFiles = null;
            this.FilesListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.FilesListBox.EnableRunFile = false;
            this.FilesListBox.FileLists = null;
            this.FilesListBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FilesListBox.FormattingEnabled = true;
            this.FilesListBox.HorizontalScrollbar = true;
            this.FilesListBox.IntegralHeight = false;
            this.FilesListBox.ItemHeight = 36;
            this.FilesListBox.Location = new System.Drawing.Point(0, 25);
            this.FilesListBox.Name = "FilesListBox";
            this.FilesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.FilesListBox.Size = new System.Drawing.Size(400, 188);
            this.FilesListBox.TabIndex = 5;
            this.FilesListBox.SelectedIndexChanged += new System.EventHandler(this.FilesListBox_SelectedIndexChanged);
            this.FilesListBox.DoubleClick += new System.EventHandler(this.FilesListBox_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.BottomRightColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel1.GraSize = 100;
            this.panel1.HorizontalorVertical = LorsaZo.PanelEx.HorV.Vertical;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(120, 397);
            this.panel1.TabIndex = 4;
            this.panel1.TopLeftColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.DeleteAllButton);
            this.panel2.Controls.Add(this.DeleteButton);
            this.panel2.Controls.Add(this.AddFolderButton);
            this.panel2.Controls.Add(this.AddButton);
            this.panel2.Controls.Add(this.AddAllButton);
            this.panel2.Location = new System.Drawing.Point(0, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(117, 391);
            this.panel2.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(6, 322);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 60);
            this.label1.TabIndex = 6;
            this.label1.Text = "判定するファイルを\n選択して\n[ファイルの追加]\nボタンを押して\nください。";
            // 
            // DeleteAllButton
            // 
            this.DeleteAllButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DeleteAllButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.DeleteAllButton.Enabled = false;
            this.DeleteAllButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.DeleteAllButton.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_Clear_4;
            this.DeleteAllButton.LeftIconImage = global::LorsaZo.Properties.Resources.ico_ClearAll_1;
            this.DeleteAllButton.Location = new System.Drawing.Point(3, 211);
            this.DeleteAllButton.Name = "DeleteAllButton";
            this.DeleteAllButton.ShowFocusRect = false;
            this.DeleteAllButton.Size = new System.Drawing.Size(88, 40);
            this.DeleteAllButton.TabIndex = 5;
            this.DeleteAllButton.Text = "全て除外";
            this.DeleteAllButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.DeleteAllButton, "判定するレポート内のファイルを全て除外します。");
            this.DeleteAllButton.TransparentColor = System.Drawing.Color.Transparent;
            this.DeleteAllButton.Click += new System.EventHandler(this.DeleteAllButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DeleteButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.DeleteButton.Enabled = false;
            this.DeleteButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.DeleteButton.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_Clear_4;
            this.DeleteButton.LeftIconImage = global::LorsaZo.Properties.Resources.ico_Clear_1;
            this.DeleteButton.Location = new System.Drawing.Point(4, 169);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.ShowFocusRect = false;
            this.DeleteButton.Size = new System.Drawing.Size(67, 40);
            this.DeleteButton.TabIndex = 2;
            this.DeleteButton.Text = "除外";
            this.DeleteButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.DeleteButton, "判定するレポートで、選択されているファイルを除外します。");
            this.DeleteButton.TransparentColor = System.Drawing.Color.Transparent;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // AddFolderButton
            // 
            this.AddFolderButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddFolderButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.AddFolderButton.Enabled = false;
            this.AddFolderButton.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AddFolderButton.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_AddFolder_4;
            this.AddFolderButton.LeftIconImage = global::LorsaZo.Properties.Resources.ico_AddSubfolder_1;
            this.AddFolderButton.Location = new System.Drawing.Point(3, 267);
            this.AddFolderButton.Name = "AddFolderButton";
            this.AddFolderButton.ShowFocusRect = false;
            this.AddFolderButton.Size = new System.Drawing.Size(164, 40);
            this.AddFolderButton.TabIndex = 4;
            this.AddFolderButton.Text = "サブフォルダーごと追加";
            this.AddFolderButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.AddFolderButton, "選択したフォルダーのサブフォルダーも含め全てのファイルを追加します。");
            this.AddFolderButton.TransparentColor = System.Drawing.Color.Transparent;
            this.AddFolderButton.Visible = false;
            this.AddFolderButton.Click += new System.EventHandler(this.AddFolderButton_Click);
            // 
            // AddButton
            // 
            this.AddButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.AddButton.Enabled = false;
            this.AddButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AddButton.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_AddFile_4;
            this.AddButton.LeftIconImage = global::LorsaZo.Properties.Resources.ico_AddFile_1;
            this.AddButton.Location = new System.Drawing.Point(4, 67);
            this.AddButton.Name = "AddButton";
            this.AddButton.ShowFocusRect = false;
            this.AddButton.Size = new System.Drawing.Size(108, 40);
            this.AddButton.TabIndex = 1;
            this.AddButton.Text = "ファイルの\n追加";
            this.AddButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.AddButton, "選択したファイルを追加します。");
            this.AddButton.TransparentColor = System.Drawing.Color.Transparent;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // AddAllButton
            // 
            this.AddAllButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddAllButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.AddAllButton.Enabled = false;
            this.AddAllButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AddAllButton.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_AddFolder_4;
            this.AddAllButton.LeftIconImage = global::LorsaZo.Properties.Resources.ico_AddFolder_1;
            this.AddAllButton.Location = new System.Drawing.Point(3, 111);
            this.AddAllButton.Name = "AddAllButton";
            this.AddAllButton.ShowFocusRect = false;
            this.AddAllButton.Size = new System.Drawing.Size(138, 40);
            this.AddAllButton.TabIndex = 3;
            this.AddAllButton.Text = "全ファイル\n追加";
            this.AddAllButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.AddAllButton, "選択したフォルダー内のファイルを全て追加します。");
            this.AddAllButton.TransparentColor = System.Drawing.Color.Transparent;
            this.AddAllButton.Click += new System.EventHandler(this.AddAllButton_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.HorizontalorVertical = LorsaZo.LabelEx.HorV.Vertical;
            this.labelEx1.LeftColor = System.Drawing.Color.White;
            this.labelEx1.Location = new System.Drawing.Point(0, 0);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(257, 26);
            this.labelEx1.TabIndex = 3;
            this.labelEx1.Text = "  判定するレポート";
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SelectFilesListBox
            // 
            this.SelectFilesListBox.AllowDrop = true;
            this.SelectFilesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SelectFilesListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SelectFilesListBox.DoneFiles = null;
            this.SelectFilesListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SelectFilesListBox.EnableRunFile = true;
            this.SelectFilesListBox.FileLists = null;
            this.SelectFilesListBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SelectFilesListBox.FormattingEnabled = true;
            this.SelectFilesListBox.HorizontalScrollbar = true;
            this.SelectFilesListBox.IntegralHeight = false;
            this.SelectFilesListBox.ItemHeight = 36;
            this.SelectFilesListBox.Location = new System.Drawing.Point(0, 25);
            this.SelectFilesListBox.Name = "SelectFilesListBox";
            this.SelectFilesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.SelectFilesListBox.Size = new System.Drawing.Size(257, 225);
            this.SelectFilesListBox.TabIndex = 6;
            this.SelectFilesListBox.DragAddItemEvent += new System.EventHandler(this.SelectFilesListBox_DragAddItemEvent);
            this.SelectFilesListBox.SelectedIndexChanged += new System.EventHandler(this.SelectFilesListBox_SelectedIndexChanged);
            // 
            // DoneFilesListBox
            // 
            this.DoneFilesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DoneFilesListBox.BackColor = System.Drawing.Color.Gainsboro;
            this.DoneFilesListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DoneFilesListBox.DoneFiles = null;
            this.DoneFilesListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DoneFilesListBox.EnableRunFile = true;
            this.DoneFilesListBox.FileLists = null;
            this.DoneFilesListBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.DoneFilesListBox.FormattingEnabled = true;
            this.DoneFilesListBox.HorizontalScrollbar = true;
            this.DoneFilesListBox.IntegralHeight = false;
            this.DoneFilesListBox.ItemHeight = 36;
            this.DoneFilesListBox.Location = new System.Drawing.Point(0, 25);
            this.DoneFilesListBox.Name = "DoneFilesListBox";
            this.DoneFilesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.DoneFilesListBox.Size = new System.Drawing.Size(257, 118);
            this.DoneFilesListBox.TabIndex = 7;
            // 
            // labelEx4
            // 
            this.labelEx4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelEx4.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx4.HorizontalorVertical = LorsaZo.LabelEx.HorV.Vertical;
            this.labelEx4.LeftColor = System.Drawing.Color.White;
            this.labelEx4.Location = new System.Drawing.Point(0, 0);
            this.labelEx4.MoneyFlag = false;
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.NumText = "";
            this.labelEx4.PasswordEnable = false;
            this.labelEx4.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.labelEx4.SelectFlag = false;
            this.labelEx4.Size = new System.Drawing.Size(257, 26);
            this.labelEx4.TabIndex = 4;
            this.labelEx4.Text = "  判定済みレポート";
            this.labelEx4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SelectFileCtl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            this.Name = "SelectFileCtl";
            this.Size = new System.Drawing.Size(785, 397);
            this.Load += new System.EventHandler(this.SelectFileCtl_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
            this.splitContainer5.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
