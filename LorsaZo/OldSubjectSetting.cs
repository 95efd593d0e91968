/*
 * Keeps a list of subject paths stored in the OldSubject table of a database file, loading it into
 * a cached DataTable and writing changes back. Both public properties load the table on first
 * read. Assigning a path array compares it case-insensitively with the stored rows, and the whole
 * table is rewritten only when the two differ. SaveSetting writes the table, accepts its changes
 * and then reloads it from the file, so the cache follows the database after each save.
 * CheckOldReportPaths works out which paths would have to be added or removed without changing
 * anything.
 */
using System;
using System.Data;
using System.IO;

namespace LorsaZo
{
    public class OldSubjectSetting
    {
        /// <summary>
        /// Path to the database file; while it is empty, LoadSetting and SaveSetting return false
        /// without opening anything.
        /// </summary>
        string m_strDBPath = "";
        /// <summary>
        /// Cached contents of OldSubject; null until the first load, and it stays null while the
        /// file is missing or loading fails.
        /// </summary>
        DataTable m_dtOldSubjectSetting;
        
        //データを文字列の配列で取得する
        public string[] OldSubjectPaths
        {
            get
            {
                // When loading fails the cache stays null and the conversion below returns an
                // empty array, not null.
                if (this.m_dtOldSubjectSetting == null) this.LoadSetting();
                return GetDataTableToPathArray(this.m_dtOldSubjectSetting);
            }
            set
            {
                // The database is written only when the given paths differ from the stored ones; a
                // null array is ignored.
                this.SetPathArrayToDataTable(value);
            }
        }

        //データをデータテーブル形式で取得する
        public DataTable OldSubjectData
        {
            get
            {
                if (this.m_dtOldSubjectSetting == null) this.LoadSetting();
                // Callers get null when the database file cannot be read.
                if (this.m_dtOldSubjectSetting == null) return null;
                return this.m_dtOldSubjectSetting;
            }

            set
            {
                // The assigned table is saved at once; SaveSetting then reloads from the file, so
                // a later read may return a different DataTable object.
                m_dtOldSubjectSetting = value;
                this.SaveSetting();
            }
        }

        //コンストラクタ
        public OldSubjectSetting(string strDBPath)
        {
            this.m_strDBPath = strDBPath;
        }

        //データテーブルをパスの配列に変換する
        private string[] GetDataTableToPathArray(DataTable dtOldSubject)
        {
            System.Collections.ArrayList alPaths = new System.Collections.ArrayList();
            // A null or empty table yields an empty array.
            if (dtOldSubject == null) return (string[])alPaths.ToArray(typeof(string));
            if (dtOldSubject.Rows.Count == 0) return (string[])alPaths.ToArray(typeof(string));

            foreach (DataRow dr in dtOldSubject.Rows)
            {
                // Stored paths are returned as they are in the table, without changing their case.
                alPaths.Add(dr["SubjectPath"].ToString());
            }
            return (string[])alPaths.ToArray(typeof(string));
        }

        //パスの配列をデータテーブルに変換する
        private void SetPathArrayToDataTable(string[] strPaths)
        {
            if (strPaths == null) return;

            // Reloading first makes the comparison and the deletions work on the rows in the
            // database, and any unsaved edits to the cache are dropped.
            LoadSetting();
            if (m_dtOldSubjectSetting == null) return;

            // Example: stored {a.doc, b.doc} and given {B.DOC, A.DOC} have the same count and
            // every path matches ignoring case, so nothing is written.
            if (CheckPaths(strPaths) == false)
            {
                int DelCnt;
                int PointWork;
                
                //データータテーブルの全てを削除する
                if (m_dtOldSubjectSetting.Rows.Count > 0)
                {
                    // Rows are deleted from the last index down, because Delete removes rows added
                    // since the last AcceptChanges, and walking down keeps the remaining indexes
                    // valid.
                    DelCnt = m_dtOldSubjectSetting.Rows.Count - 1;
                    for (PointWork = DelCnt; PointWork >= 0; PointWork--)
                    {
                        m_dtOldSubjectSetting.Rows[PointWork].Delete();
                    }
                }

                //配列の個数を調べて、０の場合は保存して終了する
                if (strPaths.Length == 0)
                {
                    // An empty array saves the now-empty table, which clears the stored list.
                    SaveSetting();
                    return;
                }

                //パスの配列からデータテーブルを作成する
                string strFileName;
                DataRow drNew;
                foreach (string strPoint in strPaths)
                {
                    // Paths are stored lower-cased. Example: "C:\Work\Report.DOC" gives the path
                    // "c:\work\report.doc" and the name "report".
                    strFileName = strPoint.ToLower();
                    drNew = m_dtOldSubjectSetting.NewRow();
                    drNew["SubjectName"] = Path.GetFileNameWithoutExtension(strFileName);
                    drNew["SubjectPath"] = strFileName;
                    m_dtOldSubjectSetting.Rows.Add(drNew);
                }
                //データベースに保存する
                SaveSetting();
            }
        }

        //パスの配列とデータテーブルを比較する
        private bool CheckPaths(string[] strPaths)
        {
            if (m_dtOldSubjectSetting == null) LoadSetting();
            if (m_dtOldSubjectSetting == null) return false;

            if (strPaths == null) return false;

            // The counts must be equal before any paths are matched; after that, each given path
            // only has to appear somewhere in the table.
            int intCnt1 = strPaths.Length;
            int intCnt2 = m_dtOldSubjectSetting.Rows.Count;
            if (intCnt1 != intCnt2) return false;

            bool blnFind;
            string strPath1;
            string strPath2;
            foreach(string strPoint1 in strPaths)
            {
                blnFind = false;
                strPath1 = strPoint1.ToLower();
                foreach (DataRow drPoint2 in m_dtOldSubjectSetting.Rows)
                {
                    strPath2 = drPoint2["SubjectPath"].ToString().ToLower();
                    if (strPath1 == strPath2)
                    {
                        blnFind = true;
                        break;
                    }
                }
                if (blnFind == false) return false;
            }

            return true;
        }

        //パスの配列とデータテーブルを比較する（アイテムの追加と削除が必要な場合はFalseを返す）
        public bool CheckOldReportPaths(string[] strPaths, out string[] strAddPaths, out string[] strDelPaths)
        {
            // The out arrays are set to empty arrays first, so callers get non-null arrays even on
            // the early returns.
            strAddPaths = null;
            strDelPaths = null;

            System.Collections.ArrayList alAddPath = new System.Collections.ArrayList();
            strAddPaths = (string[])alAddPath.ToArray(typeof(string));
            System.Collections.ArrayList alDelPath = new System.Collections.ArrayList();
            strDelPaths = (string[])alDelPath.ToArray(typeof(string));

            if (m_dtOldSubjectSetting == null) LoadSetting();
            // Returns false if the table cannot be loaded.
            if (m_dtOldSubjectSetting == null) return false;

            // A null list counts as matching and leaves both out arrays empty.
            if (strPaths == null) return true;

            //レポートの種類に足りないものを割り出す
            bool blnReturn = true;
            bool blnFind;
            string strPath1;
            string strPath2;
            // First pass: each given path that is not in the table goes, lower-cased, to the add
            // list.
            foreach (string strPoint1 in strPaths)
            {
                blnFind = false;
                strPath1 = strPoint1.ToLower();
                foreach (DataRow drPoint2 in m_dtOldSubjectSetting.Rows)
                {
                    strPath2 = drPoint2["SubjectPath"].ToString().ToLower();
                    if (strPath1 == strPath2)
                    {
                        blnFind = true;
                        break;
                    }
                }
                if (blnFind == false)
                {
                    blnReturn = false;
                    alAddPath.Add(strPath1);
                }
            }

            //古いレポートの種類で削除が必要なものを割り出す
            foreach (DataRow drPoint1 in m_dtOldSubjectSetting.Rows)
            {
                // Second pass: each stored path that is not among the given ones goes,
                // lower-cased, to the delete list. Example: stored {a, b} and given {b, c} give
                // add {c}, delete {a} and a result of false.
                blnFind = false;
                strPath1 = drPoint1["SubjectPath"].ToString().ToLower();
                foreach (string strPoint2 in strPaths)
                {
                    strPath2 = strPoint2.ToLower();
                    if (strPath1 == strPath2)
                    {
                        blnFind = true;
                        break;
                    }
                }
                if (blnFind == false)
                {
                    blnReturn = false;
                    alDelPath.Add(strPath1);
                }
            }

            strAddPaths = (string[])alAddPath.ToArray(typeof(string));
            strDelPaths = (string[])alDelPath.ToArray(typeof(string));
            return blnReturn;
        }

        //データベースから読み込む
        public bool LoadSetting()
        {
            bool blnReturn = false;
            if (m_strDBPath == "") return blnReturn;

            SDFAccess db = null;
            try
            {
                // A missing file leaves the cache as it was and returns false.
                if(File.Exists(m_strDBPath) == true)
                {
                    db = new SDFAccess(m_strDBPath);

                    //"日報関連の旧件名リスト"テーブルからデータを取り出す
                    this.m_dtOldSubjectSetting = db.GetTableDataTable("SELECT * FROM OldSubject");

                    if (this.m_dtOldSubjectSetting != null)
                    {
                        blnReturn = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and reported as false; the connection is closed in finally in
                // every case.
                OutputLog.WriteLogData(ex);
                blnReturn = false;
            }
            finally
            {
                if (db != null) db.Close();
            }
            return blnReturn;
        }

        //データベースに保存する
        public bool SaveSetting()
        {
            bool blnReturn = false;

            // With nothing loaded there is nothing to write, and this counts as success.
            if (this.m_dtOldSubjectSetting == null) return true;

            if (this.m_strDBPath == "") return blnReturn;

            SDFAccess db = null;
            try
            {
                if (File.Exists(this.m_strDBPath) == true)
                {
                    db = new SDFAccess(this.m_strDBPath);
                    blnReturn = db.InsertUpdateTable(this.m_dtOldSubjectSetting, "select * from OldSubject where ID = -1");
                    // Pending row states are cleared after the write call, whether it returned
                    // true or false.
                    this.m_dtOldSubjectSetting.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                blnReturn = false;
            }
            finally
            {
                if (db != null) db.Close();
            }
            // The reload runs even after a failed or skipped write. It replaces the cache only
            // when the query returns a table.
            LoadSetting();
            return blnReturn;
        }
    }
}
