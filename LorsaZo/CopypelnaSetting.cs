/*
 * Reads and writes the domain rows for one language in a settings database, whose path comes from
 * AppEnvironment when the object is built. The domain table is cached in one field. The
 * DefaultDomains getter loads it on first use, setting CurrentLangName reloads it, and
 * SaveCpSetting writes it back and then reloads it. Callers therefore edit the cached DataTable in
 * place between a load and a save. Language rows are not cached. Every database call closes its
 * SDFAccess in a finally block and logs any exception instead of throwing it.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// コピペルナー設定
    /// 設定データベースの取得/保存を行う
    /// </summary>
    public class CopypelnaSetting
    {
        /// <summary>
        /// コピペ判定ドメイン情報
        /// </summary>
        private DataTable m_dtDomains = null;
        public DataTable DefaultDomains
        {
            set
            {
                m_dtDomains = value;
            }
            get
            {
                // A failed or skipped load leaves the field null, so null is returned and the next
                // read tries to load again.
                if (this.m_dtDomains == null)
                {
                    // 情報を取得する。
                    this.LoadCpSetting();
                }

                return this.m_dtDomains;
            }
        }

        /// <summary>
        /// 言語情報
        /// </summary>
        public DataTable LanguageData
        {
            get
            {
                // Each read opens the database and queries again, and returns null on any
                // exception.
                return this.GetLanguage();
            }
        }
        
        /// <summary> 設定ファイルパス保存変数 </summary>
        private string m_strCopypelnaSettingPath = "";

        /// <summary>
        /// 現在の言語名。
        /// </summary>
        private string m_strCurrentLangName = "日本語";
        public string CurrentLangName
        {
            set
            {
                this.m_strCurrentLangName = value;
                // When the file exists, the new language's rows replace the cached table at once,
                // and any unsaved edits in it are dropped.
                this.LoadCpSetting();
            }
        }


        /// <summary>
        /// コンストラクタ
        /// 設定データベースのパスを取得する
        /// </summary>
        public CopypelnaSetting()
        {
            // 設定ファイルパスを取得
            this.m_strCopypelnaSettingPath = AppEnvironment.GetCopypelnaSettingcylsFilePath();//設定.cylsのパスを取得
        }

        private DataTable GetLanguage()
        {
            DataTable dtRes = null;
            SDFAccess clsSDFAccs = null;
            try
            {
                clsSDFAccs = new SDFAccess(this.m_strCopypelnaSettingPath);
                dtRes = clsSDFAccs.GetTableDataTable("SELECT * FROM LanguageData");
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                dtRes = null;
            }
            finally
            {
                if (clsSDFAccs != null)
                {
                    clsSDFAccs.Close();
                }
            }
            return dtRes;
        }

        /// <summary>
        /// 設定データベースから現在の言語のドメイン情報を読み込む
        /// </summary>
        /// <returns>処理結果</returns>
        public bool LoadCpSetting()
        {
            bool blRet = false;

            // 絶対ファイルパスが取れなければ何もしない
            if (this.m_strCopypelnaSettingPath == "")
            {
                return blRet;
            }
            SDFAccess clsSDFAccs = null;
            try
            {
                // データベースが無ければ何もしない
                // ※ 設定パスの変更をしているときに、元データベースが無くなると、
                //    設定ファイルのデータベースパスが壊れる事象が発生した。DBが無い時は
                //    処理しないように予防する。
                if (File.Exists(this.m_strCopypelnaSettingPath))
                {
                    // SDF操作クラス
                    clsSDFAccs = new SDFAccess(this.m_strCopypelnaSettingPath);
                    // A null language becomes an empty name. Each single quote is doubled so that
                    // it stays inside the SQL string literal: a'b is sent as a''b.
                    string strLangName = (this.m_strCurrentLangName ?? "").Replace("'", "''");
                    this.m_dtDomains = clsSDFAccs.GetTableDataTable("SELECT * FROM Domains where LangName = '" + strLangName + "'");
                    // True only when the file exists and the query returns a table. A missing file
                    // leaves the previous cache as it was and returns false.
                    if (this.m_dtDomains != null)
                    {
                        blRet = true;
                    }
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                blRet = false;
            }
            finally
            {
                if (clsSDFAccs != null)
                {
                    clsSDFAccs.Close();
                }
            }
            return blRet;
        }
        /// <summary>
        /// 修正後のドメイン情報を設定データベースに書き込む
        /// </summary>
        /// <returns>判定結果(true=保存成功)</returns>
        public bool SaveCpSetting()
        {
            bool blRet = false;

            // 更新項目が無ければ何もしない
            if (this.m_dtDomains == null)
            {
                // Nothing has been loaded, so there is nothing to write, and this counts as
                // success.
                return true;
            }
            // 絶対ファイルパスが取れなければ何もしない
            if (this.m_strCopypelnaSettingPath == "")
            {
                return blRet;
            }
            SDFAccess clsSDFAccs = null;
            try
            {
                // データベースが無ければ何もしない
                // ※ 設定パスの変更をしているときに、元データベースが無くなると、
                //    設定ファイルのデータベースパスが壊れる事象が発生した。DBが無い時は
                //    処理しないように予防する。
                if (File.Exists(this.m_strCopypelnaSettingPath))
                {
                    // SDF操作クラス
                    clsSDFAccs = new SDFAccess(this.m_strCopypelnaSettingPath);
                    blRet = clsSDFAccs.InsertUpdateTable(this.m_dtDomains, "select * from Domains where Domains_ID = -1");
                    // AcceptChanges runs whatever InsertUpdateTable returned, so the row states
                    // are cleared after any write attempt that does not throw.
                    m_dtDomains.AcceptChanges();
                }
            }
            catch(Exception ex)
            {
                OutputLog.WriteLogData(ex);
                blRet = false;
            }
            finally
            {
                if (clsSDFAccs != null)
                {
                    clsSDFAccs.Close();
                }
            }
            
            // 再度読込んで処理を終わる
            this.LoadCpSetting();

            // The reload above runs on every path that reaches it. The result returned is the
            // write's result, not the reload's.
            return blRet;
        }
    }
}
