/*
 * Drives a two-pane file browser: a folder tree built from one or more root paths on the left, and
 * on the right a grid that lists the files of the selected folder. The tree is filled lazily: each
 * folder gets a placeholder child until it is expanded, and selecting a node loads that folder's
 * files into the grid. Cut, copy, paste, delete, rename and new folder come from keys, context
 * menus and drag and drop, and all of them end in the same CopyFolders, DeleteFolder and
 * DeleteFiles helpers. The shared fields currentPath, currentNode and treeInitalized link the tree
 * to the grid, and the tree is only live once SetTreeView has run. Clicks and the Enter key on a
 * file are passed to the host through the OnExecute and OnExecute2 events; it gets no file name,
 * and GetSelectedFiles returns the selected paths.
 */
using LorsaZo.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LorsaZo.CPMainExplorer {
    public partial class MainExplorerControl : UserControl {

        /// <summary>
        /// Shell call that fills an SHFILEINFO for a path. It is used only to get the small closed
        /// and open folder icons that SetTreeView puts in the tree image list.
        /// </summary>
        [DllImport("shell32.dll")]
        static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, int cbSizeFileInfo, uint uFlags);
        /// <summary>
        /// Each icon handle that SHGetFileInfo returns is released through this call once it has
        /// been added to the image list.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int DestroyIcon(IntPtr hIcon);
        /// <summary>
        /// Flag bits for SHGetFileInfo, combined with OR. SetTreeView always asks for an icon in
        /// the small size, and for the open-folder icon it also adds SHGFI_OPENICON.
        /// </summary>
        const uint SHGFI_ICON = 0x000000100;			// get icon
        const uint SHGFI_LARGEICON = 0x000000000;       // get large icon
        const uint SHGFI_SMALLICON = 0x000000001;       // get small icon
        const uint SHGFI_OPENICON = 0x000000002;		// get open icon
        /// <summary>
        /// Managed layout of the native SHFILEINFO record. It is passed by ref together with
        /// Marshal.SizeOf(sfi), so its field order and the two fixed-size string buffers must stay
        /// exactly as declared or the native call writes past the wrong offsets.
        /// </summary>
        private struct SHFILEINFO {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        /// <summary>
        /// Returns a copy of the font whose size is given in pixels, converted from points at a
        /// fixed 96 DPI. For example 9pt becomes 9 * 96 / 72 = 12px. Because the unit is Pixel, the
        /// result does not grow with the system's DPI scaling. A null font falls back to the
        /// control's own Font.
        /// </summary>
        private Font GetDpiFont(Font oldFont) {
            if (oldFont == null) oldFont = this.Font;
            float fOldFontSize = oldFont.SizeInPoints;
            float fMonitorDpi = 96.0f;
            float fNewFontSize = (fOldFontSize * fMonitorDpi) / 72.0f;
            Font local_fontNew = new Font(oldFont.FontFamily, fNewFontSize, oldFont.Style, GraphicsUnit.Pixel);
            return local_fontNew;
        }

        #region メンバー変数
        /// <summary>
        /// Client point in the tree where the current tree drag began, set in treeView1_MouseMove.
        /// treeView1_DragDrop ignores a drop that lands within 3 pixels of it on both axes.
        /// </summary>
        private System.Drawing.Point oldMousePoint = System.Drawing.Point.Empty;
        /// <summary>
        /// Grid-side counterpart of oldMousePoint. It is recorded on every left press in
        /// FileListGridView_MouseDown and checked by FileListGridView_DragDrop with the same
        /// 3-pixel rule.
        /// </summary>
        private System.Drawing.Point m_GridOldPoint = System.Drawing.Point.Empty;
        /// <summary>
        /// Cell value captured when a grid edit begins. CellEndEdit puts it back when the new name
        /// is empty or the rename on disk fails.
        /// </summary>
        private string strOldFileName = "";
        /// <summary>
        /// Bit masks tested against DragEventArgs.KeyState: 8 is the Ctrl key bit and 4 is the
        /// Shift key bit. Ctrl asks for Copy and Shift asks for Move.
        /// </summary>
        const int CtrlMask = 1 << 3;
        const int ShiftMask = 1 << 2;
        /// <summary>
        /// Node captured when the tree context menu opens. Every mnt* handler acts on this node
        /// rather than on the selection at the time of the click.
        /// </summary>
        private System.Windows.Forms.TreeNode m_menuTreeNode;
        /// <summary>
        /// Node currently painted in highlight colours as the drop target. It has to be restored to
        /// the tree's colours when the pointer moves to another node, leaves the tree or drops.
        /// </summary>
        private TreeNode m_tnHighlight;

        //ドラッグされようとしているノード
        private TreeNode m_tnDrag;
        //現在、ドラッグ中かどうかのフラグ
        private bool m_bDragNow;

        /// <summary>
        /// Becomes true only at the end of SetTreeView. Until then the property setters only store
        /// their values, and BeforeExpand and AfterSelect do nothing, so building the tree does not
        /// reload nodes or the list.
        /// </summary>
        private bool treeInitalized;

        /// <summary>
        /// Single-shot delay of 500 ms between a left press on a grid row and the start of a file
        /// drag. It is created in the constructor and disposed in Dispose.
        /// </summary>
        private Timer m_Timer;

        private string title;
        private string[] rootPaths;
        private Icon rootIcon;
        /// <summary>
        /// Full path of the root node above the last folder the user selected. Only
        /// treeView1_AfterSelect sets it.
        /// </summary>
        private string currentRoot;
        /// <summary>
        /// Node found by SubTreeExpand for a requested path. ExpandTree and SetTreeView select it
        /// after expanding. If no node matches, it keeps its previous value.
        /// </summary>
        private TreeNode currentNode;
        /// <summary>
        /// Folder whose files the grid lists. Every list operation and paste goes to this folder,
        /// and it usually ends in a directory separator because it passes through
        /// PathEndAddSeparator.
        /// </summary>
        private string currentPath;
        private string[] rootNames;
        /// <summary>
        /// Upper-cased, dot-prefixed form of ListExtensions, compared against each file's
        /// upper-cased extension in SetFileListGridView.
        /// </summary>
        private string[] listExts;
        private string listExtensions;
        private bool showExtension;
        private bool showHiddenItem;
        private bool showSystemItem;
        private bool showFolder;
        private bool showFileIcon;
        private bool enableDnD;
        private bool enableFileAction;
        // Ctrl+キーの操作中（Mono は Ctrl+C などの C でもセルの編集を始めるので、その編集は始めない）
        private bool m_bCtrlKeyDown;
        /// <summary>
        /// Mirrors FileListGridView.MultiSelect. The grid's own value is only changed once the tree
        /// is initialized.
        /// </summary>
        private bool enableMultiSelect;

        //ドラッグされようとしているファイル
        private string[] m_DragFiles;
#endregion

        /// <summary>
        /// Builds the designer controls, then sets the defaults that the [DefaultValue] attributes
        /// advertise, so an unset property in the designer matches the runtime state.
        /// </summary>
        public MainExplorerControl() {
            InitializeComponent();

            //初期値の設定
            showHiddenItem = true;
            // System items start hidden and hidden items start shown, as ShowSystemItem and
            // ShowHiddenItem declare.
            showSystemItem = false;
            showFolder = true;
            showFileIcon = false;
            enableDnD = true;
            enableFileAction = true;
            enableMultiSelect = false;
            showExtension = true;
            title = "";

            //イベントハンドラを削除しておく
            OnExecute = null;
            // Inside the class a field-like event can be assigned directly; setting it to null
            // drops every subscriber, so these raise nothing until the host attaches handlers
            // after construction.
            OnExecute2 = null;
            OnChangeFolder = null;
            // The tick handler starts at most one drag, because it stops the timer before it does
            // anything else.
            m_Timer = new Timer();
            m_Timer.Interval = 500;
            m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
            // Drag state starts empty, so the first mouse move in the tree starts no drag until a
            // MouseDown on a non-root node arms m_tnDrag.
            treeInitalized = false;
            m_bDragNow = false;
            m_tnHighlight = null;
            m_tnDrag = null;
            //フォント修正
            Font targetFont = GetDpiFont(this.FileListGridView.ColumnHeadersDefaultCellStyle.Font);
            // Each grid style and the tree get a pixel-sized copy of their designer font, so the
            // 9pt fonts are drawn at 12px whatever the display scaling.
            FileListGridView.ColumnHeadersDefaultCellStyle.Font = targetFont;
            targetFont = GetDpiFont(this.FileListGridView.DefaultCellStyle.Font);
            FileListGridView.DefaultCellStyle.Font = targetFont;
            FileListGridView.RowHeadersDefaultCellStyle.Font = GetDpiFont(this.FileListGridView.RowHeadersDefaultCellStyle.Font);
            FileListGridView.RowsDefaultCellStyle.Font = GetDpiFont(this.FileListGridView.RowsDefaultCellStyle.Font);
            treeView1.Font = GetDpiFont(this.treeView1.Font);

        }

        #region プロパティ
        [Category("expCtl")]
        [Description("メッセージボックス等に表示するタイトル")]
        public string Title {
            get {
                return title;
            }
            set {
                title = value;
            }
        }

        /// <summary>
        /// Root folders shown as the top-level tree nodes. Each entry is given a trailing
        /// separator, and the value is checked when it is set.
        /// </summary>
        [Category("expCtl")]
        [Description("ツリーのルートとするパス(複数可)")]
        public string[] RootPaths {
            get {
                return rootPaths;
            }
            // If any entry is not an existing directory, the setter returns before assigning, so
            // the whole array is rejected and the previous roots stay. A null or empty array is
            // stored as it is, and SetTreeView then does nothing.
            set {
                //末尾の\を付加する
                string[] newValues = value;
                if (newValues != null && newValues.Length > 0) {
                    for (int i = 0; i < newValues.Length; i++) {
                        newValues[i] = PathEndAddSeparator(newValues[i]);
                        //ディレクトリのチェックも行う
                        if (!Directory.Exists(newValues[i])) {
                            return;
                        }
                    }
                }
                rootPaths = newValues;
            }
        }

        /// <summary>
        /// When set, this one icon is used for every root node, both closed and open. When null,
        /// SetTreeView asks the shell for each root folder's own icon.
        /// </summary>
        [Category("expCtl")]
        [Description("ツリーのルートのアイコン。空ならデフォルト")]
        [DefaultValue(null)]
        public Icon RootIcon {
            get {
                return rootIcon;
            }
            set {
                rootIcon = value;
            }
        }

        /// <summary>
        /// Read-only. It is filled only by a user selection in the tree, so it stays null until the
        /// user selects a node.
        /// </summary>
        [Category("expCtl")]
        [Description("現在選択されているパスのルート")]
        public string CurrentRoot {
            get {
                return currentRoot;
            }
        }

        [Category("expCtl")]
        [Description("現在選択されているパス")]
        public string CurrentPath {
            // A trailing separator is added only when the path exists as a directory. A path that
            // does not exist is stored unchanged.
            set {
                currentPath = PathEndAddSeparator(value);
            }
            get {
                return currentPath;
            }
        }

        [Category("expCtl")]
        [Description("ツリーのルートの表示名（RootPathsの配列位置で対応。null/空文字ならばパス名を表示）")]
        public string[] RootNames {
            get {
                return rootNames;
            }
            set {
                rootNames = value;
            }
        }

        /// <summary>
        /// Semicolon-separated filter for the grid, for example "txt; .Csv". The setter turns it
        /// into ".TXT" and ".CSV" in listExts.
        /// </summary>
        [Category("expCtl")]
        [Description("表示するファイル拡張子(;区切り文字)。空なら全部")]
        public string ListExtensions {
            get {
                return listExtensions;
            }
            set {
                listExtensions = value;
                // Null keeps the old listExts. SetFileListGridView still shows every file, because
                // it tests listExtensions for null first.
                if (listExtensions == null) return;
                // An empty string splits into a single "" that becomes ".". That never matters,
                // because the list treats an empty ListExtensions as "show all" before it looks at
                // listExts.
                listExts = listExtensions.Split(';');
                for (int i = 0; i < listExts.Length; i++) {
                    listExts[i] = listExts[i].Trim().ToUpper();
                    // Entries are stored with a leading dot so they compare equal to
                    // Path.GetExtension results, which include the dot.
                    if (!listExts[i].StartsWith(".")) listExts[i] = "." + listExts[i];
                }
            }
        }

        [Category("expCtl")]
        [Description("拡張子を表示する")]
        [DefaultValue(true)]
        public bool ShowExtension {
            get {
                return showExtension;
            }
            set {
                showExtension = value;
            }
        }


        [Category("expCtl")]
        [Description("非表示ファイル・フォルダを表示する")]
        [DefaultValue(true)]
        public bool ShowHiddenItem {
            get {
                return showHiddenItem;
            }
            set {
                showHiddenItem = value;
            }
        }

        [Category("expCtl")]
        [Description("システム属性ファイル・フォルダを表示する")]
        [DefaultValue(false)]
        public bool ShowSystemItem {
            get {
                return showSystemItem;
            }
            set {
                showSystemItem = value;
            }
        }

        [Category("expCtl")]
        [Description("リスト側にフォルダを表示する")]
        [DefaultValue(true)]
        public bool ShowFolder {
            get {
                return showFolder;
            }
            set {
                showFolder = value;
            }
        }

        [Category("expCtl")]
        [Description("ファイルのアイコンを読み込む")]
        [DefaultValue(false)]
        public bool ShowFileIcon {
            get {
                return showFileIcon;
            }
            set {
                showFileIcon = value;
            }
        }

        /// <summary>
        /// Before the tree is built only the flag changes; ExplorerControl_Load copies it onto both
        /// controls. After the tree is built, the setter applies it to both controls at once.
        /// </summary>
        [Category("expCtl")]
        [Description("ドラッグ＆ドロップを有効にする")]
        [DefaultValue(true)]
        public bool EnableDnD {
            get {
                return enableDnD;
            }
            set {
                enableDnD = value;
                if (!treeInitalized) return;

                treeView1.AllowDrop = enableDnD;
                FileListGridView.AllowDrop = enableDnD;
            }
        }

        /// <summary>
        /// Turning this off removes the tree and grid context menus and tree label editing. The
        /// keyboard handlers and RenameFolder/RenameFile also check the flag themselves.
        /// </summary>
        [Category("expCtl")]
        [Description("コンテキストメニューや、他のファイル操作を有効にする")]
        [DefaultValue(true)]
        public bool EnableFileAction {
            get {
                return enableFileAction;
            }
            set {
                enableFileAction = value;
                if (!treeInitalized) return;

                // Enabling puts back the tree menu and label editing only. The grid's
                // ContextMenuStrip is not reassigned here.
                if (enableFileAction) {
                    treeView1.ContextMenuStrip = menuTree;

                    treeView1.LabelEdit = true;
                } else {
                    treeView1.ContextMenuStrip = null;
                    FileListGridView.ContextMenuStrip = null;
                    treeView1.LabelEdit = false;
                }
            }
        }

        /// <summary>
        /// Stored always, and pushed to the grid only after SetTreeView has run.
        /// </summary>
        [Category("expCtl")]
        [Description("ファイルの複数選択を有効にする")]
        [DefaultValue(false)]
        public bool EnableMultiSelect {
            get {
                return enableMultiSelect;
            }
            set {
                enableMultiSelect = value;
                if (!treeInitalized) return;

                FileListGridView.MultiSelect = enableMultiSelect;
            }
        }

        /// <summary>
        /// フォルダが変更された
        /// </summary>
        [Category("expCtl")]
        [Description("フォルダが変更された")]
        public event EventHandler OnChangeFolder;

        /// <summary>
        /// ファイルが実行されようとしている
        /// </summary>
        [Category("expCtl")]
        [Description("ファイルが実行されようとしている")]
        public event EventHandler OnExecute;

        /// <summary>
        /// ファイルが実行されようとしている
        /// </summary>
        [Category("expCtl")]
        [Description("ファイルが実行されようとしている")]
        public event EventHandler OnExecute2;

        #endregion
        #region パブリックメソッド
        /// <summary>
        /// 表示データを再取得する
        /// </summary>
        public override void Refresh() {
            // Overrides Control.Refresh without calling the base version: the tree is rebuilt from
            // rootPaths, and the current path is expanded and selected again.
            this.SetTreeView();
        }

        /// <summary>
        /// リスト側の表示データを再取得する
        /// </summary>
        public void ListRefresh() {
            // Reloads the grid from currentPath only; the tree is left as it is.
            this.SetFileListGridView();
        }

        /// <summary>
        /// 指定したパスまでツリーを展開する
        /// </summary>
        /// <param name="targetPath">指定パス。ただし、ルート直下のみ。括弧"\"も不要。</param>
        /// <returns>成功有無</returns>
        public bool ExpandTree(string targetPath) {
            // Layout is suspended while nodes are cleared and refilled along the path, so the tree
            // redraws once at the end.
            treeView1.SuspendLayout();
            currentPath = PathEndAddSeparator(targetPath);
            // The raw argument is passed here, not the separator-ended currentPath, because node
            // Names carry no trailing separator and SubTreeExpand compares them for equality.
            TreeExpand(targetPath);
            // If no node matched, currentNode is whatever an earlier expand or selection left, and
            // that node is selected.
            treeView1.SelectedNode = currentNode;
            treeView1.ResumeLayout();
            treeView1.Select();
            SetFileListGridView();
            // No failure is detected here; true is returned in every case.
            return true;
        }

        /// <summary>
        /// ListView上の選択ファイルを返す
        /// </summary>
        /// <returns></returns>
        public string[] GetSelectedFiles() {
            // Returns null rather than an empty array when no row is selected. DeleteFiles treats
            // null as "nothing to do".
            string[] selFiles = null;

            if (FileListGridView.SelectedRows.Count > 0) {
                selFiles = new string[FileListGridView.SelectedRows.Count];
                int i = 0;
                foreach (DataGridViewRow localRow in FileListGridView.SelectedRows) {
                    selFiles[i] = localRow.Cells["FilePathColumn"].Value.ToString();
                    i++;
                }
            }
            // Paths come from the hidden FilePath column in SelectedRows order, so they are full
            // paths even when the visible name has no extension.
            return selFiles;
        }

        #endregion

        #region プライベートメソッド
        #region 基本処理
        /// <summary>
        /// ツリーの下にフォルダを新規作成する
        /// </summary>
        /// <param name="folderName">文字列を取得し、同名の場合は、(カッコ)数値を付加して文字列を返す</param>
        /// <param name="path">フォルダ作成のパス</param>
        private string GetNewFolderName(string folderName, string path) {
            // Finds a name not yet used in path by trying folderName, then "folderName (1)",
            // "folderName (2)" and so on, ignoring case.
            string res = folderName;
            int number = 0;
            bool chk = false;
            try {
                DirectoryInfo di = new DirectoryInfo(path);
                DirectoryInfo[] dis = di.GetDirectories();
                if (dis != null && dis.Length > 0) {
                    // Each pass rescans every subfolder from the start after a clash. For example,
                    // if "X" and "X (1)" both exist, the first pass moves to "X (1)", the second
                    // moves to "X (2)", and the third finds no clash and ends the loop.
                    do {
                        chk = true;
                        foreach (DirectoryInfo t in dis) {
                            if (string.Compare(res, t.Name, true) == 0) {
                                number++;
                                chk = false;
                                res = folderName + " (" + number.ToString() + ")";
                                break;
                            }
                        }
                    } while (!chk);
                }
            } catch (Exception e) {
                OutputLog.WriteLogData(e);
                // On any I/O error the result is an empty string, which both callers treat as "do
                // not create".
                res = "";
            }
            return res;
        }

        /// <summary>
        /// ツリー下にフォルダを新規作成する
        /// </summary>
        private void CreateNewFolderTree(string createPath) {
            //適切なフォルダ名を貰う
            string newPath = GetNewFolderName("新しいフォルダ", createPath);
            // An empty name means GetNewFolderName failed, so no folder is created.
            if (newPath.Length <= 0) return;

            try {
                // Name holds the full path and Text holds only the new folder name, as in AddTree,
                // so later expand, rename and drop logic can read the path from Name.
                string createFullPath = PathEndAddSeparator(createPath) + newPath;
                System.IO.Directory.CreateDirectory(createFullPath);
                // The node goes under the current tree selection; the path it was created in comes
                // from m_menuTreeNode.
                TreeNode tNode = treeView1.SelectedNode.Nodes.Add(createFullPath);
                tNode.Name = createFullPath;
                tNode.Text = newPath;
                treeView1.SelectedNode = tNode;
                treeView1.Select();
                // Label editing starts at once, and treeView1_AfterLabelEdit moves the folder on
                // disk to the name the user types.
                tNode.BeginEdit();

            } catch(Exception e) {
                OutputLog.WriteLogData(e);
            }
        }

        /// <summary>
        /// ListView下にフォルダを新規作成する
        /// </summary>
        private void CreateNewFolderList(string createPath) {
            //適切なフォルダ名を貰う
            string newPath = GetNewFolderName("新しいフォルダ", createPath);
            // Uses the same free-name search as the tree version, in the grid's current folder.
            if (newPath.Length <= 0) return;

            try {
                // The folder is created on disk; the grid shows folders only after a reload.
                System.IO.Directory.CreateDirectory(PathEndAddSeparator(createPath) + newPath);
                ListViewItem lvItem = new ListViewItem(newPath); //not fullpath
                lvItem.ImageIndex = 0;
                lvItem.Name = newPath;
                lvItem.BeginEdit();
            } catch(Exception e) {
                OutputLog.WriteLogData(e);
            }
            return;
        }

        /// <summary>
        /// ツリーのフォルダを選択して、ラベル編集を始める
        /// </summary>
        /// <param name="tn"></param>
        private void RenameFolder(TreeNode tn) {
            // The global file-action switch also blocks renaming from the menu and F2.
            if (!enableFileAction) {
                return;
            }
            tn.BeginEdit();
        }

        /// <summary>
        /// リストのファイルを選択して、ラベル編集を始める
        /// </summary>
        private void RenameFile() {
            // Only the first selected row is edited; any other selected rows are ignored.
            if(!enableFileAction) return;
            int num = FileListGridView.SelectedRows.Count;
            if (num > 0) {
                //最初の行
                DataGridViewRow row = FileListGridView.SelectedRows[0];
                // The edit is placed on the visible name column, found by its designer name,
                // whatever column the user clicked.
                DataGridViewColumn col = FileListGridView.Columns["FileNameColumn"];

                //編集を開始するセルを取得する
                DataGridViewCell cell = FileListGridView[col.Index, row.Index];
                // The cell must be made current before BeginEdit, because DataGridView edits only
                // its current cell.
                FileListGridView.CurrentCell = cell;
                //編集を開始する
                FileListGridView.BeginEdit(false);
            }
        }

        /// <summary>
        /// フォルダを削除する
        /// </summary>
        /// <param name="path">削除するパス</param>
        /// <param name="Force">同期下にファイルやフォルダが存在しても強制的に削除するか</param>
        /// <returns>成功有無</returns>
        private bool DeleteFolder(string path, bool Force) {
            // Returns true only after a recursive delete finishes. A missing folder, a "No" answer
            // or an exception returns false, and the exception is logged.
            bool res = false;

            try {
                // A missing folder shows a message box and nothing is deleted.
                if (Directory.Exists(path) == false) {
                    MessageBox.Show("フォルダが存在しません。", title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return res;
                }
                string[] files, dirs;
                //同期下のファイル・フォルダを探して、削除して良いかを標示する
                if (Force == false) {
                    // Without Force, the user is asked once if the folder holds files and once
                    // more if it holds subfolders. Either "No" stops the delete.
                    files = Directory.GetFiles(path);
                    if (files.Length > 0) {
                        if (MessageBox.Show("フォルダ内にファイルが存在します。削除しますか？", title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) {
                            return res;
                        }
                    }
                    dirs = Directory.GetDirectories(path);
                    if (dirs.Length > 0) {
                        if (MessageBox.Show("フォルダ内にサブフォルダが存在します。削除しますか？", title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) {
                            return res;
                        }
                    }
                }
                //フォルダ削除の実施
                Directory.Delete(path,true);
                res = true;
            } catch (Exception e) {
                OutputLog.WriteLogData(e);
            }
            return res;
        }

        /// <summary>
        /// Deletes every path in files, whether file or folder, after one confirmation unless Force
        /// is true. Null or empty input returns false without a prompt.
        /// </summary>
        private bool DeleteFiles(string[] files, bool Force) {
            bool res = false;
            if (files == null || files.Length <= 0) return res;
            try {
                //本当に削除して良いかを訊ねる
                if (Force == false) {
                    if (MessageBox.Show("選択されているファイルを削除しますか？", title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) {
                        return res;
                    }
                }
                FileAttributes Attributes;

                // Items are handled in order. An exception or a failed folder delete stops the
                // loop, so items before it stay deleted and false is returned.
                foreach (string file1 in files) {
                    Attributes = File.GetAttributes(file1);
                    // Folders go through DeleteFolder with Force true, so the single confirmation
                    // above covers their contents as well.
                    if (Attributes.HasFlag(FileAttributes.Directory)) {
                        if (!DeleteFolder(file1, true)) {
                            return res;
                        }

                    } else {
                        //ファイルの削除
                        File.Delete(file1);
                    }
                }
                res = true;
            } catch (Exception e) {
                OutputLog.WriteLogData(e);
            }
            return res;
        }

        /// <summary>
        /// フォルダパスを渡して末尾に指定の文字列（\等）を付加して返す。必要無ければ、そのまま返す
        /// </summary>
        /// <param name="path">指定パス</param>
        /// <returns>戻りパス</returns>
        private string PathEndAddSeparator(string path) {
            // Adds one Path.DirectorySeparatorChar only when the path exists as a directory and
            // does not already end in one. For example an existing "C:\Temp" becomes "C:\Temp\"; a
            // file path or a missing path comes back unchanged.
            string ret = path;
            // Directory.Exists returns false for null or empty input, so the index check is only
            // reached for a non-empty existing directory.
            if (System.IO.Directory.Exists(ret) && ret[ret.Length-1] != Path.DirectorySeparatorChar) {
                ret += Path.DirectorySeparatorChar;
            }
            return ret;
        }
        #endregion
        #region クリップボードとDD
        /// <summary>
        /// Puts the paths on the clipboard as a file drop list, together with a Preferred
        /// DropEffect record that marks them as cut.
        /// </summary>
        private void CutFolderClipboard(string[] src) {
            IDataObject ido = new DataObject(DataFormats.FileDrop, src);
            // The 4-byte little-endian value 2 is DragDropEffects.Move. PasteFolder reads it back
            // through GetDragDropEffects to decide whether to move.
            System.IO.MemoryStream ms = new System.IO.MemoryStream(new byte[] { 2, 0, 0, 0 });
            ido.SetData("Preferred DropEffect", ms);
            Clipboard.SetDataObject(ido);
        }
        /// <summary>
        /// Same clipboard layout as CutFolderClipboard, with the effect set to copy.
        /// </summary>
        private void CopyFolderClipboard(string[] src) {
            IDataObject ido = new DataObject(DataFormats.FileDrop, src);
            // Value 1 is DragDropEffects.Copy, so a later paste copies and leaves the sources in
            // place.
            System.IO.MemoryStream ms = new System.IO.MemoryStream(new byte[] { 1, 0, 0, 0 });
            ido.SetData("Preferred DropEffect", ms);
            Clipboard.SetDataObject(ido);
        }

        /// <summary>
        /// フォルダをコピーする（移動もする）
        /// </summary>
        /// <param name="src">コピーしたいフォルダ名</param>
        /// <param name="dest">どこにコピーするか</param>
        /// <param name="Force">既存フォルダが存在したり、同名ファイルが存在したら強制コピーするか</param>
        /// <param name="Move">移動にするか</param>
        /// <returns></returns>
        private bool CopyFolders(string src, string dest, bool Force, bool Move) {
            // Copies or moves src, a file or a folder, into dest. For a folder it recurses into
            // each subfolder. It returns false when the target lies inside the source or when a
            // copy fails. Answering "No" to a prompt skips that item and still counts as success.
            bool res = true;
            try {
                //コピー先が含まれていたら、コピー元に戻れる。それは困るので
                if ((dest.Length >= src.Length) && (dest.Substring(0, src.Length).CompareTo(src) == 0) && (dest.Length == src.Length || dest[src.Length] == Path.DirectorySeparatorChar || dest[src.Length] == Path.AltDirectorySeparatorChar || src.EndsWith("\\"))) {
                    res = false;
                    MessageBox.Show("コピーできません。コピー先にコピー元のフォルダが含まれています。", title, MessageBoxButtons.OK);
                    return res;
                }

                // The destination folder is created when it is missing, so a drop or paste into a
                // folder that has just been deleted still works.
                if (!Directory.Exists(dest)) {
                    //コピー先がないならば、コピー先を作成する
                    Directory.CreateDirectory(dest);
                }

                // GetAttributes throws if src no longer exists, and that reaches the outer catch
                // as a copy error.
                if (File.GetAttributes(src).HasFlag(FileAttributes.Directory)) {

                    //ファイル名とフルパス（末尾に\）の取得
                    string path = PathEndAddSeparator(dest) + Path.GetFileName(src);

                    //フォルダが無ければ、コピー先に作成する
                    if (!Directory.Exists(path)) {
                        Directory.CreateDirectory(path);
                    } else if (Force == false) {
                        // When a folder of the same name exists, one prompt covers the merge.
                        // After "Yes", each clashing file is asked about on its own.
                        if (MessageBox.Show("同じ名前のフォルダが存在します。上書きしますか？", title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) {
                            return res;
                        }
                    }
                    //ファイルをコピーする
                    string[] files = Directory.GetFiles(src);
                    // A failure on one file sets res to false and shows a message but goes on with
                    // the remaining files. Subfolders are then skipped because res is false.
                    foreach (string srcFile in files) {
                        //ファイル名とフルパスの取得
                        string destFile = PathEndAddSeparator(path) + Path.GetFileName(srcFile);
                        try {
                            //強制的にやらせるのでなければ、ファイル存在を先に確認する
                            if (Force == false && File.Exists(destFile)) {
                                // When source and target are the same file, ignoring case, a
                                // notice is shown and the file is skipped; the overwrite prompt is
                                // never offered for it.
                                if (string.Compare(srcFile, destFile, true) == 0 && MessageBox.Show("同フォルダ内に、同じファイルが存在します。", title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk) == DialogResult.OK) {
                                    continue;
                                } else if (MessageBox.Show("ファイルが存在します。上書きしますか？", title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) {
                                    continue;
                                }
                            }
                            //ファイルのコピー
                            File.Copy(srcFile, destFile, true);
                            //移動の場合には、コピー元のファイルを消去する
                            if (Move) {
                                try {
                                    File.Delete(srcFile);
                                } catch (Exception e) {
                                    OutputLog.WriteLogData(e);
                                    MessageBox.Show(srcFile + "の移動でエラーが発生しました（移動元が削除できません）", title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                        } catch (Exception e) {
                            OutputLog.WriteLogData(e);
                            res = false;
                            MessageBox.Show(srcFile + "のコピーでエラーが発生しました。", title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    //サブフォルダのコピー
                    if (res) {
                        // Each subfolder is copied into the new folder by a recursive call with
                        // the same Force and Move flags. The first failure stops the remaining
                        // subfolders.
                        string[] dirs = Directory.GetDirectories(src);
                        foreach (string srcDir in dirs) {
                            if (!CopyFolders(srcDir, path, Force, Move)) {
                                //サブフォルダのコピーでエラー
                                res = false;
                                break;
                            }
                        }
                    }
                    //移動の場合には、コピー元のフォルダを消去する
                    if (res && Move) {
                        try {
                            // Directory.Delete without recursion succeeds only on an empty folder.
                            // A source that still holds skipped or undeleted files stays, and the
                            // error message is shown.
                            Directory.Delete(src);
                        } catch (Exception e) {
                            OutputLog.WriteLogData(e);
                            MessageBox.Show(src + "の移動でエラーが発生しました（移動元が削除できません）", title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }

                } else {
                    // The single-file branch uses the same prompts as the folder loop. Declining
                    // returns true, so PasteFolder and the drop handlers go on to the next item.
                    string path = PathEndAddSeparator(dest) + Path.GetFileName(src);
                    //強制的にやらせるのでなければ、ファイル存在を先に確認する
                    if (Force == false && File.Exists(path)) {
                        if (string.Compare(src, path, true) == 0 && MessageBox.Show("同フォルダ内に、同じファイルが存在します。", title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk) == DialogResult.OK) {
                            return res;
                        } else if (MessageBox.Show("ファイルが存在します。上書きしますか？", title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) {
                            return res;
                        }
                    }
                    //ファイルのコピー
                    File.Copy(src, path, true);
                    //移動の場合には、コピー元のファイルを消去する
                    if (Move) {
                        try {
                            File.Delete(src);
                        } catch (Exception e) {
                            OutputLog.WriteLogData(e);
                            MessageBox.Show(src + "の移動でエラーが発生しました（移動元が削除できません）", title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            } catch (Exception e) {
                OutputLog.WriteLogData(e);
                res = false;
                MessageBox.Show(src + "のコピーでエラーが発生しました。", title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return res;
        }

        /// <summary>
        /// Reads the first byte of the Preferred DropEffect stream as a DragDropEffects value, so a
        /// stream written by the cut or copy helpers gives Move or Copy. Returns None when the
        /// object or the format is missing.
        /// </summary>
        private DragDropEffects GetDragDropEffects(IDataObject obj) {
            DragDropEffects dde = DragDropEffects.None;
            if (obj != null) {
                System.IO.MemoryStream ms = (System.IO.MemoryStream)obj.GetData("Preferred DropEffect");
                if (ms != null) {
                    dde = (DragDropEffects)ms.ReadByte();
                }
            }
            return dde;
        }

        /// <summary>
        /// フォルダを貼り付ける
        /// </summary>
        /// <param name="dest">貼り付け先</param>
        /// <returns>戻り値(bool)</returns>
        private bool PasteFolder(string dest) {
            // Pastes each file drop path from the clipboard into dest through CopyFolders, with
            // prompts enabled. The result is always true, whatever the individual copies return.
            bool res = true;
            IDataObject ido = Clipboard.GetDataObject();
            DragDropEffects ddl = GetDragDropEffects(ido);
            if (ido != null && ido.GetDataPresent(DataFormats.FileDrop)) {
                string[] p = (string[])ido.GetData(DataFormats.FileDrop);
                foreach (string t in p) {
                    // A cut marker moves the items and anything else copies them, so paths copied
                    // by another program that sets no effect are copied.
                    if (ddl.HasFlag(DragDropEffects.Move)) {
                        CopyFolders(t, dest, false, true);
                    } else {
                        CopyFolders(t, dest, false, false);
                    }
                }
            }
            return res;
        }
        #endregion

        #region Tree個別処理
        /// <summary>
        /// Tree構造を調べて同フォルダの下のツリーを表示する。levelは再起的に深さ調査する場合の階層（-1だとlevelを意識しない）
        /// </summary>
        /// <param name="folder">対象パス</param>
        /// <param name="nodes">追加対象のツリー(treeViewのnodesコレクション)</param>
        /// <param name="level">階層</param>
        private void AddTree(string folder, TreeNodeCollection nodes, int level) {
            // Adds one node per subfolder of folder to nodes, skipping system and hidden folders
            // as the Show flags say. A level above 1 fills that many levels; any level of 1 or
            // less, -1 included, adds children only as placeholders.
            try {
                string[] dirs = Directory.GetDirectories(folder);
                FileAttributes Attributes;
                foreach (string dir in dirs) {
                    // Attributes are read per folder, and a folder that cannot be read raises into
                    // the outer catch, which logs the error and leaves out the remaining folders.
                    Attributes = File.GetAttributes(dir);
                    if (showSystemItem == false) {
                        if (Attributes.HasFlag(FileAttributes.System)) continue;
                    }
                    if (showHiddenItem == false) {
                        if (Attributes.HasFlag(FileAttributes.Hidden)) continue;
                    }

                    // Image indices 0 and 1 are the shell's closed and open folder icons that
                    // SetTreeView always loads first.
                    TreeNode tn = new TreeNode(dir, 0, 1);
                    tn.Name = tn.Text;
                    tn.Text = Path.GetFileName(dir);
                    // For example, with level 2 each child gets its own children filled, and the
                    // grandchildren get only placeholders.
                    if (level > 1) {
                        AddTree(dir, tn.Nodes, level - 1);
                    } else {
                        //下にフォルダがあるならば、ダミーを1つだけ入れる
                        try {
                            // A folder with subfolders gets a single "temp" child so the tree
                            // draws an expand glyph. BeforeExpand replaces it with the real
                            // folders.
                            string[] chDirs = System.IO.Directory.GetDirectories(dir);
                            if (chDirs.Length > 0) {
                                // A folder whose listing is denied is still added, without a
                                // placeholder, so it simply shows no expand glyph.
                                tn.Nodes.Add("temp");
                            }
                        } catch (Exception e) {
                            OutputLog.WriteLogData(e);
                        }
                    }
                    // The node is attached only after its children are built, so the tree never
                    // shows a half-filled branch from this call.
                    nodes.Add(tn);
                }
            } catch (Exception e) {
                OutputLog.WriteLogData(e);
            }
        }

        /// <summary>
        /// Walks down from node along the branch that holds upperPath, expanding and refilling each
        /// node on the way and setting currentNode when it reaches an exact match. For example,
        /// with target "C:\DATA\X\Y" it refills X and then stops at Y.
        /// </summary>
        private void SubTreeExpand(TreeNode node, string upperPath) {
            foreach (TreeNode tn in node.Nodes) {
                string nodePath = tn.Name.ToUpper();
                // The test is on upper-cased paths: a node is followed when the target is its
                // path or lies below it. The search goes down only that branch.
                if (upperPath == nodePath || upperPath.StartsWith(nodePath + Path.DirectorySeparatorChar, StringComparison.Ordinal) || upperPath.StartsWith(nodePath + Path.AltDirectorySeparatorChar, StringComparison.Ordinal)) {
                    //Open処理
                    tn.Expand();
                    //全部消す
                    tn.Nodes.Clear();
                    // The node is refilled here directly because BeforeExpand does nothing before
                    // treeInitalized is set, which is the case while SetTreeView runs this search.
                    AddTree(tn.Name, tn.Nodes, 1);
                    // An exact match ends the search; otherwise the search goes one level deeper
                    // into the matched child.
                    if (upperPath == nodePath) {
                        //同じならば終了
                        currentNode = tn;
                        break;
                    } else {
                        this.SubTreeExpand(tn, upperPath);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// 指定のパスまでツリーを開いてくれる（個別メソッドへ分岐）
        /// </summary>
        /// <param name="path">指定パス</param>
        private void TreeExpand(string path) {
            // Upper-casing both sides makes the root and path tests case-insensitive.
            string upperPath = path.ToUpper();
            try {
                TreeNodeCollection tcol = treeView1.Nodes;
                foreach (TreeNode tn in tcol) {
                    string upperRootPath = tn.Name.ToUpper();
                    // A root is chosen when the target contains its path text anywhere, and only
                    // the first such root in rootPaths order is searched, so the order matters
                    // when roots overlap.
                    if (upperPath.Contains(upperRootPath)) {
                        //OPEN処理
                        tn.Expand();
                        this.SubTreeExpand(tn, upperPath);
                        break;
                    }
                }
            } catch (Exception e) {
                OutputLog.WriteLogData(e);
            }
        }


        #endregion
        #endregion
        #region イベントハンドラ
        #region 表示関連

        /// <summary>
        /// ツリービューの中身を各RootPathの再帰で格納する
        /// </summary>
        private void SetTreeView() {
            // Does nothing without roots, so neither the tree nor treeInitalized change.
            if (rootPaths == null || rootPaths.Length <= 0) return;
            treeView1.SuspendLayout();
            // The image list is rebuilt together with the nodes, so root image indices always
            // start again from 2.
            imglistTree.Images.Clear();
            treeView1.Nodes.Clear();
            try {
                var nodes = treeView1.Nodes;
                TreeNode tn;
                //標準アイコンを設定する
                SHFILEINFO sfi = new SHFILEINFO();
                // Indices 0 and 1 are the system folder's closed and open small icons, used for
                // every non-root node.
                SHGetFileInfo(Environment.SystemDirectory, 0, ref sfi, Marshal.SizeOf(sfi), SHGFI_ICON | SHGFI_SMALLICON);
                imglistTree.Images.Add(Icon.FromHandle(sfi.hIcon));
                // Each hIcon is released as soon as it is added, so the shell handle does not
                // outlive this call.
                DestroyIcon(sfi.hIcon);
                SHGetFileInfo(Environment.SystemDirectory, 0, ref sfi, Marshal.SizeOf(sfi), SHGFI_ICON | SHGFI_OPENICON | SHGFI_SMALLICON);
                imglistTree.Images.Add(Icon.FromHandle(sfi.hIcon));
                DestroyIcon(sfi.hIcon);
                // Root i gets images 2i+2 (closed) and 2i+3 (open). For example root 0 uses 2 and
                // 3, and root 1 uses 4 and 5, which requires exactly two images added per root, in
                // order.
                for (int i = 0; i < rootPaths.Length; i++) {
                    if (rootIcon != null) {
                        // The custom icon is added twice so that both index slots of this root
                        // exist.
                        imglistTree.Images.Add(rootIcon);
                        imglistTree.Images.Add(rootIcon);
                    } else {
                        SHGetFileInfo(rootPaths[i], 0, ref sfi, Marshal.SizeOf(sfi), SHGFI_ICON | SHGFI_SMALLICON);
                        imglistTree.Images.Add(Icon.FromHandle(sfi.hIcon));
                        DestroyIcon(sfi.hIcon);
                        SHGetFileInfo(rootPaths[i], 0, ref sfi, Marshal.SizeOf(sfi), SHGFI_ICON | SHGFI_OPENICON | SHGFI_SMALLICON);
                        imglistTree.Images.Add(Icon.FromHandle(sfi.hIcon));
                        DestroyIcon(sfi.hIcon);
                    }
                    // The constructor receives the full root path as Text; Name and Text are set
                    // from it below.
                    tn = new TreeNode(rootPaths[i], i * 2 + 2, i * 2 + 3);
                    // A drive root such as "C:\" keeps its separator, since it equals its own
                    // GetPathRoot. Other roots lose the trailing backslash, so "D:\Data\" becomes
                    // "D:\Data" and matches the separator-free names AddTree creates.
                    tn.Name = (Path.GetPathRoot(tn.Text) == tn.Text) ? tn.Text : tn.Text.TrimEnd(new char[] { '\\' });
                    // A RootNames entry at the same index replaces the label, but Name keeps the
                    // path, so lookups are unaffected.
                    if (rootNames != null && rootNames.Length > i) {
                        tn.Text = rootNames[i];
                    } else {
                        tn.Text = tn.Text.TrimEnd(new char[] { '\\' });
                    }
                    // Roots are filled one level deep, with placeholders below, before they are
                    // added to the tree.
                    AddTree(tn.Name, tn.Nodes, 1);
                    nodes.Add(tn);
                }
            } catch (Exception e) {
                OutputLog.WriteLogData(e);
            } finally {
                this.treeView1.ResumeLayout();
            }
            //表示を初期化する
            if (currentPath != null && currentPath.Length > 0) {
                // After a rebuild the previous folder is expanded and selected again. That
                // selection is programmatic, so AfterSelect ignores it.
                TreeExpand(currentPath);
                treeView1.SelectedNode = currentNode;
            }
            // Set last, so the expands made during the rebuild are handled by SubTreeExpand and
            // not by BeforeExpand.
            treeInitalized = true;
        }

        /// <summary>
        /// リストビューの中身を格納する
        /// </summary>
        private void SetFileListGridView() {
            // Rebuilds the grid's data for currentPath. Any failure, including a null currentPath,
            // is logged and leaves the previous rows shown.
            try {
                // Columns come only from the designer, bound through their DataPropertyName, so
                // extra DataTable columns would not create grid columns.
                FileListGridView.AutoGenerateColumns = false;
                DataTable dt = CreateFileListDataTable();
                if (dt == null) return;
                // Only files are listed; subfolders never appear in the grid.
                var fileNames = System.IO.Directory.EnumerateFiles(currentPath);
                foreach (string file in fileNames) {
                    DataRow dr = dt.NewRow();
                    string extUp = System.IO.Path.GetExtension(file).ToUpper();

                    // The hidden and system filters match the ones AddTree applies to folders.
                    FileAttributes Attributes = File.GetAttributes(file);
                    if (showSystemItem == false) {
                        if (Attributes.HasFlag(FileAttributes.System)) continue;
                    }
                    if (showHiddenItem == false) {
                        if (Attributes.HasFlag(FileAttributes.Hidden)) continue;
                    }
                    // An empty or null filter shows every file. Otherwise the upper-cased
                    // extension must appear in listExts, for example "a.txt" gives ".TXT".
                    if (listExtensions == null || listExtensions.Length <= 0 || listExts.Contains<string>(extUp)) {
                        //リンクを貼る
                        dr["EditLink"] = "再解析";
                        //ファイル名
                        if (showExtension) {
                            dr["FileName"] = Path.GetFileName(file);
                        } else {
                            dr["FileName"] = Path.GetFileNameWithoutExtension(file);
                        }
                        // The full path is always kept in the hidden column, because rename, drag
                        // and GetSelectedFiles read it from there.
                        dr["FilePath"] = file;
                        #region 各種処理
                        //サイズ
                        FileInfo fi = new FileInfo(file);
                        // Sizes are rounded up to whole KB, with an empty file counted as 1 byte.
                        // For example 0 bytes shows 1 KB, 2048 bytes shows 2 KB, and 2049 bytes
                        // gives 2048 after the divide and multiply, so it shows 3 KB.
                        long fsize = fi.Length;
                        if (fsize <= 0) fsize = 1;
                        long fsize2 = (fsize / 1024);
                        fsize2 *= 1024;
                        if (fsize == fsize2) {
                            fsize = fsize / 1024;
                        } else {
                            fsize = fsize / 1024;
                            fsize++;
                        }
                        string KB = " KB";
                        // The "#,##0" format adds group separators, so 1234 KB shows as "1,234
                        // KB".
                        dr["FileSize"] = fsize.ToString("#,##0") + KB;
                        //更新日時
                        dr["FileModify"] = fi.LastWriteTime.ToString("yyyy/MM/dd H:mm");

                        #endregion
                        dt.Rows.Add(dr);
                    }
                }
                //保存
                Int32 rowindex = 0;
                // The index of the selected row is kept before rebinding. The empty catch covers
                // the case where nothing is selected, and the index then stays 0.
                try {
                    rowindex = FileListGridView.SelectedRows[0].Index;
                }catch { }
                // Assigning a new table replaces all rows, which clears the selection.
                FileListGridView.DataSource = dt;
                //リストブランクへのエラーを防止する
                try {
                    // The same row index is selected again. An empty or shorter list throws here,
                    // which the empty catch swallows.
                    FileListGridView[0, rowindex].Selected = true;
                } catch { }
            } catch (Exception e) {
                OutputLog.WriteLogData(e);
            }
        }

        #endregion
        #region コンポーネント・基本イベント関連
        /// <summary>
        /// コントロールが読み込まれた時の処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExplorerControl_Load(object sender, EventArgs e) {
            //ディレクトリ設定の実施
            if (rootPaths != null && rootPaths.Length > 0) {
                // The tree and the list are loaded only when roots were set before load.
                SetTreeView();
                SetFileListGridView();
            }

            if (enableFileAction) {
                treeView1.ContextMenuStrip = menuTree;
                treeView1.LabelEdit = true;
            } else {
                treeView1.ContextMenuStrip = null;
                treeView1.LabelEdit = false;
            }


            // The designer sets AllowDrop on both controls, so this makes them follow EnableDnD.
            treeView1.AllowDrop = enableDnD;
            FileListGridView.AllowDrop = enableDnD;

            FileListGridView.AutoGenerateColumns = false;

        }

        #endregion
        #region Tree固有イベント

        /// <summary>
        /// 名称変更の編集が始まったととき、必要に応じて処理をキャンセルする
        /// ツリーのルートには名前の編集を行わせない
        /// </summary>
        private void treeView1_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e) {
            // Level 0 nodes are roots and cannot be renamed.
            if (e.Node.Level < 1) {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// ツリーの名前編集終了後= ユーザが確定した際に、リネーム処理を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
            // Label is null when the edit ends without a change, and an empty label is ignored as
            // well.
            if (e.Label == null || e.Label.Length <= 0) return;
            // The new path is built from the parent's full path in Name. A root cannot reach this
            // point, because BeforeLabelEdit cancels it, so Parent is not null here.
            string path = PathEndAddSeparator(e.Node.Parent.Name) + e.Label;

            try {
                // On success the node's Name becomes the new path and its children are reloaded,
                // because their stored full paths still point under the old name.
                Directory.Move(e.Node.Name, path);
                e.Node.Name = path;
                e.Node.Nodes.Clear();
                AddTree(path, e.Node.Nodes, 1);
                // A forced collection and finalizer wait run after every successful rename.
                System.GC.Collect();
                GC.WaitForPendingFinalizers();
                treeView1.SelectedNode = e.Node;
                currentPath = path;

            } catch (Exception ee) {
                OutputLog.WriteLogData(ee);
                // Any failure, such as a clash or an access error, cancels the edit, so the label
                // goes back to the old name.
                e.CancelEdit = true;
            }
        }
        /// <summary>
        /// ツリー展開時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
            // Every expand after initialization reloads the node's children from disk, replacing
            // the "temp" placeholder or any earlier contents.
            if (!treeInitalized) return;
            treeView1.BeginUpdate();
            e.Node.Nodes.Clear();
            AddTree(e.Node.Name, e.Node.Nodes, 1);
            treeView1.EndUpdate();
        }

        /// <summary>
        /// 新規選択後、// リストブランクへのエラーを防止する処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e) {
            // Reacts only to selections made with mouse or keyboard. Selections set in code report
            // TreeViewAction.Unknown and are ignored, so ExpandTree and SetTreeView do not reload
            // the list twice or raise OnChangeFolder.
            if (!treeInitalized) return;
            if (e.Node == null) return;
            if (e.Action == TreeViewAction.Unknown) return;

            string path = PathEndAddSeparator(e.Node.Name);

            // Selecting the folder already shown does nothing, so the grid is not reloaded and no
            // event is raised.
            if (currentPath == path) return;
            currentPath = path;
            currentNode = e.Node;

            //RootPathを変更する
            TreeNode tnn = e.Node;
            // Walks up to the top-level node so that CurrentRoot reports the root path above the
            // chosen folder.
            while (tnn.Parent != null) {
                tnn = tnn.Parent;
            }
            currentRoot = tnn.Name;

            // The grid is reloaded before OnChangeFolder is raised, so a handler already sees the
            // new file list.
            SetFileListGridView();

            // The event's sender is the tree view, not this control.
            if (OnChangeFolder != null) {
                OnChangeFolder(sender, EventArgs.Empty);
            }
        }
        #endregion

        #region Click関連
        /// <summary>
        /// Selects the node under a right click, so the context menu opens on that node and
        /// menuTree_Opening captures it.
        /// </summary>
        private void treeView1_Click(object sender, EventArgs e) {
            // The EventArgs is cast to MouseEventArgs directly, to read the button and location of
            // the click.
            MouseEventArgs ev = (MouseEventArgs)e;
            //右クリック時は、コンテキストメニューを表示
            if(treeView1.ContextMenuStrip != null) {
                TreeViewHitTestInfo tvInfo = treeView1.HitTest(ev.Location);
                // A right click on empty space leaves the selection as it is.
                if (ev.Button.HasFlag(MouseButtons.Right) && tvInfo.Node != null) {
                    treeView1.ContextMenuStrip = menuTree;
                    treeView1.SelectedNode = tvInfo.Node;
                }
            }
        }
        #endregion
        #region Drag&Drop関連
        /// <summary>
        /// Runs on every pointer move during a drag over the tree. It highlights the node under the
        /// pointer and sets the effect, reusing the last answer only when the node is the same and
        /// the first dragged item already sits in that folder.
        /// </summary>
        private void treeView1_DragOver(object sender, DragEventArgs e) {
            //現在マウスのある位置にあるTreeNodeを取得する
            System.Drawing.Point pt = treeView1.PointToClient(new System.Drawing.Point(e.X, e.Y));
            // pt is in tree client coordinates, because DragEventArgs gives screen coordinates.
            TreeNode tn = treeView1.GetNodeAt(pt);
            if (tn != null) {
                //ドロップできるデータが、ドラッグされているか調べる
                string[] p = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                if (p != null && p.Length > 0) {
                    // The parent folder of the first dragged path. When it equals the highlighted
                    // node's path, the effect is None without checking again.
                    string pp = Path.GetDirectoryName(p[0]);

                    // A changed node, or a first item from another folder, leads to a fresh
                    // evaluation and moves the highlight.
                    if (!ReferenceEquals(m_tnHighlight, tn) || pp != tn.Name) {
                        //前にBackColor、ForeColorを変更したものを元に戻す
                        if (m_tnHighlight != null) {
                            m_tnHighlight.BackColor = treeView1.BackColor;
                            m_tnHighlight.ForeColor = treeView1.ForeColor;
                        }
                        //背景色を青にし、選択された時と同じ色にする
                        tn.BackColor = SystemColors.Highlight;
                        tn.ForeColor = SystemColors.HighlightText;

                        m_tnHighlight = tn;
                        //ドロップできるデータが、ドラッグされているか調べる
                        if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                            //受け入れ状態を、移動かコピーにする
                            bool selfDrop = true;
                            // A drop is refused only when every item is the node itself or already
                            // directly inside it. For example, dragging "C:\A\f.txt" onto "C:\A"
                            // is refused, while adding "C:\B\g.txt" to the drag allows the drop.
                            foreach (string t in p) {
                                // Both comparisons ignore case, and the node path must be
                                // separator-free, as AddTree sets it.
                                if ((string.Compare(t, tn.Name, true) != 0) && (string.Compare(Path.GetDirectoryName(t), tn.Name, true) != 0)) {
                                    //一つでもだめならば、終了
                                    selfDrop = false;
                                    break;
                                }
                            }
                            if (selfDrop) {
                                //自分のフォルダ内にドロップするならば、ダメ
                                e.Effect = DragDropEffects.None;
                            } else if ((e.KeyState & CtrlMask) == CtrlMask && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy) {
                                // Ctrl is checked before Shift, and with neither key pressed the
                                // tree defaults to Move.
                                e.Effect = DragDropEffects.Copy;
                            } else if ((e.KeyState & ShiftMask) == ShiftMask && (e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move) {
                                e.Effect = DragDropEffects.Move;
                            } else {
                                //基本Moveで動作
                                e.Effect = DragDropEffects.Move;
                            }
                        } else {
                            //受け入れない状態にする
                            e.Effect = DragDropEffects.None;
                        }
                    } else {
                        e.Effect = DragDropEffects.None;
                    }
                }
            } else {
                // Off any node the highlight is painted back but m_tnHighlight keeps the
                // reference, so the next node entered is still detected as a change.
                if (m_tnHighlight != null) {
                    m_tnHighlight.BackColor = treeView1.BackColor;
                    m_tnHighlight.ForeColor = treeView1.ForeColor;
                }
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Sets the effect for a drag as it enters the tree, with the same rules as DragOver. Over
        /// empty space the effect is left unset; DragOver then decides it as the pointer moves.
        /// </summary>
        private void treeView1_DragEnter(object sender, DragEventArgs e) {
            //イベントパラメータからデータを取得
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                System.Drawing.Point pt = treeView1.PointToClient(new System.Drawing.Point(e.X, e.Y));
                string[] p = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                TreeNode tn = treeView1.GetNodeAt(pt);
                // Starts true, so when no node is under the pointer the loop is skipped and no
                // effect is set.
                bool selfDrop = true;
                if (tn != null) {
                    foreach (string t in p) {
                        if ((string.Compare(t, tn.Name, true) != 0) && (string.Compare(Path.GetDirectoryName(t), tn.Name, true) != 0)) {
                            //一つでもだめならば、終了
                            selfDrop = false;
                            break;
                        }
                    }
                    if (selfDrop) {
                        //自分のフォルダ内にドロップするならば、ダメ
                        e.Effect = DragDropEffects.None;
                    } else if ((e.KeyState & CtrlMask) == CtrlMask && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy) {
                        e.Effect = DragDropEffects.Copy;
                    } else if ((e.KeyState & ShiftMask) == ShiftMask && (e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move) {
                        e.Effect = DragDropEffects.Move;
                    } else {
                        e.Effect = DragDropEffects.Move;
                    }
                }
            } else {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Restores and forgets the highlighted node when a drag leaves the tree without dropping.
        /// </summary>
        private void treeView1_DragLeave(object sender, EventArgs e) {
            if (m_tnHighlight != null) {
                m_tnHighlight.BackColor = treeView1.BackColor;
                m_tnHighlight.ForeColor = treeView1.ForeColor;
                m_tnHighlight = null;
            }
        }

        /// <summary>
        /// Copies or moves the dropped paths into the folder under the pointer, according to the
        /// effect chosen during the drag, then refreshes the node and the list.
        /// </summary>
        private void treeView1_DragDrop(object sender, DragEventArgs e) {
            System.Drawing.Point pt = treeView1.PointToClient(new System.Drawing.Point(e.X, e.Y));
            //一定以上の距離引っ張らないと、ドラッグ＆ドロップしない仕組み
            int x = oldMousePoint.X - pt.X;
            int y = oldMousePoint.Y - pt.Y;
            // For example, with the drag started at (10,10), a drop at (12,13) gives dx = -2 and
            // dy = -3, so it is ignored as a click rather than a drag.
            if ((x > -4 && x < 4) && (y > -4 && y < 4)) {
                return;
            }
            // A drop with no file data makes p null, and the loop below then throws.
            string[] p = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            TreeNode tn = treeView1.GetNodeAt(pt);
            if (tn != null) {
                // Becomes true when at least one dropped item is a folder, in which case the
                // target node's children must be reloaded.
                bool localUp = false;
                foreach (string t in p) {
                    // Items that are the target or already in it are skipped, as the selfDrop test
                    // in DragOver does.
                    if ((string.Compare(t, tn.Name, true) != 0) && (string.Compare(Path.GetDirectoryName(t), tn.Name, true) != 0)) {
                        if (Directory.Exists(t)) localUp = true;
                        // Any effect other than Move or Copy, Link for example, copies nothing.
                        if (e.Effect == DragDropEffects.Move) {
                            CopyFolders(t, tn.Name, false, true);
                        } else if (e.Effect == DragDropEffects.Copy) {
                            CopyFolders(t, tn.Name, false, false);
                        }
                    }
                }

                if (localUp) {
                    tn.Nodes.Clear();
                    this.AddTree(tn.Name, tn.Nodes, 1);
                }
                // The grid is reloaded for currentPath, whichever node received the drop.
                this.ListRefresh();
            }
            if (m_tnHighlight != null) {
                m_tnHighlight.BackColor = treeView1.BackColor;
                m_tnHighlight.ForeColor = treeView1.ForeColor;
                m_tnHighlight = null;
            }
        }

        /// <summary>
        /// Arms a drag for the node under a left press. Root nodes are never dragged because they
        /// have no Parent.
        /// </summary>
        private void treeView1_MouseDown(object sender, MouseEventArgs e) {
            //ドラッグされようとしているデータをクリアする
            m_tnDrag = null;
            //マウスの左ボタンが押されているか調べる
            if (e.Button.HasFlag(MouseButtons.Left)) {
                //現在マウスのある位置にあるTreeNodeを取得する
                TreeNode tn = treeView1.GetNodeAt(e.X, e.Y);
                if (tn != null && tn.Parent != null) {
                    m_tnDrag = tn;
                }
            }
        }

        /// <summary>
        /// Starts a tree drag once the pointer moves off the pressed node onto empty space or
        /// another node, carrying its full path as a file drop.
        /// </summary>
        private void treeView1_MouseMove(object sender, MouseEventArgs e) {
            bool bBeginDrag = false;
            // A move that arrives while a drag is under way starts no second drag.
            if (m_tnDrag != null && !m_bDragNow) {   //ドラッグされようとしているか調べる

                // The start point is saved on every move while armed. It is in tree client
                // coordinates, like the pt value in treeView1_DragDrop.
                oldMousePoint = new System.Drawing.Point(e.X, e.Y);
                //現在マウスのある位置にあるTreeNodeを取得する
                TreeNode tn = treeView1.GetNodeAt(e.X, e.Y);
                if (tn == null) {
                    //TreeNode上でない場合は、ドラッグ開始
                    bBeginDrag = true;

                } else {
                    //ドラッグされようとしているTreeNodeでなければ、ドラッグ開始
                    if (!ReferenceEquals(tn, m_tnDrag)) {
                        bBeginDrag = true;
                    }

                }
                // DoDragDrop blocks until the drop finishes, so m_bDragNow stays true across any
                // MouseMove, MouseLeave or MouseUp raised meanwhile.
                if (bBeginDrag) {
                    string[] p = { m_tnDrag.Name };
                    DataObject dao = new DataObject(DataFormats.FileDrop, p);
                    m_bDragNow = true;
                    DragDropEffects dde = treeView1.DoDragDrop(dao, DragDropEffects.All);
                    // After a drag that moved or copied, the source parent's children are reloaded
                    // and the tree is expanded toward the dragged folder's old path.
                    if (dde != DragDropEffects.None) {
                        TreeNode pNode = m_tnDrag.Parent;

                        //ドラッグされたフォルダの親を再描画して、最終的に再ドロップされたフォルダを選択状態にする
                        if (pNode != null) {
                            pNode.Nodes.Clear();
                            AddTree(pNode.Name, pNode.Nodes, 1);
                            TreeExpand(m_tnDrag.Name);
                        }
                    }
                    // Both drag fields are reset after any drag, successful or not, so the next
                    // one needs a new MouseDown.
                    m_bDragNow = false;
                    m_tnDrag = null;
                }
            }
        }

        /// <summary>
        /// Leaving the tree cancels an armed drag that has not started, but not one that DoDragDrop
        /// is running.
        /// </summary>
        private void treeView1_MouseLeave(object sender, EventArgs e) {
            if (!m_bDragNow) {
                m_tnDrag = null;
            }
        }

        /// <summary>
        /// Releasing the button before moving off the node cancels the armed drag, so a plain click
        /// never starts one.
        /// </summary>
        private void treeView1_MouseUp(object sender, MouseEventArgs e) {
            if (!m_bDragNow) {
                m_tnDrag = null;
            }
        }

        #endregion
        #region Keyboard関連

        /// <summary>
        /// キーボード動作（コピー貼り付け）
        /// </summary> 
        private void treeView1_KeyDown(object sender, KeyEventArgs e) {
            // Keyboard file operations on the selected folder. Every key is ignored while file
            // actions are disabled.
            if(!enableFileAction) return;
            string[] p;
            TreeNode ppNode = null;
            // The bare catch swallows every error, including a null SelectedNode, so a key with
            // nothing selected simply does nothing.
            try {
                switch (e.KeyCode) {
                    case Keys.F2:
                        //フォルダ名を変更する？
                        RenameFolder(treeView1.SelectedNode);
                        break;
                    case Keys.C:
                        //ファイルをコピペ用に退避する
                        if (!e.Control) break;
                        // The clipboard gets a single path, the selected folder's Name.
                        p = new string[] { treeView1.SelectedNode.Name };
                        CopyFolderClipboard(p);
                        break;
                    case Keys.X:
                        //ファイルをコピペ用に退避する
                        if (!e.Control) break;
                        p = new string[] { treeView1.SelectedNode.Name };
                        CutFolderClipboard(p);
                        break;
                    case Keys.V:
                        if (!e.Control) break;
                        // After pasting, the target node is refilled two levels deep, and then
                        // Refresh rebuilds the whole tree.
                        PasteFolder(treeView1.SelectedNode.Name);
                        treeView1.BeginUpdate();
                        treeView1.SelectedNode.Nodes.Clear();
                        AddTree(treeView1.SelectedNode.Name, treeView1.SelectedNode.Nodes, 2);
                        treeView1.EndUpdate();
                        this.Refresh();
                        break;
                    case Keys.Delete:
                        //ファイルを削除する
                        ppNode = treeView1.SelectedNode.Parent;
                        // Roots cannot be deleted: without a parent, Delete does nothing.
                        if (ppNode != null) {
                            DeleteFolder(treeView1.SelectedNode.Name, false);

                            //表示部を更新
                            ppNode.Nodes.Clear();
                            // The parent is refilled without the removed folder. ExpandTree then
                            // selects the parent and reloads the grid.
                            AddTree(ppNode.Name, ppNode.Nodes, 2);
                            //フォルダが消えるので、一つ上に戻す
                            this.ExpandTree(ppNode.Name);
                            this.ListRefresh();
                        }
                        break;
                    // Ctrl+D does the same as Delete.
                    case Keys.D:
                        if (!e.Control) break;
                        ppNode = treeView1.SelectedNode.Parent;
                        if (ppNode == null) break;
                        DeleteFolder(treeView1.SelectedNode.Name, false);

                        //表示部を更新
                        ppNode.Nodes.Clear();
                        AddTree(ppNode.Name, ppNode.Nodes, 2);
                        //フォルダが消えるので、一つ上に戻す
                        this.ExpandTree(ppNode.Name);
                        this.ListRefresh();
                        break;
                    case Keys.F5:
                        //情報を再ロードする
                        this.Refresh();
                        break;
                }
            } catch {
            }
        }

        #endregion

        #region メニュー関連
        /// <summary>
        /// Keeps the node the menu was opened on and enables items to match: roots cannot be cut,
        /// deleted or renamed, and paste is enabled only when the clipboard holds a file drop list.
        /// </summary>
        private void menuTree_Opening(object sender, CancelEventArgs e) {

            try {
                // With no selected node the next line throws, the catch swallows it, and every
                // item keeps the state it had the last time the menu opened.
                m_menuTreeNode = treeView1.SelectedNode;
                //ルートはTreeのみで、切取・削除・リネームほか何もさせない
                if (treeView1.SelectedNode.Parent == null) {
                    mntCut.Enabled = false;
                    mntDelete.Enabled = false;
                    mntRename.Enabled = false;
                } else {
                    mntCut.Enabled = true;
                    mntDelete.Enabled = true;
                    mntRename.Enabled = true;

                }
                // Only the presence of a file drop is checked, not whether the paths still exist.
                IDataObject ido = Clipboard.GetDataObject();
                if (ido != null && ido.GetDataPresent(DataFormats.FileDrop)) {
                    mntPaste.Enabled = true;
                } else {
                    mntPaste.Enabled = false;
                }
            } catch {
            }
        }

        /// <summary>
        /// Copy, cut, delete and rename need at least one selected row. New folder and its
        /// separator are shown only when ShowFolder is true.
        /// </summary>
        private void menuList_Opening(object sender, CancelEventArgs e) {
            if (FileListGridView.SelectedRows.Count <= 0) {
                mnlCopy.Enabled = false;
                mnlCut.Enabled = false;
                mnlDelete.Enabled = false;
                mnlRename.Enabled = false;
            } else {
                mnlCopy.Enabled = true;
                mnlCut.Enabled = true;
                mnlDelete.Enabled = true;
                mnlRename.Enabled = true;
            }
            if (showFolder) {
                mnlNew.Enabled = true;
                mnlNew.Visible = true;
                mnlSep1.Visible = true;
            } else {
                mnlNew.Enabled = false;
                mnlNew.Visible = false;
                mnlSep1.Visible = false;
            }
            // Paste is enabled under the same clipboard rule as in the tree menu.
            IDataObject ido = Clipboard.GetDataObject();
            if (ido != null && ido.GetDataPresent(DataFormats.FileDrop)) {
                mnlPaste.Enabled = true;
            } else {
                mnlPaste.Enabled = false;
            }
        }

        /// <summary>
        /// All tree menu handlers act on m_menuTreeNode and swallow their own errors; a null node
        /// just ends the action.
        /// </summary>
        private void mntNew_Click(object sender, EventArgs e) {
            try {
                // Passes the node's full path. CreateNewFolderTree adds the new child under the
                // current tree selection.
                CreateNewFolderTree(m_menuTreeNode.Name);
            } catch { };
        }

        /// <summary>
        /// Marks the right-clicked folder as cut; the move happens on the next paste.
        /// </summary>
        private void mntCut_Click(object sender, EventArgs e) {
            try {
                string[] p = { m_menuTreeNode.Name };
                CutFolderClipboard(p);
            } catch { };
        }

        private void mntCopy_Click(object sender, EventArgs e) {
            try {
                string[] p = { m_menuTreeNode.Name };
                CopyFolderClipboard(p);
            } catch { };
        }

        /// <summary>
        /// Pastes into the node's folder, then refills it two levels deep and reloads the grid.
        /// </summary>
        private void mntPaste_Click(object sender, EventArgs e) {
            try {
                PasteFolder(m_menuTreeNode.Name);
                treeView1.BeginUpdate();
                m_menuTreeNode.Nodes.Clear();
                AddTree(m_menuTreeNode.Name, m_menuTreeNode.Nodes, 2);
                treeView1.EndUpdate();
                this.ListRefresh();
            } catch { };
        }

        /// <summary>
        /// Deletes the folder after confirmation, then shows its parent refilled and selected.
        /// Roots have no parent and are left alone.
        /// </summary>
        private void mntDelete_Click(object sender, EventArgs e) {
            try {
                //削除後の処理
                TreeNode ppNode = m_menuTreeNode.Parent;
                if (ppNode != null) {
                    DeleteFolder(m_menuTreeNode.Name, false);

                    //表示部を更新
                    ppNode.Nodes.Clear();
                    AddTree(ppNode.Name, ppNode.Nodes, 2);
                    //フォルダが消えるので、一つ上に戻す
                    ExpandTree(ppNode.Name);
                    ListRefresh();
                }
            } catch { };
        }

        /// <summary>
        /// RenameFolder checks enableFileAction and starts the label edit, and
        /// treeView1_AfterLabelEdit does the rename.
        /// </summary>
        private void mntRename_Click(object sender, EventArgs e) {
            RenameFolder(m_menuTreeNode);
        }

        /// <summary>
        /// The new folder is created in the grid's current folder.
        /// </summary>
        private void mnlNew_Click(object sender, EventArgs e) {
            CreateNewFolderList(currentPath);
        }

        /// <summary>
        /// With no selection GetSelectedFiles gives null, which goes straight into the DataObject.
        /// </summary>
        private void mnlCut_Click(object sender, EventArgs e) {
            string[] selFiles = GetSelectedFiles();
            CutFolderClipboard(selFiles);
        }

        private void mnlCopy_Click(object sender, EventArgs e) {
            string[] selFiles = GetSelectedFiles();
            CopyFolderClipboard(selFiles);
        }

        /// <summary>
        /// Pastes into the listed folder and reloads the grid. The tree is not refilled here.
        /// </summary>
        private void mnlPaste_Click(object sender, EventArgs e) {
            PasteFolder(currentPath);
            this.ListRefresh();
        }

        /// <summary>
        /// DeleteFiles asks once and handles files and folders alike.
        /// </summary>
        private void mnlDelete_Click(object sender, EventArgs e) {
            string[] selFiles = GetSelectedFiles();
            DeleteFiles(selFiles, false);
            this.ListRefresh();
        }

        private void mnlRename_Click(object sender, EventArgs e) {
            RenameFile();
        }
        #endregion
        #region Other Events
        /// <summary>
        /// リスト表示用のデータ作成
        /// </summary>
        /// <returns>DataTableを戻す</returns>
        private DataTable CreateFileListDataTable() {
            // Returns an empty table whose column names must equal the DataPropertyName of each
            // designer column (EditLink, FileIcon, FileName, FileSize, FileModify, FilePath), or
            // the grid shows those columns empty.
            DataTable dt = null;
            try {
                dt = new DataTable();
                // Every column is a string, including FileIcon, whose value CellFormatting
                // replaces with an image.
                dt.Columns.Add("EditLink", typeof(string));
                dt.Columns.Add("FileIcon", typeof(string));
                dt.Columns.Add("FileName", typeof(string));
                dt.Columns.Add("FileSize", typeof(string));
                dt.Columns.Add("FileModify", typeof(string));
                dt.Columns.Add("FilePath", typeof(string));
            } catch {
                dt = null;
            }
            return dt;
        }
        #endregion
        #region FileListGridView
        /// <summary>
        /// アイコンの描画をするためのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileListGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            // Every row's icon cell gets the same embedded image, whatever the file type. The
            // stored string is never shown.
            if (FileListGridView.Columns[e.ColumnIndex].Name.Equals("FileIconColumn")) {
                e.Value = Resources.ico_report_blue;
            }
        }

        /// <summary>
        /// Copies or moves the dropped paths into the listed folder according to the effect, then
        /// reloads the grid. Nothing happens while drag and drop is disabled.
        /// </summary>
        private void FileListGridView_DragDrop(object sender, DragEventArgs e) {
            if (!enableDnD) return;
            // The drop point is converted through treeView1's client coordinates and compared with
            // m_GridOldPoint for the 3-pixel rule.
            System.Drawing.Point pt = treeView1.PointToClient(new System.Drawing.Point(e.X, e.Y));
            //一定以上の距離引っ張らないと、ドラッグ＆ドロップしない仕組み
            int x = m_GridOldPoint.X - pt.X;
            int y = m_GridOldPoint.Y - pt.Y;
            if ((x > -4 && x < 4) && (y > -4 && y < 4)) {
                return;
            }

            // The trailing backslash is removed so the folder matches Path.GetDirectoryName
            // results. For example "C:\Data\" becomes "C:\Data".
            string localDir = this.currentPath;
            if (localDir.EndsWith("\\")) localDir = localDir.Remove(localDir.Length - 1);

            string[] p = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // Items already in this folder, or equal to it, are skipped, so dragging a row back
            // onto its own list copies nothing.
            foreach (string t in p) {
                if ((string.Compare(t, localDir, true) != 0) && (string.Compare(Path.GetDirectoryName(t), localDir, true) != 0)) {
                    if (e.Effect == DragDropEffects.Move) {
                        CopyFolders(t, localDir, false, true);
                    } else if (e.Effect == DragDropEffects.Copy) {
                        CopyFolders(t, localDir, false, false);
                    }
                }
            }
            this.ListRefresh();
        }

        /// <summary>
        /// Decides the effect for a drag entering the grid, with the same self-drop rule as the
        /// tree. Without a modifier key the grid chooses Copy, whereas the tree chooses Move.
        /// </summary>
        private void FileListGridView_DragEnter(object sender, DragEventArgs e) {
            if (!enableDnD) return;
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                // currentPath is trimmed the same way as in the drop handler, so both use the same
                // comparison.
                string localDir = this.currentPath;
                if (localDir.EndsWith("\\")) localDir = localDir.Remove(localDir.Length - 1);

                string[] p = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                // The drop is refused only if every item already lives in, or is, the listed
                // folder.
                bool selfDrop = true;
                foreach (string t in p) {
                    if ((string.Compare(t, localDir, true) != 0) && (string.Compare(Path.GetDirectoryName(t), localDir, true) != 0)) {
                        //一つでもだめならば、終了
                        selfDrop = false;
                        break;
                    }
                }
                //自分のフォルダ内にドロップするならば、ダメ
                if (selfDrop) {
                    e.Effect = DragDropEffects.None;
                } else if ((e.KeyState & CtrlMask) == CtrlMask && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy) {
                    e.Effect = DragDropEffects.Copy;
                } else if ((e.KeyState & ShiftMask) == ShiftMask && (e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move) {
                    e.Effect = DragDropEffects.Move;
                } else {
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        /// <summary>
        /// Records the press point and, for a left press on a cell, the row's full path, then
        /// starts the delay timer that may begin a drag.
        /// </summary>
        private void FileListGridView_MouseDown(object sender, MouseEventArgs e) {

            //ドラッグされようとしているデータをクリアする
            if (!enableDnD) return;
            // Any earlier pending file is dropped first, so a press outside a cell cannot drag the
            // last row.
            m_DragFiles = null;
            m_GridOldPoint = new System.Drawing.Point(e.X, e.Y);
            //マウスの位置にあるDataGridViewのセルを調べる
            DataGridView.HitTestInfo hti = FileListGridView.HitTest(e.X, e.Y);
            if (hti.Type == DataGridViewHitTestType.Cell && e.Button == MouseButtons.Left) {
                //ドラッ グする文字列を取得する
                DataGridViewColumn col = FileListGridView.Columns["FilePathColumn"];

                // The path comes from the hidden FilePath column of the pressed row, not from the
                // visible name.
                DataGridViewCell cell = FileListGridView[col.Index, hti.RowIndex];
                m_DragFiles = new string[] { cell.Value.ToString() };
                //タイマを作動させる
                m_Timer.Start();

            }
        }
        private void m_Timer_Tick(object sender, EventArgs e) {

            //タイマ停止
            m_Timer.Stop();

            // The timer is single-shot: it is stopped first, so each press starts at most one
            // drag, and only while the left button is still held.
            if (m_DragFiles != null && m_DragFiles.Length > 0 && (Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left) {
                //ドラッグ開始
                DataObject dao = new DataObject(DataFormats.FileDrop, m_DragFiles);

                // The drag result is not used: the grid is not reloaded after a move. The drop
                // handler refreshes only its own target.
                FileListGridView.DoDragDrop(dao, DragDropEffects.All);
            }
        }

        /// <summary>
        /// A left click on a cell of the EditLink column raises OnExecute2 with the grid as sender.
        /// The host reads the row through GetSelectedFiles.
        /// </summary>
        private void FileListGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.Button == MouseButtons.Left && e.ColumnIndex >= 0 && e.RowIndex >= 0) {
                DataGridViewCell cell = FileListGridView[e.ColumnIndex, e.RowIndex];
                if (cell.OwningColumn.Name == "EditLinkColumn" && OnExecute2 != null) {
                    //選択を開く
                    OnExecute2(sender, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Handles keys on the grid. Enter opens the selection even when file actions are off,
        /// because that test comes before the enableFileAction check.
        /// </summary>
        private void FileListGridView_KeyDown(object sender, KeyEventArgs e) {
            // Records whether Ctrl is held on each key press, so that CellBeginEdit can cancel an
            // edit started by Ctrl+C, Ctrl+V and similar keys.
            m_bCtrlKeyDown = e.Control;
            // Only the Enter key itself opens the selected file.
            if (e.KeyCode == Keys.Enter) {
                if (OnExecute != null) {
                    //選択を開く
                    OnExecute(sender, EventArgs.Empty);
                }
            }
            // Below this point every key needs file actions to be enabled.
            if (!enableFileAction) return;
            string[] selFiles;
            switch (e.KeyCode) {
                case Keys.F2:
                    //ファイル名を変更する
                    RenameFile();
                    break;
                case Keys.C:
                    //ファイルをコピペ用に退避する
                    if (!e.Control) break;
                    selFiles = GetSelectedFiles();
                    CopyFolderClipboard(selFiles);
                    break;
                case Keys.X:
                    //ファイルをカットする（コピーして、古いのを消す）
                    if (!e.Control) break;
                    selFiles = GetSelectedFiles();
                    CutFolderClipboard(selFiles);
                    break;
                case Keys.V:
                    if (!e.Control) break;
                    // A paste goes into the listed folder and the grid is reloaded. The tree is
                    // not updated.
                    PasteFolder(currentPath);
                    this.ListRefresh();
                    break;
                case Keys.Delete:
                    //ファイルを削除する
                    selFiles = GetSelectedFiles();
                    // Delete and Ctrl+D share one path: confirm, delete files and folders, reload
                    // the list.
                    DeleteFiles(selFiles, false);
                    this.ListRefresh();
                    break;
                case Keys.D:
                    if (!e.Control) break;
                    selFiles = GetSelectedFiles();
                    DeleteFiles(selFiles, false);
                    this.ListRefresh();
                    break;
                case Keys.F5:
                    //情報を再ロードする
                    this.ListRefresh();
                    break;
            }
        }

        /// <summary>
        /// Decides whether a grid cell may enter edit mode and records its current value.
        /// </summary>
        private void FileListGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            //「再解析」のリンクには編集を開始させないようにする
            Rectangle rect = FileListGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            // ContentBounds is relative to the cell, so the cursor is first put in grid client
            // coordinates and then shifted by the cell's top-left corner.
            Point point = FileListGridView.PointToClient(System.Windows.Forms.Cursor.Position);
            Point newPoint = new Point(point.X - rect.Left, point.Y - rect.Top);

            // A click on the cell's content, such as the underlined name that opens a file, is
            // never turned into an edit. An edit while Ctrl was down is cancelled once, and the
            // flag is then cleared.
            if (FileListGridView[e.ColumnIndex, e.RowIndex].ContentBounds.Contains(newPoint) || m_bCtrlKeyDown) {
                m_bCtrlKeyDown = false;
                e.Cancel = true;
            }
            //編集開始箇所が、ファイルのときだけ保存。
            DataGridViewCell cell = FileListGridView[e.ColumnIndex, e.RowIndex];
            // The value is recorded even when the edit is cancelled, so CellEndEdit always has the
            // name from before this edit.
            strOldFileName = cell.Value.ToString();
        }

        /// <summary>
        /// Renames the file on disk once a name cell is committed, then keeps the grid's stored
        /// full path in step.
        /// </summary>
        private void FileListGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            //fullpathのfileをrename
            DataGridViewCell cell = FileListGridView[e.ColumnIndex, e.RowIndex];
            string newName = cell.Value.ToString();
            // An empty name puts the old value back and touches nothing on disk.
            if (String.IsNullOrEmpty(newName)) {
                cell.Value = strOldFileName;
                return;
            }
            // An unchanged name skips the rename, so leaving edit mode without typing does no I/O.
            if (strOldFileName != newName) {
                DataGridViewColumn col = FileListGridView.Columns["FilePathColumn"];

                DataGridViewCell cellPath = FileListGridView[col.Index, e.RowIndex];
                string path = cellPath.Value.ToString();

                // The new full path reuses the original folder, and also the original extension
                // when extensions are hidden.
                string dir = Path.GetDirectoryName(path);
                string ext = Path.GetExtension(path);

                // For example "C:\D\a.txt" with showExtension false and the typed name "b" becomes
                // "C:\D\b.txt". With extensions shown, the typed name must include any extension
                // itself.
                string resName = newName = dir + "\\" + newName;
                if (!showExtension) resName += ext;

                try {
                    // On success only the hidden path cell is updated; the visible name already
                    // holds the typed text.
                    File.Move(path, resName);
                    cellPath.Value = resName;
                } catch {
                    // Any failure, such as an existing name or a locked file, puts the old name
                    // back in the cell.
                    cell.Value = strOldFileName;
                }
            }
        }

        /// <summary>
        /// A right click on a cell selects its row before the grid's context menu opens, so
        /// menuList_Opening and the mnl* handlers see that row as the selection.
        /// </summary>
        private void FileListGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.Button == MouseButtons.Right && e.ColumnIndex >= 0 && e.RowIndex >= 0) {
                DataGridViewCell cell = FileListGridView[e.ColumnIndex, e.RowIndex];
                //セルの属する行をクリアして、クリックされたセルの属する行を選択状態にする
                cell.OwningRow.Selected = true;
            }
        }

        private void FileListGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e) {
        }

        /// <summary>
        /// Leaving a cell restores the default cursor that CellMouseMove may have changed to a
        /// hand.
        /// </summary>
        private void FileListGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e) {
            if (FileListGridView.Cursor != Cursors.Default) {
                FileListGridView.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// A click on the name text, not the empty part of the cell, raises OnExecute. This is the
        /// same area where CellMouseMove shows a hand and CellBeginEdit refuses edits.
        /// </summary>
        private void FileListGridView_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0) {
                DataGridViewCell cell = FileListGridView[e.ColumnIndex, e.RowIndex];
                // Other columns do nothing here; the EditLink column is handled in CellMouseClick.
                if (cell.OwningColumn.Name == "FileNameColumn" && OnExecute != null) {
                    //選択を開く
                    OnExecute(sender, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Shows a hand over the file name's content area, hinting that a click opens it, and the
        /// default cursor elsewhere in that cell.
        /// </summary>
        private void FileListGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0) {
                DataGridViewCell cell = FileListGridView[e.ColumnIndex, e.RowIndex];
                if (cell.OwningColumn.Name == "FileNameColumn") {
                    // e.Location is relative to the cell, which is also the frame of
                    // ContentBounds, so no conversion is needed.
                    if (FileListGridView[e.ColumnIndex, e.RowIndex].ContentBounds.Contains(e.Location) == true) {
                        if (FileListGridView.Cursor != Cursors.Hand) FileListGridView.Cursor = Cursors.Hand;
                    } else {
                        if (FileListGridView.Cursor != Cursors.Default) {
                            FileListGridView.Cursor = Cursors.Default;
                        }
                    }
                }
            }
        }
        #endregion

        #endregion
        /// <summary>
        /// The designer container disposes the context menus and image list. The timer was created
        /// outside it and so is stopped and disposed here, on both finalizer and explicit paths.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            //タイマ停止
            if (m_Timer != null) {
                // Stopping first ensures that no Tick can run against controls that are being torn
                // down.
                m_Timer.Stop();
                m_Timer.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
