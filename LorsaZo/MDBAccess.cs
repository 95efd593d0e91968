/*
 * Runs the reads and writes for an Access database that holds documents in ReportData, their text
 * fragments in AmbiguousData, links between fragments in CompData and per-report-pair rates in
 * SpiderChartData, all over one shared connection. Reads send SQL through GetTableDataTable or
 * GetRecordCount. Most writes make sure the connection is open with CheckDBOpen, start a
 * transaction, and select a schema or the target rows so a command builder can generate the SQL.
 * They then edit rows in memory and send GetChanges to Update before committing. Documents move
 * through Status 0 to 4 as the claim, matching and rate methods run in turn.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.IO;

namespace LorsaZo
{
    /// <summary>
    /// Data access for the local Access database. One instance holds one OLE DB connection. Each
    /// public write method runs its own transaction and reports failure by returning false, -1 or
    /// null after logging, rather than by throwing. InsertUpdateTable is the exception.
    /// </summary>
    public class MDBAccess : IDisposable
    {
        /// <summary>
        /// The one connection that every command, adapter and transaction on this instance is
        /// attached to. Helpers such as InsertSpiderChartData run their reads through it before
        /// they begin their own transaction on it.
        /// </summary>
        private DbConnection m_myConnection = null;
        /// <summary>
        /// Changing ProviderName or ConnectionName does not affect a connection that already
        /// exists. The new value is used only when CheckDBOpen next finds the connection null. A
        /// null or empty value makes most query and write methods return their failure value before
        /// any database work.
        /// </summary>
        public string ProviderName
        {
            get { return m_strProviderName; }
            set { m_strProviderName = value; }
        }
        public string ConnectionName
        {
            get { return m_strConnectionName; }
            set { m_strConnectionName = value; }
        }
        /// <summary>
        /// The factory that creates every adapter, command and command builder. It is only ever
        /// assigned together with the connection, so the objects it makes come from the same
        /// provider as the connection.
        /// </summary>
        private DbProviderFactory m_myProvider;

        private string m_strProviderName = "";
        private string m_strConnectionName = "";

        private string m_strMDBFilePath = "";

        /// <summary>
        /// Opens the connection at once, so a bad path or a missing ACE provider fails here and
        /// does not wait for the first query.
        /// </summary>
        public MDBAccess(string strMDBFilePath)
        {
            try
            {
                m_strMDBFilePath = strMDBFilePath;
                //プロバイダをセット（System.Data.OleDb は構成ファイルで置き換えられないため、mdbtools で読む代替 stubs/OleDb を App.config の不変名で使う）
                m_strProviderName = "MdbOleDb";

                //接続文字列の作成
                m_strConnectionName = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strMDBFilePath + ";Jet OLEDB:Engine Type=5;Jet OLEDB:Global Bulk Transactions=1;";

                // Several methods set the connection to null after an error. CheckDBOpen later
                // rebuilds it from this same provider name and connection string.
                m_myProvider = DbProviderFactories.GetFactory(m_strProviderName);
                // The concrete connection type comes from whatever factory is registered under the
                // provider name, so nothing in this class names a specific OLE DB class.
                m_myConnection = m_myProvider.CreateConnection();
                m_myConnection.ConnectionString = m_strConnectionName;
                m_myConnection.Open();

            }
            catch (Exception ex)
            {
                // Any failure while building or opening the connection reaches the caller as an
                // exception, and nothing is logged here. The query methods instead log and return
                // a failure value.
                throw ex;
            }
        }

        /// <summary>
        /// Closes the connection and drops the reference. A later query on this instance still
        /// works, because CheckDBOpen opens a fresh connection.
        /// </summary>
        public void Dispose()
        {
            // A second call finds the reference already null and goes straight to the collection,
            // so calling Close after Dispose, or calling either twice, raises no error.
            if (m_myConnection != null)
            {
                m_myConnection.Close();
                m_myConnection.Dispose();
                m_myConnection = null;
            }
            GC.SuppressFinalize(this);
            // Forces a collection and waits for finalizers, so OLE DB objects left by the adapters
            // and commands are released once the connection is gone.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Close is the same as Dispose, forced garbage collection included. Each call therefore
        /// costs a full collection and a wait for finalizers.
        /// </summary>
        public void Close()
        {
            Dispose();
        }

        /// <summary>
        /// 確認・open
        /// </summary>
        /// <returns></returns>
        private bool CheckDBOpen()
        {
            // Returns true when the connection is usable. A null reference gets a new factory and
            // connection built from the stored provider name and string. A Closed connection is
            // reopened as it is, and any other state is accepted unchanged. Each method that sends
            // a command calls this first.
            bool bResult = true;
            try
            {
                if (m_myConnection == null)
                {
                    m_myProvider = DbProviderFactories.GetFactory(m_strProviderName);
                    m_myConnection = m_myProvider.CreateConnection();
                    m_myConnection.ConnectionString = m_strConnectionName;
                    m_myConnection.Open();
                }
                else if (m_myConnection.State == System.Data.ConnectionState.Closed)
                {
                    m_myConnection.Open();
                }
            }
            catch (Exception ex)
            {
                // Closing and clearing the half-built connection sends the next call down the null
                // branch. That branch rebuilds from scratch instead of retrying Open on the same
                // broken object.
                if (m_myConnection != null)
                {
                    m_myConnection.Close();
                    m_myConnection = null;
                }
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            return bResult;
        }

        /// <summary>
        /// ReportDataIDを数値として解釈し、クエリ用の文字列に整形する
        /// </summary>
        /// <param name="strReportID">ReportDataID</param>
        /// <param name="strNormalized">整形後のReportDataID</param>
        /// <returns>数値として解釈できた場合はtrue</returns>
        private static bool TryNormalizeReportID(string strReportID, out string strNormalized)
        {
            // Parses the ID as an int and prints it back with the invariant culture, so the value
            // later pasted into SQL holds only digits with an optional minus. For example, " 42 "
            // gives "42", "+7" gives "7" and "007" gives "7", while "4a" or a value beyond Int32
            // fails.
            int iReportID;
            if (strReportID != null && int.TryParse(strReportID, out iReportID))
            {
                strNormalized = iReportID.ToString(System.Globalization.CultureInfo.InvariantCulture);
                return true;
            }
            strNormalized = "";
            return false;
        }

        /// <summary>
        /// DB内のテーブルからDataTableを取得
        /// </summary>
        /// <param name="strQuery">クエリ</param>
        /// <returns>DataTable</returns>
        /// <remarks>失敗した場合は、nullを返す。</remarks>
        public DataTable GetTableDataTable(String strQuery)
        {
            DataTable dt = null;
            // A null or empty provider name or connection string means no connection can be built.
            // The query then returns null at once, and nothing is logged.
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return null;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return null;
            }

            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bool bResult = CheckDBOpen();
                // CheckDBOpen logs its own failure, so this return adds no second log entry.
                if (bResult == false)
                {
                    return null;
                }

                // A new adapter and command are built on the shared connection for every call;
                // nothing is cached between queries.
                DbDataAdapter da = m_myProvider.CreateDataAdapter();

                //DataTableの再生成
                dt = new DataTable();

                DbCommand cmd = m_myProvider.CreateCommand();
                cmd.Connection = m_myConnection;
                cmd.CommandText = strQuery;
                da.SelectCommand = cmd;
                // The connection is already open, so Fill leaves it open afterwards. It loads
                // every row the SQL returns into the fresh table, with column types taken from the
                // provider.
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                //接続オブジェクトの取得に失敗した場合
                if (m_myConnection != null)
                {
                    // Any error drops the connection, including a syntax error in the caller's SQL
                    // or a missing table. The next call on this instance then has to reopen it.
                    m_myConnection.Close();
                    m_myConnection = null;
                }
                // null is the failure signal. An empty table means the SQL ran and matched
                // nothing, and callers such as InsertSpiderChartData handle the two cases
                // differently.
                dt = null;
                OutputLog.WriteLogData(ex);
            }
            return dt;
        }

        /// <summary>
        /// Reads the first column of the first row as an integer. A null result, a non-integer
        /// value or an error all give 0, so a caller cannot tell "none" from "failed".
        /// </summary>
        public Int32 GetRecordCount(String strQuery)
        {
            int iCount = 0;
            // A missing provider name or connection string also gives 0, with nothing logged.
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return iCount;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return iCount;
            }

            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bool bResult = CheckDBOpen();
                if(bResult == false)
                {
                    return iCount;
                }

                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                DbCommand cmd = m_myProvider.CreateCommand();
                cmd.Connection = m_myConnection;
                cmd.CommandText = strQuery;
                // ExecuteScalar returns the first column of the first row. A COUNT query therefore
                // yields its count, and a query with no rows yields null.
                object objCount = cmd.ExecuteScalar();
                if (objCount != null)
                {
                    // The value goes through its string form. A DBNull, or a value such as 2.5,
                    // does not parse as an int and gives 0.
                    if (!int.TryParse(objCount.ToString(), out iCount))
                    {
                        iCount = 0;
                    }
                }
                else
                {
                    iCount = 0;
                }
            }
            catch (Exception ex)
            {
                //接続オブジェクトの取得に失敗した場合
                if (m_myConnection != null)
                {
                    m_myConnection.Close();
                    m_myConnection = null;
                }
                iCount = 0;
                OutputLog.WriteLogData(ex);
            }
            return iCount;
        }

        public System.Data.DataTable CheckWebSearchData()
        {
            System.Data.DataTable dtResult = null;
            return dtResult;
        }

        /// <summary>
        /// ReportDataテーブルとAmbiguousDataテーブルレコードの更新
        /// </summary>
        /// <param name="strReportID">ReportID</param>
        /// <param name="dtReportData">更新Reportデータ</param>
        /// <param name="dtAmbiDataTable">更新Ambiguousデータ</param>
        /// <returns></returns>
        public bool UpdateReportAndAmbiguousData(string strReportID, DataTable dtReportData, DataTable dtAmbiDataTable)
        {
            // Writes the caller's edited ReportData rows in one transaction. When a fragment table
            // is given, its rows are also inserted as new AmbiguousData rows under strReportID.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            // Only the report table is required. strReportID is copied into each fragment's
            // ReportData_ID exactly as given, without the numeric normalization that the string
            // overload applies.
            if (dtReportData == null)
            {
                return bResult;
            }
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return bResult;
                }
                // Each command built after this point gets this transaction, including the
                // builder's generated commands, which are fetched and assigned one at a time
                // below.
                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                // This ID matches no row. The query only loads the schema, so the command builder
                // can generate the UPDATE and new rows get the right columns.
                string strQuery = "SELECT * FROM ReportData where ReportData_ID = -1";
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                // The generated UPDATE needs the table's primary key in the SELECT; SELECT *
                // supplies it.
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;

                // Filling the caller's table adds schema and key information and leaves the
                // caller's pending edits in place.
                da.Fill(dtReportData);

                DataTable dtChange = null;
                if (dtReportData != null)
                {
                    dtChange = new DataTable();
                    // Update is given this copy rather than dtReportData, so the rows in the
                    // caller's table keep their pending state after a successful write.
                    dtChange = dtReportData.GetChanges();
                }


                DataTable dtAmbiDataWork = null;
                DbDataAdapter daAmbi = null;
                // With no fragment table, the AmbiguousData adapter is never built and only the
                // report rows are written.
                if (dtAmbiDataTable != null)
                {
                    daAmbi = m_myProvider.CreateDataAdapter();
                    daAmbi.SelectCommand = m_myProvider.CreateCommand();
                    daAmbi.SelectCommand.Connection = m_myConnection;
                    daAmbi.SelectCommand.Transaction = dbTrans;
                    // An empty ID matches nothing, so this returns the AmbiguousData columns with
                    // no rows, ready for inserts.
                    string strQueryAmbi = "SELECT * FROM AmbiguousData where AmbiguousData_ID = ''";
                    daAmbi.SelectCommand.CommandText = strQueryAmbi;

                    DbCommandBuilder dbComAmbi = m_myProvider.CreateCommandBuilder();
                    dbComAmbi.DataAdapter = daAmbi;
                    daAmbi.InsertCommand = dbComAmbi.GetInsertCommand();
                    daAmbi.InsertCommand.Transaction = dbTrans;

                    dtAmbiDataWork = new DataTable();
                    daAmbi.Fill(dtAmbiDataWork);

                    // Each input row must have FromPoint, ToPoint, OriginalString, AmbiguousString
                    // and RefFlag columns. A missing one throws, and the outer catch logs it as a
                    // failure before anything is written.
                    foreach (DataRow drAmbiRow in dtAmbiDataTable.Rows)
                    {
                        DataRow dr = dtAmbiDataWork.NewRow();
                        dr.BeginEdit();
                        // Each fragment gets a new braced GUID as its key, so loading the same
                        // fragment table twice gives duplicate fragments, not key conflicts.
                        dr["AmbiguousData_ID"] = Guid.NewGuid().ToString("B");
                        dr["ReportData_ID"] = strReportID;
                        dr["FromPoint"] = drAmbiRow["FromPoint"];
                        dr["ToPoint"] = drAmbiRow["ToPoint"];
                        dr["OriginalString"] = drAmbiRow["OriginalString"];
                        dr["AmbiguousString"] = drAmbiRow["AmbiguousString"];
                        dr["RefFlag"] = drAmbiRow["RefFlag"];
                        // Every inserted fragment starts with DeleteFlag "0"; the DataRow converts
                        // the string to the column's type when it is set.
                        dr["DeleteFlag"] = "0";
                        dr.EndEdit();
                        dtAmbiDataWork.Rows.Add(dr);
                    }
                }

                try
                {
                    if (dtChange != null)
                    {
                        // The report row is written before the fragments, and both are committed
                        // together. A failure in either one rolls back both.
                        da.Update(dtChange);
                        if (dtAmbiDataWork != null && daAmbi != null)
                        {
                            daAmbi.Update(dtAmbiDataWork);
                        }
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    // Rollback undoes whatever part of the write already reached the database. The
                    // connection is then dropped so the next call reconnects.
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                // Errors before the write step end up here, such as a missing column while
                // building rows. No explicit rollback runs, and the uncommitted transaction is
                // disposed in finally.
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    // Runs on every path, including the early returns inside the try, so no
                    // transaction outlives the call.
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }

        /// <summary>
        /// Sets Status for one report. Only 0, 1 and 2 are accepted here; the higher states are set
        /// elsewhere.
        /// </summary>
        public bool ChangeReportDataStatus(string strReportID, int iStatus)
        {
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            // A null ID throws NullReferenceException here, before any try, so the caller receives
            // the exception instead of false.
            if (strReportID.Length == 0)
            {
                return bResult;
            }
            // Values above 2 are refused. Status 3 and 4 are set only by ChangeCopypeStatus and
            // InsertCompData.
            if (iStatus < 0 || iStatus > 2)
            {
                return bResult;
            }
            // From here on, strReportID holds only the normalized digits, which keeps the
            // concatenated WHERE clause a plain integer comparison.
            if (!TryNormalizeReportID(strReportID, out strReportID))
            {
                return bResult;
            }
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return bResult;
                }
                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                // The generated UPDATE can only set columns named in this SELECT. Status and
                // ModifyDate change, and the rest of the ReportData row is not written.
                string strQuery = "SELECT ReportData_ID, Status, ModifyDate FROM ReportData where ReportData_ID = " + strReportID;
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;
                DataTable dt = new DataTable();
                da.Fill(dt);
                if (dt == null)
                {
                    return bResult;
                }
                if (dt.Rows.Count == 0)
                {
                    return bResult;
                }

                DataRow dr = dt.Rows[0];
                dr["Status"] = iStatus;
                // Like every timestamp this class writes, ModifyDate uses local time from
                // DateTime.Now.
                dr["ModifyDate"] = DateTime.Now;

                DataTable dtChange = null;
                if (dt != null)
                {
                    dtChange = new DataTable();
                    dtChange = dt.GetChanges();
                }
                try
                {
                    // GetChanges returns null when nothing changed. The transaction is then
                    // disposed without a commit, and the method returns true.
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }
        /// <summary>
        /// ReportDataテーブルとAmbiguousDataテーブルレコードの更新
        /// </summary>
        /// <param name="strReportID">ReportDataID</param>
        /// <param name="strTextData">更新Textデータ</param>
        /// <param name="dtAmbiDataTable">更新ambiguousデータ</param>
        /// <returns></returns>
        public bool UpdateReportAndAmbiguousData(string strReportID, string strTextData, DataTable dtAmbiDataTable)
        {
            // Sets a report's text and status 2 and appends new fragments under its ID, all in one
            // transaction. This is the step that queues a report for the copy check.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if(m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            // Unlike the DataTable overload, this one rejects a null or non-numeric ID before
            // connecting instead of passing it through.
            if (!TryNormalizeReportID(strReportID, out strReportID))
            {
                return bResult;
            }
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return bResult;
                }
                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                // SELECT * gives the builder the key and every column. TextData, Status and
                // ModifyDate are all set below.
                string strQuery = "SELECT * FROM ReportData where ReportData_ID = " + strReportID;
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;
                DataTable dt = new DataTable();
                da.Fill(dt);
                if (dt == null)
                {
                    return bResult;
                }
                if (dt.Rows.Count == 0)
                {
                    return bResult;
                }

                DataRow dr = dt.Rows[0];
                // TextData is replaced whole. The fragments below are added next to any fragments
                // already stored for this report, and none are removed.
                dr["TextData"] = strTextData;
                // Status 2 is the state that ChangeCopypeStatus picks up next.
                dr["Status"] = 2;
                dr["ModifyDate"] = DateTime.Now;

                DataTable dtChange = null;
                if (dt != null)
                {
                    dtChange = new DataTable();
                    dtChange = dt.GetChanges();
                }

                DataTable dtAmbiDataWork = null;
                DbDataAdapter daAmbi = null;
                if (dtAmbiDataTable != null)
                {
                    daAmbi = m_myProvider.CreateDataAdapter();
                    daAmbi.SelectCommand = m_myProvider.CreateCommand();
                    daAmbi.SelectCommand.Connection = m_myConnection;
                    daAmbi.SelectCommand.Transaction = dbTrans;
                    string strQueryAmbi = "SELECT * FROM AmbiguousData where AmbiguousData_ID = ''";
                    daAmbi.SelectCommand.CommandText = strQueryAmbi;

                    DbCommandBuilder dbComAmbi = m_myProvider.CreateCommandBuilder();
                    dbComAmbi.DataAdapter = daAmbi;
                    daAmbi.InsertCommand = dbComAmbi.GetInsertCommand();
                    daAmbi.InsertCommand.Transaction = dbTrans;

                    dtAmbiDataWork = new DataTable();
                    daAmbi.Fill(dtAmbiDataWork);

                    foreach(DataRow rowAmbi in dtAmbiDataTable.Rows)
                    {
                        DataRow dr2 = dtAmbiDataWork.NewRow();
                        dr2.BeginEdit();
                        dr2["AmbiguousData_ID"] = Guid.NewGuid().ToString("B");
                        // The normalized ID is used, so each fragment's ReportData_ID is the same
                        // integer text that the report query used.
                        dr2["ReportData_ID"] = strReportID;
                        dr2["FromPoint"] = rowAmbi["FromPoint"];
                        dr2["ToPoint"] = rowAmbi["ToPoint"];
                        dr2["OriginalString"] = rowAmbi["OriginalString"];
                        dr2["AmbiguousString"] = rowAmbi["AmbiguousString"];
                        dr2["RefFlag"] = rowAmbi["RefFlag"];
                        dr2["DeleteFlag"] = "0";
                        dr2.EndEdit();
                        dtAmbiDataWork.Rows.Add(dr2);
                    }
                }
                try
                {
                    if (dtChange != null)
                    {
                        // The report UPDATE runs first. If it throws, the fragment inserts never
                        // run and the catch rolls back the whole call.
                        da.Update(dtChange);
                        if (dtAmbiDataWork != null && daAmbi != null)
                        {
                            daAmbi.Update(dtAmbiDataWork);
                        }
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }
        /// <summary>
        /// AmbiguousDataレコードの追加
        /// </summary>
        /// <param name="iad">登録するファイルとAmbiguousTableの情報</param>
        /// <returns></returns>
        public Int32 InsertAmbiguousData(InsertAmbiData iad)
        {
            // Returns the new ReportData key on success, and -1 for missing input or any failure.
            Int32 iResult = -1;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return iResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return iResult;
            }
            if (iad == null)
            {
                return iResult;
            }
            // A null FileName throws here. The method does not catch this, because it comes before
            // the try block.
            if (iad.FileName.Length == 0)
            {
                return iResult;
            }

            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bool bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return iResult;
                }

                dbTrans = m_myConnection.BeginTransaction();

                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                // The builder generates an INSERT from this schema. ReportData_ID is never set on
                // the new row, so the database assigns it.
                string strQuery = "SELECT * FROM ReportData where ReportData_ID = -1";
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.InsertCommand = dbCom.GetInsertCommand();
                da.InsertCommand.Transaction = dbTrans;
                DataTable dt = new DataTable();
                da.Fill(dt);

                DataRow drAddWork = dt.NewRow();
                drAddWork.BeginEdit();
                drAddWork["Keyword"] = iad.Keyword;
                drAddWork["PageTitle"] = iad.PageTitle;
                drAddWork["FileName"] = iad.FileName;
                drAddWork["FilePath"] = iad.FilePath;
                drAddWork["TextData"] = iad.TextData;
                // DataType comes from the caller and decides which claim method later picks the
                // row in status 0: ChangeAnalysieStatus for 0, ChangeWebSearchStatus for 1 and
                // ChangeAnalysieLibraryStatus for 2.
                drAddWork["DataType"] = iad.DataType;
                // A new row starts in status 0 with CopypeRate -1. The -1 marks a report whose
                // rate has not been computed yet.
                drAddWork["Status"] = "0";
                drAddWork["CopypeRate"] = "-1";
                drAddWork["DeleteFlag"] = "0";
                System.DateTime dtDay = System.DateTime.Now;
                drAddWork["CreateDate"] = dtDay;
                drAddWork["ModifyDate"] = dtDay;
                drAddWork["Comment"] = "";
                drAddWork.EndEdit();

                dt.Rows.Add(drAddWork);

                DataTable dtChange = null;
                if (dt != null)
                {
                    dtChange = new DataTable();
                    dtChange = dt.GetChanges();
                }
                DataTable dtAmbiDataWork = null;
                DbDataAdapter daAmbi = null;
                // A null fragment table still inserts the report row and returns its new key.
                if (iad.AmbiDataTable != null)
                {
                    daAmbi = m_myProvider.CreateDataAdapter();
                    daAmbi.SelectCommand = m_myProvider.CreateCommand();
                    daAmbi.SelectCommand.Connection = m_myConnection;
                    daAmbi.SelectCommand.Transaction = dbTrans;
                    string strQueryAmbi = "SELECT * FROM AmbiguousData where AmbiguousData_ID = ''";
                    daAmbi.SelectCommand.CommandText = strQueryAmbi;

                    DbCommandBuilder dbComAmbi = m_myProvider.CreateCommandBuilder();
                    dbComAmbi.DataAdapter = daAmbi;
                    daAmbi.InsertCommand = dbComAmbi.GetInsertCommand();
                    daAmbi.InsertCommand.Transaction = dbTrans;

                    dtAmbiDataWork = new DataTable();
                    daAmbi.Fill(dtAmbiDataWork);

                    foreach (DataRow drAddAmbi in iad.AmbiDataTable.Rows)
                    {
                        DataRow dr2 = dtAmbiDataWork.NewRow();
                        dr2.BeginEdit();
                        dr2["AmbiguousData_ID"] = Guid.NewGuid().ToString("B");
                        dr2["FromPoint"] = drAddAmbi["FromPoint"];
                        dr2["ToPoint"] = drAddAmbi["ToPoint"];
                        dr2["OriginalString"] = drAddAmbi["OriginalString"];
                        dr2["AmbiguousString"] = drAddAmbi["AmbiguousString"];
                        dr2["RefFlag"] = drAddAmbi["RefFlag"];
                        dr2["DeleteFlag"] = "0";
                        dr2.EndEdit();
                        dtAmbiDataWork.Rows.Add(dr2);
                    }
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        // @@IDENTITY is read on the same connection and transaction right after
                        // the insert, so it returns the key just assigned to this report row.
                        da.SelectCommand.CommandText = "SELECT @@IDENTITY";
                        // If the scalar is null or not an integer, the resulting exception lands
                        // in the catch below and the report insert is rolled back.
                        Int32 iID = int.Parse(da.SelectCommand.ExecuteScalar().ToString());
                        if (dtAmbiDataWork != null)
                        {
                            foreach (DataRow drChange in dtAmbiDataWork.Rows)
                            {
                                // The fragment rows get the report ID only now, because that key
                                // does not exist until the report row has been inserted.
                                drChange["ReportData_ID"] = iID;
                            }

                            if (daAmbi != null)
                            {
                                daAmbi.Update(dtAmbiDataWork);
                            }
                        }
                        dbTrans.Commit();
                        // iResult takes the key only after Commit returns, so a failed commit
                        // still yields -1.
                        iResult = iID;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    iResult = -1;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                iResult = -1;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return iResult;
        }

        /// <summary>
        /// ReportDataレコードの追加
        /// </summary>
        /// <param name="dtReportData">登録するレコードのテーブル</param>
        /// <returns>ResultInfo</returns>
        public bool InsertReportDataTable(System.Data.DataTable dtReportData)
        {
            // Inserts the caller's Added rows through a generated INSERT. Update runs on a copy,
            // so the rows in dtReportData are still Added after a successful call.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            if (dtReportData == null)
            {
                return bResult;
            }

            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return false;
                }

                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                string strQuery = "SELECT * FROM ReportData where ReportData_ID = -1";
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.InsertCommand = dbCom.GetInsertCommand();
                da.InsertCommand.Transaction = dbTrans;

                // The fill returns no rows but merges the ReportData schema into the caller's
                // table and adds any columns the caller lacks, so the generated INSERT and the
                // rows agree.
                da.Fill(dtReportData);

                if (dtReportData == null)
                {
                    return bResult;
                }

                DataTable dtChange = null;
                if (dtReportData != null)
                {
                    dtChange = new DataTable();
                    dtChange = dtReportData.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }

        /// <summary>
        /// SpiderChartDataレコードの追加・更新
        /// </summary>
        /// <param name="strReportDataID">ReportDataID</param>
        /// <param name="iAmbiCount">AmbiguousData数</param>
        /// <returns>結果</returns>
        private bool InsertSpiderChartData2(string strReportDataID, int iAmbiCount)
        {
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            if (strReportDataID.Length == 0)
            {
                return bResult;
            }
            if (!TryNormalizeReportID(strReportDataID, out strReportDataID))
            {
                return bResult;
            }

            string strGroup_ID = "";
            DataTable dtToReportID = null;

            //CompDataから指定したReportDataIDを検索し、ToReportIDの昇順にする。
            string gstrQuery = "SELECT ToReport_ID FROM CompData where FromReport_ID = " + strReportDataID + " GROUP BY ToReport_ID ORDER BY ToReport_ID;";
            dtToReportID = GetTableDataTable(gstrQuery);
            if (dtToReportID == null)
            {
                return bResult;
            }
            if (dtToReportID.Rows.Count == 0)
            {
                // No links means there is nothing to chart, and that counts as success.
                return true;
            }
            //SpiderChartDataデータテーブルの取得
            string gstrQuery1 = "SELECT * FROM SpiderChartData WHERE FromReportData_ID = " + strReportDataID + " OR ToReportData_ID = " + strReportDataID + ";";
            DataTable dtSpiderChartData = GetTableDataTable(gstrQuery1);

            // The copy is searched, not the live table. Rows added during the loop therefore never
            // match a later lookup.
            DataTable dtSpiderChartDataCopy = dtSpiderChartData.Copy();
            dtSpiderChartData.BeginLoadData();
            //ToReportIDでループ
            foreach (DataRow dr in dtToReportID.Rows)
            {
                string strToReport_ID = dr["ToReport_ID"].ToString();

                //CopypeRateの算出
                string strCountQuery = "SELECT COUNT(CompData_ID) FROM CompData WHERE FromReport_ID = " + strReportDataID + "" + " AND ToReport_ID = " + strToReport_ID;
                int iCopypeCount = GetRecordCount(strCountQuery);
                float fCopypeRate = 0;
                if (iCopypeCount > 0)
                {
                    // For example, 7 links out of 30 fragments gives 23.333…, and flooring to one
                    // decimal place gives 23.3. No links leaves the rate at 0.
                    float fRate = (float)((float)iCopypeCount / (float)iAmbiCount * (float)100);
                    fRate = (float)(Math.Floor((double)fRate * 10.0) / 10.0);
                    fCopypeRate = fRate;
                }

                if (dtSpiderChartDataCopy.Rows.Count == 0)
                {
                    DataRow drSpiderData = dtSpiderChartData.NewRow();
                    drSpiderData.BeginEdit();
                    drSpiderData["SpiderChartData_ID"] = Guid.NewGuid().ToString("B");
                    if (strGroup_ID.Length == 0)
                    {
                        drSpiderData["Group_ID"] = "";
                    }
                    else
                    {
                        drSpiderData["Group_ID"] = strGroup_ID;
                    }
                    drSpiderData["FromReportData_ID"] = strReportDataID;
                    drSpiderData["ToReportData_ID"] = strToReport_ID;
                    drSpiderData["CopypeRate"] = fCopypeRate.ToString();
                    drSpiderData.EndEdit();
                    dtSpiderChartData.Rows.Add(drSpiderData);
                }
                else
                {
                    //レコードの検索と判定
                    bool bExecute = false;
                    Func<DataRow, bool> func = null;
                    {
                        int iToReportID = 0;

                        if (int.TryParse(strToReport_ID, out iToReportID))
                        {
                            if (func == null)
                            {
                                func = row =>
                                row.Field<string>("FromAmbiguousData_ID") == strReportDataID
                                && row.Field<int>("ToReportData_ID") == iToReportID;
                            }
                            EnumerableRowCollection<DataRow> query = dtSpiderChartDataCopy.AsEnumerable().Where(func);

                            var vRows = query.Take(1);
                            try
                            {
                                // CopyToDataTable throws on an empty sequence. The empty catch
                                // therefore means "no existing row", and the code falls through to
                                // add a new one.
                                DataTable dtCopy = vRows.CopyToDataTable();

                                if (dtCopy != null)
                                {
                                    if (dtCopy.Rows.Count > 0)
                                    {
                                        DataRow[] drChange = dtSpiderChartData.Select("SpiderChartData_ID = '" + dtCopy.Rows[0]["SpiderChartData_ID"].ToString() + "'");
                                        if (drChange != null)
                                        {
                                            if (drChange.Length > 0)
                                            {
                                                if (strGroup_ID.Length == 0)
                                                {
                                                    drChange[0]["Group_ID"] = "";
                                                }
                                                else
                                                {
                                                    drChange[0]["Group_ID"] = strGroup_ID;
                                                }
                                                drChange[0]["CopypeRate"] = fCopypeRate.ToString();
                                                bExecute = true;
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                    }
                    if (bExecute == false)
                    {
                        DataRow drSpiderData2 = dtSpiderChartData.NewRow();
                        drSpiderData2.BeginEdit();
                        drSpiderData2["SpiderChartData_ID"] = Guid.NewGuid().ToString("B");
                        if (strGroup_ID.Length == 0)
                        {
                            drSpiderData2["Group_ID"] = "";
                        }
                        else
                        {
                            drSpiderData2["Group_ID"] = strGroup_ID;
                        }
                        drSpiderData2["FromReportData_ID"] = strReportDataID;
                        drSpiderData2["ToReportData_ID"] = strToReport_ID;
                        drSpiderData2["CopypeRate"] = fCopypeRate.ToString();
                        drSpiderData2.EndEdit();
                        dtSpiderChartData.Rows.Add(drSpiderData2);
                    }
                }
            }
            dtSpiderChartData.EndLoadData();

            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return bResult;
                }

                dbTrans = m_myConnection.BeginTransaction();

                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                string strQuery = "SELECT * FROM SpiderChartData where SpiderChartData_ID = ''";
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.InsertCommand = dbCom.GetInsertCommand();
                da.InsertCommand.Transaction = dbTrans;
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;

                // Gives the in-memory table the key and schema it needs, so the builder's INSERT
                // and UPDATE match its rows.
                da.Fill(dtSpiderChartData);

                if (dtSpiderChartData == null)
                {
                    return bResult;
                }

                DataTable dtChange = null;
                if (dtSpiderChartData != null)
                {
                    dtChange = new DataTable();
                    dtChange = dtSpiderChartData.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }

        /// <summary>
        /// ReportDataテーブルの再チェックによる、spider自己比較を行う。
        /// </summary>
        /// <param name="strReportDataID">ReportDataID</param>
        /// <param name="iAmbiCount">AmbiguousData数</param>
        /// <returns>結果</returns>
        private bool InsertSpiderChartData(string strReportDataID, int iAmbiCount)
        {
            // Builds the spider rows for one report, one row for each other report it links to in
            // CompData. Each row holds the share of this report's fragments that link there.
            // Existing rows for a pair are updated in place, new pairs get a new row, and
            // everything is written in one transaction at the end.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            // A null ID throws here, before any error handling.
            if (strReportDataID.Length == 0)
            {
                return bResult;
            }
            if (!TryNormalizeReportID(strReportDataID, out strReportDataID))
            {
                return bResult;
            }

            // strGroup_ID is never changed in this method, so every row written here gets an empty
            // Group_ID, which UpdateSpiderChartGrpupID later fills in.
            string strGroup_ID = "";
            DataTable dtToReportID = null;

            //CompDataから指定したReportDataIDを検索し、ToReportIDの昇順にする。
            string gstrQuery = "SELECT ToReport_ID FROM CompData where FromReport_ID = " + strReportDataID + " GROUP BY ToReport_ID ORDER BY ToReport_ID;";
            // GROUP BY lists each target report once, however many links point to it, and ORDER BY
            // handles the targets by ascending ID.
            dtToReportID = GetTableDataTable(gstrQuery);
            if (dtToReportID == null)
            {
                return bResult;
            }
            // Returns true without touching SpiderChartData, so rows from an earlier run stay as
            // they were.
            if (dtToReportID.Rows.Count == 0)
            {
                return true;
            }
            //SpiderChartDataデータテーブルの取得
            string gstrQuery1 = "SELECT * FROM SpiderChartData WHERE FromReportData_ID = " + strReportDataID + " OR ToReportData_ID = " + strReportDataID + ";";
            // Rows with this report on either side are loaded, but the match below accepts only
            // rows where it is FromReportData_ID. A row stored the other way round stays
            // unchanged.
            DataTable dtSpiderChartData = GetTableDataTable(gstrQuery1);

            //追加分の削除を行わないので、カウント用として2つでチェックする。
            DataTable dtSpiderChartDataCount = dtSpiderChartData.Copy();

            //ToReportIDでループ
            foreach (DataRow dr in dtToReportID.Rows)
            {
                // ToReport_ID is read back as text and pasted both into the count query and into
                // any new row.
                string strToReport_ID = dr["ToReport_ID"].ToString();

                //CopypeRateの算出
                string strCountQuery = "SELECT COUNT(CompData_ID) FROM CompData WHERE FromReport_ID = " + strReportDataID + "" + " AND ToReport_ID = " + strToReport_ID;
                // One COUNT query per target report, each run through GetRecordCount on the shared
                // connection, so 50 linked reports mean 50 queries before any write.
                int iCopypeCount = GetRecordCount(strCountQuery);
                float fCopypeRate = 0;
                if (iCopypeCount > 0)
                {
                    // The divisor is iAmbiCount, the caller's fragment total, not the number of
                    // links. For example, 3 links over 12 fragments gives 25.0.
                    float fRate = (float)((float)iCopypeCount / (float)iAmbiCount * (float)100);
                    // Flooring at one decimal never rounds up. For example, 2 links over 3
                    // fragments gives 66.666…, stored as 66.6, not 66.7.
                    fRate = (float)(Math.Floor((double)fRate * 10.0) / 10.0);
                    fCopypeRate = fRate;
                }

                // The copy is never changed inside the loop. When the report had no spider rows at
                // the start, this branch therefore runs for every target, even after earlier
                // passes have added rows.
                if (dtSpiderChartDataCount.Rows.Count == 0)
                {
                    DataRow drSpiderData = dtSpiderChartData.NewRow();
                    drSpiderData.BeginEdit();
                    drSpiderData["SpiderChartData_ID"] = Guid.NewGuid().ToString("B");
                    if (strGroup_ID.Length == 0)
                    {
                        drSpiderData["Group_ID"] = "";
                    }
                    else
                    {
                        drSpiderData["Group_ID"] = strGroup_ID;
                    }
                    drSpiderData["FromReportData_ID"] = strReportDataID;
                    drSpiderData["ToReportData_ID"] = strToReport_ID;
                    // The rate is stored as the float's text in the current culture's number
                    // format.
                    drSpiderData["CopypeRate"] = fCopypeRate.ToString();
                    drSpiderData.EndEdit();
                    dtSpiderChartData.Rows.Add(drSpiderData);
                }
                else
                {
                    //レコードの検索と判定
                    bool bExecute = false;
                    Func<DataRow, bool> func = null;
                    {
                        int iToReportID = 0;

                        // A ToReport_ID that does not parse as an int skips the lookup, and the
                        // pair is then added as a new row.
                        if (int.TryParse(strToReport_ID, out iToReportID))
                        {
                            if (func == null)
                            {
                                // The From side is compared as text with the normalized ID, and
                                // the To side as an int. Field<int> throws if ToReportData_ID is
                                // DBNull or not Int32, and the empty catch below then treats the
                                // pair as new.
                                func = row =>
                                row["FromReportData_ID"].ToString() == strReportDataID
                                && row.Field<int>("ToReportData_ID") == iToReportID;
                            }
                            EnumerableRowCollection<DataRow> query = dtSpiderChartDataCount.AsEnumerable().Where(func);

                            var vRows = query.Take(1);
                            try
                            {
                                DataTable dtCopy = vRows.CopyToDataTable();

                                if (dtCopy != null)
                                {
                                    if (dtCopy.Rows.Count > 0)
                                    {
                                        // Looks the row up by its ID in the live table, which has
                                        // no primary key.
                                        DataRow drChange = dtSpiderChartData.Select("SpiderChartData_ID = '" + dtCopy.Rows[0]["SpiderChartData_ID"].ToString() + "'").FirstOrDefault();
                                        if (drChange != null)
                                        {

                                            if (strGroup_ID.Length == 0)
                                            {
                                                drChange["Group_ID"] = "";
                                            }
                                            else
                                            {
                                                drChange["Group_ID"] = strGroup_ID;
                                            }
                                            // Only Group_ID and CopypeRate change on an existing
                                            // row; its key and its From and To IDs stay as stored.
                                            drChange["CopypeRate"] = fCopypeRate.ToString();
                                            bExecute = true;

                                        }
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                    }
                    // bExecute is still false when the lookup found nothing, threw, or found an ID
                    // missing from the live table. In each of these cases a fresh row with a new
                    // GUID key is added.
                    if (bExecute == false)
                    {
                        DataRow drSpiderData2 = dtSpiderChartData.NewRow();
                        drSpiderData2.BeginEdit();
                        drSpiderData2["SpiderChartData_ID"] = Guid.NewGuid().ToString("B");
                        if (strGroup_ID.Length == 0)
                        {
                            drSpiderData2["Group_ID"] = "";
                        }
                        else
                        {
                            drSpiderData2["Group_ID"] = strGroup_ID;
                        }
                        drSpiderData2["FromReportData_ID"] = strReportDataID;
                        drSpiderData2["ToReportData_ID"] = strToReport_ID;
                        drSpiderData2["CopypeRate"] = fCopypeRate.ToString();
                        drSpiderData2.EndEdit();
                        dtSpiderChartData.Rows.Add(drSpiderData2);
                    }
                }
            }

            // The rows were computed from reads made before this transaction began; only the write
            // below is inside it.
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return bResult;
                }

                dbTrans = m_myConnection.BeginTransaction();

                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                // The empty-ID query gives the builder the schema for both commands: INSERT for
                // pairs added above and UPDATE for pairs changed in place.
                string strQuery = "SELECT * FROM SpiderChartData where SpiderChartData_ID = ''";
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.InsertCommand = dbCom.GetInsertCommand();
                da.InsertCommand.Transaction = dbTrans;
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;

                da.Fill(dtSpiderChartData);

                if (dtSpiderChartData == null)
                {
                    return bResult;
                }

                DataTable dtChange = null;
                if (dtSpiderChartData != null)
                {
                    dtChange = new DataTable();
                    dtChange = dtSpiderChartData.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        // One Update call sends Added rows through the INSERT and Modified rows
                        // through the UPDATE.
                        da.Update(dtChange);
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }

        /// <summary>
        /// Keywordsデータベースのキーワードレコード追加
        /// </summary>
        /// <param name="strKeywords">キーワードランダム選択配列</param>
        /// <param name="strType">登録タイプ</param>
        /// <param name="iNum">カウント数</param>
        /// <param name="strLangID">言語</param>
        /// <returns>Keywords</returns>
        public bool InsertKeywordsTable(String[] strKeywords, string strType, int iNum, string strLangID)
        {
            // Adds one Keywords row per array entry in one transaction, all sharing strType, iNum
            // and strLangID. Entries are not compared with stored keywords or with each other, so
            // a repeated keyword becomes a second row.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            if (strKeywords == null)
            {
                return bResult;
            }
            // An empty array is success with no database work, while a null array is failure.
            if (strKeywords.Length == 0)
            {
                return true;
            }
            // A null strType throws here, outside the try block.
            if (strType.Length == 0)
            {
                return bResult;
            }
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return false;
                }

                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                // ID -1 matches no row, so the fill returns only the Keywords columns for the
                // generated INSERT.
                string strQuery = "SELECT * FROM Keywords where ID = -1";
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.InsertCommand = dbCom.GetInsertCommand();
                da.InsertCommand.Transaction = dbTrans;

                DataTable dt = new DataTable();
                da.Fill(dt);

                if (dt == null)
                {
                    return bResult;
                }

                foreach(String str in strKeywords)
                {
                    DataRow dr = dt.NewRow();
                    dr.BeginEdit();
                    dr["Keyword"] = str;
                    dr["Type"] = strType;
                    dr["Num"] = iNum;
                    dr["LangID"] = strLangID;
                    dr.EndEdit();
                    dt.Rows.Add(dr);
                }
                DataTable dtChange = null;
                if (dt != null)
                {
                    dtChange = new DataTable();
                    dtChange = dt.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;

        }
        /// <summary>
        /// Domainsレコードの追加
        /// </summary>
        /// <param name="strDomains">ドメイン配列</param>
        /// <param name="strKeywords">キーワード配列</param>
        /// <param name="iNum">カウント数</param>
        /// <param name="strLangID">言語</param>
        /// <returns>Domains追加情報</returns>
        public bool InsertDomainsTable(String[] strDomains, String[] strKeywords, int iNum, string strLangID)
        {
            // Inserts every keyword paired with every domain, each row sharing iNum and strLangID.
            // For example, 3 keywords and 4 domains give 12 rows.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            if (strKeywords == null)
            {
                return bResult;
            }
            // If either array is empty, the pairing would give no rows, so the call reports
            // success without connecting.
            if (strKeywords.Length == 0)
            {
                return true;
            }
            if (strDomains == null)
            {
                return bResult;
            }
            if (strDomains.Length == 0)
            {
                return true;
            }
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return false;
                }

                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                string strQuery = "SELECT * FROM Domains where ID = -1";
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.InsertCommand = dbCom.GetInsertCommand();
                da.InsertCommand.Transaction = dbTrans;

                DataTable dt = new DataTable();
                da.Fill(dt);

                if (dt == null)
                {
                    return bResult;
                }

                // Keywords form the outer loop, so rows are added keyword by keyword, each
                // followed by all domains.
                foreach (String strKeyword in strKeywords)
                {
                    foreach (String strDomail in strDomains)
                    {
                        DataRow dr = dt.NewRow();
                        dr.BeginEdit();
                        dr["DomainName"] = strDomail;
                        dr["Keyword"] = strKeyword;
                        dr["Num"] = iNum;
                        dr["LangID"] = strLangID;
                        dr.EndEdit();
                        dt.Rows.Add(dr);
                    }
                }
                DataTable dtChange = null;
                if (dt != null)
                {
                    dtChange = new DataTable();
                    dtChange = dt.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;

        }
        /// <summary>
        /// Update関し
        /// </summary>
        /// <param name="dtTable">Updateように作成されたDataTable</param>
        /// <param name="strQuery">select文字列</param>
        /// <returns>更新成功：true 失敗ならfalse</returns>
        public bool InsertUpdateTable(System.Data.DataTable dtTable, String strQuery)
        {
            // Generic write for any table. strQuery must be a SELECT on one table that includes
            // its primary key, because INSERT, UPDATE and DELETE are all generated from it, and
            // the builder cannot make UPDATE or DELETE without a key.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            if (dtTable == null)
            {
                return bResult;
            }
            // An empty table is treated as failure, even when it would have nothing to write.
            if (dtTable.Rows.Count == 0)
            {
                return bResult;
            }
            // A null strQuery throws here, outside the try.
            if (strQuery.Length == 0)
            {
                return bResult;
            }

            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return false;
                }

                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.InsertCommand = dbCom.GetInsertCommand();
                da.InsertCommand.Transaction = dbTrans;
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;
                da.DeleteCommand = dbCom.GetDeleteCommand();
                da.DeleteCommand.Transaction = dbTrans;

                // Rows that strQuery returns are loaded as Unchanged rows, so they are not written
                // back. Only the caller's own pending edits end up in GetChanges.
                da.Fill(dtTable);

                if (dtTable == null)
                {
                    return bResult;
                }

                //追加などの作業を一度、一時的なテーブルとして更新することで
                //更新できるテーブルだけを作成する
                DataTable dtChange = null;
                if (dtTable != null)
                {
                    dtChange = new DataTable();
                    dtChange = dtTable.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                    // The rollback and the connection drop happen before the rethrow, so the
                    // caller's handler runs with the transaction already undone.
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
                throw ex;
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }

        /// <summary>
        /// Claims the oldest unprocessed web item (DataType 1, status 0) by moving it to status 1
        /// in the same transaction. Returns that row, an empty table when there is none, or null on
        /// failure.
        /// </summary>
        public System.Data.DataTable ChangeWebSearchStatus()
        {
            // The row is returned only after its status change has committed, so the database
            // already shows status 1 for it when the caller receives it.
            System.Data.DataTable dtResult = null;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return dtResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return dtResult;
            }

            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bool bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return dtResult;
                }

                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                // TOP 1 with ORDER BY ReportData_ID takes items in insertion order, lowest ID
                // first.
                da.SelectCommand.CommandText = "select top 1 ReportData_ID, FileName, TextData, Status, ModifyDate from ReportData where Status = 0 AND DeleteFlag = 0 AND DataType = 1 ORDER BY ReportData_ID;";
                
                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                // The generated UPDATE needs ReportData_ID in the select list. FileName and
                // TextData are selected too, so the caller gets the work item in the same row.
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;
                
                dtResult = new DataTable();
                da.Fill(dtResult);
                if (dtResult == null)
                {
                    return null;
                }
                if (dtResult.Rows.Count == 0)
                {
                    // An empty table, not null, means nothing was waiting; no write is attempted.
                    return dtResult;
                }

                // The change is made on the row that is returned, so the caller sees Status 1 and
                // the new ModifyDate.
                dtResult.Rows[0]["Status"] = 1;
                dtResult.Rows[0]["ModifyDate"] = DateTime.Now;

                DataTable dtChange = null;
                if (dtResult != null)
                {
                    dtChange = new DataTable();
                    dtChange = dtResult.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        // Clears the change state, so the row handed back looks unmodified to the
                        // caller.
                        dtResult.AcceptChanges();
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    // null replaces the table, so the caller never receives a row whose claim was
                    // rolled back.
                    dtResult = null;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                dtResult = null;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return dtResult;
        }

        /// <summary>
        /// Looks up a user in the separate settings database. On any failure or when the user is
        /// not found, both outputs stay "".
        /// </summary>
        private void GetUserIDToUserName(string strUserID, out string strUserName, out string strUserKana)
        {
            strUserName = "";
            strUserKana = "";
            if (strUserID.Length == 0)
            {
                return;
            }

            // The settings path comes from AppEnvironment. If that file cannot be opened, the
            // MDBAccess constructor throws, the catch below logs it, and both names stay empty.
            string strFilePath = AppEnvironment.GetCopypelnaSettingcylsFilePath();
            MDBAccess mdb = null;
            try
            {
                mdb = new MDBAccess(strFilePath);

                // Single quotes are doubled, so a user ID containing an apostrophe still forms a
                // valid literal.
                DataTable dtUser = mdb.GetTableDataTable("SELECT * FROM UserData where UserID = '" + strUserID.Replace("'", "''") + "'");
                if (dtUser != null)
                {
                    if (dtUser.Rows.Count > 0)
                    {
                        // Only the first match is used when several rows share the UserID, and a
                        // DBNull name becomes an empty string.
                        strUserName = dtUser.Rows[0]["UserName"].ToString();
                        strUserKana = dtUser.Rows[0]["UserKana"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (mdb != null)
                {
                    // Close runs the full Dispose of this second instance, including its forced
                    // collection, and leaves the calling instance's connection alone.
                    mdb.Close();
                }
            }

        }

        /// <summary>
        /// Takes the user ID from the start of the file name. If strFileIDText is "_", "-" or " ",
        /// the ID is the text before the first separator: "s123_rep.docx" gives "s123". Otherwise
        /// strFileIDText is a length: with "5", "s1234abc.doc" gives "s1234".
        /// </summary>
        private void GetFileNameToUserName(string strFileName, bool IsFileID, string strFileIDText, out string strUserID, out string strUserName, out string strUserKana)
        {
            strUserID = "";
            strUserName = "";
            strUserKana = "";
            if (strFileName.Length == 0)
            {
                return;
            }
            // With IsFileID false, all three outputs stay empty and the registered reports get
            // blank user fields.
            if (IsFileID == false)
            {
                return;
            }
            if (strFileIDText.Length == 0)
            {
                return;
            }

            if (strFileIDText == "_" || strFileIDText == "-" || strFileIDText == " ")
            {
                // ToCharArray turns the one-character text into the array that Split needs. Only
                // that character splits, so with "_" the name "s-1_a.doc" gives "s-1".
                char[] chrSplit = strFileIDText.ToCharArray();
                // A name with several separators splits into more parts, but only the first is
                // kept: "a_b_c.doc" gives "a".
                string[] strWork = strFileName.Split(chrSplit);
                // A name without the separator yields a single element, so no ID is taken.
                if (strWork.Length > 1)
                {
                    strUserID = strWork[0];
                    GetUserIDToUserName(strUserID, out strUserName, out strUserKana);
                }

            }
            else
            {
                // A value such as "abc" or "2.5" does not parse and gives no ID, and "0" gives an
                // empty ID with no lookup. A negative number passes the length test and makes
                // Substring throw. The registering method's catch logs that exception, and the
                // whole batch fails.
                int iFileIDText = 0;
                if (int.TryParse(strFileIDText, out iFileIDText) == false)
                {
                    return;
                }
                // The name must be strictly longer than the prefix length, so a name exactly that
                // long gives no ID.
                if (strFileName.Length > iFileIDText)
                {
                    // Substring counts UTF-16 characters from the start, so "ab12345.doc" with 4
                    // gives "ab12".
                    strUserID = strFileName.Substring(0, iFileIDText);
                    GetUserIDToUserName(strUserID, out strUserName, out strUserKana);
                }

            }
        }

        /// <summary>
        /// ReportDataレコードの追加
        /// </summary>
        /// <param name="strReportFilePaths">登録するレポートファイルパス</param>
        /// <returns>ResultInfo</returns>
        public bool InsertReportDataTable(string[] strReportFilePaths, bool IsFileID, string strFileIDText)
        {
            // Registers report files as DataType 0 rows in status 0, all in one transaction. It
            // skips any path already stored as a live report or repeated earlier in the same
            // array. When IsFileID is set, each new row also gets a user ID and names taken from
            // its file name.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            if (strReportFilePaths == null)
            {
                return bResult;
            }
            if (strReportFilePaths.Length == 0)
            {
                return true;
            }
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return false;
                }
                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;

                // Loads every live report row so that duplicate checks can run in memory. The
                // column list must include the key for the generated INSERT.
                string strQuery = "select ReportData_ID, FileName, FilePath, CopypeRate, DataType, Status, CreateDate, ModifyDate, UserID, UserName, UserKana from ReportData WHERE DataType = 0 AND DeleteFlag = 0";


                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.InsertCommand = dbCom.GetInsertCommand();
                da.InsertCommand.Transaction = dbTrans;

                DataTable dt = new DataTable();
                da.Fill(dt);

                if (dt == null)
                {
                    return bResult;
                }

                foreach (string strFilePath in strReportFilePaths)
                {
                    //重複こしないか確認しながら追加
                    System.Data.DataRow[] rows = dt.Select("FilePath = '" + strFilePath.Replace("'", "''") + "'");

                    // DataTable.Select compares strings without case by default, so
                    // "C:\Rep\A.docx" and "c:\rep\a.docx" count as the same file. Rows added
                    // earlier in this loop are searched too. Reports with a nonzero DeleteFlag
                    // were not loaded, so their paths can be registered again.
                    if (rows.Length == 0)
                    {
                        DataRow dr = dt.NewRow();
                        dr.BeginEdit();

                        // Path.GetFileName drops the directory, so "C:\in\s123_rep.docx" gives
                        // "s123_rep.docx", the text the user-ID prefix is taken from.
                        string strFileName = Path.GetFileName(strFilePath);

                        dr["FileName"] = strFileName;
                        dr["FilePath"] = strFilePath;
                        // CopypeRate -1 and Status 0 put the file in the queue that
                        // ChangeAnalysieStatus reads.
                        dr["CopypeRate"] = -1;
                        dr["DataType"] = 0;
                        dr["Status"] = 0;
                        DateTime dtDay = DateTime.Now;
                        dr["CreateDate"] = dtDay;
                        dr["ModifyDate"] = dtDay;

                        string strUserID = "";
                        string strUserName = "";
                        string strUserKana = "";
                        // Each lookup opens and closes its own connection to the settings database
                        // and runs a full garbage collection on Close. With IsFileID set, that
                        // happens once per new file, all while this transaction is open.
                        GetFileNameToUserName(strFileName, IsFileID, strFileIDText, out strUserID, out strUserName, out strUserKana);
                        dr["UserID"] = strUserID;
                        dr["UserName"] = strUserName;
                        dr["UserKana"] = strUserKana;

                        dr.EndEdit();
                        dt.Rows.Add(dr);
                    }
                }
                DataTable dtChange = null;
                if (dt != null)
                {
                    dtChange = new DataTable();
                    dtChange = dt.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        // The adapter sends one INSERT per new row, all on this transaction, so a
                        // single failing path rolls back every path in the batch.
                        da.Update(dtChange);
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }

        /// <summary>
        /// Claims the oldest unanalysed report (DataType 0, status 0) by setting status 1. Reads
        /// and writes run in one transaction, so two callers sharing the database cannot both
        /// commit the claim on the same row.
        /// </summary>
        public System.Data.DataTable ChangeAnalysieStatus()
        {
            // Uses the same claim pattern as ChangeWebSearchStatus, but for DataType 0 reports.
            // The returned row includes FilePath so the caller can open the file it claimed.
            System.Data.DataTable dtResult = null;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return dtResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return dtResult;
            }

            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bool bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return dtResult;
                }

                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;

                da.SelectCommand.CommandText = "select top 1 ReportData_ID, FileName, FilePath, TextData, Status, ModifyDate from ReportData where Status = 0 AND DeleteFlag = 0 AND DataType = 0 ORDER BY ReportData_ID;";

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;

                dtResult = new DataTable();
                da.Fill(dtResult);
                if (dtResult == null)
                {
                    return null;
                }
                if (dtResult.Rows.Count == 0)
                {
                    return dtResult;
                }

                // Status is written as the number 1, the same value that ChangeWebSearchStatus and
                // ChangeAnalysieLibraryStatus use for their own DataType.
                dtResult.Rows[0]["Status"] = 1;
                dtResult.Rows[0]["ModifyDate"] = DateTime.Now;

                DataTable dtChange = null;
                if (dtResult != null)
                {
                    dtChange = new DataTable();
                    dtChange = dtResult.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        dtResult.AcceptChanges();
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    dtResult = null;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                dtResult = null;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return dtResult;
        }


        /// <summary>
        /// ReportDataテーブルとAmbiguousDataテーブルレコードの更新
        /// </summary>
        /// <param name="strReportDataID">ReportDataID</param>
        /// <param name="strTextData">更新Textデータ</param>
        /// <param name="dtAmbiDataTable">更新ambiguousデータ</param>
        /// <returns></returns>
        public bool UpdateAmbiguousData(string strReportDataID, string strTextData, DataTable dtAmbiDataTable)
        {
            // Replaces a report's text, clears Keyword, PageTitle and Comment, resets CopypeRate
            // to -1 and sets status 2, then appends the given fragments. Fragments already stored
            // for the report stay in AmbiguousData.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            if (strReportDataID.Length == 0)
            {
                return bResult;
            }
            if (!TryNormalizeReportID(strReportDataID, out strReportDataID))
            {
                return bResult;
            }
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return bResult;
                }
                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                string strQuery = "SELECT * FROM ReportData where ReportData_ID = " + strReportDataID;
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;
                DataTable dt = new DataTable();
                da.Fill(dt);
                if (dt == null)
                {
                    return bResult;
                }
                if (dt.Rows.Count == 0)
                {
                    return bResult;
                }

                DataRow dr = dt.Rows[0];
                dr["Keyword"] = "";
                dr["PageTitle"] = "";
                dr["TextData"] = strTextData;
                dr["Status"] = "2"; //AmbiguousStringの登録によるデータは、再チェック状態
                // CopypeRate -1 marks the rate as not yet computed until InsertCompData stores a
                // new one.
                dr["CopypeRate"] = "-1";
                // DeleteFlag is forced to 0, so a report marked as deleted becomes live again
                // through this call.
                dr["DeleteFlag"] = "0";
                dr["ModifyDate"] = DateTime.Now;
                dr["Comment"] = "";

                DataTable dtChange = null;
                if (dt != null)
                {
                    dtChange = new DataTable();
                    dtChange = dt.GetChanges();
                }
                DataTable dtAmbiDataWork = null;
                DbDataAdapter daAmbi = null;
                if (dtAmbiDataTable != null)
                {
                    daAmbi = m_myProvider.CreateDataAdapter();
                    daAmbi.SelectCommand = m_myProvider.CreateCommand();
                    daAmbi.SelectCommand.Connection = m_myConnection;
                    daAmbi.SelectCommand.Transaction = dbTrans;
                    string strQueryAmbi = "SELECT * FROM AmbiguousData where AmbiguousData_ID = ''";
                    daAmbi.SelectCommand.CommandText = strQueryAmbi;

                    DbCommandBuilder dbComAmbi = m_myProvider.CreateCommandBuilder();
                    dbComAmbi.DataAdapter = daAmbi;
                    daAmbi.InsertCommand = dbComAmbi.GetInsertCommand();
                    daAmbi.InsertCommand.Transaction = dbTrans;

                    dtAmbiDataWork = new DataTable();
                    daAmbi.Fill(dtAmbiDataWork);

                    foreach (DataRow rowAmbi in dtAmbiDataTable.Rows)
                    {
                        DataRow dr2 = dtAmbiDataWork.NewRow();
                        dr2.BeginEdit();
                        dr2["AmbiguousData_ID"] = Guid.NewGuid().ToString("B");
                        // ReportData_ID is left unset here and is filled in only after the report
                        // update below has run.
                        dr2["FromPoint"] = rowAmbi["FromPoint"];
                        dr2["ToPoint"] = rowAmbi["ToPoint"];
                        dr2["OriginalString"] = rowAmbi["OriginalString"];
                        dr2["AmbiguousString"] = rowAmbi["AmbiguousString"];
                        dr2["RefFlag"] = rowAmbi["RefFlag"];
                        dr2["DeleteFlag"] = "0";
                        dr2.EndEdit();
                        dtAmbiDataWork.Rows.Add(dr2);
                    }
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        if (dtAmbiDataWork != null)
                        {
                            // The report ID is written onto the fragments after the report update
                            // succeeds. Both still commit or roll back together.
                            foreach (DataRow row in dtAmbiDataWork.Rows)
                            {
                                row["ReportData_ID"] = strReportDataID;
                            }

                            if (daAmbi != null)
                            {
                                daAmbi.Update(dtAmbiDataWork);
                            }
                        }
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }

        /// <summary>
        /// Claims the oldest report waiting for a recheck (status 2) and moves it to status 3.
        /// InsertCompData later sets it to 4, and ChangeReportDataReCheckStatus returns status 3
        /// and above to 2.
        /// </summary>
        public System.Data.DataTable ChangeCopypeStatus()
        {
            // Claims one report at a time for the copy check; the returned row carries the
            // TextData and FilePath that step needs.
            System.Data.DataTable dtResult = null;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return dtResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return dtResult;
            }

            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bool bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return dtResult;
                }

                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                // Only DataType 0 rows qualify, so library and old-report rows imported in status
                // 2 are never claimed by this query.
                da.SelectCommand.CommandText = "select top 1 ReportData_ID, FileName, FilePath, TextData, Status, ModifyDate from ReportData where Status = 2 AND DeleteFlag = 0 AND DataType = 0 ORDER BY ReportData_ID;";

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;
                dtResult = new DataTable();
                da.Fill(dtResult);
                if (dtResult == null)
                {
                    return null;
                }
                if (dtResult.Rows.Count == 0)
                {
                    return dtResult;
                }

                // Status 3 takes the row out of the status 2 queue, so the next call picks the
                // next report.
                dtResult.Rows[0]["Status"] = 3;
                dtResult.Rows[0]["ModifyDate"] = DateTime.Now;

                DataTable dtChange = null;
                if (dtResult != null)
                {
                    dtChange = new DataTable();
                    dtChange = dtResult.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        dtResult.AcceptChanges();
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    dtResult = null;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                dtResult = null;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return dtResult;
        }


        /// <summary>
        /// CompData書き込み処理
        /// </summary>
        /// <param name="strReportDataID">検査対象文書</param>
        /// <param name="strStartReportID">参照データ文書の判別ID</param>
        /// <param name="oLock">書き込み時のロックオブジェクト</param>
        /// <returns>成功時：True</returns>
        public bool InsertCompData(string strReportDataID, string strStartReportID, object oLock)
        {
            // Matches one report's fragments against stored fragments, then writes the links and
            // the rate through the private overload. Each fragment's OriginalString and
            // AmbiguousString are looked up by exact equality among fragments of documents with a
            // non-zero DataType or a lower ReportData_ID. The rate is the share of fragments with
            // at least one counted match.
            bool bResult = false;
            // A non-numeric ID returns false before any query, and the lock is never taken.
            if (!TryNormalizeReportID(strReportDataID, out strReportDataID))
            {
                return bResult;
            }

            //1文書分のAmbiguousStringデータを取得する。
            DataTable dtAmbiDataTable = GetTableDataTable("SELECT * FROM AmbiguousData where ReportData_ID = " + strReportDataID + " ORDER BY FromPoint ASC;");

            // A failed fragment query returns false without any write. An empty result goes on and
            // stores rate 0.
            if (dtAmbiDataTable == null)
            {
                return bResult;
            }
            int iAmbiDataCount = dtAmbiDataTable.Rows.Count;
            float iCopypeRate = 0;
            System.Data.DataTable dtCompData = null;

            // With no fragments, dtCompData stays null, and the private overload still stores rate
            // 0 and status 4.
            if (iAmbiDataCount > 0)
            {
                // All links already touching this report are loaded, so the Add*CompData helpers
                // can skip pairs that already exist.
                dtCompData = GetTableDataTable("SELECT * FROM CompData where FromReport_ID = " + strReportDataID + " OR"
                                            + " ToReport_ID = " + strReportDataID);
                // If the CompData query fails, the rate stays 0 and the report is still marked
                // finished, with no links added.
                if (dtCompData != null)
                {
                    // BeginLoadData switches off notifications, index upkeep and constraint checks
                    // while the helpers add rows; EndLoadData below turns them back on.
                    dtCompData.BeginLoadData();
                    //この文書の数だけ参照し、Type0とType1すべて、キーがかかるかを判定する。
                    int iMatchCount = 0;
                    for (int iAmbiRow = 0; iAmbiRow < iAmbiDataCount; iAmbiRow++)
                    {
                        //完全一致コピペチェック
                        //OriginalStringのコピペ.
                        string strRefFlag1 = dtAmbiDataTable.Rows[iAmbiRow]["RefFlag"].ToString();
                        string strAmbiguousData_ID = dtAmbiDataTable.Rows[iAmbiRow]["AmbiguousData_ID"].ToString();

                        // OriginalString and AmbiguousString of the same fragment are searched
                        // separately, each against the same column of the other fragments.
                        string strOriginalString = dtAmbiDataTable.Rows[iAmbiRow]["OriginalString"].ToString();
                        int iResult = 0;
                        // An empty OriginalString is not searched, so empty fragments never match
                        // one another.
                        if (strOriginalString.Length > 0)
                        {
                            // Doubling single quotes keeps the text a valid SQL literal, so it's
                            // becomes it''s.
                            strOriginalString = strOriginalString.Replace("'", "''");
                            DataTable dtFullMatch = null;
                            // GetTableDataTable already returns null on error, and a null match
                            // table makes the helper return 0 for this fragment.
                            try
                            {
                                // The inner SELECT joins each fragment to its document so the
                                // outer filter can use DataType and the report ID. Ordering by
                                // report, then FromPoint, lets the helper spot the first match in
                                // each report.
                                dtFullMatch = GetTableDataTable("SELECT AmbiguousData_ID, ReportData_ID, RefFlag, DataType FROM" +
                                        " (SELECT AmbiguousData_ID, ReportData.ReportData_ID AS ReportData_ID, RefFlag, DataType, OriginalString, FromPoint FROM ReportData" +
                                        " INNER JOIN AmbiguousData" +
                                        " ON AmbiguousData.ReportData_ID = ReportData.ReportData_ID)" +
                                        " AS AbData where (DataType <> 0 OR ReportData_ID < " + strReportDataID + ") AND OriginalString = '" + strOriginalString + "' ORDER BY ReportData_ID, FromPoint ASC");
                            }
                            catch
                            {
                            }

                            // iResult is 0 or 1, so the exact pass adds at most one per fragment.
                            iResult = AddFullMathCompData(strReportDataID, strRefFlag1, strAmbiguousData_ID, ref dtCompData, dtFullMatch);
                            iMatchCount += iResult;
                        }

                        //AmbiguousStringのコピペ.
                        string strAmbiguousString = dtAmbiDataTable.Rows[iAmbiRow]["AmbiguousString"].ToString();
                        // The AmbiguousString pass runs whenever that value is non-empty, whether
                        // or not OriginalString was empty.
                        if (strAmbiguousString.Length > 0)
                        {
                            strAmbiguousString = strAmbiguousString.Replace("'", "''");
                            DataTable dtAmbiMatch = null;
                            try
                            {
                                dtAmbiMatch = GetTableDataTable("SELECT AmbiguousData_ID, ReportData_ID, RefFlag, DataType FROM" +
                                        " (SELECT AmbiguousData_ID, ReportData.ReportData_ID AS ReportData_ID, RefFlag, DataType, AmbiguousString, FromPoint FROM ReportData" +
                                        " INNER JOIN AmbiguousData" +
                                        " ON AmbiguousData.ReportData_ID = ReportData.ReportData_ID)" +
                                        " AS AbData where (DataType <> 0 OR ReportData_ID < " + strReportDataID + ") AND AmbiguousString = '" + strAmbiguousString + "' ORDER BY ReportData_ID, FromPoint ASC");
                            }
                            catch
                            {
                            }

                            // The fuzzy helper still runs, and may add Type 1 links, when the
                            // exact pass already counted this fragment; only the count is held
                            // back.
                            int iResult2 = AddAmbiMathCompData(strReportDataID, strRefFlag1, strAmbiguousData_ID, ref dtCompData, dtAmbiMatch);
                            // A fragment whose exact text already matched is not counted again for
                            // its fuzzy match, so each fragment adds at most 1 to iMatchCount.
                            if (iResult == 0)
                            {
                                iMatchCount += iResult2;
                            }
                        }
                    }
                    // iMatchCount counts fragments, never links, and each fragment adds at most 1,
                    // so the rate cannot exceed 100.
                    if (iMatchCount > 0)
                    {
                        // For example, 12 matched fragments out of 40 gives 30.0. 1 out of 3 gives
                        // 33.333…, floored to 33.3.
                        float fRate = (float)((float)iMatchCount / (float)iAmbiDataCount * (float)100);
                        fRate = (float)(Math.Floor((double)fRate * 10.0) / 10.0);
                        iCopypeRate = fRate;
                    }
                    dtCompData.EndLoadData();
                }
            }
            // Only the database write is serialized. The matching above runs outside the lock, so
            // several reports can be matched in parallel on separate instances.
            if (oLock != null)
            {
                lock (oLock)
                {
                    bResult = InsertCompData(strReportDataID, iCopypeRate, dtCompData);
                }
            }
            else
            {
                bResult = InsertCompData(strReportDataID, iCopypeRate, dtCompData);
            }

            return bResult;
        }

        /// <summary>
        /// Stores the rate, sets status 4 and inserts the new CompData rows in one transaction. A
        /// null or empty link table still updates the report row.
        /// </summary>
        private bool InsertCompData(string strReportDataID, float iCopypeRate, DataTable dtCompData)
        {
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            if (strReportDataID.Length == 0)
            {
                return bResult;
            }
            if (!TryNormalizeReportID(strReportDataID, out strReportDataID))
            {
                return bResult;
            }
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return false;
                }

                dbTrans = m_myConnection.BeginTransaction();

                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                string strQuery = "SELECT * FROM ReportData where ReportData_ID = " + strReportDataID;
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;
                DataTable dtWork = new DataTable();
                da.Fill(dtWork);
                if (dtWork == null)
                {
                    return bResult;
                }
                if (dtWork.Rows.Count == 0)
                {
                    return bResult;
                }

                // The rate is stored even when it is 0 or unchanged. InsertRateReportData, by
                // contrast, skips the write when the value is the same.
                dtWork.Rows[0]["CopypeRate"] = iCopypeRate;
                // Status 4 marks the report as finished. The recovery methods return it to 2 for a
                // recheck.
                dtWork.Rows[0]["Status"] = 4;
                dtWork.Rows[0]["ModifyDate"] = DateTime.Now;

                DataTable dtChange = null;
                if (dtWork != null)
                {
                    dtChange = new DataTable();
                    dtChange = dtWork.GetChanges();
                }

                DataTable dtCompDataWork = null;
                DbDataAdapter daCompData = null;
                // With no link rows, the CompData adapter is never built and only the ReportData
                // update runs.
                if (dtCompData != null && dtCompData.Rows.Count > 0)
                {
                    daCompData = m_myProvider.CreateDataAdapter();
                    daCompData.SelectCommand = m_myProvider.CreateCommand();
                    daCompData.SelectCommand.Connection = m_myConnection;
                    daCompData.SelectCommand.Transaction = dbTrans;
                    // The empty-ID query gives the builder CompData's columns for the generated
                    // INSERT without loading any stored link.
                    string strQueryAmbi = "SELECT * FROM CompData where CompData_ID = ''";
                    daCompData.SelectCommand.CommandText = strQueryAmbi;

                    DbCommandBuilder dbComCompData = m_myProvider.CreateCommandBuilder();
                    dbComCompData.DataAdapter = daCompData;
                    daCompData.InsertCommand = dbComCompData.GetInsertCommand();
                    daCompData.InsertCommand.Transaction = dbTrans;

                    // Filling adds key information to the working table without removing the new
                    // rows the helpers added, so GetChanges still returns them as inserts.
                    daCompData.Fill(dtCompData);
                    if (dtCompData != null)
                    {
                        dtCompDataWork = new DataTable();
                        // Links loaded from the database by the public overload are Unchanged and
                        // stay out of this copy, so only links the helpers added are inserted.
                        dtCompDataWork = dtCompData.GetChanges();
                    }
                }
                try
                {
                    if (dtChange != null)
                    {
                        // The report update runs first. If a link insert then fails, the rate and
                        // status 4 are rolled back with it.
                        da.Update(dtChange);
                        if (dtCompDataWork != null && daCompData != null)
                        {
                            daCompData.Update(dtCompDataWork);
                        }
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }


        /// <summary>
        /// Adds exact-match (Type 0) links for one fragment. Returns 1 if a forward link from this
        /// fragment was added or already exists, otherwise 0.
        /// </summary>
        private Int32 AddFullMathCompData(string strReportDataID, string strFromRefFlag, string strAmbiguousData_ID, ref DataTable dtCompData, DataTable dtFullMatch)
        {
            Int32 iResult = 0;
            if (strReportDataID.Length == 0)
            {
                return iResult;
            }
            if (strAmbiguousData_ID.Length == 0)
            {
                return iResult;
            }
            if (dtCompData == null || dtFullMatch == null)
            {
                return iResult;
            }

            // Rows are handled in the order of the match query: by report ID, then by FromPoint.
            Int32 iDataCount = dtFullMatch.Rows.Count;
            if (iDataCount == 0)
            {
                return iResult;
            }
            // The ID is parsed so the lookups can compare it with the integer ToReport_ID column.
            Int32 iReportDataID = 0;
            if (int.TryParse(strReportDataID, out iReportDataID) == false)
            {
                return iResult;
            }
            try
            {
                // iOldID starts at 0, so with positive report IDs the first row always starts a
                // new report.
                int iOldID = 0;
                for (int iRow = 0; iRow < iDataCount; iRow++)
                {
                    string strRefFlag2 = dtFullMatch.Rows[iRow]["RefFlag"].ToString();
                    string strDataType = dtFullMatch.Rows[iRow]["DataType"].ToString();
                    string strReportID = dtFullMatch.Rows[iRow]["ReportData_ID"].ToString();
                    int iReportID;
                    if (int.TryParse(strReportID, out iReportID) == false)
                    {
                        iReportID = 0;
                    }

                    // Matches are ordered by report ID, so only the first match in each other
                    // report adds a forward link. Later matches in the same report only add
                    // reverse links.
                    if (iOldID != iReportID)
                    {

                        Func<DataRow, bool> func = null;
                        {
                            string strToAmbi = dtFullMatch.Rows[iRow]["AmbiguousData_ID"].ToString();

                            if (func == null)
                            {
                                // The forward lookup is keyed by this fragment and the other
                                // report, not the other fragment, so at most one forward link per
                                // fragment and report is kept.
                                func = row =>
                                row.Field<string>("FromAmbiguousData_ID") == strAmbiguousData_ID
                                && row.Field<int>("ToReport_ID") == iReportID;
                            }
                            // dtCompData holds the stored links plus the ones added earlier in
                            // this run, so a pair linked by an earlier run or pass is found here
                            // and not added twice.
                            EnumerableRowCollection<DataRow> query = dtCompData.AsEnumerable().Where(func);

                            var vRows = query.Take(1);
                            try
                            {
                                // CopyToDataTable throws on an empty sequence. The catch branch is
                                // therefore the "no such link yet" case.
                                DataTable dtCopy = vRows.CopyToDataTable();
                                // An existing forward link counts the same as a new one, so
                                // rechecking a report that already has links gives the same count.
                                if (strFromRefFlag != "1")
                                {
                                    iResult = 1;
                                }
                            }
                            catch
                            {
                                // A fragment flagged with RefFlag "1" creates no forward link and
                                // is not counted. The reverse link can still be added.
                                if (strFromRefFlag != "1")
                                {
                                    DataRow dr = dtCompData.NewRow();
                                    dr.BeginEdit();
                                    dr["CompData_ID"] = Guid.NewGuid().ToString("B");
                                    dr["FromAmbiguousData_ID"] = strAmbiguousData_ID;
                                    dr["ToAmbiguousData_ID"] = strToAmbi;
                                    // Type "0" marks an exact OriginalString match;
                                    // AddAmbiMathCompData writes "1" for the same kind of link.
                                    dr["Type"] = "0";
                                    dr["FromReport_ID"] = strReportDataID;
                                    dr["ToReport_ID"] = strReportID;
                                    dr.EndEdit();
                                    dtCompData.Rows.Add(dr);
                                    iResult = 1;
                                }

                                // Reverse links are added only when the other document is a report
                                // (DataType 0) and its fragment is not flagged. Library and other
                                // types never get links pointing back.
                                if (strDataType == "0" && strRefFlag2 != "1")
                                {
                                    Func<DataRow, bool> func2 = null;
                                    if (func2 == null)
                                    {
                                        // The reverse lookup is keyed by the other fragment and
                                        // this report, so each fragment of the other report gets
                                        // at most one link back to this report.
                                        func2 = row =>
                                        row.Field<string>("FromAmbiguousData_ID") == strToAmbi
                                        && row.Field<int>("ToReport_ID") == iReportDataID;
                                    }
                                    EnumerableRowCollection<DataRow> query2 = dtCompData.AsEnumerable().Where(func2);

                                    var vRows2 = query2.Take(1);
                                    try
                                    {
                                        DataTable dtCopy = vRows2.CopyToDataTable();
                                    }
                                    catch
                                    {
                                        DataRow dr = dtCompData.NewRow();
                                        dr.BeginEdit();
                                        dr["CompData_ID"] = Guid.NewGuid().ToString("B");
                                        dr["FromAmbiguousData_ID"] = strToAmbi;
                                        dr["ToAmbiguousData_ID"] = strAmbiguousData_ID;
                                        dr["Type"] = "0";
                                        dr["FromReport_ID"] = strReportID;
                                        dr["ToReport_ID"] = strReportDataID;
                                        dr.EndEdit();
                                        dtCompData.Rows.Add(dr);
                                    }

                                }
                            }
                        }
                    }
                    else
                    {
                        // This branch never sets iResult, so further matches in a report already
                        // counted cannot add to the count.
                        if (strDataType == "0" && strRefFlag2 != "1")
                        {

                            string strToAmbi = dtFullMatch.Rows[iRow]["AmbiguousData_ID"].ToString();

                            EnumerableRowCollection<DataRow> query2 =
                            from row in dtCompData.AsEnumerable()
                            where row.Field<string>("FromAmbiguousData_ID") == strToAmbi
                            && row.Field<int>("ToReport_ID") == iReportDataID
                            select row;

                            var vRows2 = query2.Take(1);
                            try
                            {
                                DataTable dtCopy = vRows2.CopyToDataTable();
                            }
                            catch
                            {
                                DataRow dr = dtCompData.NewRow();
                                dr.BeginEdit();
                                dr["CompData_ID"] = Guid.NewGuid().ToString("B");
                                dr["FromAmbiguousData_ID"] = strToAmbi;
                                dr["ToAmbiguousData_ID"] = strAmbiguousData_ID;
                                dr["Type"] = "0";
                                dr["FromReport_ID"] = strReportID;
                                dr["ToReport_ID"] = strReportDataID;
                                dr.EndEdit();
                                dtCompData.Rows.Add(dr);
                            }

                        }
                    }

                    iOldID = iReportID;
                }

            }
            catch (Exception ex)
            {
                // Any unexpected error sets the result to 0, so the fragment is not counted. Rows
                // already added to dtCompData stay there and are written later.
                iResult = 0;
                OutputLog.WriteLogData(ex);

            }

            return iResult;
        }

        /// <summary>
        /// The same as AddFullMathCompData for fuzzy-string matches. The links are recorded as Type
        /// 1.
        /// </summary>
        private Int32 AddAmbiMathCompData(string strReportDataID, string strFromRefFlag, string strAmbiguousData_ID, ref DataTable dtCompData, DataTable dtAmbiMatch)
        {
            // Runs after AddFullMathCompData for the same fragment, so it sees the exact-pass
            // links. The lookups ignore Type, so a Type 0 link to a report makes the Type 1 lookup
            // for that report succeed, and no second link is added for that pair.
            Int32 iResult = 0;
            if (strReportDataID.Length == 0)
            {
                return iResult;
            }
            if (strAmbiguousData_ID.Length == 0)
            {
                return iResult;
            }
            if (dtCompData == null || dtAmbiMatch == null)
            {
                return iResult;
            }

            Int32 iDataCount = dtAmbiMatch.Rows.Count;
            if (iDataCount == 0)
            {
                return iResult;
            }
            Int32 iReportDataID = 0;
            if (int.TryParse(strReportDataID, out iReportDataID) == false)
            {
                return iResult;
            }
            try
            {
                int iOldID = 0;
                for (int iRow = 0; iRow < iDataCount; iRow++)
                {
                    // RefFlag and DataType are compared as text, "1" and "0", after ToString on
                    // whatever type the columns hold.
                    string strRefFlag2 = dtAmbiMatch.Rows[iRow]["RefFlag"].ToString();
                    string strDataType = dtAmbiMatch.Rows[iRow]["DataType"].ToString();
                    string strReportID = dtAmbiMatch.Rows[iRow]["ReportData_ID"].ToString();
                    int iReportID;
                    if (int.TryParse(strReportID, out iReportID) == false)
                    {
                        iReportID = 0;
                    }

                    if (iOldID != iReportID)
                    {

                        Func<DataRow, bool> func = null;
                        {
                            string strToAmbi = dtAmbiMatch.Rows[iRow]["AmbiguousData_ID"].ToString();

                            if (func == null)
                            {
                                func = row =>
                                row.Field<string>("FromAmbiguousData_ID") == strAmbiguousData_ID
                                && row.Field<int>("ToReport_ID") == iReportID;
                            }
                            EnumerableRowCollection<DataRow> query = dtCompData.AsEnumerable().Where(func);

                            var vRows = query.Take(1);
                            try
                            {
                                DataTable dtCopy = vRows.CopyToDataTable();
                                if (strFromRefFlag != "1")
                                {
                                    iResult = 1;
                                }
                            }
                            catch
                            {
                                if (strFromRefFlag != "1")
                                {
                                    DataRow dr = dtCompData.NewRow();
                                    dr.BeginEdit();
                                    dr["CompData_ID"] = Guid.NewGuid().ToString("B");
                                    dr["FromAmbiguousData_ID"] = strAmbiguousData_ID;
                                    dr["ToAmbiguousData_ID"] = strToAmbi;
                                    // Type "1" records that the link came from the AmbiguousString
                                    // comparison.
                                    dr["Type"] = "1";
                                    dr["FromReport_ID"] = strReportDataID;
                                    dr["ToReport_ID"] = strReportID;
                                    dr.EndEdit();
                                    dtCompData.Rows.Add(dr);
                                    iResult = 1;
                                }

                                if (strDataType == "0" && strRefFlag2 != "1")
                                {
                                    Func<DataRow, bool> func2 = null;
                                    if (func2 == null)
                                    {
                                        func2 = row =>
                                        row.Field<string>("FromAmbiguousData_ID") == strToAmbi
                                        && row.Field<int>("ToReport_ID") == iReportDataID;
                                    }
                                    EnumerableRowCollection<DataRow> query2 = dtCompData.AsEnumerable().Where(func2);

                                    var vRows2 = query2.Take(1);
                                    try
                                    {
                                        DataTable dtCopy = vRows2.CopyToDataTable();
                                    }
                                    catch
                                    {
                                        DataRow dr = dtCompData.NewRow();
                                        dr.BeginEdit();
                                        dr["CompData_ID"] = Guid.NewGuid().ToString("B");
                                        dr["FromAmbiguousData_ID"] = strToAmbi;
                                        dr["ToAmbiguousData_ID"] = strAmbiguousData_ID;
                                        dr["Type"] = "1";
                                        dr["FromReport_ID"] = strReportID;
                                        dr["ToReport_ID"] = strReportDataID;
                                        dr.EndEdit();
                                        dtCompData.Rows.Add(dr);

                                    }

                                }
                            }
                        }
                    }
                    else
                    {
                        // As in the exact pass, a later match in a report already seen only checks
                        // for, and adds, a reverse link.
                        if (strDataType == "0" && strRefFlag2 != "1")
                        {
                            //すでに挿入されているか確認
                            Func<DataRow, bool> func2 = null;
                            string strToAmbi = dtAmbiMatch.Rows[iRow]["AmbiguousData_ID"].ToString();

                            if (func2 == null)
                            {
                                func2 = row =>
                                row.Field<string>("FromAmbiguousData_ID") == strToAmbi
                                && row.Field<int>("ToReport_ID") == iReportDataID;
                            }
                            EnumerableRowCollection<DataRow> query2 = dtCompData.AsEnumerable().Where(func2);

                            var vRows2 = query2.Take(1);
                            try
                            {
                                DataTable dtCopy = vRows2.CopyToDataTable();
                            }
                            catch
                            {
                                DataRow dr = dtCompData.NewRow();
                                dr.BeginEdit();
                                dr["CompData_ID"] = Guid.NewGuid().ToString("B");
                                dr["FromAmbiguousData_ID"] = dtAmbiMatch.Rows[iRow]["AmbiguousData_ID"].ToString();
                                dr["ToAmbiguousData_ID"] = strAmbiguousData_ID;
                                dr["Type"] = "1";
                                dr["FromReport_ID"] = strReportID;
                                dr["ToReport_ID"] = strReportDataID;
                                dr.EndEdit();
                                dtCompData.Rows.Add(dr);
                            }

                        }
                    }

                    iOldID = iReportID;
                }

            }
            catch (Exception ex)
            {
                // As in the exact pass, rows added before the error stay in dtCompData and are
                // written with the rest.
                OutputLog.WriteLogData(ex);
                iResult = 0;
            }

            return iResult;
        }

        /// <summary>
        /// 再検査したReportDataから使用しているか確認する。
        /// 再検査したReportData文書に対して、AmbiguousDataを参照し、
        /// そのAmbiguousDataが他の比較対象のFromAmbiguousDataに存在すれば、コピーチェックにかかっている正当を作成する。
        /// そのあとに、パーセンテージの再計算を行い、CompData内のデータを更新する。
        /// </summary>
        /// <param name="strReportDataID">ReportData：再検査するReportData</param>
        /// <returns>結果</returns>
        public bool ReRateCheckReportData(string strReportDataID)
        {
            // Recomputes a report's rate from stored CompData links without searching text again.
            // The rate is the share of the report's fragments that appear as FromAmbiguousData_ID
            // in at least one link from this report. Once the rate step succeeds, whether or not
            // the value changed, the spider rows are rebuilt.
            bool bResult = false;
            if (!TryNormalizeReportID(strReportDataID, out strReportDataID))
            {
                return bResult;
            }
            // Only fragment IDs are needed; the row count here is the divisor of the rate.
            DataTable dtAmbiDataTable = GetTableDataTable("SELECT AmbiguousData_ID FROM AmbiguousData where ReportData_ID = " + strReportDataID);
            if (dtAmbiDataTable == null)
            {
                return bResult;
            }

            DataTable dtCompData = null;
            // Links are filtered on FromReport_ID, so reverse links that point at this report do
            // not count.
            dtCompData = GetTableDataTable("SELECT FromAmbiguousData_ID FROM CompData where FromReport_ID = " + strReportDataID);
            if (dtCompData == null)
            {
                return bResult;
            }

            float iCopypeRate = 0;
            // No fragments or no links gives a rate of 0, and the spider chart is not rebuilt.
            if ((dtAmbiDataTable.Rows.Count == 0) || (dtCompData.Rows.Count == 0))
            {
                bResult = InsertRateReportData(strReportDataID, iCopypeRate);
                return bResult;
            }

            int iCount = dtAmbiDataTable.Rows.Count;
            int iOKCount = 0;

            foreach (System.Data.DataRow dr in dtAmbiDataTable.Rows)
            {
                Func<DataRow, bool> func = null;
                if (func == null)
                {
                    // Take(1) below stops at the first link, so a fragment with 5 outgoing links
                    // still adds 1 to iOKCount.
                    func = row =>
                    row.Field<string>("FromAmbiguousData_ID") == dr["AmbiguousData_ID"].ToString();
                }
                EnumerableRowCollection<DataRow> query = dtCompData.AsEnumerable().Where(func);

                var vRows = query.Take(1);
                try
                {
                    DataTable dtWork = vRows.CopyToDataTable();
                    iOKCount++;

                }
                catch
                {

                }
            }

            // iOKCount counts fragments and cannot exceed iCount, so the rate stays between 0 and
            // 100.
            if (iOKCount > 0)
            {
                // For example, 5 linked fragments out of 8 gives 62.5.
                float fRate = (float)((float)iOKCount / (float)iCount * (float)100);
                fRate = (float)(Math.Floor((double)fRate * 10.0) / 10.0);
                iCopypeRate = fRate;
            }
            bResult = InsertRateReportData(strReportDataID, iCopypeRate);
            if (bResult)
            {
                // iCount, the fragment total, becomes the divisor for each pair's rate in
                // InsertSpiderChartData.
                bResult = InsertSpiderChartData(strReportDataID, iCount);
            }
            return bResult;
        }

        /// <summary>
        /// SpiderChartDataのグループIDの初期化処理
        /// </summary>
        /// <returns></returns>
        public bool ClearSpiderChartGrpupID()
        {
            // Blanks Group_ID on every SpiderChartData row in one transaction.
            // UpdateSpiderChartGrpupID then finds every row ungrouped and builds the groups from
            // scratch.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return false;
                }
                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                // Only the key and Group_ID are selected, so the generated UPDATE writes nothing
                // but Group_ID.
                string strQuery = "SELECT SpiderChartData_ID, Group_ID FROM SpiderChartData";
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;
                DataTable dtWork = new DataTable();
                da.Fill(dtWork);
                if (dtWork == null)
                {
                    return bResult;
                }
                if (dtWork.Rows.Count == 0)
                {
                    return bResult;
                }

                foreach (DataRow dr in dtWork.Rows)
                {
                    dr["Group_ID"] = "";
                }

                DataTable dtChange = null;
                if (dtWork != null)
                {
                    dtChange = new DataTable();
                    dtChange = dtWork.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }

        /// <summary>
        /// Gives every SpiderChartData row a Group_ID, so that rows sharing a report end up in the
        /// same group.
        /// </summary>
        public bool UpdateSpiderChartGrpupID()
        {
            // Groups the rows in memory from one read of the table, then writes all assignments in
            // one transaction.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return false;
                }
                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                // From and To IDs are loaded with the key so that grouping needs no further
                // queries.
                string strQuery = "SELECT SpiderChartData_ID, Group_ID, FromReportData_ID, ToReportData_ID FROM SpiderChartData";
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;
                DataTable dtWork = new DataTable();
                da.Fill(dtWork);
                if (dtWork == null)
                {
                    return bResult;
                }
                if (dtWork.Rows.Count == 0)
                {
                    return bResult;
                }
                //Group_IDこ参照し、ないならカウント、あるならSpiderChartData_IDから検索するFromAmbiguousDataと
                //一緒の部分を見つける。
                while (true)
                {
                    // Each pass assigns a group to at least the row it picked, because that row
                    // matches its own filter. The loop ends once no blank Group_ID is left.
                    DataRow[] drRows = dtWork.Select("Group_ID = ''");
                    // A DBNull Group_ID does not satisfy Group_ID = '', so such a row is never
                    // picked as a start. It can still be assigned when a picked pair touches it.
                    if (drRows.Length == 0)
                    {
                        break;
                    }
                    string strFromReportData_ID = drRows[0]["FromReportData_ID"].ToString();
                    string strToReportData_ID = drRows[0]["ToReportData_ID"].ToString();
                    // Takes in every row that touches either report of the picked pair, in either
                    // direction.
                    string strSelect1 = "FromReportData_ID = " + strFromReportData_ID + " OR FromReportData_ID = " + strToReportData_ID + " OR ToReportData_ID = " + strFromReportData_ID + " OR ToReportData_ID = " + strToReportData_ID;

                    // For example, take rows A (1 to 2), B (2 to 3) and C (3 to 7), all blank. The
                    // first pass picks A, selects A and B, and gives both a new GUID. The second
                    // pass picks C, finds B among its neighbours with that GUID, and gives C the
                    // same one, so all three end up in one group.
                    DataRow[] drRowsNi = dtWork.Select(strSelect1);
                    string strSelect2 = "(FromReportData_ID = " + strFromReportData_ID + " OR FromReportData_ID = " + strToReportData_ID + " OR ToReportData_ID = " + strFromReportData_ID + " OR ToReportData_ID = " + strToReportData_ID + ") AND Group_ID <> ''";

                    DataRow[] drRows2 = dtWork.Select(strSelect2);
                    string strNewGroup_ID = "";
                    // An existing group among those neighbours is reused; otherwise a new GUID
                    // starts a group. Neighbours already in another group are moved into the
                    // chosen one.
                    if (drRows2.Length == 0)
                    {
                        strNewGroup_ID = Guid.NewGuid().ToString("B");
                    }
                    else
                    {
                        strNewGroup_ID = drRows2[0]["Group_ID"].ToString();
                    }
                    foreach (DataRow dr in drRowsNi)
                    {
                        dr["Group_ID"] = strNewGroup_ID;

                    }
                }


                DataTable dtChange = null;
                if (dtWork != null)
                {
                    dtChange = new DataTable();
                    dtChange = dtWork.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }


        /// <summary>
        /// ReportDataに新規に比較データを追加するための更新処理
        /// </summary>
        /// <param name="strReportDataID">更新するReportDataのID</param>
        /// <param name="iCopypeRate">追加するパーセント</param>
        /// <returns>結果</returns>
        private bool InsertRateReportData(string strReportDataID, float iCopypeRate)
        {
            // Writes only CopypeRate and ModifyDate for one report; Status is left as it is.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            if (strReportDataID.Length == 0)
            {
                return bResult;
            }
            if (!TryNormalizeReportID(strReportDataID, out strReportDataID))
            {
                return bResult;
            }
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return false;
                }

                dbTrans = m_myConnection.BeginTransaction();

                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                string strQuery = "SELECT * FROM ReportData where ReportData_ID = " + strReportDataID;
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;
                DataTable dtWork = new DataTable();
                da.Fill(dtWork);
                if (dtWork == null)
                {
                    return bResult;
                }
                if (dtWork.Rows.Count == 0)
                {
                    return bResult;
                }

                //レートを比較し、変わらないなら、終了
                float fNowCopypeRate = 0;
                // A DBNull or unparsable stored rate counts as 0, so a computed 0 against an empty
                // column is treated as unchanged and nothing is written. A stored -1 against a
                // computed 0 is written.
                if (float.TryParse(dtWork.Rows[0]["CopypeRate"].ToString(), out fNowCopypeRate) == false)
                {
                    fNowCopypeRate = 0;
                }

                // An unchanged rate returns true without writing, so ModifyDate keeps its old
                // value.
                if (fNowCopypeRate == iCopypeRate)
                {
                    return true;
                }

                dtWork.Rows[0]["CopypeRate"] = iCopypeRate;

                dtWork.Rows[0]["ModifyDate"] = DateTime.Now;

                DataTable dtChange = null;
                if (dtWork != null)
                {
                    dtChange = new DataTable();
                    dtChange = dtWork.GetChanges();
                }

                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }

        /// <summary>
        /// システムリカバリのCompDataリストアのためにSpiderChartDataリストアの前に、
        /// CompDataを初期化するために使用
        /// </summary>
        /// <returns></returns>
        public bool DeleteAllSpiderData()
        {
            // Deletes every SpiderChartData row in one transaction. Unlike most methods here, the
            // finally block also closes and drops the connection, so the next call reconnects.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return bResult;
                }
                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                // Only the key is selected, which is all the generated DELETE needs.
                da.SelectCommand.CommandText = "select SpiderChartData_ID from SpiderChartData";

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.DeleteCommand = dbCom.GetDeleteCommand();
                da.DeleteCommand.Transaction = dbTrans;

                DataTable dtWork = new DataTable();
                da.Fill(dtWork);

                if (dtWork == null)
                {
                    return bResult;
                }
                if (dtWork.Rows.Count == 0)
                {
                    return bResult;
                }

                int iCount = dtWork.Rows.Count - 1;
                // Deleting from the last row to the first keeps the remaining indexes valid while
                // rows are marked.
                for (int iRow = iCount; iRow >= 0; iRow--)
                {
                    dtWork.Rows[iRow].Delete();

                }

                try
                {
                    if (dtWork != null && da != null)
                    {
                        da.Update(dtWork);
                    }
                    dbTrans.Commit();
                    bResult = true;
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
                // This close runs on every path, including success.
                if (m_myConnection != null)
                {
                    m_myConnection.Close();
                    m_myConnection = null;
                }
            }

            return bResult;
        }
        /// <summary>
        /// システムリカバリwebチェック処理中の項目が、未実行状態として書かれたものを、
        /// 戻すetc.
        /// </summary>
        /// <param name="iNowStatus"></param>
        /// <param name="iChangeStatus"></param>
        /// <returns></returns>
        public bool ChangeWebRecovery(int iNowStatus, int iChangeStatus)
        {
            // Moves every live web row (DataType 1) from iNowStatus to iChangeStatus in one
            // transaction. Called with 1 and 0, it returns items claimed by ChangeWebSearchStatus
            // to that queue.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }

            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return false;
                }
                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                // Both statuses are ints turned into text, so only digits and a minus sign can
                // reach the SQL.
                string strQuery = "SELECT ReportData_ID, Status, ModifyDate FROM ReportData where Status = " + iNowStatus.ToString() + " AND DataType = 1 AND DeleteFlag = 0";
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;
                DataTable dtWork = new DataTable();
                da.Fill(dtWork);
                if (dtWork == null)
                {
                    return bResult;
                }
                if (dtWork.Rows.Count == 0)
                {
                    // No matching rows counts as success. The claim methods, by contrast, report
                    // that case with an empty table.
                    return true;
                }

                foreach (DataRow drWork in dtWork.Rows)
                {
                    // Status is set from a string and converted to the column's type by the
                    // DataRow.
                    drWork["Status"] = iChangeStatus.ToString();
                    drWork["ModifyDate"] = DateTime.Now;
                }

                DataTable dtChange = null;
                if (dtWork != null)
                {
                    dtChange = new DataTable();
                    dtChange = dtWork.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }

        /// <summary>
        /// The same as ChangeWebRecovery, but for library files (DataType 2).
        /// </summary>
        public bool ChangeLibraryRecovery(int iNowStatus, int iChangeStatus)
        {
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }

            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return false;
                }
                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                // Only DataType 2 rows are selected; web and report rows are untouched.
                string strQuery = "SELECT ReportData_ID, Status, ModifyDate FROM ReportData where Status = " + iNowStatus.ToString() + " AND DataType = 2 AND DeleteFlag = 0";
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;
                DataTable dtWork = new DataTable();
                da.Fill(dtWork);
                if (dtWork == null)
                {
                    return bResult;
                }
                if (dtWork.Rows.Count == 0)
                {
                    return true;
                }

                foreach (DataRow drWork in dtWork.Rows)
                {
                    drWork["Status"] = iChangeStatus.ToString();
                    drWork["ModifyDate"] = DateTime.Now;
                }

                DataTable dtChange = null;
                if (dtWork != null)
                {
                    dtChange = new DataTable();
                    dtChange = dtWork.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }

        /// <summary>
        /// The same as ChangeWebRecovery, but for reports (DataType 0).
        /// </summary>
        public bool ChangeReportDataRecovery(int iNowStatus, int iChangeStatus)
        {
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }

            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return false;
                }
                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                // Called with 1 and 0, this returns reports claimed by ChangeAnalysieStatus to its
                // queue. Rows in any status other than iNowStatus are left alone.
                string strQuery = "SELECT ReportData_ID, Status, ModifyDate FROM ReportData where Status = " + iNowStatus.ToString() + " AND DataType = 0 AND DeleteFlag = 0";
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;
                DataTable dtWork = new DataTable();
                da.Fill(dtWork);
                if (dtWork == null)
                {
                    return bResult;
                }
                if (dtWork.Rows.Count == 0)
                {
                    return true;
                }

                foreach (DataRow drWork in dtWork.Rows)
                {
                    drWork["Status"] = iChangeStatus.ToString();
                    drWork["ModifyDate"] = DateTime.Now;
                }

                DataTable dtChange = null;
                if (dtWork != null)
                {
                    dtChange = new DataTable();
                    dtChange = dtWork.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }

        /// <summary>
        /// Puts every report in status 3 or 4 back to 2, so the copy check runs again for each of
        /// them.
        /// </summary>
        public bool ChangeReportDataReCheckStatus()
        {
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }

            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return false;
                }
                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                string strQuery = "SELECT ReportData_ID, Status, ModifyDate FROM ReportData where Status >= 3 AND DataType = 0 AND DeleteFlag = 0";
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;
                DataTable dtWork = new DataTable();
                da.Fill(dtWork);
                if (dtWork == null)
                {
                    return bResult;
                }
                if (dtWork.Rows.Count == 0)
                {
                    return true;
                }

                foreach (DataRow drWork in dtWork.Rows)
                {
                    // CopypeRate and the stored CompData links are kept. When the report is
                    // processed again, InsertCompData counts those links as matches and stores a
                    // new rate.
                    drWork["Status"] = 2;
                    drWork["ModifyDate"] = DateTime.Now;
                }

                DataTable dtChange = null;
                if (dtWork != null)
                {
                    dtChange = new DataTable();
                    dtChange = dtWork.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }

        /// <summary>
        /// ReportDataレコードの追加
        /// </summary>
        /// <param name="strLibraryFilePaths">登録する書庫ファイルパス</param>
        /// <returns>ResultInfo</returns>
        public bool InsertLibraryDataTable(string[] strLibraryFilePaths)
        {
            // Registers library files as DataType 2 rows in status 0. It skips paths already
            // stored as live library rows or repeated in the array, and makes no user lookup.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            if (strLibraryFilePaths == null)
            {
                return bResult;
            }
            if (strLibraryFilePaths.Length == 0)
            {
                return true;
            }
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return false;
                }
                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                // The duplicate check sees only library rows, so the same path can be stored once
                // as a report and once as a library file.
                string strQuery = "select ReportData_ID, FileName, FilePath, CopypeRate, DataType, Status, CreateDate, ModifyDate from ReportData WHERE DataType = 2 AND DeleteFlag = 0";
                da.SelectCommand.CommandText = strQuery;

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.InsertCommand = dbCom.GetInsertCommand();
                da.InsertCommand.Transaction = dbTrans;

                DataTable dt = new DataTable();
                da.Fill(dt);

                if (dt == null)
                {
                    return bResult;
                }

                foreach (string strFilePath in strLibraryFilePaths)
                {
                    //重複こしないか確認しながら追加
                    System.Data.DataRow[] rows = dt.Select("FilePath = '" + strFilePath.Replace("'", "''") + "'");

                    if (rows.Length == 0)
                    {
                        DataRow dr = dt.NewRow();
                        dr.BeginEdit();
                        dr["FileName"] = Path.GetFileName(strFilePath);
                        dr["FilePath"] = strFilePath;
                        dr["CopypeRate"] = -1;
                        dr["DataType"] = 2;
                        // Status 0 puts the file in the queue that ChangeAnalysieLibraryStatus
                        // reads.
                        dr["Status"] = 0;
                        DateTime dtDay = DateTime.Now;
                        dr["CreateDate"] = dtDay;
                        dr["ModifyDate"] = dtDay;
                        dr.EndEdit();
                        dt.Rows.Add(dr);
                    }
                }
                DataTable dtChange = null;
                if (dt != null)
                {
                    dtChange = new DataTable();
                    dtChange = dt.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }


        /// <summary>
        /// Claims the oldest unanalysed library file (DataType 2, status 0) by setting status 1.
        /// </summary>
        public System.Data.DataTable ChangeAnalysieLibraryStatus()
        {
            System.Data.DataTable dtResult = null;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return dtResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return dtResult;
            }

            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bool bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return dtResult;
                }

                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;

                // Same selection as ChangeAnalysieStatus except for DataType 2; rows are taken
                // lowest ID first.
                da.SelectCommand.CommandText = "select top 1 ReportData_ID, FileName, FilePath, TextData, Status, ModifyDate from ReportData where Status = 0 AND DeleteFlag = 0 AND DataType = 2 ORDER BY ReportData_ID;";

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.UpdateCommand = dbCom.GetUpdateCommand();
                da.UpdateCommand.Transaction = dbTrans;

                dtResult = new DataTable();
                da.Fill(dtResult);
                if (dtResult == null)
                {
                    return null;
                }
                if (dtResult.Rows.Count == 0)
                {
                    return dtResult;
                }

                dtResult.Rows[0]["Status"] = 1;
                dtResult.Rows[0]["ModifyDate"] = DateTime.Now;

                DataTable dtChange = null;
                if (dtResult != null)
                {
                    dtChange = new DataTable();
                    dtChange = dtResult.GetChanges();
                }
                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        dbTrans.Commit();
                        dtResult.AcceptChanges();
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    dtResult = null;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                dtResult = null;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return dtResult;
        }

        /// <summary>
        /// 書庫管理情報取り込み処理
        /// </summary>
        /// <param name="strLibraryFilePath">書庫管理ファイルパス</param>
        /// <param name="dtLibraryData">書庫管理ファイルデータ</param>
        /// <param name="dtLAmbiData">書庫ファイルAmbiguousデータ</param>
        /// <returns></returns>
        public bool ImportLibraryData(string strLibraryFilePath,
                                      System.Data.DataTable dtLibraryData, System.Data.DataTable dtLAmbiData)
        {
            // Copies one document and its fragments from the given tables into this database as a
            // new DataType 2 row, recording the source path and the source row's ID. The report
            // and fragments are written in one transaction, with the new key read back through
            // @@IDENTITY.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }

            if (dtLibraryData == null)
            {
                return bResult;
            }
            // Only the first row of dtLibraryData is imported; any further rows are ignored.
            if (dtLibraryData.Rows.Count == 0)
            {
                return bResult;
            }
            // The fragment table must exist but may be empty; a document without fragments is
            // still imported.
            if (dtLAmbiData == null)
            {
                return bResult;
            }
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return bResult;
                }
                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                da.SelectCommand.CommandText = "select * from ReportData where ReportData_ID = -1";

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.InsertCommand = dbCom.GetInsertCommand();
                da.InsertCommand.Transaction = dbTrans;

                DataTable dt = new DataTable();
                da.Fill(dt);
                if (dt == null)
                {
                    return bResult;
                }

                DataRow drLRReport = dt.NewRow();
                drLRReport.BeginEdit();
                drLRReport["Keyword"] = "";
                drLRReport["PageTitle"] = "";
                drLRReport["FileName"] = dtLibraryData.Rows[0]["FileName"];
                drLRReport["FilePath"] = dtLibraryData.Rows[0]["FilePath"];
                drLRReport["TextData"] = dtLibraryData.Rows[0]["TextData"];
                // CopypeRate starts at 0 here, not at the -1 that the registration methods use.
                drLRReport["CopypeRate"] = 0;
                drLRReport["DataType"] = "2";   //書庫ファイル
                // Status 2 means the document waits for its recheck step, not for the first
                // analysis.
                drLRReport["Status"] = "2";       //書庫ファイルの2(再チェック状態）OriginalStringしか使わないため
                DateTime dtDay = DateTime.Now;
                drLRReport["CreateDate"] = dtDay;
                drLRReport["ModifyDate"] = dtDay;
                drLRReport["DeleteFlag"] = "0";
                drLRReport["Comment"] = "";
                drLRReport["MimeType"] = "";

                string strSubject = System.IO.Path.GetFileNameWithoutExtension(strLibraryFilePath);
                drLRReport["SubjectName"] = strSubject;
                // LOFilePath keeps the full import path, and SubjectName keeps the file name
                // without extension, so "D:\lib\set1.mdb" gives "set1".
                drLRReport["LOFilePath"] = strLibraryFilePath;
                // Keeps the document's ID from the source file. The new row gets its own
                // autonumber.
                drLRReport["LOReportData_ID"] = dtLibraryData.Rows[0]["ReportData_ID"];

                drLRReport.EndEdit();

                dt.Rows.Add(drLRReport);
                DataTable dtChange = null;
                if (dt != null)
                {
                    dtChange = new DataTable();
                    dtChange = dt.GetChanges();
                }
                DataTable dtAmbiDataWork = null;
                DbDataAdapter daAmbi = null;

                daAmbi = m_myProvider.CreateDataAdapter();
                daAmbi.SelectCommand = m_myProvider.CreateCommand();
                daAmbi.SelectCommand.Connection = m_myConnection;
                daAmbi.SelectCommand.Transaction = dbTrans;
                string strQueryAmbi = "SELECT * FROM AmbiguousData where AmbiguousData_ID = ''";
                daAmbi.SelectCommand.CommandText = strQueryAmbi;

                DbCommandBuilder dbComAmbi = m_myProvider.CreateCommandBuilder();
                dbComAmbi.DataAdapter = daAmbi;
                daAmbi.InsertCommand = dbComAmbi.GetInsertCommand();
                daAmbi.InsertCommand.Transaction = dbTrans;

                dtAmbiDataWork = new DataTable();
                daAmbi.Fill(dtAmbiDataWork);

                foreach (DataRow drLAmbiRow in dtLAmbiData.Rows)
                {
                    DataRow dr = dtAmbiDataWork.NewRow();
                    dr.BeginEdit();
                    // Fragment IDs are copied from the source instead of being generated with a
                    // new GUID, as the other insert methods do.
                    dr["AmbiguousData_ID"] = drLAmbiRow["AmbiguousData_ID"];
                    dr["FromPoint"] = drLAmbiRow["FromPoint"];
                    dr["ToPoint"] = drLAmbiRow["ToPoint"];
                    dr["OriginalString"] = drLAmbiRow["OriginalString"];
                    dr["AmbiguousString"] = drLAmbiRow["AmbiguousString"];
                    // RefFlag is not copied, so imported fragments are never excluded by the
                    // RefFlag checks.
                    dr["DeleteFlag"] = "0";
                    dr.EndEdit();
                    dtAmbiDataWork.Rows.Add(dr);
                }

                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        da.SelectCommand.CommandText = "SELECT @@IDENTITY";
                        // The new autonumber key replaces the source report's ID on every imported
                        // fragment.
                        Int32 iID = int.Parse(da.SelectCommand.ExecuteScalar().ToString());
                        if (dtAmbiDataWork != null)
                        {
                            foreach (DataRow drChange in dtAmbiDataWork.Rows)
                            {
                                drChange["ReportData_ID"] = iID;
                            }

                            if (daAmbi != null)
                            {
                                daAmbi.Update(dtAmbiDataWork);
                            }
                        }
                        dbTrans.Commit();
                        dt.AcceptChanges();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }


        /// <summary>
        /// 過去レポート情報取り込み処理
        /// </summary>
        /// <param name="strOldReportFilePath">過去レポートファイルパス</param>
        /// <param name="dtOldReportData">過去レポートファイルデータ</param>
        /// <param name="dtOAmbiData">過去レポートファイルAmbiguousデータ</param>
        /// <returns></returns>
        public bool ImportOldReportData(string strOldReportFilePath,
                                      System.Data.DataTable dtOldReportData, System.Data.DataTable dtOAmbiData)
        {
            // The same import as ImportLibraryData, except that the row is stored with DataType 3.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }

            if (dtOldReportData == null)
            {
                return bResult;
            }
            if (dtOldReportData.Rows.Count == 0)
            {
                return bResult;
            }
            if (dtOAmbiData == null)
            {
                return bResult;
            }
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return bResult;
                }
                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                da.SelectCommand.CommandText = "select * from ReportData where ReportData_ID = -1";

                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.InsertCommand = dbCom.GetInsertCommand();
                da.InsertCommand.Transaction = dbTrans;

                DataTable dt = new DataTable();
                da.Fill(dt);
                if (dt == null)
                {
                    return bResult;
                }

                DataRow drLRReport = dt.NewRow();
                drLRReport.BeginEdit();
                drLRReport["Keyword"] = "";
                drLRReport["PageTitle"] = "";
                drLRReport["FileName"] = dtOldReportData.Rows[0]["FileName"];
                drLRReport["FilePath"] = dtOldReportData.Rows[0]["FilePath"];
                drLRReport["TextData"] = dtOldReportData.Rows[0]["TextData"];
                drLRReport["CopypeRate"] = 0;
                drLRReport["DataType"] = "3";   //過去ファイル
                drLRReport["Status"] = "2";     //過去ファイルの2(再チェック状態）OriginalStringしか使わないため
                DateTime dtDay = DateTime.Now;
                drLRReport["CreateDate"] = dtDay;
                drLRReport["ModifyDate"] = dtDay;
                drLRReport["DeleteFlag"] = "0";
                drLRReport["Comment"] = "";
                drLRReport["MimeType"] = "";

                string strSubject = System.IO.Path.GetFileNameWithoutExtension(strOldReportFilePath);
                drLRReport["SubjectName"] = strSubject;
                drLRReport["LOFilePath"] = strOldReportFilePath;
                drLRReport["LOReportData_ID"] = dtOldReportData.Rows[0]["ReportData_ID"];

                drLRReport.EndEdit();

                dt.Rows.Add(drLRReport);
                DataTable dtChange = null;
                if (dt != null)
                {
                    dtChange = new DataTable();
                    dtChange = dt.GetChanges();
                }
                DataTable dtAmbiDataWork = null;
                DbDataAdapter daAmbi = null;

                daAmbi = m_myProvider.CreateDataAdapter();
                daAmbi.SelectCommand = m_myProvider.CreateCommand();
                daAmbi.SelectCommand.Connection = m_myConnection;
                daAmbi.SelectCommand.Transaction = dbTrans;
                string strQueryAmbi = "SELECT * FROM AmbiguousData where AmbiguousData_ID = ''";
                daAmbi.SelectCommand.CommandText = strQueryAmbi;

                DbCommandBuilder dbComAmbi = m_myProvider.CreateCommandBuilder();
                dbComAmbi.DataAdapter = daAmbi;
                daAmbi.InsertCommand = dbComAmbi.GetInsertCommand();
                daAmbi.InsertCommand.Transaction = dbTrans;

                dtAmbiDataWork = new DataTable();
                daAmbi.Fill(dtAmbiDataWork);

                foreach (DataRow drLAmbiRow in dtOAmbiData.Rows)
                {
                    DataRow dr = dtAmbiDataWork.NewRow();
                    dr.BeginEdit();
                    dr["AmbiguousData_ID"] = drLAmbiRow["AmbiguousData_ID"];
                    dr["FromPoint"] = drLAmbiRow["FromPoint"];
                    dr["ToPoint"] = drLAmbiRow["ToPoint"];
                    dr["OriginalString"] = drLAmbiRow["OriginalString"];
                    dr["AmbiguousString"] = drLAmbiRow["AmbiguousString"];
                    dr["DeleteFlag"] = "0";
                    dr.EndEdit();
                    dtAmbiDataWork.Rows.Add(dr);
                }

                try
                {
                    if (dtChange != null)
                    {
                        da.Update(dtChange);
                        da.SelectCommand.CommandText = "SELECT @@IDENTITY";
                        Int32 iID = int.Parse(da.SelectCommand.ExecuteScalar().ToString());
                        if (dtAmbiDataWork != null)
                        {
                            foreach (DataRow drChange in dtAmbiDataWork.Rows)
                            {
                                drChange["ReportData_ID"] = iID;
                            }

                            if (daAmbi != null)
                            {
                                daAmbi.Update(dtAmbiDataWork);
                            }
                        }
                        dbTrans.Commit();
                        dt.AcceptChanges();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
            }

            return bResult;
        }


        /// <summary>
        /// ReportDataを削除
        /// ReportDataID,AmbiguousDataを削除
        /// </summary>
        /// <param name="strRerportDataID">削除するReportDataID</param>
        /// <returns>削除成功：true 失敗：false</returns>
        public bool DeleteReportData(string strRerportDataID)
        {
            // Deletes one ReportData row, its fragments and every CompData link in which it is the
            // source or the target, all in one transaction. SpiderChartData rows are not touched.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            if (strRerportDataID.Length == 0)
            {
                return bResult;
            }
            if (!TryNormalizeReportID(strRerportDataID, out strRerportDataID))
            {
                return bResult;
            }
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return bResult;
                }


                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                // TOP 1 on the key selects the single row to delete; the generated DELETE matches
                // it on ReportData_ID.
                da.SelectCommand.CommandText = "select TOP 1 ReportData_ID from ReportData where ReportData_ID = " + strRerportDataID;


                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.DeleteCommand = dbCom.GetDeleteCommand();
                da.DeleteCommand.Transaction = dbTrans;

                DataTable dtWork = new DataTable();
                da.Fill(dtWork);

                if (dtWork == null)
                {
                    return bResult;
                }
                if (dtWork.Rows.Count == 0)
                {
                    return bResult;
                }

                // The rows are only marked here. Nothing reaches the database until the Update
                // calls below, which run inside the transaction.
                dtWork.Rows[0].Delete();

                DbDataAdapter daAmbi = null;
                daAmbi = m_myProvider.CreateDataAdapter();
                daAmbi.SelectCommand = m_myProvider.CreateCommand();
                daAmbi.SelectCommand.Connection = m_myConnection;
                daAmbi.SelectCommand.Transaction = dbTrans;
                string strQueryAmbi = "SELECT AmbiguousData_ID FROM AmbiguousData where ReportData_ID = " + strRerportDataID;
                daAmbi.SelectCommand.CommandText = strQueryAmbi;

                DbCommandBuilder dbComAmbi = m_myProvider.CreateCommandBuilder();
                dbComAmbi.DataAdapter = daAmbi;
                daAmbi.DeleteCommand = dbComAmbi.GetDeleteCommand();
                daAmbi.DeleteCommand.Transaction = dbTrans;

                DataTable dtAmbiDataWork = new DataTable();
                daAmbi.Fill(dtAmbiDataWork);

                if (dtAmbiDataWork == null)
                {
                    return bResult;
                }
                int iCount = dtAmbiDataWork.Rows.Count - 1;
                if (iCount >= 0)
                {
                    // Every fragment of the report is marked, and a report without fragments
                    // leaves this loop empty.
                    for (int i = iCount; i >= 0; i--)
                    {
                        dtAmbiDataWork.Rows[i].Delete();
                    }
                }

                DbDataAdapter daCompData = null;
                daCompData = m_myProvider.CreateDataAdapter();
                daCompData.SelectCommand = m_myProvider.CreateCommand();
                daCompData.SelectCommand.Connection = m_myConnection;
                daCompData.SelectCommand.Transaction = dbTrans;
                // Both directions are selected, so links from other reports to this one are
                // removed too.
                string strQueryCompData = "SELECT CompData_ID FROM CompData where FromReport_ID = " + strRerportDataID + " OR ToReport_ID = " + strRerportDataID;
                daCompData.SelectCommand.CommandText = strQueryCompData;

                DbCommandBuilder dbComCompData = m_myProvider.CreateCommandBuilder();
                dbComCompData.DataAdapter = daCompData;
                daCompData.DeleteCommand = dbComCompData.GetDeleteCommand();
                daCompData.DeleteCommand.Transaction = dbTrans;

                DataTable dtCompDataWork = new DataTable();
                daCompData.Fill(dtCompDataWork);

                if (dtCompDataWork == null)
                {
                    return bResult;
                }
                int iDataCount = dtCompDataWork.Rows.Count - 1;
                if (iDataCount >= 0)
                {
                    for (int i = iDataCount; i >= 0; i--)
                    {
                        dtCompDataWork.Rows[i].Delete();
                    }
                }

                try
                {
                    if (dtWork != null && da != null)
                    {
                        // The order is report, fragments, then links; a failure at any step rolls
                        // back all three.
                        da.Update(dtWork);
                    }
                    if (dtAmbiDataWork != null && daAmbi != null)
                    {
                        daAmbi.Update(dtAmbiDataWork);
                    }
                    if (dtCompDataWork != null && daCompData != null)
                    {
                        daCompData.Update(dtCompDataWork);
                    }
                    dbTrans.Commit();
                    dtWork.AcceptChanges();
                    bResult = true;
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
                // As in DeleteAllSpiderData, the connection is closed and dropped on every path.
                if (m_myConnection != null)
                {
                    m_myConnection.Close();
                    m_myConnection = null;
                }
            }

            return bResult;
        }

        /// <summary>
        /// ReportDataを削除
        /// ReportDataID,AmbiguousDataを削除
        /// </summary>
        /// <param name="strRerportDataID">削除するReportDataID</param>
        /// <returns>削除成功：true 失敗：false</returns>
        public bool DeleteLibraryData(string strRerportDataID)
        {
            // Deletes the row and its fragments like DeleteReportData, but selects and deletes no
            // CompData rows.
            bool bResult = false;
            if (m_strProviderName == null || m_strConnectionName == null)
            {
                return bResult;
            }
            else if (m_strProviderName == "" || m_strConnectionName == "")
            {
                return bResult;
            }
            if (strRerportDataID.Length == 0)
            {
                return bResult;
            }
            if (!TryNormalizeReportID(strRerportDataID, out strRerportDataID))
            {
                return bResult;
            }
            DbTransaction dbTrans = null;
            try
            {
                //ファイルが開いているか確認してから、レコードを追加
                bResult = CheckDBOpen();
                if (bResult == false)
                {
                    return bResult;
                }


                dbTrans = m_myConnection.BeginTransaction();
                DbDataAdapter da = m_myProvider.CreateDataAdapter();
                da.SelectCommand = m_myProvider.CreateCommand();
                da.SelectCommand.Connection = m_myConnection;
                da.SelectCommand.Transaction = dbTrans;
                da.SelectCommand.CommandText = "select TOP 1 ReportData_ID from ReportData where ReportData_ID = " + strRerportDataID;


                DbCommandBuilder dbCom = m_myProvider.CreateCommandBuilder();
                dbCom.DataAdapter = da;
                da.DeleteCommand = dbCom.GetDeleteCommand();
                da.DeleteCommand.Transaction = dbTrans;

                DataTable dtWork = new DataTable();
                da.Fill(dtWork);

                if (dtWork == null)
                {
                    return bResult;
                }
                if (dtWork.Rows.Count == 0)
                {
                    return bResult;
                }

                dtWork.Rows[0].Delete();

                DbDataAdapter daAmbi = null;
                daAmbi = m_myProvider.CreateDataAdapter();
                daAmbi.SelectCommand = m_myProvider.CreateCommand();
                daAmbi.SelectCommand.Connection = m_myConnection;
                daAmbi.SelectCommand.Transaction = dbTrans;
                string strQueryAmbi = "SELECT AmbiguousData_ID FROM AmbiguousData where ReportData_ID = " + strRerportDataID;
                daAmbi.SelectCommand.CommandText = strQueryAmbi;

                DbCommandBuilder dbComAmbi = m_myProvider.CreateCommandBuilder();
                dbComAmbi.DataAdapter = daAmbi;
                daAmbi.DeleteCommand = dbComAmbi.GetDeleteCommand();
                daAmbi.DeleteCommand.Transaction = dbTrans;

                DataTable dtAmbiDataWork = new DataTable();
                daAmbi.Fill(dtAmbiDataWork);

                if (dtAmbiDataWork == null)
                {
                    return bResult;
                }
                int iCount = dtAmbiDataWork.Rows.Count - 1;
                if (iCount >= 0)
                {
                    for (int i = iCount; i >= 0; i--)
                    {
                        dtAmbiDataWork.Rows[i].Delete();
                    }
                }

                try
                {
                    if (dtWork != null && da != null)
                    {
                        da.Update(dtWork);
                    }
                    if (dtAmbiDataWork != null && daAmbi != null)
                    {
                        daAmbi.Update(dtAmbiDataWork);
                    }
                    dbTrans.Commit();
                    dtWork.AcceptChanges();
                    bResult = true;
                }
                catch (Exception ex)
                {
                    dbTrans.Rollback();

                    //接続オブジェクトの取得に失敗した場合
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (dbTrans != null)
                {
                    dbTrans.Dispose();
                }
                if (m_myConnection != null)
                {
                    m_myConnection.Close();
                    // Here the connection is also disposed, not only closed.
                    m_myConnection.Dispose();
                    m_myConnection = null;
                }
            }

            return bResult;
        }
    }
}
