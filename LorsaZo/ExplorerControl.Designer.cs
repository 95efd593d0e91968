using System;
using System.Runtime.InteropServices;

namespace LorsaZo
{
	partial class ExplorerControl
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

		[System.Runtime.InteropServices.DllImport("shell32.dll")]
		private static extern IntPtr SHGetFileInfo(
			string pszPath,										//取得対象のパス（ルートからのパスも可）
			uint dwFileAttributes,
			ref SHFILEINFO psfi,
			int cbSizeFileInfo,
			uint uFlags
			);

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern int DestroyIcon(IntPtr hIcon);		// SHGetFileInfo のアイコンを破棄する

		private const uint SHGFI_ICON = 0x000000100;				// get icon
		private const uint SHGFI_LARGEICON = 0x000000000;			// large icon
		private const uint SHGFI_SMALLICON = 0x000000001;			// small icon
		private const uint SHGFI_OPENICON = 0x000000002;			// 開いた状態のアイコン

		private const int CtrlMask = 8;
		private const int ShiftMask = 4;

		#region コンポーネント

		private System.Windows.Forms.SplitContainer splitContainer1;
		private TreeViewEx treeView1;
		private ListViewEx listView1;
		private System.Windows.Forms.ImageList imglistTree;
		private System.Windows.Forms.ColumnHeader colFileName;
		private System.Windows.Forms.ColumnHeader colFileSize;
		private System.Windows.Forms.ColumnHeader colUpdate;
		private System.Windows.Forms.ImageList imglistList;
		#endregion コンポーネント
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
		private System.Windows.Forms.TreeNode m_menuTreeNode;
		private System.Windows.Forms.ToolStripMenuItem mntNew;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.TreeNode m_tnHighlight;

		private System.Windows.Forms.TreeNode m_tnDrag;
		private Boolean m_bDragNow;


		/// <summary>
		/// ツリーの初期化が完了したか
		/// </summary>
		private Boolean treeInitalized;

		/// <summary>
		/// ファイルリストからのDnD処理中
		/// </summary>
		private Boolean m_bDragList;

		/// <summary>
		/// Listでのイベント引数データ
		/// </summary>
		System.Windows.Forms.MouseEventArgs lvMea;

		System.Drawing.Point m_MouseDown;

		#region "プロパティー関係"

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		private struct SHFILEINFO
		{
			public IntPtr hIcon;
			public IntPtr iIcon;
			public uint dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
			public string szTypeName;
		};

		private String title;

		/// <summary>
		/// ツリーのルート
		/// </summary>
		private String[] rootPaths;

		private System.Drawing.Icon rootIcon;

		/// <summary>
		/// 現在のルート
		/// </summary>
		private String currentRoot;

		/// <summary>
		/// 現在見ているパス
		/// </summary>
		private String currentPath;

		/// <summary>
		/// 現在見ているパスのノード
		/// </summary>
		private System.Windows.Forms.TreeNode currentNode;

		/// <summary>
		/// ルートのディレクトリの表示名
		/// </summary>
		private String[] rootNames;

		/// <summary>
		/// リストに表示する拡張子一覧（配列）
		/// </summary>
		private String[] listExts;

		/// <summary>
		/// リストに表示する拡張子一覧
		/// </summary>
		private String listExtensions;

		/// <summary>
		/// 拡張子を表示するか
		/// </summary>
		private Boolean showExtension;

		/// <summary>
		/// 隠し属性ファイルを表示するか
		/// </summary>
		private Boolean showHiddenItem;

		/// <summary>
		/// システム属性ファイルを表示するか
		/// </summary>
		private Boolean showSystemItem;

		/// <summary>
		/// 右部にフォルダを表示するか
		/// </summary>
		private Boolean showFolder;

		/// <summary>
		/// ファイルのアイコンを表示するか
		/// </summary>
		private Boolean showFileIcon;

		/// <summary>
		/// ドラッグ＆ドロップを有効にするか
		/// </summary>
		private Boolean enableDnD;

		/// <summary>
		/// ファイルのアクションを有効にするか
		/// </summary>
		private Boolean enableFileAction;

		/// <summary>
		/// 複数ファイルを選択できるようにするか
		/// </summary>
		private Boolean enableMultiSelect;

		/// <summary>
		/// イベント
		/// </summary>
		private System.EventHandler OnChangeFolderEventHandler;
		private System.EventHandler OnExecuteEventHandler;
		private System.EventHandler OnSelectItemEventHandler;

		/// <summary>
		/// List欄リストのソート処理を管理するオブジェクト
		/// </summary>
		private ListViewItemComparer m_lvic;
		#endregion プロパティー関係

		#region "コンポーネント初期化"
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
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
			this.listView1 = new ListViewEx();
			this.colFileName = new System.Windows.Forms.ColumnHeader();
			this.colFileSize = new System.Windows.Forms.ColumnHeader();
			this.colUpdate = new System.Windows.Forms.ColumnHeader();
			this.menuList = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnlNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mnlSep1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnlCut = new System.Windows.Forms.ToolStripMenuItem();
			this.mnlCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnlPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.mnlSep2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnlDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.mnlRename = new System.Windows.Forms.ToolStripMenuItem();
			this.imglistList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.menuTree.SuspendLayout();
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
			this.splitContainer1.Panel1.Controls.Add(this.treeView1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.listView1);
			this.splitContainer1.Size = new System.Drawing.Size(571, 316);
			this.splitContainer1.SplitterDistance = 207;
			this.splitContainer1.TabIndex = 0;
			// 
			// treeView1
			// 
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeView1.ContextMenuStrip = this.menuTree;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.HideSelection = false;
			this.treeView1.ImageIndex = 0;
			this.treeView1.ImageList = this.imglistTree;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = 0;
			this.treeView1.ShowLines = false;
			this.treeView1.Size = new System.Drawing.Size(207, 316);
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
			// listView1
			// 
			this.listView1.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listView1.AllowColumnReorder = true;
			this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFileName,
            this.colFileSize,
            this.colUpdate});
			this.listView1.ContextMenuStrip = this.menuList;
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.HoverSelection = true;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(360, 316);
			this.listView1.TabIndex = 0;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView1_AfterLabelEdit);
			this.listView1.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView1_BeforeLabelEdit);
			this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
			this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
			this.listView1.Click += new System.EventHandler(this.listView1_Click);
			this.listView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView1_DragDrop);
			this.listView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView1_DragEnter);
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
			this.listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDown);
			this.listView1.MouseLeave += new System.EventHandler(this.listView1_MouseLeave);
			this.listView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseMove);
			this.listView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseUp);
			// 
			// colFileName
			// 
			this.colFileName.Text = "名前";
			this.colFileName.Width = 163;
			// 
			// colFileSize
			// 
			this.colFileSize.Text = "サイズ";
			this.colFileSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colFileSize.Width = 93;
			// 
			// colUpdate
			// 
			this.colUpdate.Text = "更新日時";
			this.colUpdate.Width = 106;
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
			// imglistList
			// 
			this.imglistList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imglistList.ImageSize = new System.Drawing.Size(16, 16);
			this.imglistList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ExplorerControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.splitContainer1);
			this.Name = "ExplorerControl";
			this.Size = new System.Drawing.Size(571, 316);
			this.Load += new System.EventHandler(this.ExplorerControl_Load);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.menuTree.ResumeLayout(false);
			this.menuList.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion コンポーネント初期化

	}
}
