/*
 * Lets the user pick report files from folders and queue them for checking, while showing the
 * reports already checked. The user browses folders in explorerTreeViewWnd1, and the folder's
 * files with allowed extensions appear in FilesListBox. The add buttons, or a double-click, copy
 * files into SelectFilesListBox, skipping any whose full path is already listed there or in
 * DoneFilesListBox. m_SelectFileList is the backing list that SelectFilesListBox is rebuilt from,
 * so every add and remove must update both. Each time the control becomes visible, it reads the
 * checked reports from a temporary database copied at construction and takes them out of the
 * queue.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LorsaZo
{
    public partial class SelectFileCtl : UserControl
    {
        /// <summary>
        /// 判定対象の設定
        /// </summary>
        private SubjectSetting m_SubjectSetting;

        /// <summary>
        /// Backing list of queued FileInfo objects. AddSelectFiles appends to it and
        /// CleanupSelectListBox prunes it, and both then push it back into
        /// SelectFilesListBox.FileLists. DeleteButton_Click, DeleteAllButton_Click and the drag
        /// handler edit it alongside the list box. It stays null until the first add or drop.
        /// </summary>
        private ArrayList m_SelectFileList;

        /// <summary>
        /// Semicolon-separated, lower-case extensions with leading dots, as GetExtFiles matches
        /// them; the constructor replaces this value with the list from CheckIFilter.
        /// </summary>
        private string m_strEnableExt = ".doc;.docx;.docm;.xls;.xlsx;.ppt;.pptx;.pdf;.htm;.html;.txt;.cpp;.c;.cs;.vb;.vbs;.js;.java;.pl;.php";

        /// <summary>
        /// Template database file name, looked up in Application.StartupPath when CreateTempDBFile
        /// makes its copy.
        /// </summary>
        private string m_strDefDBFileName = "Base_LorsaZo.cylr.sdf";

        /// <summary>
        /// "m_strTempDBFilePath"の値を取得
        /// </summary>
        private string m_strTempDBFilePath = "";
        /// <summary>
        /// Returns the path given to the constructor, or the copy made by CreateTempDBFile when
        /// that path was empty.
        /// </summary>
        public string TempFilePath
        {
            get { return m_strTempDBFilePath; }
        }

        /// <summary>
        /// "ReportFilePaths"の値を取得
        /// </summary>
        /// <returns>"ReportFilePaths"の値</returns>
        public string[] ReportFilePaths
        {
            // Builds the full paths of the queued files in list order, or returns null rather than
            // an empty array when nothing is queued; every item must be a FileInfo, or the cast
            // throws.
            get
            {
                ListBox.ObjectCollection SelectFiles = SelectFilesListBox.Items;
                if (SelectFiles != null)
                {
                    if (SelectFiles.Count > 0)
                    {
                        ArrayList FilePaths = new ArrayList();

                        foreach (var objFile in SelectFiles)
                        {
                            FileInfo fileInfo = (FileInfo)objFile;
                            FilePaths.Add(fileInfo.FullName);
                        }
                        return FilePaths.ToArray(typeof(string)) as string[];
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The temporary database is prepared before InitializeComponent, so OnVisibleChanged has a
        /// path to open when the control is first shown.
        /// </summary>
        public SelectFileCtl(string strTempDBFilePath, SubjectSetting subjectSetting)
        {
            CheckIFilter checkIFilter = new CheckIFilter();
            m_strEnableExt = checkIFilter.GetEnalbleExt();
            m_strTempDBFilePath = strTempDBFilePath;
            m_SubjectSetting = subjectSetting;
            if (this.DesignMode == false)
            {
                //テンポラリDB作成
                CreateTempDBFile();
            }

            // The font conversion has to come after this call, because explorerTreeViewWnd1 is
            // created here.
            InitializeComponent();

            //DPI設定
            Font dpiFont = GetDpiFont(explorerTreeViewWnd1.Font);
            explorerTreeViewWnd1.Font = dpiFont;
        }

        /// <summary>
        /// ポイント指定のフォントをピクセル指定のフォントに変換
        /// </summary>
        private Font GetDpiFont(Font oldFont)
        {
            // With no font given, the control's own font is converted instead.
            if (oldFont == null)
            {
                oldFont = this.Font;
            }

            // Treats the point size as if the screen were 96 DPI, and rebuilds the font with a
            // fixed pixel size so its on-screen size does not change with system DPI. For example,
            // 9 pt gives 9 * 96 / 72 = 12 px.
            float pixelSize = oldFont.SizeInPoints * 96f / 72f;
            Font dpiFont = new Font(oldFont.FontFamily, pixelSize, oldFont.Style, GraphicsUnit.Pixel);
            return dpiFont;
        }

        private bool CreateTempDBFile()
        {
            bool flag = false;

            try
            {
                // A copy is made only when the constructor received an empty path; a path that was
                // passed in is used as it stands.
                if (m_strTempDBFilePath.Length == 0 && File.Exists(m_strTempDBFilePath) == false)
                {
                    string strSrcTempDBFilePath = Application.StartupPath + "\\" + m_strDefDBFileName;

                    //テンポラリフォルダパス
                    string strTempFolderPath = AppEnvironment.GetCopypelnaTempPath();
                    if (Directory.Exists(strTempFolderPath) == false)
                    {
                        Directory.CreateDirectory(strTempFolderPath);
                    }

                    //テンポラリDBファイルパス
                    string strTempDBFilePath =
                        strTempFolderPath + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".cylr.sdf";

                    //テンポラリDBファイルの作成
                    File.Copy(strSrcTempDBFilePath, strTempDBFilePath);

                    //作成したテンプDBの読取りを解除
                    FileAttributes attributes = File.GetAttributes(strTempDBFilePath);
                    // Clears only the read-only bit, so a read-only template does not produce a
                    // copy the database code cannot write to.
                    attributes = attributes & ~FileAttributes.ReadOnly;
                    File.SetAttributes(strTempDBFilePath, attributes);

                    m_strTempDBFilePath = strTempDBFilePath;

                    flag = true;
                }
            }
            catch (Exception exp)
            {
                //例外発生
                OutputLog.WriteLogData(exp);

                flag = false;
            }

            return flag;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Reads the same settings file and "SubjectPath" key that OnVisibleChanged writes when
            // the control is hidden, so browsing resumes in the last folder.
            string projectSettingFilePath = AppEnvironment.GetCopypelnaSettingPath() + "\\LorsaZo.Setting";

            //前回の検索フォルダパス
            string searchFolder1Path = AppSetting.GetSetting(projectSettingFilePath, "SubjectPath");
            if (searchFolder1Path.Length > 0)
            {
                explorerTreeViewWnd1.SelectPath(searchFolder1Path);
            }
        }

        private void SelectFileCtl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each new tree selection empties the file list and disables the add buttons; SetFileList
        /// turns AddAllButton back on only if the folder has matching files.
        /// </summary>
        private void explorerTreeViewWnd1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            AddButton.Enabled = false;
            AddFolderButton.Enabled = false;
            FilesListBox.Items.Clear();
            imageList1.Images.Clear();

            ShellItem pItem = (ShellItem)e.Node.Tag;
            if (pItem != null)
            {
                // Only a folder that exists on disk gets its files listed. AddFolderButton is
                // hidden by the designer, so enabling it does not make it visible.
                if (pItem.IsFolder == true && pItem.Path.Length > 0 && Directory.Exists(pItem.Path))
                {
                    //フォルダ内のファイルを表示
                    AddFolderButton.Enabled = true;
                    SetFileList(pItem.Path);
                }
                else
                {
                    AddFolderButton.Enabled = false;
                    AddAllButton.Enabled = false;
                    AddButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Scales an icon into a new 16x16 bitmap with bicubic interpolation and frees the
        /// temporary full-size bitmap. The caller owns the result; a null icon gives null.
        /// </summary>
        private Image GetThumbIcon(Icon icon)
        {
            if (icon == null)
            {
                return null;
            }

            Bitmap bitmap0 = icon.ToBitmap();
            Bitmap bitmap1 = new Bitmap(16, 16);
            Graphics gr = Graphics.FromImage(bitmap1);
            gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            gr.DrawImage(bitmap0, new Rectangle(0, 0, 16, 16), new Rectangle(0, 0, bitmap0.Width, bitmap0.Height), GraphicsUnit.Pixel);
            gr.Dispose();
            bitmap0.Dispose();
            return bitmap1;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.DesignMode)
            {
                return;
            }

            SDFAccess pAccess;

            // When shown, the queue is reconciled with the database; when hidden, the current
            // folder is saved for OnCreateControl.
            if (this.Visible == true)
            {
                //表示状態になった

                pAccess = null;
                try
                {
                    pAccess = new SDFAccess(m_strTempDBFilePath);
                    // Rows with DataType 0 and DeleteFlag 0 are the reports listed as already
                    // checked.
                    DataTable SelectTab = pAccess.GetTableDataTable("select FilePath from ReportData WHERE DataType = 0 AND DeleteFlag = 0");
                    // Closed and nulled at once, so the finally block closes it only when an
                    // exception came before this point.
                    pAccess.Close();
                    pAccess = null;
                    if (SelectTab != null)
                    {
                        if (SelectTab.Rows.Count > 0)
                        {
                            //完了リストに選択したレポートが存在している
                            ArrayList arrayList = new ArrayList();
                            foreach (DataRow row in SelectTab.Rows)
                            {
                                //ファイル名
                                FileInfo fileInfo = new FileInfo(row["FilePath"].ToString());
                                arrayList.Add(fileInfo);
                            }
                            // The done list is replaced with these paths before
                            // CleanupSelectListBox, because that method compares the queue against
                            // DoneFilesListBox.Items.
                            DoneFilesListBox.FileLists = (FileInfo[])arrayList.ToArray(typeof(FileInfo));
                            SelectFilesListBox.DoneFiles = DoneFilesListBox.Items;
                            CleanupSelectListBox();

                            // Button states are refreshed only when at least one checked report
                            // was found; with no rows, the buttons keep their current state.
                            if (SelectFilesListBox.Items.Count == 0)
                            {
                                DeleteAllButton.Enabled = false;
                            }
                            if (SelectFilesListBox.SelectedItems.Count == 0)
                            {
                                DeleteButton.Enabled = false;
                            }

                            if (FilesListBox.Items.Count == 0)
                            {
                                AddAllButton.Enabled = false;
                            }
                            if (FilesListBox.SelectedItems.Count == 0)
                            {
                                AddButton.Enabled = false;
                            }
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    if (pAccess != null)
                    {
                        pAccess.Close();
                    }
                }
            }
            else
            {
                //非表示状態になった
                string projectSettingFilePath = AppEnvironment.GetCopypelnaSettingPath() + "\\LorsaZo.Setting";

                //前回の検索フォルダパスを書き込む
                TreeNode node = explorerTreeViewWnd1.SelectedNode;
                if (node != null)
                {
                    ShellItem pItem = (ShellItem)node.Tag;
                    if (pItem != null)
                    {
                        // Only a folder is saved; if a non-folder node is selected, the earlier
                        // setting stays.
                        if (pItem.IsFolder == true)
                        {
                            string searchFolderPath = pItem.Path;
                            AppSetting.SetSetting(projectSettingFilePath, "SubjectPath", searchFolderPath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes from the queue every file whose full path also appears in the done list, then
        /// rebuilds SelectFilesListBox from what is left. It does nothing if the done list is empty
        /// or nothing has been queued.
        /// </summary>
        private void CleanupSelectListBox()
        {
            ListBox.ObjectCollection SelectFiles = DoneFilesListBox.Items;
            if (SelectFiles == null) { return; }
            if (SelectFiles.Count == 0) { return; }
            if (m_SelectFileList == null) { return; }
            if (m_SelectFileList.Count > 0)
            {
                int nCount = m_SelectFileList.Count - 1;
                // Walks backwards, so removing entry i does not shift the entries still to be
                // visited.
                for (int i = nCount; i >= 0; i--)
                {
                    FileInfo fileInfo0 = (FileInfo)m_SelectFileList[i];
                    for (int j = 0; j < SelectFiles.Count; j++)
                    {
                        FileInfo fileInfo1 = (FileInfo)SelectFiles[j];
                        // Plain string equality, so the match is case-sensitive: C:\A.doc and
                        // c:\a.doc count as different files.
                        if (fileInfo0.FullName == fileInfo1.FullName)
                        {
                            m_SelectFileList.Remove(m_SelectFileList[i]);
                            break;
                        }
                    }
                }
                SelectFilesListBox.FileLists = (FileInfo[])m_SelectFileList.ToArray(typeof(FileInfo));
            }
        }

        /// <summary>
        /// Returns the files in di whose extension matches one in strExts, and also those in every
        /// subfolder when bEnableSubFolder is set. An empty extension list or a null folder gives
        /// an empty array, never null.
        /// </summary>
        private FileInfo[] GetExtFiles(string strExts, DirectoryInfo di, bool bEnableSubFolder)
        {
            ArrayList arrayList = new ArrayList();
            if (string.IsNullOrEmpty(strExts))
            {
                return arrayList.ToArray(typeof(FileInfo)) as FileInfo[];
            }
            if (di == null)
            {
                return arrayList.ToArray(typeof(FileInfo)) as FileInfo[];
            }
            string separator = ";";
            // The list and each file's extension are both lower-cased, so Report.DOCX gives .docx
            // and matches the .docx entry.
            strExts = strExts.ToLower();

            string[] exts = strExts.Split(separator.ToArray());
            if (exts == null)
            {
                return arrayList.ToArray(typeof(FileInfo)) as FileInfo[];
            }

            if (exts.Length == 0)
            {
                return arrayList.ToArray(typeof(FileInfo)) as FileInfo[];
            }
            FileInfo[] fileInfo = di.GetFiles("*.*");
            if (fileInfo != null)
            {
                if (fileInfo.Length > 0)
                {
                    for (int i = 0; i < fileInfo.Length; i++)
                    {
                        string strExt = fileInfo[i].Extension.ToLower();
                        for (int j = 0; j < exts.Length; j++)
                        {
                            if (strExt == exts[j])
                            {
                                arrayList.Add(fileInfo[i]);
                                break;
                            }
                        }
                    }
                }
            }
            if (bEnableSubFolder)
            {
                DirectoryInfo[] dirInfo = di.GetDirectories();
                if (dirInfo != null)
                {
                    for (int i = 0; i < dirInfo.Length; i++)
                    {
                        // Recursive, so a folder's own files come before those of its subfolders,
                        // in the order GetDirectories returns them.
                        FileInfo[] extFiles = GetExtFiles(strExts, dirInfo[i], bEnableSubFolder);
                        if (extFiles != null)
                        {
                            if (extFiles.Length > 0)
                            {
                                arrayList.AddRange(extFiles);
                            }
                        }
                    }
                }
            }
            return arrayList.ToArray(typeof(FileInfo)) as FileInfo[];

        }

        /// <summary>
        /// Lists only the top level of the folder. A folder with no matching files leaves
        /// FilesListBox as the caller cleared it, and errors such as denied access are logged, not
        /// thrown.
        /// </summary>
        private void SetFileList(string strFolderPath)
        {
            if (strFolderPath.Length <= 0)
            {
                return;
            }

            try
            {

                DirectoryInfo di = new DirectoryInfo(strFolderPath);
                FileInfo[] fileInfo = GetExtFiles(this.m_strEnableExt, di, false);
                if (fileInfo.Length > 0)
                {
                    this.FilesListBox.FileLists = fileInfo;
                    AddAllButton.Enabled = true;
                }
                else
                {
                    AddAllButton.Enabled = false;
                }
            }
            catch (Exception exp)
            {
                OutputLog.WriteLogData(exp);
            }
        }

        /// <summary>
        /// True when a file with the same full path is in either collection. A null argument gives
        /// false, which the caller treats as not yet listed.
        /// </summary>
        private bool CheckExistFile(ListBox.ObjectCollection SelectFiles,
                                        ListBox.ObjectCollection DoneFiles,
                                        FileInfo fileInfo)
        {
            bool flag = false;

            if (SelectFiles == null || DoneFiles == null || fileInfo == null)
            {
                return flag;
            }

            // The done list is consulted as well as the selection list.
            if (SelectFiles.Count > 0)
            {
                for (int i = 0; i < SelectFiles.Count; i++)
                {
                    FileInfo fileInfo1 = (FileInfo)SelectFiles[i];
                    if (fileInfo1.FullName == fileInfo.FullName)
                    {
                        return true;
                    }
                }
            }

            {
                if (DoneFiles.Count > 0)
                {
                    for (int i = 0; i < DoneFiles.Count; i++)
                    {
                        FileInfo fileInfo1 = (FileInfo)DoneFiles[i];
                        if (fileInfo1.FullName == fileInfo.FullName)
                        {
                            return true;
                        }
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// 未登録のファイルを判定するレポートに追加
        /// </summary>
        private void AddSelectFiles(IList files)
        {
            // New files are checked against what the list boxes show now, not against each other,
            // so two entries with the same path in files are both added.
            ListBox.ObjectCollection SelectFiles = SelectFilesListBox.Items;
            ListBox.ObjectCollection DoneFiles = DoneFilesListBox.Items;

            ArrayList addFiles = new ArrayList();
            for (int i = 0; i < files.Count; i++)
            {
                FileInfo fileInfo = (FileInfo)files[i];
                if (CheckExistFile(SelectFiles, DoneFiles, fileInfo) == false)
                {
                    addFiles.Add(fileInfo);
                }
            }

            // Created lazily, because nothing is queued until the first add or drop.
            if (m_SelectFileList == null)
            {
                m_SelectFileList = new ArrayList();
            }

            if (addFiles.Count > 0)
            {
                m_SelectFileList.AddRange(addFiles.ToArray(typeof(FileInfo)));
                SelectFilesListBox.FileLists = (FileInfo[])m_SelectFileList.ToArray(typeof(FileInfo));
                // Enabled only when something was actually added; when every file was already
                // listed, the buttons are left unchanged.
                DeleteAllButton.Enabled = true;
            }
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selectedFiles = FilesListBox.SelectedItems;
            if (selectedFiles != null)
            {
                AddSelectFiles(selectedFiles);
            }
        }

        private void AddAllButton_Click(object sender, EventArgs e)
        {
            ListBox.ObjectCollection allFiles = FilesListBox.Items;
            if (allFiles != null)
            {
                AddSelectFiles(allFiles);
            }
        }

        private void AddFolderButton_Click(object sender, EventArgs e)
        {
            TreeNode node = explorerTreeViewWnd1.SelectedNode;
            if (node == null)
            {
                return;
            }

            ShellItem pItem = (ShellItem)node.Tag;
            if (pItem != null && pItem.IsFolder == true)
            {
                //サブフォルダーを含めたファイル
                try
                {
                    DirectoryInfo di = new DirectoryInfo(pItem.Path);
                    // Recurses through every subfolder. Any error, such as an unreadable folder,
                    // is logged and nothing is added.
                    FileInfo[] fileInfo = GetExtFiles(m_strEnableExt, di, true);
                    if (fileInfo.Length > 0)
                    {
                        AddSelectFiles(fileInfo);
                    }
                }
                catch (Exception exp)
                {
                    OutputLog.WriteLogData(exp);
                }
            }
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selectedFiles = SelectFilesListBox.SelectedItems;
            if (selectedFiles != null)
            {
                // The selected items are copied first, because removing from Items while looping
                // over SelectedItems would change the collection being read.
                ArrayList removeFiles = new ArrayList();
                for (int i = 0; i < selectedFiles.Count; i++)
                {
                    removeFiles.Add((FileInfo)selectedFiles[i]);
                }

                for (int i = 0; i < removeFiles.Count; i++)
                {
                    // Removed from both the backing list and the list box, so that later rebuilds
                    // from m_SelectFileList do not bring the file back.
                    m_SelectFileList.Remove(removeFiles[i]);
                    SelectFilesListBox.Items.Remove(removeFiles[i]);
                }
            }

            if (SelectFilesListBox.Items.Count == 0)
            {
                DeleteAllButton.Enabled = false;
            }
        }

        private void DeleteAllButton_Click(object sender, EventArgs e)
        {
            if (m_SelectFileList != null)
            {
                // Both are cleared together so the backing list and the list box stay in step.
                m_SelectFileList.Clear();
            }
            SelectFilesListBox.Items.Clear();
            DeleteAllButton.Enabled = false;
            DeleteButton.Enabled = false;
        }

        private void FilesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox.SelectedIndexCollection selectedIndices = FilesListBox.SelectedIndices;
            // The button is enabled exactly when at least one file is selected.
            AddButton.Enabled = selectedIndices != null && selectedIndices.Count > 0;
        }

        private void SelectFilesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox.SelectedIndexCollection selectedIndices = SelectFilesListBox.SelectedIndices;
            // Same rule as FilesListBox_SelectedIndexChanged, applied to the queue and the exclude
            // button.
            DeleteButton.Enabled = selectedIndices != null && selectedIndices.Count > 0;
        }

        /// <summary>
        /// Centres the button panel vertically. For example, an outer height of 397 and an inner
        /// height of 391 give a Top of (397 - 391) / 2 = 3. A panel as tall as or taller than the
        /// outer one is pinned to the top.
        /// </summary>
        private void panel1_Resize(object sender, EventArgs e)
        {
            //ボタンパネルを縦方向の中央に配置
            int outerHeight = panel1.Height;
            int innerHeight = panel2.Height;
            if (innerHeight >= outerHeight)
            {
                panel2.Top = 0;
            }
            else
            {
                panel2.Top = (outerHeight - innerHeight) / 2;
            }
        }

        /// <summary>
        /// A double-click behaves like AddButton for the current selection.
        /// </summary>
        private void FilesListBox_DoubleClick(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selectedFiles = FilesListBox.SelectedItems;
            if (selectedFiles != null)
            {
                AddSelectFiles(selectedFiles);
            }
        }

        /// <summary>
        /// After items are dropped onto the queue, m_SelectFileList is rebuilt from the list box's
        /// FileLists. This keeps later adds and cleanups from dropping the dragged files.
        /// </summary>
        private void SelectFilesListBox_DragAddItemEvent(object sender, EventArgs e)
        {
            if (SelectFilesListBox.Items != null && SelectFilesListBox.Items.Count > 0)
            {
                if (m_SelectFileList == null)
                {
                    m_SelectFileList = new ArrayList();
                }
                m_SelectFileList.Clear();
                m_SelectFileList.AddRange((ICollection)SelectFilesListBox.FileLists);
                DeleteAllButton.Enabled = true;
            }
            else
            {
                DeleteAllButton.Enabled = false;
            }

            DeleteButton.Enabled = SelectFilesListBox.SelectedItems != null && SelectFilesListBox.SelectedItems.Count > 0;
        }
    }
}
