/*
 * Keeps one row of NowSetting data from a database file in a cached DataTable that is loaded
 * lazily and written back on request. Every property accessor calls LoadSetting when nothing is
 * cached, then works only on row 0. Setters create that row when the table is empty, and getters
 * fall back to defaults when there is no table, no row or an unparsable value. Changes stay in
 * memory until SaveSetting sends them through SDFAccess and reloads the table. SiteOnly also calls
 * AddSiteOnlyCol, which adds its missing column to both the database and the cache.
 */
namespace LorsaZo
{
    using System;
    using System.Data;

    public class SubjectSetting
    {
        /// <summary>
        /// Database file path. When it is empty, LoadSetting, and SaveSetting once a table is
        /// cached, return false without reaching the database; a path to a missing file also ends
        /// in false.
        /// </summary>
        private string m_strDBPath = "";
        /// <summary>
        /// Cached NowSetting rows, null until a load returns a table. Properties read and write row
        /// 0, and SaveSetting replaces the table by reloading it.
        /// </summary>
        private DataTable m_dtSubjectSetting;

        /// <summary>
        /// Only stores the path, so no file access happens until LoadSetting or a property runs. A
        /// null path acts like a missing file, since File.Exists returns false for null.
        /// </summary>
        public SubjectSetting(string strDBPath)
        {
            this.m_strDBPath = strDBPath;
        }

        /// <summary>
        /// Adds the SiteOnly column to NowSetting when the loaded table lacks it and the database
        /// file exists, then adds it to the loaded table. It does nothing for a null table or when the column
        /// is already present. Errors are logged, not thrown.
        /// </summary>
        private bool AddSiteOnlyCol(DataTable dtTable)
        {
            bool flag = false;
            SDFAccess access = null;
            try
            {
                if (dtTable == null)
                {
                    return flag;
                }
                // With no database file nothing is opened, and a table lacking the column is left
                // as it is.
                if ((dtTable.Columns["SiteOnly"] == null) && System.IO.File.Exists(this.m_strDBPath))
                {
                    access = new SDFAccess(this.m_strDBPath);
                    // The ALTER runs first; if it throws, the catch skips the in-memory Add, so
                    // the cached table does not gain a column the database lacks.
                    access.DBExecute("ALTER TABLE NowSetting ADD SiteOnly int;");
                    // The in-memory table gets the new column directly, so unsaved edits stay.
                    dtTable.Columns.Add("SiteOnly", typeof(int));
                }
            }
            catch (Exception exception)
            {
                OutputLog.WriteLogData(exception);
                flag = false;
            }
            finally
            {
                if (access != null)
                {
                    access.Close();
                }
            }
            return flag;
        }

        /// <summary>
        /// Reads every NowSetting row into the cache and returns true when a table comes back. An
        /// empty path returns false at once, and a missing file returns false while keeping any
        /// table already cached. A null result clears the cache and returns false, and an exception
        /// is logged and gives false. Once opened, the connection is closed in finally on every
        /// path.
        /// </summary>
        public bool LoadSetting()
        {
            bool flag = false;
            if (this.m_strDBPath == "")
            {
                return flag;
            }
            SDFAccess access = null;
            try
            {
                if (System.IO.File.Exists(this.m_strDBPath))
                {
                    access = new SDFAccess(this.m_strDBPath);
                    this.m_dtSubjectSetting = access.GetTableDataTable("SELECT * FROM NowSetting");
                    if (this.m_dtSubjectSetting != null)
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception exception)
            {
                OutputLog.WriteLogData(exception);
                flag = false;
            }
            finally
            {
                if (access != null)
                {
                    access.Close();
                }
            }
            return flag;
        }

        /// <summary>
        /// Writes the cached table back and returns InsertUpdateTable's result. With nothing cached
        /// there is nothing to write, so it returns true, while an empty path or missing file
        /// returns false. Except on the empty-path return, the table is reloaded afterwards
        /// whatever happened, so when that reload succeeds the cache matches the database and edits
        /// that failed to save are dropped.
        /// </summary>
        public bool SaveSetting()
        {
            bool flag = false;
            if (this.m_dtSubjectSetting == null)
            {
                return true;
            }
            if (this.m_strDBPath == "")
            {
                return flag;
            }
            SDFAccess access = null;
            try
            {
                if (System.IO.File.Exists(this.m_strDBPath))
                {
                    access = new SDFAccess(this.m_strDBPath);
                    flag = access.InsertUpdateTable(this.m_dtSubjectSetting, "select * from NowSetting where NowSetting_ID = -1");
                    // Marks every row unchanged so a later save does not resend these edits; it
                    // runs even when InsertUpdateTable returned false, as long as nothing threw.
                    this.m_dtSubjectSetting.AcceptChanges();
                }
            }
            catch (Exception exception)
            {
                OutputLog.WriteLogData(exception);
                flag = false;
            }
            finally
            {
                if (access != null)
                {
                    access.Close();
                }
            }
            this.LoadSetting();
            return flag;
        }

        /// <summary>
        /// Row 0's Domains text, or an empty string when no table loads or it has no rows; a
        /// database null also reads as empty, since DBNull.ToString returns an empty string.
        /// Setting it creates row 0 when the table is empty and does nothing when no table can be
        /// loaded.
        /// </summary>
        public string Domains
        {
            get
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting == null)
                {
                    return "";
                }
                if (this.m_dtSubjectSetting.Rows.Count == 0)
                {
                    return "";
                }
                return this.m_dtSubjectSetting.Rows[0]["Domains"].ToString();
            }
            set
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting != null)
                {
                    if (this.m_dtSubjectSetting.Rows.Count == 0)
                    {
                        // The new row gets only this column; the others keep their column defaults
                        // until set.
                        DataRow row = this.m_dtSubjectSetting.NewRow();
                        row["Domains"] = value;
                        this.m_dtSubjectSetting.Rows.Add(row);
                    }
                    else
                    {
                        this.m_dtSubjectSetting.Rows[0]["Domains"] = value;
                    }
                }
            }
        }

        /// <summary>
        /// Row 0's DomainCheck as an integer, defaulting to 1 when there is no table, no row or a
        /// value that does not parse.
        /// </summary>
        public int DomainCheck
        {
            get
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting == null)
                {
                    return 1;
                }
                if (this.m_dtSubjectSetting.Rows.Count == 0)
                {
                    return 1;
                }
                int result = 1;
                string s = this.m_dtSubjectSetting.Rows[0]["DomainCheck"].ToString();
                // TryParse leaves 0 in result on failure, so the default of 1 is restored here; a
                // database null reads as an empty string and also lands here.
                if (!int.TryParse(s, out result))
                {
                    result = 1;
                }
                return result;
            }
            set
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting != null)
                {
                    if (this.m_dtSubjectSetting.Rows.Count == 0)
                    {
                        DataRow row = this.m_dtSubjectSetting.NewRow();
                        row["DomainCheck"] = value;
                        this.m_dtSubjectSetting.Rows.Add(row);
                    }
                    else
                    {
                        this.m_dtSubjectSetting.Rows[0]["DomainCheck"] = value;
                    }
                }
            }
        }

        /// <summary>
        /// Follows DomainCheck's rules, but the fallback is the DomainNum of a newly made CPSetting
        /// instead of a fixed number. That object is built on every read, even when row 0 holds a
        /// value.
        /// </summary>
        public int DomainNum
        {
            get
            {
                int result = 20;
                CPSetting setting = new CPSetting();
                result = setting.DomainNum;
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting == null)
                {
                    return result;
                }
                if (this.m_dtSubjectSetting.Rows.Count == 0)
                {
                    return result;
                }
                int storedNum = result;
                string str = this.m_dtSubjectSetting.Rows[0]["DomainNum"].ToString();
                // On failure TryParse zeroes storedNum, so the CPSetting value is put back: a
                // stored "abc" yields CPSetting's DomainNum, not 0.
                if (!int.TryParse(str, out storedNum))
                {
                    storedNum = result;
                }
                return storedNum;
            }
            set
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting != null)
                {
                    if (this.m_dtSubjectSetting.Rows.Count == 0)
                    {
                        DataRow row = this.m_dtSubjectSetting.NewRow();
                        row["DomainNum"] = value;
                        this.m_dtSubjectSetting.Rows.Add(row);
                    }
                    else
                    {
                        this.m_dtSubjectSetting.Rows[0]["DomainNum"] = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as DomainCheck on the HTMLCheck column: 1 for no table, no row or an
        /// unparsable value.
        /// </summary>
        public int HTMLCheck
        {
            get
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting == null)
                {
                    return 1;
                }
                if (this.m_dtSubjectSetting.Rows.Count == 0)
                {
                    return 1;
                }
                int result = 1;
                string s = this.m_dtSubjectSetting.Rows[0]["HTMLCheck"].ToString();
                if (!int.TryParse(s, out result))
                {
                    result = 1;
                }
                return result;
            }
            set
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting != null)
                {
                    if (this.m_dtSubjectSetting.Rows.Count == 0)
                    {
                        DataRow row = this.m_dtSubjectSetting.NewRow();
                        row["HTMLCheck"] = value;
                        this.m_dtSubjectSetting.Rows.Add(row);
                    }
                    else
                    {
                        this.m_dtSubjectSetting.Rows[0]["HTMLCheck"] = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as DomainNum, with the fallback taken from CPSetting's HTMLNum.
        /// </summary>
        public int HTMLNum
        {
            get
            {
                int result = 50;
                CPSetting setting = new CPSetting();
                result = setting.HTMLNum;
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting == null)
                {
                    return result;
                }
                if (this.m_dtSubjectSetting.Rows.Count == 0)
                {
                    return result;
                }
                int storedNum = result;
                string str = this.m_dtSubjectSetting.Rows[0]["HTMLNum"].ToString();
                if (!int.TryParse(str, out storedNum))
                {
                    storedNum = result;
                }
                return storedNum;
            }
            set
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting != null)
                {
                    if (this.m_dtSubjectSetting.Rows.Count == 0)
                    {
                        DataRow row = this.m_dtSubjectSetting.NewRow();
                        row["HTMLNum"] = value;
                        this.m_dtSubjectSetting.Rows.Add(row);
                    }
                    else
                    {
                        this.m_dtSubjectSetting.Rows[0]["HTMLNum"] = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as Domains on the Keywords column.
        /// </summary>
        public string Keywords
        {
            get
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting == null)
                {
                    return "";
                }
                if (this.m_dtSubjectSetting.Rows.Count == 0)
                {
                    return "";
                }
                return this.m_dtSubjectSetting.Rows[0]["Keywords"].ToString();
            }
            set
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting != null)
                {
                    if (this.m_dtSubjectSetting.Rows.Count == 0)
                    {
                        DataRow row = this.m_dtSubjectSetting.NewRow();
                        row["Keywords"] = value;
                        this.m_dtSubjectSetting.Rows.Add(row);
                    }
                    else
                    {
                        this.m_dtSubjectSetting.Rows[0]["Keywords"] = value;
                    }
                }
            }
        }

        /// <summary>
        /// With no table or no row the getter returns an empty string. The built-in name is used
        /// only when reading the column throws, for instance when the loaded table has no LangName
        /// column.
        /// </summary>
        public string LangName
        {
            get
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting == null)
                {
                    return "";
                }
                if (this.m_dtSubjectSetting.Rows.Count == 0)
                {
                    return "";
                }
                string str = "日本語";
                try
                {
                    str = this.m_dtSubjectSetting.Rows[0]["LangName"].ToString();
                }
                catch (Exception)
                {
                    str = "日本語";
                }
                return str;
            }
            set
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting != null)
                {
                    if (this.m_dtSubjectSetting.Rows.Count == 0)
                    {
                        // The try covers the whole new-row sequence, so if the column assignment
                        // throws, Rows.Add is skipped and no empty row is left; every exception
                        // here is discarded.
                        try
                        {
                            DataRow row = this.m_dtSubjectSetting.NewRow();
                            row["LangName"] = value;
                            this.m_dtSubjectSetting.Rows.Add(row);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        try
                        {
                            this.m_dtSubjectSetting.Rows[0]["LangName"] = value;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The fallback comes from CPSetting's IsAutoKeyword. A stored "0" means false, any other
        /// non-empty text such as "1" or "2" means true, and an empty or null value keeps the
        /// fallback. Errors reading the column are discarded and also keep the fallback.
        /// </summary>
        public bool IsAutoKeyword
        {
            get
            {
                bool flag = true;
                CPSetting setting = new CPSetting();
                flag = setting.IsAutoKeyword;
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting == null)
                {
                    return flag;
                }
                if (this.m_dtSubjectSetting.Rows.Count == 0)
                {
                    return flag;
                }
                try
                {
                    string str = this.m_dtSubjectSetting.Rows[0]["IsAutoKeyword"].ToString();
                    if (str.Length > 0)
                    {
                        if (str == "0")
                        {
                            flag = false;
                        }
                        else
                        {
                            flag = true;
                        }
                    }
                }
                catch (Exception)
                {
                }
                return flag;
            }
            // Stores the flag as 1 or 0, creating row 0 if needed; any exception, such as from a
            // missing column, is discarded.
            set
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting != null)
                {
                    try
                    {
                        if (this.m_dtSubjectSetting.Rows.Count == 0)
                        {
                            DataRow row = this.m_dtSubjectSetting.NewRow();
                            if (value)
                            {
                                row["IsAutoKeyword"] = 1;
                            }
                            else
                            {
                                row["IsAutoKeyword"] = 0;
                            }
                            this.m_dtSubjectSetting.Rows.Add(row);
                        }
                        else if (value)
                        {
                            this.m_dtSubjectSetting.Rows[0]["IsAutoKeyword"] = 1;
                        }
                        else
                        {
                            this.m_dtSubjectSetting.Rows[0]["IsAutoKeyword"] = 0;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as DomainCheck on the PDFCheck column.
        /// </summary>
        public int PDFCheck
        {
            get
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting == null)
                {
                    return 1;
                }
                if (this.m_dtSubjectSetting.Rows.Count == 0)
                {
                    return 1;
                }
                int result = 1;
                string s = this.m_dtSubjectSetting.Rows[0]["PDFCheck"].ToString();
                if (!int.TryParse(s, out result))
                {
                    result = 1;
                }
                return result;
            }
            set
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting != null)
                {
                    if (this.m_dtSubjectSetting.Rows.Count == 0)
                    {
                        DataRow row = this.m_dtSubjectSetting.NewRow();
                        row["PDFCheck"] = value;
                        this.m_dtSubjectSetting.Rows.Add(row);
                    }
                    else
                    {
                        this.m_dtSubjectSetting.Rows[0]["PDFCheck"] = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as DomainNum, with the fallback taken from CPSetting's PDFNum.
        /// </summary>
        public int PDFNum
        {
            get
            {
                int result = 10;
                CPSetting setting = new CPSetting();
                result = setting.PDFNum;
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting == null)
                {
                    return result;
                }
                if (this.m_dtSubjectSetting.Rows.Count == 0)
                {
                    return result;
                }
                int storedNum = result;
                string str = this.m_dtSubjectSetting.Rows[0]["PDFNum"].ToString();
                if (!int.TryParse(str, out storedNum))
                {
                    storedNum = result;
                }
                return storedNum;
            }
            set
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting != null)
                {
                    if (this.m_dtSubjectSetting.Rows.Count == 0)
                    {
                        DataRow row = this.m_dtSubjectSetting.NewRow();
                        row["PDFNum"] = value;
                        this.m_dtSubjectSetting.Rows.Add(row);
                    }
                    else
                    {
                        this.m_dtSubjectSetting.Rows[0]["PDFNum"] = value;
                    }
                }
            }
        }

        /// <summary>
        /// True only when row 0 holds the text "1"; "0", any other value, a database null as in a
        /// freshly added column, no table or no row all give false.
        /// </summary>
        public bool SiteOnly
        {
            get
            {
                bool flag = false;
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting == null)
                {
                    return flag;
                }
                if (this.m_dtSubjectSetting.Rows.Count == 0)
                {
                    return flag;
                }
                string str = "";
                // Older databases may lack the SiteOnly column. AddSiteOnlyCol adds it to the
                // database and to the loaded table, keeping unsaved edits to other columns.
                this.AddSiteOnlyCol(this.m_dtSubjectSetting);
                try
                {
                    if (this.m_dtSubjectSetting.Rows[0]["SiteOnly"] != null)
                    {
                        str = this.m_dtSubjectSetting.Rows[0]["SiteOnly"].ToString();
                    }
                }
                catch (Exception)
                {
                }
                if (str == "1")
                {
                    flag = true;
                }
                return flag;
            }
            // Stores 1 or 0. Only the existing-row write sits in a try; in the new-row branch, a
            // column that AddSiteOnlyCol could not add makes the assignment throw to the caller.
            set
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting != null)
                {
                    // The column must exist before the write. Adding it here keeps any unsaved
                    // edits to the other columns.
                    this.AddSiteOnlyCol(this.m_dtSubjectSetting);
                    if (this.m_dtSubjectSetting.Rows.Count == 0)
                    {
                        DataRow row = this.m_dtSubjectSetting.NewRow();
                        if (value)
                        {
                            row["SiteOnly"] = 1;
                        }
                        else
                        {
                            row["SiteOnly"] = 0;
                        }
                        this.m_dtSubjectSetting.Rows.Add(row);
                    }
                    else
                    {
                        try
                        {
                            if (value)
                            {
                                this.m_dtSubjectSetting.Rows[0]["SiteOnly"] = 1;
                            }
                            else
                            {
                                this.m_dtSubjectSetting.Rows[0]["SiteOnly"] = 0;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as Domains on the Urls column.
        /// </summary>
        public string Urls
        {
            get
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting == null)
                {
                    return "";
                }
                if (this.m_dtSubjectSetting.Rows.Count == 0)
                {
                    return "";
                }
                return this.m_dtSubjectSetting.Rows[0]["Urls"].ToString();
            }
            set
            {
                if (this.m_dtSubjectSetting == null)
                {
                    this.LoadSetting();
                }
                if (this.m_dtSubjectSetting != null)
                {
                    if (this.m_dtSubjectSetting.Rows.Count == 0)
                    {
                        DataRow row = this.m_dtSubjectSetting.NewRow();
                        row["Urls"] = value;
                        this.m_dtSubjectSetting.Rows.Add(row);
                    }
                    else
                    {
                        this.m_dtSubjectSetting.Rows[0]["Urls"] = value;
                    }
                }
            }
        }
    }
}
