/*
 * A user control that keeps a list of chosen files in an in-memory DataTable shown through a grid.
 * The reference button opens a file picker whose folder kind, title and prompt follow the edit
 * mode, and the exclude button removes the selected row. Paths come in through the SelectFilePath
 * setter or the picker, and both go through SetFilePathsToDataTable, which lowercases each path
 * and skips any already present; the getter reads them back in row order. The table is created in
 * the constructor but bound to the grid only in the Load handler. Selecting a row enables the
 * exclude button, and removing the last row disables it again.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LorsaZo
{
    public partial class LOSelectCtl : UserControl
    {
        /// <summary>
        /// Edit mode, read in RefButton_Click to choose the picker's folder kind and wording.
        /// </summary>
        public enum Type
        {
            Subject = 0,
            Library = 1,
        }

        /// <summary>
        /// 編集モードを取得、設定する
        /// </summary>
        public Type CurrentTypeMode
        {
            get
            {
                return m_CurrentType;
            }
            set
            {
                m_CurrentType = value;
            }
        }

        /// <summary>
        /// Defaults to Library, which the parameterless constructor keeps.
        /// </summary>
        Type m_CurrentType = Type.Library;

        /// <summary>
        /// 選択されたファイルパス一覧を設定、取得する
        /// </summary>
        public string[] SelectFilePath
        {
            get
            {
                // Builds a new array on every read, so changing the returned array does not change
                // the table.
                return GetDataTableToFilePaths();
            }
            set
            {
                // Adds to the rows already present rather than replacing them; null or empty input
                // leaves the table unchanged, and the bool result is dropped.
                SetFilePathsToDataTable(value);
            }
        }

        /// <summary>
        /// DataTable
        /// </summary>
        private DataTable m_dtTempTable = null;

        #region DPI対応
        /// <summary>
        /// Turns a point-size font into a pixel-size font at a fixed 96 DPI, so cell text no longer
        /// grows with the system DPI; for example 9 pt becomes 9 * 96 / 72 = 12 px. A null font
        /// falls back to the control's own font.
        /// </summary>
        Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null)
            {
                oldFont = this.Font;
            }

            // 96DPI
            float scaleDpiSize = (float)oldFont.SizeInPoints * 96F / 72F;

            Font newFont = new Font(oldFont.FontFamily, scaleDpiSize, oldFont.Style, GraphicsUnit.Pixel);

            return newFont;
        }
        #endregion

        #region イベント

        public LOSelectCtl(Type CurrentType)
        {
            CurrentTypeMode = CurrentType;
            // Created before InitializeComponent so SelectFilePath can be set or read as soon as
            // the control is constructed, even before Load binds the table to the grid.
            m_dtTempTable = CreateTempTable();

            InitializeComponent();

            // DPIに合わせる
            Font newFont = GetDpiFont(LODataGridView.DefaultCellStyle.Font);
            // Only this constructor rescales the grid font; the parameterless one keeps the
            // designer's point-size font.
            LODataGridView.DefaultCellStyle.Font = newFont;
        }


        public LOSelectCtl()
        {
            m_dtTempTable = CreateTempTable();

            InitializeComponent();
        }

        private void LOSelectCtl_Load(object sender, System.EventArgs e)
        {
            // With auto-generation off, the grid shows only the two designer columns, which bind
            // by DataPropertyName, so the id column never appears.
            LODataGridView.AutoGenerateColumns = false;
            LODataGridView.DataSource = m_dtTempTable;
        }

        /// <summary>
        /// ファイルの一時DataTableを作成する
        /// </summary>
        /// <returns></returns>
        private DataTable CreateTempTable()
        {
            DataTable dtTemp = new DataTable();

            try
            {
                DataColumn dtColmun = null;

                // ID
                dtColmun = new DataColumn("id", typeof(int));
                // 自動増加の設定とする
                dtColmun.AutoIncrement = true;
                // Auto-increment numbers each new row without the code setting the id.
                dtTemp.Columns.Add(dtColmun);

                // ファイル名
                dtColmun = new DataColumn("FileName", typeof(string));
                dtTemp.Columns.Add(dtColmun);

                // ファイルパス
                dtColmun = new DataColumn("Filepath", typeof(string));
                // The rest of the class reaches this column as "FilePath"; DataColumnCollection
                // falls back to a case-insensitive name match, so both spellings reach this
                // column.
                dtTemp.Columns.Add(dtColmun);
            }
            catch (Exception ex)
            {
                // On failure the table is still returned, holding whichever columns were added.
                OutputLog.WriteLogData(ex);
            }

            return dtTemp;
        }

        /// <summary>
        /// DataTableの選択ファイルのファイルパス一覧を配列で取得する
        /// </summary>
        /// <returns></returns>
        private string[] GetDataTableToFilePaths()
        {
            ArrayList arList = new ArrayList();

            if (m_dtTempTable != null
               && m_dtTempTable.Rows.Count > 0)
            {
                foreach (DataRow dr in m_dtTempTable.Rows)
                {
                    // 全パスを取得
                    arList.Add(dr["FilePath"].ToString());
                }
            }

            // Returns an empty array, never null, when the table has no rows.
            return (string[])arList.ToArray(typeof(string));
        }

        /// <summary>
        /// DataTableに指定ファイルのファイルパス一覧を設定する
        /// </summary>
        /// <param name="strFilePaths"></param>
        /// <retuns>設定に成功したら真を返す</returns>
        private bool SetFilePathsToDataTable(string[] strFilePaths)
        {
            bool bResult = true;

            if (strFilePaths == null)
            {
                return bResult;
            }

            if (strFilePaths.Length == 0)
            {
                return true;
            }

            foreach (string strFilePath in strFilePaths)
            {
                // Paths are lowercased before both the duplicate check and storage, so "C:\A.txt"
                // and "c:\a.txt" count as one entry, and stored paths and file names come back
                // lowercase.
                string strPath = strFilePath.ToLower();
                // Doubling single quotes keeps a path such as o'neil.doc inside the quoted literal
                // of the Select filter expression.
                string strFilter = strPath.Replace("'", "''");

                // 既に存在しているかをチェック
                DataRow[] drRows = m_dtTempTable.Select("FilePath = '" + strFilter + "'");

                // A path is added only when no row matches it; repeats within the same input array
                // are skipped too, because each row is added before the next path is checked.
                if ((drRows != null) && (drRows.Length == 0))
                {
                    // 新規行を作成する
                    DataRow newRow = m_dtTempTable.NewRow();
                    newRow.BeginEdit();

                    // ファイル名のみを取得する
                    string strFileName = Path.GetFileNameWithoutExtension(strPath);

                    newRow["FileName"] = strFileName;
                    newRow["FilePath"] = strPath;

                    newRow.EndEdit();
                    m_dtTempTable.Rows.Add(newRow);
                }
            }

            // Marks the new rows as unchanged so the table holds no pending edits.
            m_dtTempTable.AcceptChanges();

            return bResult;
        }
        #endregion

        /// <summary>
        /// 参照ボタンのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RefButton_Click(object sender, EventArgs e)
        {
            OpenFileForm frm = new OpenFileForm();

            // 対象のタイプを設定する
            if (m_CurrentType == Type.Library)
            {
                // 文献集
                frm.FolderMode = OpenFileForm.FolderType.Library;

                frm.Title = "文献集を追加";
                frm.Comment = "追加する文献集を選択してください。";
            }
            else if (m_CurrentType == Type.Subject)
            {
                // 過去レポート
                frm.FolderMode = OpenFileForm.FolderType.Subject;

                frm.Title = "過去レポートを追加";
                frm.Comment = "追加する過去レポートを選択してください。";
            }
            else
            {
                // 上記指定以外の場合

                // 文献集
                frm.FolderMode = OpenFileForm.FolderType.Library;

                frm.Title = "文献集を追加";
                frm.Comment = "追加する文献集を選択してください。";
            }

            // Cancelling the dialog adds nothing.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // 選択されたファイルのパス一覧を取得
                string[] strFilePaths = frm.SelectedFiles;

                // TableにFilePathを登録
                SetFilePathsToDataTable(strFilePaths);
            }
            // Disposed only after SelectedFiles has been read.
            frm.Dispose();
        }

        /// <summary>
        /// 除外ボタンのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DelButton_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection oSelectedRows = LODataGridView.SelectedRows;

            if ((oSelectedRows != null)
               && (oSelectedRows.Count > 0))
            {
                // Takes the path from the hidden FilePathColumn, which holds the stored lowercase
                // path, and looks it up in the table instead of removing the grid row directly.
                string strPath = oSelectedRows[0].Cells["FilePathColumn"].Value.ToString();
                strPath = strPath.Replace("'", "''");

                // 該当するファイルを検索
                DataRow[] drRows = m_dtTempTable.Select("FilePath = '" + strPath + "'");

                // 該当ファイルの削除
                if ((drRows != null) && (drRows.Length > 0))
                {
                    // Delete followed by AcceptChanges takes the row out of Rows at once, so the
                    // Count check below sees the new size.
                    drRows[0].Delete();
                    m_dtTempTable.AcceptChanges();

                    // 全て削除された場合、削除ボタンを無効にする
                    if (m_dtTempTable.Rows.Count == 0)
                    {
                        DelButton.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// 選択行の変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LODataGridView_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection oSelectedRows = LODataGridView.SelectedRows;

            if ((oSelectedRows != null) && (oSelectedRows.Count > 0))
            {
                // This handler only enables the button; disabling happens in DelButton_Click when
                // the table becomes empty.
                DelButton.Enabled = true;
            }

        }


    }
}
