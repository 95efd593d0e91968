/*
 * Keeps the program's settings as a single-row DataTable read from a database file through
 * SDFAccess, and exposes each column as a typed property with a fallback default. Every property
 * accessor loads the table on first use through LoadSetting, reads or writes only row 0, and adds
 * that row when the table is empty. Reads that cannot load or parse fall back to fixed numbers, to
 * counts derived from the processor count that GetSystemInfo reports, or to a default folder.
 * Setters only change the in-memory table. Nothing reaches the file until SaveSetting runs, which
 * writes the table back and then reloads it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Data;

namespace LorsaZo
{
    /// <summary>
    /// Each instance holds its own cached copy of the settings table, so two instances loaded from
    /// the same file do not see each other's unsaved changes.
    /// </summary>
    public class CPSetting
    {
        // データテーブル
        private DataTable m_dtCPSetting = null;

        // パス情報
        private string m_strCopypelnaSettingPath = "";

        /// <summary>
        /// The Win32 call that fills SYSTEM_INFO; GetCPUNum reads only numberOfProcessors from it.
        /// </summary>
        [DllImport("kernel32")]
        private extern static void GetSystemInfo(ref SYSTEM_INFO ptmpsi);

        /// <summary>
        /// Passed by reference to native code, so the field order and types must follow the Win32
        /// SYSTEM_INFO layout. Reordering or removing any field, including the unused reserved one,
        /// shifts every later field.
        /// </summary>
        public struct SYSTEM_INFO
        {
            public ushort processorArchitecture;
            ushort reserved;
            public uint pageSize;
            public IntPtr minimumApplicationAddress;
            public IntPtr maximumApplicationAddress;
            public IntPtr activeProcessorMask;
            public uint numberOfProcessors;
            public uint processorType;
            public uint allocationGranularity;
            public ushort processorLevel;
            public ushort processorRevision;
        }


        /// <summary>
        /// Only resolves the settings file path. The table is read on the first property access or
        /// an explicit LoadSetting call, and this class does not change the path again.
        /// </summary>
        public CPSetting()
        {
            // LorsaZo設定ファイル格納パス(LorsaZo.cylsファイル)
            m_strCopypelnaSettingPath = AppEnvironment.GetCopypelnaSettingcylsFilePath();
        }

        #region プロパティ
        /// <summary>
        /// Defaults to true. Only a stored value whose text is exactly "0" yields false, so an
        /// empty or DBNull cell, "1" or any other text all read as true.
        /// </summary>
        public bool IsAutoKeyword
        {
            get
            {
                bool retBool = true;

                // If the file was missing or unreadable, the table stays null and this load is
                // tried again on every later access.
                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting == null)
                {
                    return retBool;
                }

                if (m_dtCPSetting.Rows.Count == 0)
                {
                    return retBool;
                }

                // The cell read is wrapped, so a missing IsAutoKeyword column also yields the
                // default true.
                try
                {
                    string strValue = m_dtCPSetting.Rows[0]["IsAutoKeyword"].ToString();
                    if( (strValue.Length > 0) && (strValue == "0")) {
                        retBool = false;
                    }
                }
                catch
                {
                }

                return retBool;
            }
            set
            {
                // When the table could not be loaded, the assignment is dropped without error and
                // the getter keeps returning the default.
                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting != null)
                {
                    try
                    {
                        // An empty table gets its first row here; the new row's other columns hold
                        // their column defaults until they are set.
                        if (m_dtCPSetting.Rows.Count == 0)
                        {
                            DataRow pNewDr = m_dtCPSetting.NewRow();
                            if (value == true)
                            {
                                pNewDr["IsAutoKeyword"] = 1;
                            }
                            else
                            {
                                pNewDr["IsAutoKeyword"] = 0;
                            }
                            m_dtCPSetting.Rows.Add(pNewDr);
                        }
                        else
                        {
                            if (value == true)
                            {
                                m_dtCPSetting.Rows[0]["IsAutoKeyword"] = 1;
                            }
                            else
                            {
                                m_dtCPSetting.Rows[0]["IsAutoKeyword"] = 0;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        // インターネット検索の並列処理数
        public int CPUWeb
        {
            // Falls back to GetDefCPUNum when the table cannot be loaded, has no rows, or holds
            // text that does not parse as an integer; an empty or DBNull cell gives "". The cell
            // read is not inside a try, so a missing CPUWeb column throws out of the getter.
            get
            {
                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting == null)
                {
                    return GetDefCPUNum();
                }
                if (m_dtCPSetting.Rows.Count == 0)
                {
                    return GetDefCPUNum();
                }

                // TryParse overwrites this 1 whether it succeeds or not, so on failure only the
                // GetDefCPUNum value is used.
                int iCPUWeb = 1;
                string strCPUWeb = m_dtCPSetting.Rows[0]["CPUWeb"].ToString();
                if (int.TryParse(strCPUWeb, out iCPUWeb) == false)
                {
                    iCPUWeb = GetDefCPUNum();
                }
                // A parsed 0 or negative number is returned as is; only unparsable text is
                // replaced.
                return iCPUWeb;
            }
            // Stores the integer without any range check; like the other setters, it does nothing
            // if the table could not be loaded.
            set
            {
                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting != null)
                {
                    if (m_dtCPSetting.Rows.Count == 0)
                    {
                        DataRow pNewDr = m_dtCPSetting.NewRow();
                        pNewDr["CPUWeb"] = value;
                        m_dtCPSetting.Rows.Add(pNewDr);
                    }
                    else
                    {
                        m_dtCPSetting.Rows[0]["CPUWeb"] = value;
                    }
                }
            }
        }

        /// <summary>
        /// 記事分析の並列処理数
        /// </summary>
        public int CPUAnalysie
        {
            // Same pattern as CPUWeb, but the fallback is GetDefCPUNum2, which is the processor
            // count capped at 4 without doubling.
            get
            {
                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting == null)
                {
                    return GetDefCPUNum2();
                }
                if (m_dtCPSetting.Rows.Count == 0)
                {
                    return GetDefCPUNum2();
                }

                int iCPUWeb = 1;
                string strCPUWeb = m_dtCPSetting.Rows[0]["CPUAnalysie"].ToString();
                if (int.TryParse(strCPUWeb, out iCPUWeb) == false)
                {
                    iCPUWeb = GetDefCPUNum2();
                }
                return iCPUWeb;
            }
            set
            {
                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting != null)
                {
                    if (m_dtCPSetting.Rows.Count == 0)
                    {
                        DataRow pNewDr = m_dtCPSetting.NewRow();
                        pNewDr["CPUAnalysie"] = value;
                        m_dtCPSetting.Rows.Add(pNewDr);
                    }
                    else
                    {
                        m_dtCPSetting.Rows[0]["CPUAnalysie"] = value;
                    }
                }
            }
        }

        // コピペ分析の並列処理数
        public int CPUCopype
        {
            // Shares GetDefCPUNum2 as its fallback with CPUAnalysie, so both default to the same
            // number on a given machine.
            get
            {
                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting == null)
                {
                    return GetDefCPUNum2();
                }
                if (m_dtCPSetting.Rows.Count == 0)
                {
                    return GetDefCPUNum2();
                }

                int iCPUCopype = 1;
                string strCPUCopype = m_dtCPSetting.Rows[0]["CPUCopype"].ToString();
                if (int.TryParse(strCPUCopype, out iCPUCopype) == false)
                {
                    iCPUCopype = GetDefCPUNum2();
                }
                return iCPUCopype;
            }
            set
            {
                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting != null)
                {
                    if (m_dtCPSetting.Rows.Count == 0)
                    {
                        DataRow pNewDr = m_dtCPSetting.NewRow();
                        pNewDr["CPUCopype"] = value;
                        m_dtCPSetting.Rows.Add(pNewDr);
                    }
                    else
                    {
                        m_dtCPSetting.Rows[0]["CPUCopype"] = value;
                    }
                }
            }
        }

        // HTML取得件数
        public int HTMLNum
        {
            get
            {
                // 30 is returned whenever the table is unavailable or empty, or when its HTMLNum
                // cell is not an integer.
                int iHTMLWebNum = 30;

                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting == null)
                {
                    return iHTMLWebNum;
                }
                if (m_dtCPSetting.Rows.Count == 0)
                {
                    return iHTMLWebNum;
                }

                int iNum = iHTMLWebNum;
                string strHTMLNum = m_dtCPSetting.Rows[0]["HTMLNum"].ToString();
                if (int.TryParse(strHTMLNum, out iNum) == false)
                {
                    iNum = iHTMLWebNum;
                }
                return iNum;
            }
            set
            {
                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting != null)
                {
                    if (m_dtCPSetting.Rows.Count == 0)
                    {
                        DataRow pNewDr = m_dtCPSetting.NewRow();
                        pNewDr["HTMLNum"] = value;
                        m_dtCPSetting.Rows.Add(pNewDr);
                    }
                    else
                    {
                        m_dtCPSetting.Rows[0]["HTMLNum"] = value;
                    }
                }
            }
        }

        // PDF取得件数
        public int PDFNum
        {
            // Same fallback rules as HTMLNum, with a default of 10 written out in each branch.
            get
            {
                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting == null)
                {
                    return 10;
                }
                if (m_dtCPSetting.Rows.Count == 0)
                {
                    return 10;
                }

                int iPDFWebNum = 10;
                string strPDFNum = m_dtCPSetting.Rows[0]["PDFNum"].ToString();
                if (int.TryParse(strPDFNum, out iPDFWebNum) == false)
                {
                    iPDFWebNum = 10;
                }
                return iPDFWebNum;
            }
            set
            {
                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting != null)
                {
                    if (m_dtCPSetting.Rows.Count == 0)
                    {
                        DataRow pNewDr = m_dtCPSetting.NewRow();
                        pNewDr["PDFNum"] = value;
                        m_dtCPSetting.Rows.Add(pNewDr);
                    }
                    else
                    {
                        m_dtCPSetting.Rows[0]["PDFNum"] = value;
                    }
                }
            }
        }


        // 取得最大ドメイン数
        public int DomainNum
        {
            // Default of 20 under the same fallback rules as HTMLNum and PDFNum.
            get
            {
                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting == null)
                {
                    return 20;
                }
                if (m_dtCPSetting.Rows.Count == 0)
                {
                    return 20;
                }

                int iDomainNum = 20;
                string strDomainNum = m_dtCPSetting.Rows[0]["DomainNum"].ToString();
                if (int.TryParse(strDomainNum, out iDomainNum) == false)
                {
                    iDomainNum = 20;
                }
                return iDomainNum;
            }
            set
            {
                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting != null)
                {
                    if (m_dtCPSetting.Rows.Count == 0)
                    {
                        DataRow pNewDr = m_dtCPSetting.NewRow();
                        pNewDr["DomainNum"] = value;
                        m_dtCPSetting.Rows.Add(pNewDr);
                    }
                    else
                    {
                        m_dtCPSetting.Rows[0]["DomainNum"] = value;
                    }
                }
            }
        }


        /// <summary>
        /// インターネット検索の並列処理数
        /// </summary>
        private int GetDefCPUNum()
        {

            // Doubles the processor count and caps it at 4: one processor gives 2, two give 4, and
            // eight give 16, which is then cut to 4.
            int iCPU = GetCPUNum();
            iCPU = iCPU * 2;
            if (iCPU > 4)
            {
                iCPU = 4;
            }
            return iCPU;
        }

        private int GetDefCPUNum2()
        {

            // Caps the processor count at 4 without doubling: two processors give 2, and six give
            // 4.
            int iCPU = GetCPUNum();
            if (iCPU > 4)
            {
                iCPU = 4;
            }
            return iCPU;
        }

        private int GetCPUNum()
        {
            int iCPU = 1;

            // A fresh zeroed struct is filled in place by the native call.
            SYSTEM_INFO pSystem_Info = new SYSTEM_INFO();
            GetSystemInfo(ref pSystem_Info);

            string strNumberOfCPU = pSystem_Info.numberOfProcessors.ToString();

            // The unsigned count goes through text to int, so a value above int.MaxValue fails
            // TryParse and becomes 1.
            if (int.TryParse(strNumberOfCPU, out iCPU) == false)
            {
                iCPU = 1;
            }

            return iCPU;
        }


        // Copypelnaフォルダ\\Subjects
        public string SubjectsPath
        {
            get
            {
                // Built from CopypelnaPath, so it follows a stored folder or the default one. That
                // path goes through AppEnvironment.PathEndAddSeparator before "Subjects" is
                // appended.
                String retStrPath = CopypelnaPath;
                retStrPath = AppEnvironment.PathEndAddSeparator(retStrPath);
                retStrPath += "Subjects";

                // Reading this property creates the folder if it is missing; a directory that
                // cannot be created throws out of the getter.
                if (System.IO.Directory.Exists(retStrPath) == false)
                {
                    System.IO.Directory.CreateDirectory(retStrPath);
                }

                return retStrPath;
            }
        }

        // ライブラリフォルダ
        // Copypelnaフォルダ\\Libraries
        public string LibrarysPath
        {
            get
            {
                // Same construction as SubjectsPath with "Libraries", including creating the
                // folder on read.
                String retStrPath = CopypelnaPath;
                retStrPath = AppEnvironment.PathEndAddSeparator(retStrPath);
                retStrPath += "Libraries";

                if (System.IO.Directory.Exists(retStrPath) == false)
                {
                    System.IO.Directory.CreateDirectory(retStrPath);
                }

                return retStrPath;
            }
        }

        // Copypelnaフォルダの読み込み
        public string CopypelnaPath
        {
            get
            {
                // The default path is fetched on every read, even when a stored path will be
                // returned.
                String defPath = AppEnvironment.GetCopypelnaDefPath();
                String retStrPath = defPath;

                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting == null)
                {
                    return defPath;
                }
                if (m_dtCPSetting.Rows.Count == 0)
                {
                    return defPath;
                }

                try
                {
                    // An empty stored path, including a DBNull cell, falls through to the default.
                    // A non-empty one is returned as stored, with no check that the folder exists.
                    retStrPath = m_dtCPSetting.Rows[0]["CopypelnaPath"].ToString();
                    if (retStrPath.Length > 0)
                    {
                        return retStrPath;
                    }
                }
                catch
                {
                }

                return defPath;
            }
            set
            {
                // Assigning an empty string makes the getter return the default folder again.
                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting != null)
                {
                    if (m_dtCPSetting.Rows.Count == 0)
                    {
                        DataRow pNewDr = m_dtCPSetting.NewRow();
                        pNewDr["CopypelnaPath"] = value;
                        m_dtCPSetting.Rows.Add(pNewDr);
                    }
                    else
                    {
                        m_dtCPSetting.Rows[0]["CopypelnaPath"] = value;
                    }
                }
            }
        }

        // ファイルIDで解析フォルダを識別する設定
        public bool IsFileIDMode
        {
            // Only the text "1" turns this on; anything else, including an empty cell, reads as
            // false. The setter stores 1 or 0 to match.
            get
            {
                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting == null)
                {
                    return false;
                }
                if (m_dtCPSetting.Rows.Count == 0)
                {
                    return false;
                }

                bool bRet = false;
                string strIsFileIDMode = m_dtCPSetting.Rows[0]["IsFileIDMode"].ToString();
                if (strIsFileIDMode == "1")
                {
                    bRet = true;
                }

                return bRet;
            }
            set
            {
                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting != null)
                {
                    if (m_dtCPSetting.Rows.Count == 0)
                    {
                        DataRow pNewDr = m_dtCPSetting.NewRow();
                        if (value)
                            pNewDr["IsFileIDMode"] = 1;
                        else
                            pNewDr["IsFileIDMode"] = 0;
                        m_dtCPSetting.Rows.Add(pNewDr);
                    }
                    else
                    {
                        if (value)
                            m_dtCPSetting.Rows[0]["IsFileIDMode"] = 1;
                        else
                            m_dtCPSetting.Rows[0]["IsFileIDMode"] = 0;
                    }
                }
            }
        }

        // ファイルID識別文字列プロパティ
        public string FileIDText
        {
            get
            {
                // Defaults to "_" whenever the table is unavailable or empty, or when the stored
                // text is empty.
                string strConst = "_";

                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting == null)
                {
                    return strConst;
                }
                if (m_dtCPSetting.Rows.Count == 0)
                {
                    return strConst;
                }

                try
                {
                    string strFileIDText = m_dtCPSetting.Rows[0]["FileIDText"].ToString();
                    if (strFileIDText.Length > 0)
                    {
                        return strFileIDText;
                    }
                }
                catch
                {
                }

                return strConst;

            }
            set
            {
                // An empty string can be stored, but the getter then reports "_".
                if (m_dtCPSetting == null)
                {
                    LoadSetting();
                }

                if (m_dtCPSetting != null)
                {
                    if (m_dtCPSetting.Rows.Count == 0)
                    {
                        DataRow pNewDr = m_dtCPSetting.NewRow();
                        pNewDr["FileIDText"] = value;
                        m_dtCPSetting.Rows.Add(pNewDr);
                    }
                    else
                    {
                        m_dtCPSetting.Rows[0]["FileIDText"] = value;
                    }
                }
            }
        }

        #endregion

        #region 設定情報データベース操作
        /// <summary>
        /// 設定読み込み
        /// </summary>
        /// <returns></returns>
        public bool LoadSetting()
        {
            // A successful read replaces the in-memory table, so values set through the properties
            // but not yet saved by SaveSetting are lost.
            bool boolRes = false;

            // パスがない場合は、スルー
            if (m_strCopypelnaSettingPath == "")
            {
                // With no path, the table stays null, so every getter returns its default and
                // every setter does nothing.
                return boolRes;
            }

            // 格納用データベースアクセス
            SDFAccess pSDFAccess = null;

            // A missing file is not created here; the method returns false and the table keeps its
            // previous value.
            try
            {
                // 設定読み込み
                if (File.Exists(m_strCopypelnaSettingPath) == true)
                {
                    // データベースオブジェクト
                    pSDFAccess = new SDFAccess(m_strCopypelnaSettingPath);

                    // Reads every row of CPSetting, but the properties only ever use row 0.
                    m_dtCPSetting = pSDFAccess.GetTableDataTable("SELECT * FROM CPSetting");

                    if (m_dtCPSetting != null)
                    {
                        boolRes = true;
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed; because the assignment above did not
                // complete, the table keeps its prior value.
                OutputLog.WriteLogData(e);
                boolRes = false;
            }
            finally
            {
                if (pSDFAccess != null)
                    pSDFAccess.Close();
            }

            return boolRes;
        }
        /// <summary>
        /// 設定保存
        /// </summary>
        /// <returns></returns>
        public bool SaveSetting()
        {
            // Writes only when both the table and the path exist and the file is already present;
            // otherwise nothing is written.
            bool boolRes = false;

            // 設定が未読み込みの場合は、スルー
            if (m_dtCPSetting == null)
            {
                // A table that was never loaded has no changes to write, so this counts as
                // success.
                return true;
            }
            // パスがない場合は、スルー
            if (m_strCopypelnaSettingPath == "")
            {
                return boolRes;
            }

            // 格納用データベースアクセス
            SDFAccess pSDFAccess = null;

            // An existing settings file is required. When it is absent, nothing is written and
            // false is returned.
            try
            {
                // 設定保存
                if (File.Exists(m_strCopypelnaSettingPath) == true)
                {
                    // データベースオブジェクト
                    pSDFAccess = new SDFAccess(m_strCopypelnaSettingPath);

                    // Passes the whole table, with its row states, and this select text to
                    // SDFAccess; which rows are written depends on those states.
                    boolRes = pSDFAccess.InsertUpdateTable(m_dtCPSetting, "select * from CPSetting where CPSetting_ID = -1");

                    // Marks every row unchanged, whatever InsertUpdateTable returned, so a later
                    // save does not send the same changes again.
                    m_dtCPSetting.AcceptChanges();
                }
            }
            catch (Exception e)
            {
                OutputLog.WriteLogData(e);
                boolRes = false;
            }
            finally
            {
                if (pSDFAccess != null)
                    pSDFAccess.Close();
            }

            // 再取得しておく
            LoadSetting();

            // Reports only the save; the result of the reload above is discarded.
            return boolRes;
        }

        #endregion

    }
}
