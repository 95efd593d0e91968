/*
 * Keeps the list of library file paths stored in the Librarys table of the database file given to
 * the constructor. The rows are cached in one field. LoadSetting fills it, SaveSetting writes it
 * and then reloads it, and both public properties load it on first use. Paths are compared in
 * lowercase. Setting LibraryPaths rewrites every row, but only when the given set does not match
 * the stored one. CheckLibraryPaths compares a list with the stored rows and reports which paths
 * would be added or removed, without changing anything.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Collections;

namespace LorsaZo
{
    /// <summary>
    /// コピペルナーデータベースファイル関連の設定。
    /// </summary>
    public class LibrarysSetting
    {
        /// <summary>
        /// Null until a load succeeds. Each successful reload replaces it with a new table, so
        /// DataRow references taken earlier belong to the old table.
        /// </summary>
        private DataTable m_dtLibrarysSetting = null;   // データベース設定情報
        /// <summary>
        /// データベースパス配列
        /// </summary>
        public string[] LibraryPaths
        {
            get
            {
                if (this.m_dtLibrarysSetting == null)
                {
                    LoadSetting();
                }
                // When nothing could be loaded, this returns an empty array, never null.
                return GetDataTableToPathArray(this.m_dtLibrarysSetting);
            }
            set
            {
                // The setter reloads from the database first, so unsaved edits made through
                // LibraryData are dropped when the file exists.
                SetPathArrayToDataTable(value);
            }
        }
        /// <summary>
        /// データベースパスデータテーブル
        /// </summary>
        public DataTable LibraryData
        {
            get
            {
                if (this.m_dtLibrarysSetting == null)
                {
                    LoadSetting();
                }

                // The field is still null here when the path is empty, the file is missing or the
                // query failed.
                if (m_dtLibrarysSetting == null)
                {
                    return null;
                }

                return m_dtLibrarysSetting;
            }
            set
            {
                this.m_dtLibrarysSetting = value;
                // The assigned table is saved at once. SaveSetting then reloads, so after a
                // successful reload the field holds a newly read table, not the one assigned.
                this.SaveSetting();
            }
        }

        /// <summary>
        /// ファイルパス。
        /// </summary>
        private string m_strDBPath = "";

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="strDBPath">ファイルパス</param>
        public LibrarysSetting(string strDBPath)
        {
            this.m_strDBPath = strDBPath;
        }

        /// <summary>
        /// DataTableからパス配列を作成する
        /// </summary>
        /// <param name="dtLibrarys">データベース設定情報</param>
        /// <returns>パス配列</returns>
        private string[] GetDataTableToPathArray(DataTable dtLibrarys)
        {
            // A null or empty table gives a zero-length array. Otherwise the array has one
            // LibraryPath value per row, in row order, with its case as stored.
            ArrayList arrList = new ArrayList();
            if (dtLibrarys == null)
            {
                return (string[])arrList.ToArray(typeof(string));
            }
            if (dtLibrarys.Rows.Count == 0)
            {
                return (string[])arrList.ToArray(typeof(string));
            }

            foreach (DataRow dr in dtLibrarys.Rows)
            {
                arrList.Add(dr["LibraryPath"].ToString());
            }
            return (string[])arrList.ToArray(typeof(string));
        }
        /// <summary>
        /// パス配列をDataTableに保存する。
        /// </summary>
        /// <param name="strPaths">ファイルパス配列</param>
        private void SetPathArrayToDataTable(string[] strPaths)
        {
            if (strPaths == null)
            {
                return;
            }

            // Reloading first means the comparison and the deletions work on the database's
            // current rows.
            this.LoadSetting();
            if (m_dtLibrarysSetting == null)
            {
                // 先に取得しておくこと
                return;
            }

            // 入れ替わっている場合もあるため厳密に確認する
            if (!CheckPaths(strPaths))
            {
                // 一旦全削除する
                if (m_dtLibrarysSetting.Rows.Count > 0)
                {
                    // The loop runs from the last index down. A row added since the last
                    // AcceptChanges is removed from the collection by Delete, which would shift
                    // the indexes under a forward loop. Rows loaded from the database are only
                    // marked as deleted until the save.
                    int ttlRowCount = m_dtLibrarysSetting.Rows.Count - 1;
                    for (int i = ttlRowCount; i >= 0; i--)
                    {
                        m_dtLibrarysSetting.Rows[i].Delete();
                    }
                }
                // データ無しなら終了
                if (strPaths.Length == 0)
                {
                    // An empty array clears the stored list: every row is marked as deleted and
                    // then written.
                    this.SaveSetting();
                    return;
                }

                foreach (string path in strPaths)
                {
                    // Each path is stored in lowercase, and LibraryName is its file name without
                    // the extension. For example, C:\Work\Lib1.dat is stored as c:\work\lib1.dat
                    // with the name lib1.
                    string strPathLow = path.ToLower();
                    DataRow drNew = m_dtLibrarysSetting.NewRow();
                    drNew["LibraryName"] = Path.GetFileNameWithoutExtension(strPathLow);
                    drNew["LibraryPath"] = strPathLow;
                    m_dtLibrarysSetting.Rows.Add(drNew);
                }

                this.SaveSetting();
            }

        }
        /// <summary>
        /// パス配列が今のものと一致しているかチェックする。
        /// </summary>
        /// <param name="strPaths">ファイルパス配列</param>
        /// <returns>true=一致している。false=一致しない。</returns>
        private bool CheckPaths(string[] strPaths)
        {
            // Order is ignored. A match needs equal counts and every given path found among the
            // rows, ignoring case. Only given-to-stored membership is tested, so the given list
            // {a, a} against the stored rows {a, b} also returns true.
            if (m_dtLibrarysSetting == null)
            {
                this.LoadSetting();
            }
            if (m_dtLibrarysSetting == null)
            {
                return false;
            }
            if (strPaths == null)
            {
                return false;
            }

            int ttlLength = strPaths.Length;
            int ttlRowCount = m_dtLibrarysSetting.Rows.Count;
            // For example, two paths against three stored rows fail here without any row being
            // compared.
            if (ttlLength != ttlRowCount)
            {
                return false;
            }

            foreach (string path in strPaths)
            {
                bool blRes = false;
                string strPathLow = path.ToLower();
                foreach (DataRow dr in m_dtLibrarysSetting.Rows)
                {
                    string strPathLowDB = dr["LibraryPath"].ToString().ToLower();
                    if (strPathLow == strPathLowDB)
                    {
                        blRes = true;
                        break;
                    }
                }
                if (!blRes)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// ライブラリパスを確認する。
        /// </summary>
        /// <param name="strPaths">パス一覧</param>
        /// <param name="strAddPaths">DBへ追加すべきパス一覧</param>
        /// <param name="strDelPaths">DBから削除すべきパス一覧</param>
        /// <returns>成否</returns>
        public bool CheckLibraryPaths(string[] strPaths, out string[] strAddPaths, out string[] strDelPaths)
        {
            // Both out arrays are set to empty arrays first, so every return hands back non-null
            // arrays.
            strAddPaths = null;
            strDelPaths = null;

            ArrayList arlAdd = new ArrayList();
            strAddPaths = (string[])arlAdd.ToArray(typeof(string));

            ArrayList arlDel = new ArrayList();
            strDelPaths = (string[])arlDel.ToArray(typeof(string));

            // パス情報取得
            if (m_dtLibrarysSetting == null)
            {
                this.LoadSetting();
            }
            if (m_dtLibrarysSetting == null)
            {
                return false;
            }
            // A null list counts as a match and reports nothing to add or delete, even when rows
            // are stored.
            if (strPaths == null)
            {
                return true;
            }

            bool blRes = true;

            // まずは引数情報に基づき存在チェック
            foreach (string path in strPaths)
            {
                string strPathLow = path.ToLower();
                bool blPath = false;
                foreach (DataRow dr in m_dtLibrarysSetting.Rows)
                {
                    string strPathLowDB = dr["LibraryPath"].ToString().ToLower();
                    if (strPathLow == strPathLowDB)
                    {
                        blPath = true;
                        break;
                    }
                }

                if (!blPath)
                {
                    blRes = false;
                    // Missing paths are recorded in lowercase. A missing path that appears twice
                    // in the list is recorded twice.
                    arlAdd.Add(strPathLow);
                }
            }

            // 次に設定情報に基づき存在チェック
            foreach (DataRow dr in m_dtLibrarysSetting.Rows)
            {
                string strPathLowDB = dr["LibraryPath"].ToString().ToLower();
                bool blPath = false;

                foreach (string path in strPaths)
                {
                    string strPathLow = path.ToLower();
                    if (strPathLow == strPathLowDB)
                    {
                        blPath = true;
                        break;
                    }
                }

                if (!blPath)
                {
                    blRes = false;
                    // A stored path absent from the list is recorded, lowercased, as one to
                    // delete.
                    arlDel.Add(strPathLowDB);
                }
            }

            strAddPaths = (string[])arlAdd.ToArray(typeof(string));
            strDelPaths = (string[])arlDel.ToArray(typeof(string));

            // True only when neither list received an entry. For example, given {A, B} with stored
            // rows {a, c}, the result is false, with add {b} and delete {c}.
            return blRes;
        }

        /// <summary>
        /// データベース内容を読込む。
        /// </summary>
        public bool LoadSetting()
        {
            bool blRes = false;

            // データベースパスが取れなければ何もしない
            if (this.m_strDBPath == "")
            {
                return blRes;
            }

            // DBが無ければ何もしない
            // ※ 設定パスの変更をしているときに、元データベースが無くなると、
            //    設定ファイルのデータベースパスが壊れる事象が発生した。DBが無い時は
            //    処理しないように予防する。
            SDFAccess clsSDFAccs = null;
            try
            {
                // When the file is missing, the field keeps its previous value and false is
                // returned.
                if (File.Exists(this.m_strDBPath))
                {
                    // SDF操作クラス
                    clsSDFAccs = new SDFAccess(this.m_strDBPath);
                    // Every row is read. If the query throws, the assignment never happens and the
                    // previous cache stays.
                    this.m_dtLibrarysSetting = clsSDFAccs.GetTableDataTable("SELECT * FROM Librarys");
                    if (this.m_dtLibrarysSetting != null)
                    {
                        blRes = true;
                    }
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                blRes = false;
            }
            finally
            {
                if (clsSDFAccs != null)
                {
                    clsSDFAccs.Close();
                }
            }
            return blRes;
        }
        /// <summary>
        /// データベース内容を書込む。
        /// </summary>
        public bool SaveSetting()
        {
            bool blRes = false;

            // 更新項目が無ければ何もしない
            if (this.m_dtLibrarysSetting == null)
            {
                // Nothing has been loaded, so there is nothing to write, and this counts as
                // success.
                return true;
            }
            // データベースパスが取れなければ何もしない
            if (this.m_strDBPath == "")
            {
                return blRes;
            }

            // DBが無ければ何もしない
            // ※ 設定パスの変更をしているときに、元データベースが無くなると、
            //    設定ファイルのデータベースパスが壊れる事象が発生した。DBが無い時は
            //    処理しないように予防する。
            SDFAccess clsSDFAccs = null;
            try
            {
                if (File.Exists(this.m_strDBPath))
                {
                    // SDF操作クラス
                    clsSDFAccs = new SDFAccess(this.m_strDBPath);
                    blRes = clsSDFAccs.InsertUpdateTable(this.m_dtLibrarysSetting, "select * from Librarys where ID = -1");
                    // AcceptChanges runs whatever InsertUpdateTable returned, so pending deletions
                    // and additions are cleared after any attempt that does not throw.
                    m_dtLibrarysSetting.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                blRes = false;
            }
            finally
            {
                if (clsSDFAccs != null)
                {
                    clsSDFAccs.Close();
                }
            }
            
            // 再度読込んで処理を終わる
            this.LoadSetting();

            // The reload above runs on every path that reaches it. The value returned is the
            // write's result.
            return blRes;
        }
    }
}
