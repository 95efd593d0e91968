/*
 * Holds the citation marker texts for one language, read from and written to the ReferenceText
 * table of the settings database through SDFAccess. The constructor loads the rows for the given
 * language name. Each property reloads on demand if no table is held, reads only the first row,
 * and falls back to a built-in default when nothing usable is stored. Setters edit the in-memory
 * table, creating the row on first write. Nothing reaches the database until SaveSetting writes
 * the table back and reloads it.
 */
using System.Data;

namespace LorsaZo
{
    /// <summary>
    /// Each instance holds its own table, so two instances for the same language do not see each
    /// other's unsaved edits.
    /// </summary>
    public class ReferenceTextSetting
    {
        #region メンバ変数
        /// <summary>コピペルナ設定ファイルのパス</summary>
        private string m_strCopypelnaSettingPath = "";

        /// <summary>
        /// Null until a load succeeds. The query may return several rows for one language, but
        /// every property uses only Rows[0].
        /// </summary>
        private DataTable m_dtReferenceTextSetting = null;

        /// <summary>
        /// Filters the query and picks the defaults; only the exact string 日本語 selects the Japanese
        /// defaults.
        /// </summary>
        private string m_strLangName = "";

        public string LangName
        {
            get { return m_strLangName; }
        }

        public string RefStartText
        {
            get
            {
                // The default depends on the language: only "日本語" gets the Japanese bracket, any
                // other name gets "[". The default is returned when no row is loaded or the stored
                // value is unset.
                string strRtn = "『";
                if (m_strLangName != "日本語") {
                    strRtn = "[";
                }
                // A failed load leaves the table null, so every later get or set retries
                // LoadSetting and opens the database again.
                if (m_dtReferenceTextSetting == null) { LoadSetting(); }
                if (m_dtReferenceTextSetting == null) { return strRtn; }
                if (m_dtReferenceTextSetting.Rows.Count == 0) { return strRtn; }

                try
                {
                    string strVal = m_dtReferenceTextSetting.Rows[0]["RefStartText"].ToString();
                    // An unset (null) column gets the default. An empty string is the "なし"
                    // choice of the citation settings and is returned as stored.
                    if (!m_dtReferenceTextSetting.Rows[0].IsNull("RefStartText")) {
                        return strVal;
                    }
                } catch (System.Exception ex) { OutputLog.WriteLogData(ex); }

                return strRtn;
            }
            set
            {
                // With no table the value is silently dropped. The first write for a language adds
                // a row holding only this column and LangName, so the other columns stay null and
                // their getters keep returning defaults. Later writes change Rows[0] in memory
                // only.
                if (m_dtReferenceTextSetting == null) { LoadSetting(); }
                if (m_dtReferenceTextSetting == null) { return; }

                try
                {
                    if (m_dtReferenceTextSetting.Rows.Count == 0) {
                        var row = m_dtReferenceTextSetting.NewRow();
                        row["RefStartText"] = value;
                        row["LangName"] = m_strLangName;
                        m_dtReferenceTextSetting.Rows.Add(row);
                    } else {
                        m_dtReferenceTextSetting.Rows[0]["RefStartText"] = value;
                    }
                } catch (System.Exception ex) { OutputLog.WriteLogData(ex); }
            }
        }
        public string RefEndText
        {
            get
            {
                // Defaults mirror RefStartText, 』 for 日本語 and ] otherwise, with the same rule:
                // only a null column falls back, and a stored empty string is returned.
                string strRtn = "』";
                if (m_strLangName != "日本語") {
                    strRtn = "]";
                }
                if (m_dtReferenceTextSetting == null) { LoadSetting(); }
                if (m_dtReferenceTextSetting == null) { return strRtn; }
                if (m_dtReferenceTextSetting.Rows.Count == 0) { return strRtn; }

                try
                {
                    string strVal = m_dtReferenceTextSetting.Rows[0]["RefEndText"].ToString();
                    if (!m_dtReferenceTextSetting.Rows[0].IsNull("RefEndText")) {
                        return strVal;
                    }
                } catch (System.Exception ex) { OutputLog.WriteLogData(ex); }
                return strRtn;

            }
            set
            {
                // Same write rule as RefStartText: a new row on first write, otherwise Rows[0],
                // with nothing persisted until SaveSetting.
                if (m_dtReferenceTextSetting == null) { LoadSetting(); }
                if (m_dtReferenceTextSetting == null) { return; }

                try
                {
                    if (m_dtReferenceTextSetting.Rows.Count == 0) {
                        var row = m_dtReferenceTextSetting.NewRow();
                        row["RefEndText"] = value;
                        row["LangName"] = m_strLangName;
                        m_dtReferenceTextSetting.Rows.Add(row);
                    } else {
                        m_dtReferenceTextSetting.Rows[0]["RefEndText"] = value;
                    }
                } catch (System.Exception ex) { OutputLog.WriteLogData(ex); }
            }
        }

        public string RefStartNumText
        {
            get
            {
                // The numbered markers have fixed defaults, (* here and ) for the end marker,
                // whatever the language name.
                string strRtn = "(*";
                if (m_dtReferenceTextSetting == null) { LoadSetting(); }
                if (m_dtReferenceTextSetting == null) { return strRtn; }
                if (m_dtReferenceTextSetting.Rows.Count == 0) { return strRtn; }

                try
                {
                    string strVal = m_dtReferenceTextSetting.Rows[0]["RefStartNumText"].ToString();
                    if (!m_dtReferenceTextSetting.Rows[0].IsNull("RefStartNumText")) {
                        return strVal;
                    }
                } catch (System.Exception ex) { OutputLog.WriteLogData(ex); }

                return strRtn;

            }
            set
            {
                // Same write rule as the other setters.
                if (m_dtReferenceTextSetting == null) { LoadSetting(); }
                if (m_dtReferenceTextSetting == null) { return; }

                try
                {
                    if (m_dtReferenceTextSetting.Rows.Count == 0) {
                        var row = m_dtReferenceTextSetting.NewRow();
                        row["RefStartNumText"] = value;
                        row["LangName"] = m_strLangName;
                        m_dtReferenceTextSetting.Rows.Add(row);
                    } else {
                        m_dtReferenceTextSetting.Rows[0]["RefStartNumText"] = value;
                    }
                } catch (System.Exception ex) { OutputLog.WriteLogData(ex); }
            }
        }

        public string RefEndNumText
        {
            get
            {
                // A stored empty string is returned as stored; only a null column falls back to ).
                string strRtn = ")";
                if (m_dtReferenceTextSetting == null) { LoadSetting(); }
                if (m_dtReferenceTextSetting == null) { return strRtn; }
                if (m_dtReferenceTextSetting.Rows.Count == 0) { return strRtn; }

                try
                {
                    string strVal = m_dtReferenceTextSetting.Rows[0]["RefEndNumText"].ToString();
                    if (!m_dtReferenceTextSetting.Rows[0].IsNull("RefEndNumText")) {
                        return strVal;
                    }
                } catch (System.Exception ex) { OutputLog.WriteLogData(ex); }

                return strRtn;

            }
            set
            {
                if (m_dtReferenceTextSetting == null) { LoadSetting(); }
                if (m_dtReferenceTextSetting == null) { return; }

                try
                {
                    if (m_dtReferenceTextSetting.Rows.Count == 0) {
                        var row = m_dtReferenceTextSetting.NewRow();
                        row["RefEndNumText"] = value;
                        row["LangName"] = m_strLangName;
                        m_dtReferenceTextSetting.Rows.Add(row);
                    } else {
                        m_dtReferenceTextSetting.Rows[0]["RefEndNumText"] = value;
                    }
                } catch (System.Exception ex) { OutputLog.WriteLogData(ex); }
            }
        }

        public string RefStartTitle
        {
            get
            {
                // Same lazy load and null-only fallback as RefStartText.
                string strRtn = "■出典";
                if (m_strLangName != "日本語") {
                    strRtn = "References >";
                }
                if (m_dtReferenceTextSetting == null) { LoadSetting(); }
                if (m_dtReferenceTextSetting == null) { return strRtn; }
                if (m_dtReferenceTextSetting.Rows.Count == 0) { return strRtn; }

                try
                {
                    string strVal = m_dtReferenceTextSetting.Rows[0]["RefStartTitle"].ToString();
                    if (!m_dtReferenceTextSetting.Rows[0].IsNull("RefStartTitle")) {
                        return strVal;
                    }
                } catch (System.Exception ex) { OutputLog.WriteLogData(ex); }

                return strRtn;

            }
            set
            {
                // Same write rule as the other setters.
                if (m_dtReferenceTextSetting == null) { LoadSetting(); }
                if (m_dtReferenceTextSetting == null) { return; }

                try
                {
                    if (m_dtReferenceTextSetting.Rows.Count == 0) {
                        var row = m_dtReferenceTextSetting.NewRow();
                        row["RefStartTitle"] = value;
                        row["LangName"] = m_strLangName;
                        m_dtReferenceTextSetting.Rows.Add(row);
                    } else {
                        m_dtReferenceTextSetting.Rows[0]["RefStartTitle"] = value;
                    }
                } catch (System.Exception ex) { OutputLog.WriteLogData(ex); }
            }
        }

        public string RefEndTitle
        {
            get
            {
                // These defaults apply only when no table or no row exists; see the row case
                // below.
                string strRtn = "以上";
                if (m_strLangName != "日本語") {
                    strRtn = "";
                }
                if (m_dtReferenceTextSetting == null) { LoadSetting(); }
                if (m_dtReferenceTextSetting == null) { return strRtn; }
                if (m_dtReferenceTextSetting.Rows.Count == 0) { return strRtn; }

                try
                {
                    // Unlike the other getters, this one tests length instead of IsNull and
                    // overwrites the default. Once a row exists, a null or empty column returns an
                    // empty string (DBNull.ToString() is empty), and the language default survives
                    // only if reading the column throws.
                    strRtn = m_dtReferenceTextSetting.Rows[0]["RefEndTitle"].ToString();
                    if (strRtn.Length > 0) {
                        return strRtn;
                    }
                } catch (System.Exception ex) { OutputLog.WriteLogData(ex); }

                return strRtn;

            }
            set
            {
                if (m_dtReferenceTextSetting == null) { LoadSetting(); }
                if (m_dtReferenceTextSetting == null) { return; }

                try
                {
                    // Same write rule as the other setters.
                    if (m_dtReferenceTextSetting.Rows.Count == 0) {
                        var row = m_dtReferenceTextSetting.NewRow();
                        row["RefEndTitle"] = value;
                        row["LangName"] = m_strLangName;
                        m_dtReferenceTextSetting.Rows.Add(row);
                    } else {
                        m_dtReferenceTextSetting.Rows[0]["RefEndTitle"] = value;
                    }
                } catch (System.Exception ex) { OutputLog.WriteLogData(ex); }
            }
        }

        #endregion


        #region 公開メソッド

        /// <summary>コンストラクタ</summary>
        public ReferenceTextSetting(string strLangName)
        {
            // The language name is set before loading because LoadSetting both filters on it and
            // refuses an empty one.
            m_strLangName = strLangName;

            // コピペルナ設定ファイルのパスを取得
            m_strCopypelnaSettingPath = AppEnvironment.GetCopypelnaSettingcylsFilePath();

            // 設定をロード
            LoadSetting();
        }

        /// <summary>設定を読み込む</summary>
        /// <returns>読み込み成功の場合は true が、失敗の場合は false が返る</returns>
        public bool LoadSetting()
        {
            bool bolRtn = false;

            // An empty path or language returns false without touching the table, so any
            // previously loaded table stays in place.
            if (m_strCopypelnaSettingPath == "")
            {
                return bolRtn;
            }
            if (m_strLangName == "") { return bolRtn; }

            SDFAccess a_SDFAccess = null;
            try
            {
                // データベースからデータを読み込む
                a_SDFAccess = new SDFAccess(m_strCopypelnaSettingPath);
                // Single quotes in the name are doubled to stay inside the SQL literal: a'b
                // becomes 'a''b'. If the query throws, the assignment never happens and the
                // previously held table is kept.
                m_dtReferenceTextSetting = a_SDFAccess.GetTableDataTable("SELECT * FROM ReferenceText where LangName = '" + m_strLangName.Replace("'", "''") + "'");
                if (m_dtReferenceTextSetting != null)
                {
                    // Success means a table came back, even one with no rows; the getters then
                    // return defaults and the first setter adds the row.
                    bolRtn = true;
                }
            }
            catch (System.Exception ex)
            {
                OutputLog.WriteLogData(ex);
                bolRtn = false;
            }
            finally
            {
                // The connection is closed whether loading succeeded or threw.
                if (a_SDFAccess != null)
                {
                    a_SDFAccess.Close();
                }
            }

            return bolRtn;
        }


        /// <summary>設定を保存する</summary>
        /// <returns>保存成功の場合は true が、失敗の場合は false が返る</returns>
        public bool SaveSetting()
        {
            bool bolRtn = false;

            // Nothing was ever loaded, so there is nothing to write and the call reports success.
            if (m_dtReferenceTextSetting == null) { return true; }

            if (m_strCopypelnaSettingPath == "")
            {
                return bolRtn;
            }
            if (m_strLangName == "") { return bolRtn; }

            SDFAccess a_SDFAccess = null;
            try
            {
                // データベースに保存
                a_SDFAccess = new SDFAccess(m_strCopypelnaSettingPath);
                // The table is written back with whatever row states it carries: a row added by a
                // first setter call or a modified Rows[0].
                bolRtn = a_SDFAccess.InsertUpdateTable(m_dtReferenceTextSetting, "select * from ReferenceText where ReferenceText_ID = -1");
                // Marks all rows unchanged even when InsertUpdateTable returned false; only an
                // exception skips it.
                m_dtReferenceTextSetting.AcceptChanges();
            }
            catch (System.Exception ex)
            {
                OutputLog.WriteLogData(ex);
                bolRtn = false;
            }
            finally
            {
                // Closed on every path before the reload below opens its own connection.
                if (a_SDFAccess != null)
                {
                    a_SDFAccess.Close();
                }
            }

            // 読み直し
            LoadSetting();

            // 戻る
            return bolRtn;
        }

        #endregion
    }
}
