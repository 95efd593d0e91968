/*
 * Keeps the records of one SQL Server Compact file and moves them through their states. Reports
 * live in ReportData, their text fragments in AmbiguousData, links between fragments in CompData
 * and per-pair rates in SpiderChartData, beside keyword and domain lists. Almost every write
 * follows one pattern: fill an empty or filtered table to get the schema, let a DbCommandBuilder
 * derive INSERT, UPDATE or DELETE from that select, edit rows in memory, then send GetChanges
 * through the adapter, usually inside a transaction. A report's Status is 0 when inserted and 1
 * when a worker claims it. It becomes 2 once its text is stored, 3 when ChangeCopypeStatus claims
 * it and 4 when InsertCompData2 saves its links. InsertCompData finds links with SQL joins on
 * equal strings, and ReRateCheckReportData turns link counts into CopypeRate and spider rows. All
 * methods share one connection and the class takes no lock of its own; the comparison methods lock
 * on an object the caller passes in.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;
using System.Linq;

namespace LorsaZo
{
    /// <summary>
    /// Data access for one SQL Server Compact file. A single connection is held open for the life
    /// of the object. Almost every failure path closes the connection and sets it to null, and
    /// CheckDBOpen rebuilds it on the next call. Methods report failure through their return value
    /// (false, -1, null or 0) after logging; InsertUpdateTable is the one method that also
    /// rethrows.
    /// </summary>
    public class SDFAccess: IDisposable
    {
        /// <summary>
        /// The one connection shared by every method. Besides the error paths, several methods also
        /// close and null it on success: DeleteAllSpiderData, DeleteAllCompData, DeleteReportData,
        /// DeleteLibraryData, MageDataTable, DBExecute and the private InsertCompData. The call
        /// after any of them therefore always builds a new connection in CheckDBOpen.
        /// </summary>
        private DbConnection m_myConnection;
        /// <summary>
        /// Factory resolved from the invariant name. It creates every connection, adapter, command
        /// and command builder in the class, so all of them belong to the same provider.
        /// CheckDBOpen resolves it again whenever it has to build a new connection, which is how a
        /// changed ProviderName takes effect.
        /// </summary>
        private DbProviderFactory m_myProvider;
        /// <summary>
        /// Invariant name handed to DbProviderFactories.GetFactory. The constructor sets it and the
        /// public setter can replace it, but the new name is used only when CheckDBOpen next builds
        /// a connection from a null field; an open connection keeps the provider it was made with.
        /// </summary>
        private string m_strProviderName = "";
        /// <summary>
        /// Connection string used by both the constructor and CheckDBOpen. A new value set through
        /// ConnectionName does not touch the open connection; it is read the next time the field is
        /// null, for example right after one of the methods that close the connection on exit.
        /// </summary>
        private string m_strConnectionName = "";
        /// <summary>
        /// Same file as the main connection string but without the size option. Nothing in this
        /// class reads it.
        /// </summary>
        private string m_strConnectionNameBulkCopy = "";
        /// <summary>
        /// Stored exactly as passed to the constructor. Both connection strings are built from this
        /// same value by plain concatenation, with no quoting added around the path.
        /// </summary>
        private string m_strSDFFilePath = "";
        /// <summary>
        /// The setter takes any value without checks. A null or empty value makes the guard at the
        /// top of every data method return that method's failure value (false, null, -1 or 0)
        /// before any database work is attempted.
        /// </summary>
        public string ProviderName
        {
            set
            {
                this.m_strProviderName = value;
            }
            get
            {
                return this.m_strProviderName;
            }
        }
        /// <summary>
        /// Same behavior as ProviderName: no validation on set, and a null or empty value makes the
        /// data methods return early. The value is handed unchanged to the provider's connection,
        /// so it must be a connection string that provider accepts.
        /// </summary>
        public string ConnectionName
        {
            set
            {
                this.m_strConnectionName = value;
            }
            get
            {
                return this.m_strConnectionName;
            }
        }

        /// <summary>
        /// Opens the connection at once, so a bad path or a missing provider throws here rather
        /// than in a later call.
        /// </summary>
        public SDFAccess(string strSDFFilePath)
        {
            // Exceptions from GetFactory, CreateConnection or Open are caught and thrown again
            // unchanged in type, so a caller sees the provider's own exception and receives no
            // instance when the file cannot be opened.
            try
            {
                this.m_strSDFFilePath = strSDFFilePath;
                m_strProviderName = "System.Data.SqlServerCe.3.5";
                // Max Database Size is in megabytes for SQL Server Compact. Without it the
                // provider applies its own smaller default cap, and inserts fail once the file
                // reaches that size.
                m_strConnectionName = "Data Source=" + strSDFFilePath + "; Max Database Size=4000;";
                m_strConnectionNameBulkCopy = "Data Source=" + strSDFFilePath;
                // The provider is resolved by invariant name, so the SQL Server Compact 3.5
                // provider must be registered in machine.config or app.config.
                m_myProvider = DbProviderFactories.GetFactory(m_strProviderName);
                m_myConnection = m_myProvider.CreateConnection();
                this.m_myConnection.ConnectionString = m_strConnectionName;
                // Once open, the connection stays open across method calls until an error path, a
                // closing method or Dispose ends it. CheckDBOpen then reopens or rebuilds it on
                // demand, so callers never open it themselves.
                m_myConnection.Open();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Close() also ends here. Calling Dispose twice is harmless because the connection is
        /// nulled. The forced collection waits for finalizers so the file handle is released before
        /// another instance or process opens the same file.
        /// </summary>
        public void Dispose()
        {
            // The null check lets Dispose run after a method has already closed and nulled the
            // connection, which several methods do on every exit, and lets Close be called more
            // than once.
            if (m_myConnection != null)
            {
                m_myConnection.Close();
                m_myConnection.Dispose();
                m_myConnection = null;
            }
            GC.SuppressFinalize(this);
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        /// <summary>
        /// Close and Dispose are the same call. The object itself stays usable afterwards: a data
        /// method called later rebuilds the connection through CheckDBOpen, because Dispose leaves
        /// only a null field, which is exactly the state CheckDBOpen already handles.
        /// </summary>
        public void Close()
        {
            this.Dispose();
        }

        /// <summary>
        /// Recreates the connection if an earlier error path nulled it, and reopens it if it was
        /// closed. Returns false and leaves the field null when opening fails, so every caller must
        /// check the result before touching m_myConnection.
        /// </summary>
        private bool CheckDBOpen()
        {
            bool bResult = true;
            try
            {
                // A null field means an error path or a closing method dropped the connection. A
                // fresh factory and connection are built from the stored strings instead of
                // reviving the old object, which has already been closed or disposed.
                if (m_myConnection == null)
                {
                    m_myProvider = DbProviderFactories.GetFactory(m_strProviderName);
                    m_myConnection = m_myProvider.CreateConnection();
                    this.m_myConnection.ConnectionString = m_strConnectionName;
                    m_myConnection.Open();
                }
                else if (m_myConnection.State == ConnectionState.Closed)
                {
                    // Only the Closed state triggers a reopen. A connection in any other state is
                    // left as it is, and the caller's command then decides whether it works.
                    m_myConnection.Open();
                }
            }
            catch (Exception ex)
            {
                // Close is called even when Open itself failed, and then the field is nulled, so
                // the next call starts from a new connection object rather than retrying this one.
                if (m_myConnection != null)
                {
                    m_myConnection.Close();
                    m_myConnection = null;
                }
                bResult = false;
                // The exception is logged and swallowed. Callers only see false, so the reason a
                // connection could not be opened appears in the log and nowhere else.
                OutputLog.WriteLogData(ex);
            }
            // true also covers the case where nothing had to be done because the connection was
            // already open.
            return bResult;
        }

        /// <summary>
        /// Accepts only strings that parse as int. Because of this, IDs spliced into SQL text
        /// elsewhere are plain numbers. Example: "42" passes, "42 OR 1=1" and null do not.
        /// </summary>
        private static bool IsReportDataID(string strReportDataID)
        {
            int iReportDataID;
            // int.TryParse with default styles also allows surrounding white space and a leading
            // sign, so " 7" and "-3" pass and reach SQL as numbers. A value beyond the int range,
            // such as "9999999999", fails and is refused.
            return strReportDataID != null && int.TryParse(strReportDataID, out iReportDataID);
        }

        /// <summary>
        /// Runs a query and returns a filled table. Returns null on any failure, including when the
        /// connection cannot be opened, so callers must test for null as well as for an empty
        /// table.
        /// </summary>
        public DataTable GetTableDataTable(string strQuery)
        {
            DataTable dtTable = null;
            // These two guards return null before any database work. A caller therefore gets the
            // same null for missing settings, for a connection that would not open and for a
            // failed query, and has to read the log to tell them apart.
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return null;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return null;
            }

            try
            {
                // CheckDBOpen may replace m_myConnection with a new object, so the command is
                // given the connection only after this call; taking it earlier could bind the
                // command to a connection that was just dropped.
                bool bResult = CheckDBOpen();
                if (!bResult)
                {
                    return null;
                }
                // A new adapter and command are made for each call and only borrow the shared
                // connection. Because that connection is already open, Fill leaves it open when
                // done, ready for the next method.
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                DbCommand myCommand = m_myProvider.CreateCommand();
                dtTable = new DataTable();
                myCommand.Connection = m_myConnection;
                myCommand.CommandText = strQuery;
                myAdapter.SelectCommand = myCommand;
                // Fill builds the columns from the result set, with names and types as the
                // provider reports them, and adds every row. A query that returns no rows gives a
                // table with columns but no rows, which is different from the null returned on
                // failure.
                myAdapter.Fill(dtTable);
            }
            catch (Exception ex)
            {
                // A bad query text drops the shared connection as well, not just this command, so
                // the next call of any method reconnects first.
                if (m_myConnection != null)
                {
                    m_myConnection.Close();
                    m_myConnection = null;
                }
                // dtTable is set back to null, so a table that Fill had partly filled before
                // failing never reaches the caller.
                dtTable = null;
                OutputLog.WriteLogData(ex);
            }
            return dtTable;
        }
        /// <summary>
        /// Same as the overload above, but with a command timeout in seconds.
        /// </summary>
        public DataTable GetTableDataTable(string strQuery, int iTimeOut)
        {
            DataTable dtTable = null;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return null;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return null;
            }

            try
            {
                bool bResult = CheckDBOpen();
                if (!bResult)
                {
                    return null;
                }
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                DbCommand myCommand = m_myProvider.CreateCommand();
                dtTable = new DataTable();
                myCommand.Connection = m_myConnection;
                myCommand.CommandText = strQuery;
                // The timeout, in seconds, applies to this command only; the one-argument overload
                // and every other method keep the provider's default. A timeout surfaces as an
                // exception in the catch below, so the caller receives null.
                myCommand.CommandTimeout = iTimeOut;
                myAdapter.SelectCommand = myCommand;
                myAdapter.Fill(dtTable);
            }
            catch (Exception ex)
            {
                if (m_myConnection != null)
                {
                    m_myConnection.Close();
                    m_myConnection = null;
                }
                dtTable = null;
                OutputLog.WriteLogData(ex);
            }
            return dtTable;
        }
        /// <summary>
        /// Returns the first column of the first row as an int. A null result, a non-integer value
        /// and a failure all come back as 0, so callers cannot tell "no rows" from "query failed".
        /// </summary>
        public int GetRecordCount(string strQuery)
        {
            int iCount = 0;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return iCount;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return iCount;
            }

            try
            {
                bool bResult = CheckDBOpen();
                if (!bResult)
                {
                    return iCount;
                }
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                DbCommand myCommand = m_myProvider.CreateCommand();
                myCommand.Connection = m_myConnection;
                myCommand.CommandText = strQuery;
                // ExecuteScalar gives the first column of the first row, or null when the query
                // returns no rows. A DBNull value, as SUM gives over no rows, has an empty
                // ToString, so TryParse fails and the result is 0 as well.
                object scalar_result = myCommand.ExecuteScalar();
                if (scalar_result != null)
                {
                    // The value is parsed from its text form, so any integer column type works.
                    // Example: COUNT giving 12 returns 12, while "12.5" or a number beyond the int
                    // range fails to parse and becomes 0.
                    if (!int.TryParse(scalar_result.ToString(), out iCount))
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
                if (m_myConnection != null)
                {
                    m_myConnection.Close();
                    m_myConnection = null;
                }
                iCount = 0;
                OutputLog.WriteLogData(ex);
            }
            // Example: "SELECT COUNT(*) FROM ReportData" over three rows gives 3; the same call
            // naming a missing table logs the error, drops the connection and returns 0.
            return iCount;
        }

        /// <summary>
        /// Webで調査対象を定期確認する。
        /// </summary>
        /// <returns></returns>
        public DataTable CheckWebSearchData()
        {
            DataTable dtResult = null;
            return dtResult;
        }

        /// <summary>
        /// 指定の調査対象へ紐づく曖昧データを更新する
        /// </summary>
        /// <param name="strReportID">紐づく調査対象のReportDataID</param>
        /// <param name="dtReportData">調査対象のデータテーブル</param>
        /// <param name="dtAmbiDataTable">曖昧データの追加データテーブル</param>
        /// <returns></returns>
        public bool UpdateReportAndAmbiguousData(string strReportID, DataTable dtReportData, DataTable dtAmbiDataTable)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            // Only the report table is required. A null fragment table is allowed and simply means
            // no AmbiguousData rows are added; the report changes are still saved.
            if (dtReportData == null)
            {
                return bResult;
            }
            // Declared before the try so the finally block can dispose it on every exit, including
            // the early returns inside the try and both exception paths.
            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return bResult;
                }
                // Every command made below is bound to this transaction, so the report UPDATE and
                // the fragment INSERTs either all commit or are all undone together.
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // No row has ID -1, so Fill brings in only the schema. The command builder needs
                // that schema to generate the UPDATE, and the caller's rows keep their row states,
                // so GetChanges still sees their edits.
                string strSelectQuery = "SELECT * FROM ReportData where ReportData_ID = -1";
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                // The builder reads the select's schema to write the UPDATE, so ReportData must
                // expose a key among the selected columns; without one GetUpdateCommand throws and
                // the outer catch returns false. The caller's rows must also carry original
                // values, because the generated WHERE compares them.
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                myAdapter.Fill(dtReportData);
                DataTable dtReportDataChanges = null;
                if (dtReportData != null)
                {
                    dtReportDataChanges = new DataTable();
                    // GetChanges returns null when no row is modified. In that case nothing is
                    // written or committed, and the method still returns true from CheckDBOpen.
                    dtReportDataChanges = dtReportData.GetChanges();
                }
                DataTable dtAmbiguousDataChanges = null;
                DbDataAdapter myAdapterAD = null;
                if (dtAmbiDataTable != null)
                {
                    myAdapterAD = m_myProvider.CreateDataAdapter();
                    myAdapterAD.SelectCommand = m_myProvider.CreateCommand();
                    myAdapterAD.SelectCommand.Connection = m_myConnection;
                    myAdapterAD.SelectCommand.Transaction = myTransaction;
                    // The empty-ID filter matches nothing, so this Fill gives an empty table with
                    // the AmbiguousData schema for new rows.
                    string strSelectQAD = "SELECT * FROM AmbiguousData where AmbiguousData_ID = ''";
                    myAdapterAD.SelectCommand.CommandText = strSelectQAD;
                    DbCommandBuilder myBuilderAD = m_myProvider.CreateCommandBuilder();
                    myBuilderAD.DataAdapter = myAdapterAD;
                    // Only an INSERT is generated for AmbiguousData. Existing fragments of the
                    // report are never updated or deleted here, so calling the method twice with
                    // the same table stores every fragment twice, each under a new GUID.
                    myAdapterAD.InsertCommand = myBuilderAD.GetInsertCommand();
                    myAdapterAD.InsertCommand.Transaction = myTransaction;
                    dtAmbiguousDataChanges = new DataTable();
                    myAdapterAD.Fill(dtAmbiguousDataChanges);
                    // Values are copied by column name from the caller's rows, so dtAmbiDataTable
                    // must have FromPoint, ToPoint, OriginalString, AmbiguousString and RefFlag. A
                    // missing column throws into the outer catch before anything has been written.
                    foreach (DataRow ADrow in dtAmbiDataTable.Rows)
                    {
                        DataRow newAmbiguousDataRow = dtAmbiguousDataChanges.NewRow();
                        newAmbiguousDataRow.BeginEdit();
                        // The "B" format gives the GUID in braces, e.g. {xxxxxxxx-xxxx-...}. All
                        // GUID keys in this class use that text form.
                        newAmbiguousDataRow["AmbiguousData_ID"] = System.Guid.NewGuid().ToString("B");
                        newAmbiguousDataRow["ReportData_ID"] = strReportID;
                        newAmbiguousDataRow["FromPoint"] = ADrow["FromPoint"];
                        newAmbiguousDataRow["ToPoint"] = ADrow["ToPoint"];
                        newAmbiguousDataRow["OriginalString"] = ADrow["OriginalString"];
                        newAmbiguousDataRow["AmbiguousString"] = ADrow["AmbiguousString"];
                        newAmbiguousDataRow["RefFlag"] = ADrow["RefFlag"];
                        // New fragments always start as not deleted. The match queries in
                        // InsertCompData filter on DeleteFlag = 0.
                        newAmbiguousDataRow["DeleteFlag"] = "0";
                        newAmbiguousDataRow.EndEdit();
                        // Rows.Add marks the new row Added, which is what makes the adapter's
                        // Update send it as an INSERT; a row left detached after NewRow would
                        // never reach the database.
                        dtAmbiguousDataChanges.Rows.Add(newAmbiguousDataRow);
                    }
                }
                try
                {
                    // The fragment Update sits inside this branch, so when the report table has no
                    // pending change the fragments are not written either, even when
                    // dtAmbiDataTable has rows.
                    if (dtReportDataChanges != null )
                    {
                        // The report row is written before its fragments so both land in the same
                        // transaction. If either Update throws, the rollback undoes both.
                        myAdapter.Update(dtReportDataChanges);
                        if (dtAmbiguousDataChanges != null && myAdapterAD != null)
                        {
                            myAdapterAD.Update(dtAmbiguousDataChanges);
                        }
                        myTransaction.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    // Rollback undoes the report UPDATE together with any fragments inserted
                    // before the failure. The caller's dtReportData keeps its pending changes,
                    // since only the GetChanges copy was handed to the adapter.
                    myTransaction.Rollback();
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
                // Failures before the write block land here, such as a missing key, a missing
                // column or a Fill error. No Rollback is called; the finally block disposes the
                // transaction, which ends it without a commit.
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                // Runs on every exit, including the early returns inside the try, so the
                // transaction never outlives the call.
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return bResult;
        }
        /// <summary>
        /// Sets Status on one report row. Only the values 0, 1 and 2 are accepted; anything else
        /// returns false without touching the database.
        /// </summary>
        public bool ChangeReportDataStatus(string strReportID, int iStatus)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            // Throws NullReferenceException on a null ID, because this check runs before
            // IsReportDataID.
            if (strReportID.Length == 0)
            {
                return bResult;
            }
            // Example: "15" continues, while "15a" returns false here, before the connection is
            // opened or any SQL text is built.
            if (!IsReportDataID(strReportID))
            {
                return bResult;
            }
            // Example: 2 continues and 3 returns false. Statuses 3 and 4 are written elsewhere, by
            // ChangeCopypeStatus and InsertCompData2, and the recovery methods can set any value
            // at all.
            if (iStatus < 0 || iStatus > 2)
            {
                return bResult;
            }
            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return bResult;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // Only the key, Status and ModifyDate are selected, so the generated UPDATE sets
                // just these columns and compares only their original values; TextData and the
                // other columns are left as stored.
                string strSelectQuery = "SELECT ReportData_ID, Status, ModifyDate FROM ReportData where ReportData_ID = " + strReportID;
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                DataTable dtReportData = new DataTable();
                myAdapter.Fill(dtReportData);
                // A missing report is reported as false, the same as a database error.
                if (dtReportData == null)
                {
                    return bResult;
                }
                if (dtReportData.Rows.Count == 0)
                {
                    return bResult;
                }
                DataRow dr = dtReportData.Rows[0];
                // Status is assigned as an int here, while UpdateAmbiguousData assigns the string
                // "2"; the DataRow converts both to the column's type on assignment, so the stored
                // value is the same.
                dr["Status"] = iStatus;
                // DateTime.Now is local time, which is what every ModifyDate and CreateDate
                // written by this class holds.
                dr["ModifyDate"] = DateTime.Now;
                DataTable dtReportDataChanges = null;
                if (dtReportData != null)
                {
                    dtReportDataChanges = new DataTable();
                    // Only the GetChanges copy goes through Update; dtReportData itself is local
                    // and dropped when the method returns.
                    dtReportDataChanges = dtReportData.GetChanges();
                }
                try
                {
                    if (dtReportDataChanges != null)
                    {
                        myAdapter.Update(dtReportDataChanges);
                        myTransaction.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return bResult;
        }
        /// <summary>
        /// Inserts fragments for an existing report without a transaction. If the Update fails
        /// partway, rows inserted before the failure stay.
        /// </summary>
        public bool InsertAmbiguousData(string strReportID, DataTable dtAmbiDataTable)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return bResult;
                }
                DataTable dtAmbiguousDataChanges = null;
                DbDataAdapter myAdapterAD = null;
                if (dtAmbiDataTable != null)
                {
                    myAdapterAD = m_myProvider.CreateDataAdapter();
                    myAdapterAD.SelectCommand = m_myProvider.CreateCommand();
                    myAdapterAD.SelectCommand.Connection = m_myConnection;
                    // The select and the generated INSERT get no transaction. That is the one
                    // difference from the fragment step of UpdateReportAndAmbiguousData, where the
                    // same copy loop runs bound to a transaction.
                    string strSelectQAD = "SELECT * FROM AmbiguousData where AmbiguousData_ID = ''";
                    myAdapterAD.SelectCommand.CommandText = strSelectQAD;
                    DbCommandBuilder myBuilderAD = m_myProvider.CreateCommandBuilder();
                    myBuilderAD.DataAdapter = myAdapterAD;
                    myAdapterAD.InsertCommand = myBuilderAD.GetInsertCommand();
                    dtAmbiguousDataChanges = new DataTable();
                    myAdapterAD.Fill(dtAmbiguousDataChanges);
                    // Each caller row becomes one new AmbiguousData row with a fresh GUID key, so
                    // passing the same table twice stores each fragment twice.
                    foreach (DataRow ADrow in dtAmbiDataTable.Rows)
                    {
                        DataRow newAmbiguousDataRow = dtAmbiguousDataChanges.NewRow();
                        newAmbiguousDataRow.BeginEdit();
                        newAmbiguousDataRow["AmbiguousData_ID"] = System.Guid.NewGuid().ToString("B");
                        // strReportID is neither parsed nor looked up in ReportData. It is
                        // assigned to the column as given, so a report that does not exist still
                        // gets fragments unless a database constraint refuses them.
                        newAmbiguousDataRow["ReportData_ID"] = strReportID;
                        newAmbiguousDataRow["FromPoint"] = ADrow["FromPoint"];
                        newAmbiguousDataRow["ToPoint"] = ADrow["ToPoint"];
                        newAmbiguousDataRow["OriginalString"] = ADrow["OriginalString"];
                        newAmbiguousDataRow["AmbiguousString"] = ADrow["AmbiguousString"];
                        newAmbiguousDataRow["RefFlag"] = ADrow["RefFlag"];
                        newAmbiguousDataRow["DeleteFlag"] = "0";
                        newAmbiguousDataRow.EndEdit();
                        dtAmbiguousDataChanges.Rows.Add(newAmbiguousDataRow);
                    }
                }
                try
                {
                    if (dtAmbiguousDataChanges != null && myAdapterAD != null)
                    {
                        myAdapterAD.Update(dtAmbiguousDataChanges);
                    }
                    // True is returned even when dtAmbiDataTable is null and nothing was inserted.
                    bResult = true;
                }
                catch (Exception ex)
                {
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
            return bResult;
        }
        /// <summary>
        /// 指定調査対象のレポートデータのテキストデータの更新をおこなう。
        /// </summary>
        /// <param name="strReportID">対象レポートID</param>
        /// <param name="strTextData">更新テキストデータ</param>
        /// <returns></returns>
        public bool UpdateReportTextData(string strReportID, string strTextData)
        {
            bool bResult = false;
            // The ID check runs before the provider checks, so a null or non-numeric ID returns
            // false here instead of reaching any SQL.
            if (!IsReportDataID(strReportID))
            {
                return bResult;
            }
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }

            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return bResult;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // SELECT * lets the builder cover every column. With the builder's default
                // conflict option the WHERE clause compares original values, so if another writer
                // changed the row after this Fill, Update throws a concurrency exception and the
                // catch rolls back.
                string strSelectQuery = "SELECT * FROM ReportData where ReportData_ID = " + strReportID;
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                DataTable dtReportData = new DataTable();
                myAdapter.Fill(dtReportData);

                if (dtReportData == null)
                {
                    return bResult;
                }
                // A missing report returns false with nothing written; the finally block still
                // disposes the transaction.
                if (dtReportData.Rows.Count == 0)
                {
                    return bResult;
                }
                DataRow dr = dtReportData.Rows[0];
                dr["TextData"] = strTextData;
                // Status 2 is the state ChangeCopypeStatus looks for, so a report whose text is
                // stored here is queued for comparison.
                dr["Status"] = 2;
                dr["ModifyDate"] = DateTime.Now;
                DataTable dtReportDataChanges = null;
                if (dtReportData != null)
                {
                    dtReportDataChanges = new DataTable();
                    dtReportDataChanges = dtReportData.GetChanges();
                }
                try
                {
                    if (dtReportDataChanges != null)
                    {
                        myAdapter.Update(dtReportDataChanges);
                        myTransaction.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return bResult;
        }
        /// <summary>
        /// 指定調査対象のレポートデータのテキストデータの更新をおこなう。
        /// </summary>
        /// <param name="strReportID">対象レポートID</param>
        /// <param name="strTextData">更新テキストデータ</param>
        /// <param name="dtAmbiDataTable">曖昧データの追加データテーブル</param>
        /// <returns></returns>
        public bool UpdateReportAndAmbiguousData(string strReportID, string strTextData, DataTable dtAmbiDataTable)
        {
            bool bResult = false;
            // Unlike the DataTable overload, this one loads the report row by ID and sets the text
            // itself, so the caller supplies only the ID, the text and the new fragments.
            if (!IsReportDataID(strReportID))
            {
                return bResult;
            }
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }

            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return bResult;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                string strSelectQuery = "SELECT * FROM ReportData where ReportData_ID = " + strReportID;
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                DataTable dtReportData = new DataTable();
                myAdapter.Fill(dtReportData);

                if (dtReportData == null)
                {
                    return bResult;
                }
                if (dtReportData.Rows.Count == 0)
                {
                    return bResult;
                }
                // The same three fields are set as in UpdateReportTextData: the text, Status 2 and
                // ModifyDate.
                DataRow dr = dtReportData.Rows[0];
                dr["TextData"] = strTextData;
                dr["Status"] = 2;
                dr["ModifyDate"] = DateTime.Now;
                DataTable dtReportDataChanges = null;
                if (dtReportData != null)
                {
                    dtReportDataChanges = new DataTable();
                    dtReportDataChanges = dtReportData.GetChanges();
                }
                DataTable dtAmbiguousDataChanges = null;
                DbDataAdapter myAdapterAD = null;
                // The fragment adapter shares myTransaction with the report adapter, so both
                // tables are written inside one commit.
                if (dtAmbiDataTable != null)
                {
                    myAdapterAD = m_myProvider.CreateDataAdapter();
                    myAdapterAD.SelectCommand = m_myProvider.CreateCommand();
                    myAdapterAD.SelectCommand.Connection = m_myConnection;
                    myAdapterAD.SelectCommand.Transaction = myTransaction;
                    string strSelectQAD = "SELECT * FROM AmbiguousData where AmbiguousData_ID = ''";
                    myAdapterAD.SelectCommand.CommandText = strSelectQAD;
                    DbCommandBuilder myBuilderAD = m_myProvider.CreateCommandBuilder();
                    myBuilderAD.DataAdapter = myAdapterAD;
                    myAdapterAD.InsertCommand = myBuilderAD.GetInsertCommand();
                    myAdapterAD.InsertCommand.Transaction = myTransaction;
                    dtAmbiguousDataChanges = new DataTable();
                    myAdapterAD.Fill(dtAmbiguousDataChanges);
                    foreach (DataRow ADrow in dtAmbiDataTable.Rows)
                    {
                        DataRow newAmbiguousDataRow = dtAmbiguousDataChanges.NewRow();
                        newAmbiguousDataRow.BeginEdit();
                        newAmbiguousDataRow["AmbiguousData_ID"] = System.Guid.NewGuid().ToString("B");
                        // The string ID is assigned as it is. For a numeric ReportData_ID column
                        // the DataRow converts "42" to 42 on assignment; the earlier
                        // IsReportDataID check guarantees the text is an integer.
                        newAmbiguousDataRow["ReportData_ID"] = strReportID;
                        newAmbiguousDataRow["FromPoint"] = ADrow["FromPoint"];
                        newAmbiguousDataRow["ToPoint"] = ADrow["ToPoint"];
                        newAmbiguousDataRow["OriginalString"] = ADrow["OriginalString"];
                        newAmbiguousDataRow["AmbiguousString"] = ADrow["AmbiguousString"];
                        newAmbiguousDataRow["RefFlag"] = ADrow["RefFlag"];
                        newAmbiguousDataRow["DeleteFlag"] = "0";
                        newAmbiguousDataRow.EndEdit();
                        dtAmbiguousDataChanges.Rows.Add(newAmbiguousDataRow);
                    }
                }
                try
                {
                    // The report row always has edits at this point, so this branch runs whenever
                    // the row was found, and the fragments are written with it.
                    if (dtReportDataChanges != null)
                    {
                        myAdapter.Update(dtReportDataChanges);
                        if (dtAmbiguousDataChanges != null && myAdapterAD != null)
                        {
                            myAdapterAD.Update(dtAmbiguousDataChanges);
                        }
                        myTransaction.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return bResult;
        }
        /// <summary>
        /// Creates a new ReportData row with Status 0 and CopypeRate -1, then its fragments, in one
        /// transaction. Returns the new ReportData_ID, or -1 on any failure, an empty FileName or a
        /// null argument.
        /// </summary>
        public int InsertAmbiguousData(InsertAmbiData iad)
        {
            int iResult = -1;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return iResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return iResult;
            }
            // iad supplies every value of the new report row. Its AmbiDataTable may be null, in
            // which case only the report row is created.
            if (iad == null)
            {
                return iResult;
            }
            // Throws NullReferenceException when FileName is null; only an empty name is turned
            // away here.
            if (iad.FileName.Length == 0)
            {
                return iResult;
            }
            DbTransaction myTransaction = null;
            try
            {
                bool bResult = CheckDBOpen();
                if (!bResult)
                {
                    return iResult;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // ReportData_ID = -1 matches no row, so this Fill only gives the empty table the
                // ReportData columns that NewRow and the builder need.
                string strSelectQuery = "SELECT * FROM ReportData where ReportData_ID = -1";
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                // Only an INSERT is generated. The builder leaves out an auto-increment key
                // column, so the database assigns ReportData_ID, which is read back after the
                // insert.
                myAdapter.InsertCommand = myBuilder.GetInsertCommand();
                myAdapter.InsertCommand.Transaction = myTransaction;
                DataTable dtReportData = new DataTable();
                myAdapter.Fill(dtReportData);
                
                DataRow newReportDataRow = dtReportData.NewRow();
                newReportDataRow.BeginEdit();
                newReportDataRow["Keyword"] = iad.Keyword;
                newReportDataRow["PageTitle"] = iad.PageTitle;
                newReportDataRow["FileName"] = iad.FileName;
                newReportDataRow["FilePath"] = iad.FilePath;
                newReportDataRow["TextData"] = iad.TextData;
                newReportDataRow["DataType"] = iad.DataType;
                // String values such as "0" and "-1" are converted by the DataRow to the column
                // types when assigned.
                newReportDataRow["Status"] = "0";
                // -1 stands for "rate not computed yet". InsertCompData2 writes the same value.
                newReportDataRow["CopypeRate"] = "-1";
                newReportDataRow["DeleteFlag"] = "0";
                // The time is read once so CreateDate and ModifyDate hold the same value on the
                // new row.
                DateTime date = DateTime.Now;
                newReportDataRow["CreateDate"] = date;
                newReportDataRow["ModifyDate"] = date;
                newReportDataRow["Comment"] = "";
                newReportDataRow.EndEdit();
                // The row is added before GetChanges runs, so the changes table holds exactly this
                // one Added row.
                dtReportData.Rows.Add(newReportDataRow);
                DataTable dtReportDataChanges = null;
                if (dtReportData != null)
                {
                    dtReportDataChanges = new DataTable();
                    dtReportDataChanges = dtReportData.GetChanges();
                }
                DataTable dtAmbiguousDataChanges = null;
                DbDataAdapter myAdapterAD = null;
                if (iad.AmbiDataTable != null)
                {
                    myAdapterAD = m_myProvider.CreateDataAdapter();
                    myAdapterAD.SelectCommand = m_myProvider.CreateCommand();
                    myAdapterAD.SelectCommand.Connection = m_myConnection;
                    myAdapterAD.SelectCommand.Transaction = myTransaction;
                    string strSelectQAD = "SELECT * FROM AmbiguousData where AmbiguousData_ID = ''";
                    myAdapterAD.SelectCommand.CommandText = strSelectQAD;
                    DbCommandBuilder myBuilderAD = m_myProvider.CreateCommandBuilder();
                    myBuilderAD.DataAdapter = myAdapterAD;
                    myAdapterAD.InsertCommand = myBuilderAD.GetInsertCommand();
                    myAdapterAD.InsertCommand.Transaction = myTransaction;
                    dtAmbiguousDataChanges = new DataTable();
                    myAdapterAD.Fill(dtAmbiguousDataChanges);
                    foreach (DataRow ADrow in iad.AmbiDataTable.Rows)
                    {
                        DataRow newAmbiguousDataRow = dtAmbiguousDataChanges.NewRow();
                        newAmbiguousDataRow.BeginEdit();
                        newAmbiguousDataRow["AmbiguousData_ID"] = System.Guid.NewGuid().ToString("B");
                        // ReportData_ID is left empty here because the new report's identity is
                        // not known until the report row is inserted.
                        newAmbiguousDataRow["FromPoint"] = ADrow["FromPoint"];
                        newAmbiguousDataRow["ToPoint"] = ADrow["ToPoint"];
                        newAmbiguousDataRow["OriginalString"] = ADrow["OriginalString"];
                        newAmbiguousDataRow["AmbiguousString"] = ADrow["AmbiguousString"];
                        newAmbiguousDataRow["RefFlag"] = ADrow["RefFlag"];
                        newAmbiguousDataRow["DeleteFlag"] = "0";
                        newAmbiguousDataRow.EndEdit();
                        dtAmbiguousDataChanges.Rows.Add(newAmbiguousDataRow);
                    }
                }
                try
                {
                    if (dtReportDataChanges != null)
                    {
                        // Only the report row is inserted by this call; the fragments must wait
                        // until the identity of the report is known.
                        myAdapter.Update(dtReportDataChanges);
                        // @@IDENTITY runs on the same connection and transaction right after the
                        // insert, so it returns the key just generated. No insert may be placed
                        // between the Update and this query, or the wrong ID is read.
                        myAdapter.SelectCommand.CommandText = "SELECT @@IDENTITY";
                        // @@IDENTITY comes back as a numeric object and is parsed from its text. A
                        // null result would throw at ToString, landing in the catch, which rolls
                        // back the report and returns -1.
                        int iReportID = int.Parse(myAdapter.SelectCommand.ExecuteScalar().ToString());
                        if (dtAmbiguousDataChanges != null)
                        {
                            foreach (DataRow ADrow in dtAmbiguousDataChanges.Rows)
                            {
                                // Every fragment now points at the new report before the fragments
                                // are inserted. This relies on the report insert coming first.
                                ADrow["ReportData_ID"] = iReportID;
                            }
                        
                            if (myAdapterAD != null)
                            {
                                myAdapterAD.Update(dtAmbiguousDataChanges);
                            }
                        }
                        // The commit covers the report and all its fragments, and iResult becomes
                        // the new ID only after it, so a caller never receives the ID of a
                        // rolled-back row.
                        myTransaction.Commit();
                        iResult = iReportID;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return iResult;
        }
         /// <summary>
         /// Inserts the added rows of a caller-built table without a transaction. The table must
         /// use the ReportData column names, because the INSERT is generated from the ReportData
         /// schema.
         /// </summary>
         public bool InsertReportDataTable(DataTable dtReportData)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            if (dtReportData == null)
            {
                return bResult;
            }
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return false;
                }
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                string strSelectQuery = "SELECT * FROM ReportData where ReportData_ID = -1";
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                // Only an INSERT is generated, so a row the caller left modified or deleted makes
                // Update throw for lack of a command, and the catch returns false.
                myAdapter.InsertCommand = myBuilder.GetInsertCommand();
                // Fill with the -1 filter adds no rows. It only merges the schema into the
                // caller's table.
                myAdapter.Fill(dtReportData);
                if (dtReportData == null)
                {
                    return bResult;
                }
                DataTable dtReportDataChanges = null;
                if (dtReportData != null)
                {
                    dtReportDataChanges = new DataTable();
                    // GetChanges takes only the rows the caller added; rows already accepted in
                    // the table are not sent again.
                    dtReportDataChanges = dtReportData.GetChanges();
                }
                try
                {
                    if (dtReportDataChanges != null)
                    {
                        
                        myAdapter.Update(dtReportDataChanges);
                        // Update ran on the GetChanges copy, so the caller's table still holds its
                        // rows as Added; passing the same table again inserts them a second time.
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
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
            return bResult;
        }
         /// <summary>
         /// スパイダーチャートのデータ作成(2012/02/17 18:00 なぜかのろくなってしまったため、工夫して高速化を図る)
         /// </summary>
         /// <param name="strReportDataID"></param>
         /// <param name="iAmbiCount"></param>
         /// <returns></returns>
         private bool InsertSpiderChartData2(string strReportDataID, int iAmbiCount)
         {
             bool bResult = false;
             if (!IsReportDataID(strReportDataID))
             {
                 return bResult;
             }
             if (this.m_strProviderName == null || this.m_strConnectionName == null)
             {
                 return bResult;
             }
             if (this.m_strProviderName == "" || this.m_strConnectionName == "")
             {
                 return bResult;
             }
             if (strReportDataID.Length == 0)
             {
                 return bResult;
             }
             string strSpiderGroupID = "";
             // One row per distinct target report that has CompData links from this report.
             DataTable dtToReportData = GetTableDataTable("SELECT ToReport_ID FROM CompData where FromReport_ID = " + strReportDataID + " GROUP BY ToReport_ID ORDER BY ToReport_ID;");
             if (dtToReportData == null)
             {
                 return bResult;
             }
             if (dtToReportData.Rows.Count == 0)
             {
                 // No links means nothing to chart; that is a success.
                 return true;
             }
             // Rows where this report is either the source or the target. The copy kept below is
             // used only for lookup, while dtSpiderData collects the edits.
             DataTable dtSpiderData = GetTableDataTable("SELECT * FROM SpiderChartData WHERE FromReportData_ID = " + strReportDataID + " OR ToReportData_ID = " + strReportDataID + ";");
             // If GetTableDataTable returned null, this Copy throws before any try block is
             // entered, and the exception reaches the caller instead of being logged.
             DataTable dtSpiderDataBef = dtSpiderData.Copy();
             // BeginLoadData turns off notifications, index upkeep and constraint checks while the
             // loop adds rows; EndLoadData turns them back on and checks the constraints at that
             // point.
             dtSpiderData.BeginLoadData();
             foreach (DataRow drToReport in dtToReportData.Rows)
             {
                 string strToReport = drToReport["ToReport_ID"].ToString();
                 // One COUNT query per target report goes through GetRecordCount, so a report
                 // linked to 50 targets runs 50 extra queries. This count takes every link row, so
                 // a fragment linked twice to the same target counts twice, unlike
                 // InsertSpiderChartData.
                 int iRecordCountSpiderCheck = GetRecordCount("SELECT COUNT(CompData_ID) FROM CompData WHERE FromReport_ID = " + strReportDataID + " AND ToReport_ID = " + strToReport);
                 float iRateAmbigious = 0;
                 if (iRecordCountSpiderCheck > 0)
                 {
                     // Percentage floored to one decimal place. Example: 7 matches out of 30
                     // fragments gives 23.333..., which is stored as "23.3".
                     float iAmbiguousRate = ((float)iRecordCountSpiderCheck / (float)iAmbiCount) * 100;
                     iAmbiguousRate = (float)Math.Floor(iAmbiguousRate * 10) / 10;
                     iRateAmbigious = iAmbiguousRate;
                 }

                 // When the report had no spider rows at all, every target gets a new row and no
                 // lookup is made.
                 if (dtSpiderDataBef.Rows.Count == 0)
                 {
                     DataRow newSpiderDataRow = dtSpiderData.NewRow();
                     newSpiderDataRow.BeginEdit();
                     newSpiderDataRow["SpiderChartData_ID"] = System.Guid.NewGuid().ToString("B");
                     // strSpiderGroupID is always empty here, so Group_ID starts as "".
                     // UpdateSpiderChartGrpupID later fills in every empty group.
                     if (strSpiderGroupID.Length == 0)
                     { newSpiderDataRow["Group_ID"] = ""; }
                     else
                     { newSpiderDataRow["Group_ID"] = strSpiderGroupID; }
                     newSpiderDataRow["FromReportData_ID"] = strReportDataID;
                     newSpiderDataRow["ToReportData_ID"] = strToReport;
                     newSpiderDataRow["CopypeRate"] = iRateAmbigious.ToString();
                     newSpiderDataRow.EndEdit();
                     dtSpiderData.Rows.Add(newSpiderDataRow);
                 }
                 else
                 {
                     bool bInsertFlag = false;
                     int iToReportID = 0;
                     if (int.TryParse(strToReport, out iToReportID))
                     {
                         // The lookup runs over the snapshot and stops at the first match; the
                         // match is then found again in dtSpiderData by its key, so the edit lands
                         // on the table that is saved.
                         Func<DataRow, bool> where = row => row.Field<string>("FromAmbiguousData_ID") == strReportDataID && row.Field<int>("ToReportData_ID") == iToReportID;
                         var findQuery =
                            from row in dtSpiderDataBef.AsEnumerable()
                                .Where(@where)
                                .Take(1)
                            select row;
                         try
                         {
                             // CopyToDataTable throws InvalidOperationException when the query
                             // yields no rows. The empty catch below therefore serves as the "no
                             // existing row" branch and leads to an insert.
                             DataTable dtFind = findQuery.CopyToDataTable();
                             if (dtFind != null && dtFind.Rows.Count > 0)
                             {
                                 // Select with the quoted key scans dtSpiderData, which by now
                                 // holds both the loaded rows and any rows added earlier in the
                                 // loop.
                                 DataRow[] trSpiderRow = dtSpiderData.Select("SpiderChartData_ID = '" + dtFind.Rows[0]["SpiderChartData_ID"].ToString() + "'");
                                 if (trSpiderRow != null && trSpiderRow.Length > 0)
                                 {
                                     if (strSpiderGroupID.Length == 0)
                                     { trSpiderRow[0]["Group_ID"] = ""; }
                                     else
                                     { trSpiderRow[0]["Group_ID"] = strSpiderGroupID; }
                                     // Only Group_ID and CopypeRate change on an existing row; its
                                     // two report IDs stay as loaded.
                                     trSpiderRow[0]["CopypeRate"] = iRateAmbigious.ToString();
                                     bInsertFlag = true;
                                 }
                             }
                         }
                         catch { }
                     }
                     if (!bInsertFlag)
                     {
                         DataRow newSpiderDataRow = dtSpiderData.NewRow();
                         newSpiderDataRow.BeginEdit();
                         newSpiderDataRow["SpiderChartData_ID"] = System.Guid.NewGuid().ToString("B");
                         if (strSpiderGroupID.Length == 0)
                         { newSpiderDataRow["Group_ID"] = ""; }
                         else
                         { newSpiderDataRow["Group_ID"] = strSpiderGroupID; }
                         newSpiderDataRow["FromReportData_ID"] = strReportDataID;
                         newSpiderDataRow["ToReportData_ID"] = strToReport;
                         newSpiderDataRow["CopypeRate"] = iRateAmbigious.ToString();
                         newSpiderDataRow.EndEdit();
                         dtSpiderData.Rows.Add(newSpiderDataRow);
                     }
                 }
             }
             // A changed row in dtSpiderData becomes an UPDATE and an added row an INSERT. Both
             // need the adapter built from the SpiderChartData schema below.
             dtSpiderData.EndLoadData();
             DbTransaction myTransaction = null;
             try
             {
                 bResult = CheckDBOpen();
                 if (!bResult)
                 {
                     return bResult;
                 }
                 myTransaction = m_myConnection.BeginTransaction();
                 DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                 myAdapter.SelectCommand = m_myProvider.CreateCommand();
                 myAdapter.SelectCommand.Connection = m_myConnection;
                 myAdapter.SelectCommand.Transaction = myTransaction;
                 string strSelectQuery = "SELECT * FROM SpiderChartData where SpiderChartData_ID = ''";
                 myAdapter.SelectCommand.CommandText = strSelectQuery;
                 DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                 myBuilder.DataAdapter = myAdapter;
                 // The insert and update commands come from one builder, so new and edited rows go
                 // out together in a single Update call, in table order.
                 myAdapter.InsertCommand = myBuilder.GetInsertCommand();
                 myAdapter.InsertCommand.Transaction = myTransaction;
                 myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                 myAdapter.UpdateCommand.Transaction = myTransaction;
                 // The query matches no rows, so this Fill only sets up the schema for the command
                 // builder. Rows already in dtSpiderData are not disturbed.
                 myAdapter.Fill(dtSpiderData);
                 if (dtSpiderData == null)
                 {
                     return bResult;
                 }

                 DataTable dtSpiderDataChanges = null;
                 if (dtSpiderData != null)
                 {
                     dtSpiderDataChanges = new DataTable();
                     dtSpiderDataChanges = dtSpiderData.GetChanges();
                 }

                 try
                 {
                     if (dtSpiderDataChanges != null)
                     {
                         myAdapter.Update(dtSpiderDataChanges);
                         // Committed only when there is at least one change. With none, bResult
                         // keeps the true from CheckDBOpen and the transaction is disposed
                         // uncommitted.
                         myTransaction.Commit();
                         bResult = true;
                     }
                 }
                 catch (Exception ex)
                 {
                     myTransaction.Rollback();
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
                 if (myTransaction != null)
                 { myTransaction.Dispose(); }
             }

             return bResult;
         }
         /// <summary>
         /// スパイダーチャートのデータ作成(2012/02/21 2:00 DataTable.Select(…)のろく処理を直接取得により工夫したもの)
         /// </summary>
         /// <param name="strReportDataID"></param>
         /// <param name="iAmbiCount"></param>
         /// <returns></returns>
         private bool InsertSpiderChartData_v2(string strReportDataID, int iAmbiCount)
         {
             bool bResult = false;
             if (!IsReportDataID(strReportDataID))
             {
                 return bResult;
             }
             if (this.m_strProviderName == null || this.m_strConnectionName == null)
             {
                 return bResult;
             }
             if (this.m_strProviderName == "" || this.m_strConnectionName == "")
             {
                 return bResult;
             }
             if (strReportDataID.Length == 0)
             {
                 return bResult;
             }
             string strSpiderGroupID = "";
             DataTable dtToReportData = GetTableDataTable("SELECT ToReport_ID FROM CompData where FromReport_ID = " + strReportDataID + " GROUP BY ToReport_ID ORDER BY ToReport_ID;");
             if (dtToReportData == null)
             {
                 return bResult;
             }
             if (dtToReportData.Rows.Count == 0)
             {
                 return true;
             }
             DataTable dtSpiderData = GetTableDataTable("SELECT * FROM SpiderChartData WHERE FromReportData_ID = " + strReportDataID + " OR ToReportData_ID = " + strReportDataID + ";");
             System.Guid guid = System.Guid.NewGuid();
             DataTable dtSpiderDataBef = dtSpiderData.Copy();
             foreach (DataRow drToReport in dtToReportData.Rows)
             {
                 string strToReport = drToReport["ToReport_ID"].ToString();
                 // Same count as InsertSpiderChartData2: every link row from this report to the
                 // target, duplicates included.
                 int iRecordCountSpiderCheck = GetRecordCount("SELECT COUNT(CompData_ID) FROM CompData WHERE FromReport_ID = " + strReportDataID + " AND ToReport_ID = " + strToReport);
                 float iRateAmbigious = 0;
                 if (iRecordCountSpiderCheck > 0)
                 {
                     float iAmbiguousRate = ((float)iRecordCountSpiderCheck / (float)iAmbiCount) * 100;
                     iAmbiguousRate = (float)Math.Floor(iAmbiguousRate * 10) / 10;
                     iRateAmbigious = iAmbiguousRate;
                 }

                 if (dtSpiderDataBef.Rows.Count == 0)
                 {
                     DataRow newSpiderDataRow = dtSpiderData.NewRow();
                     newSpiderDataRow.BeginEdit();
                     newSpiderDataRow["SpiderChartData_ID"] = System.Guid.NewGuid().ToString("B");
                     if (strSpiderGroupID.Length == 0)
                     { newSpiderDataRow["Group_ID"] = ""; }
                     else
                     { newSpiderDataRow["Group_ID"] = strSpiderGroupID; }
                     newSpiderDataRow["FromReportData_ID"] = strReportDataID;
                     newSpiderDataRow["ToReportData_ID"] = strToReport;
                     newSpiderDataRow["CopypeRate"] = iRateAmbigious.ToString();
                     newSpiderDataRow.EndEdit();
                     dtSpiderData.Rows.Add(newSpiderDataRow);
                 }
                 else
                 {
                     bool bInsertFlag = false;
                     int iToReportID = 0;
                     if (int.TryParse(strToReport, out iToReportID))
                     {
                         Func<DataRow, bool> where = row => row.Field<string>("FromAmbiguousData_ID") == strReportDataID && row.Field<int>("ToReportData_ID") == iToReportID;
                         var findQuery =
                            from row in dtSpiderDataBef.AsEnumerable()
                                .Where(@where)
                                .Take(1)
                            select row;
                         try
                         {
                             DataTable dtFind = findQuery.CopyToDataTable();
                             if (dtFind != null && dtFind.Rows.Count > 0)
                             {
                                 // Rows.Find needs a primary key on dtSpiderData. The table comes
                                 // from GetTableDataTable, which sets none, so Find throws and the
                                 // catch below turns the lookup into an insert.
                                 DataRow trSpiderRow = dtSpiderData.Rows.Find(dtFind.Rows[0]["SpiderChartData_ID"].ToString());
                                 if (trSpiderRow != null)
                                 {
                                     if (strSpiderGroupID.Length == 0)
                                     { trSpiderRow["Group_ID"] = ""; }
                                     else
                                     { trSpiderRow["Group_ID"] = strSpiderGroupID; }
                                     trSpiderRow["CopypeRate"] = iRateAmbigious.ToString();
                                     bInsertFlag = true;
                                 }
                             }
                         }
                         catch { }
                     }
                     if (!bInsertFlag)
                     {
                         DataRow newSpiderDataRow = dtSpiderData.NewRow();
                         newSpiderDataRow.BeginEdit();
                         newSpiderDataRow["SpiderChartData_ID"] = System.Guid.NewGuid().ToString("B");
                         if (strSpiderGroupID.Length == 0)
                         { newSpiderDataRow["Group_ID"] = ""; }
                         else
                         { newSpiderDataRow["Group_ID"] = strSpiderGroupID; }
                         newSpiderDataRow["FromReportData_ID"] = strReportDataID;
                         newSpiderDataRow["ToReportData_ID"] = strToReport;
                         newSpiderDataRow["CopypeRate"] = iRateAmbigious.ToString();
                         newSpiderDataRow.EndEdit();
                         dtSpiderData.Rows.Add(newSpiderDataRow);
                     }
                 }
             }
             // The transaction starts only after the whole loop, so the count queries above run on
             // the shared connection before any transaction is open.
             DbTransaction myTransaction = null;
             try
             {
                 bResult = CheckDBOpen();
                 if (!bResult)
                 {
                     return bResult;
                 }
                 myTransaction = m_myConnection.BeginTransaction();
                 DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                 myAdapter.SelectCommand = m_myProvider.CreateCommand();
                 myAdapter.SelectCommand.Connection = m_myConnection;
                 myAdapter.SelectCommand.Transaction = myTransaction;
                 string strSelectQuery = "SELECT * FROM SpiderChartData where SpiderChartData_ID = ''";
                 myAdapter.SelectCommand.CommandText = strSelectQuery;
                 DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                 myBuilder.DataAdapter = myAdapter;
                 myAdapter.InsertCommand = myBuilder.GetInsertCommand();
                 myAdapter.InsertCommand.Transaction = myTransaction;
                 myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                 myAdapter.UpdateCommand.Transaction = myTransaction;
                 myAdapter.Fill(dtSpiderData);
                 if (dtSpiderData == null)
                 {
                     return bResult;
                 }

                 DataTable dtSpiderDataChanges = null;
                 if (dtSpiderData != null)
                 {
                     dtSpiderDataChanges = new DataTable();
                     dtSpiderDataChanges = dtSpiderData.GetChanges();
                 }

                 try
                 {
                     if (dtSpiderDataChanges != null)
                     {
                         myAdapter.Update(dtSpiderDataChanges);
                         myTransaction.Commit();
                         bResult = true;
                     }
                 }
                 catch (Exception ex)
                 {
                     myTransaction.Rollback();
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
                 if (myTransaction != null)
                 { myTransaction.Dispose(); }
             }

             return bResult;
         }
        /// <summary>
        /// スパイダーチャートのデータ作成
        /// </summary>
        /// <param name="strReportDataID"></param>
        /// <param name="iAmbiCount"></param>
        /// <returns></returns>
        private bool InsertSpiderChartData(string strReportDataID, int iAmbiCount)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            // A null ID throws NullReferenceException here, before the parse check; an empty one
            // returns false.
            if (strReportDataID.Length == 0)
            {
                return bResult;
            }
            // The parsed ID is kept for the typed comparison in the lookup below, while the string
            // form goes into the SQL and into new rows.
            int iReportDataID = -1;
            if (!int.TryParse(strReportDataID, out iReportDataID))
            {
                return bResult;
            }
            string strSpiderGroupID = "";
            // GROUP BY yields one row per target report and ORDER BY keeps them in ascending ID
            // order, which is also the order in which new spider rows are added.
            DataTable dtToReportData = GetTableDataTable("SELECT ToReport_ID FROM CompData where FromReport_ID = " + strReportDataID + " GROUP BY ToReport_ID ORDER BY ToReport_ID;");
            if (dtToReportData == null)
            {
                return bResult;
            }
            if(dtToReportData.Rows.Count == 0)
            {
                // With no links the method returns true at once, and any spider rows this report
                // already has keep their old rates.
                return true;
            }
            // The filter takes rows in both directions, so a pair stored with this report as the
            // target is loaded too; the lookup below only matches rows with this report as the
            // source.
            DataTable dtSpiderData = GetTableDataTable("SELECT * FROM SpiderChartData WHERE FromReportData_ID = " + strReportDataID + " OR ToReportData_ID = " + strReportDataID + ";");
            System.Guid guid = System.Guid.NewGuid();
            // The snapshot is taken before the loop edits anything, so the lookup always sees the
            // rows exactly as they came from the database.
            DataTable dtSpiderDataBef = dtSpiderData.Copy();
            foreach(DataRow drToReport in dtToReportData.Rows)
            {
                string strToReport = drToReport["ToReport_ID"].ToString();
                // Counts each fragment once even if it matched several fragments in the same
                // target. Example: fragments A, A, B linked to report 9 count as 2.
                string strSpiderCheck = "SELECT COUNT(FromAmbiguousData_ID) FROM (SELECT FromAmbiguousData_ID FROM CompData WHERE FromReport_ID = " + strReportDataID + " AND ToReport_ID = " + strToReport + " GROUP BY FromAmbiguousData_ID) AS RateCheck";
                int iRecordCountSpiderCheck = GetRecordCount(strSpiderCheck);
                float iRateAmbigious = 0;
                if (iRecordCountSpiderCheck > 0)
                {
                    // Example: 3 distinct fragments out of 8 gives 37.5, times 10 is 375, floored
                    // and divided back stays 37.5; 2 of 3 gives 66.666..., stored as 66.6 and
                    // never rounded up. With iAmbiCount 0 the float division gives infinity rather
                    // than an exception.
                    float iAmbiguousRate = ((float)iRecordCountSpiderCheck / (float)iAmbiCount) * 100;
                    iAmbiguousRate = (float)Math.Floor(iAmbiguousRate * 10) / 10;
                    iRateAmbigious = iAmbiguousRate;
                }

                if (dtSpiderDataBef.Rows.Count == 0)
                {
                    DataRow newSpiderDataRow = dtSpiderData.NewRow();
                    newSpiderDataRow.BeginEdit();
                    newSpiderDataRow["SpiderChartData_ID"] = System.Guid.NewGuid().ToString("B");
                    if (strSpiderGroupID.Length == 0)
                    { newSpiderDataRow["Group_ID"] = ""; }
                    else
                    { newSpiderDataRow["Group_ID"] = strSpiderGroupID; }
                    newSpiderDataRow["FromReportData_ID"] = strReportDataID;
                    newSpiderDataRow["ToReportData_ID"] = strToReport;
                    // float.ToString follows the current culture, so 37.5 is written as "37.5" or
                    // "37,5" depending on the decimal separator; InsertRateReportData parses
                    // stored rates with the same culture.
                    newSpiderDataRow["CopypeRate"] = iRateAmbigious.ToString();
                    newSpiderDataRow.EndEdit();
                    dtSpiderData.Rows.Add(newSpiderDataRow);
                }
                else
                {
                    bool bInsertFlag = false;
                    int iToReportID = 0;
                    // A target ID that is not an int skips the lookup, so that target always gets
                    // a new row.
                    if (int.TryParse(strToReport, out iToReportID))
                    {
                        // Field<int> throws InvalidCastException if these columns are not int in
                        // the database. The empty catch below then creates a new row instead of
                        // updating.
                        Func<DataRow, bool> where = row => row.Field<int>("FromReportData_ID") == iReportDataID && row.Field<int>("ToReportData_ID") == iToReportID;
                        var findQuery =
                           from row in dtSpiderDataBef.AsEnumerable()
                               .Where(@where)
                               .Take(1)
                           select row;
                        try
                        {
                            DataTable dtFind = findQuery.CopyToDataTable();
                            if (dtFind != null && dtFind.Rows.Count > 0)
                            {
                                // The ID is quoted because SpiderChartData_ID is a text GUID.
                                DataRow[] trSpiderRow = dtSpiderData.Select("SpiderChartData_ID = '" + dtFind.Rows[0]["SpiderChartData_ID"].ToString() + "'");
                                if (trSpiderRow != null && trSpiderRow.Length > 0)
                                {
                                    if (strSpiderGroupID.Length == 0)
                                    {trSpiderRow[0]["Group_ID"] = "";}
                                    else
                                    { trSpiderRow[0]["Group_ID"] = strSpiderGroupID; }
                                    trSpiderRow[0]["CopypeRate"] = iRateAmbigious.ToString();
                                    bInsertFlag = true;
                                }
                            }
                        }
                        catch { }
                    }
                    // Reached both when the lookup found nothing and when it threw, so each target
                    // ends the pass with one row in dtSpiderData either edited or added.
                    if (!bInsertFlag)
                    {
                        DataRow newSpiderDataRow = dtSpiderData.NewRow();
                        newSpiderDataRow.BeginEdit();
                        newSpiderDataRow["SpiderChartData_ID"] = System.Guid.NewGuid().ToString("B");
                        if (strSpiderGroupID.Length == 0)
                        { newSpiderDataRow["Group_ID"] = ""; }
                        else
                        { newSpiderDataRow["Group_ID"] = strSpiderGroupID; }
                        newSpiderDataRow["FromReportData_ID"] = strReportDataID;
                        newSpiderDataRow["ToReportData_ID"] = strToReport;
                        newSpiderDataRow["CopypeRate"] = iRateAmbigious.ToString();
                        newSpiderDataRow.EndEdit();
                        dtSpiderData.Rows.Add(newSpiderDataRow);
                    }
                }
            }
            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return bResult;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                string strSelectQuery = "SELECT * FROM SpiderChartData where SpiderChartData_ID = ''";
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.InsertCommand = myBuilder.GetInsertCommand();
                myAdapter.InsertCommand.Transaction = myTransaction;
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                // Fill with the empty-key filter returns no rows; it leaves the rows already in
                // dtSpiderData, and their states, untouched.
                myAdapter.Fill(dtSpiderData);
                if (dtSpiderData == null)
                {
                    return bResult;
                }

                DataTable dtSpiderDataChanges = null;
                if (dtSpiderData != null)
                {
                    dtSpiderDataChanges = new DataTable();
                    dtSpiderDataChanges = dtSpiderData.GetChanges();
                }

                try
                {
                    // Rows only loaded and never edited stay out of GetChanges, so only new pairs
                    // and refreshed rates are written.
                    if (dtSpiderDataChanges != null)
                    {
                        myAdapter.Update(dtSpiderDataChanges);
                        myTransaction.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }

            return bResult;
        }
        /// <summary>
        /// Inserts one Keywords row per keyword, all with the same Type, Num and LangID. There is
        /// no transaction and no duplicate check. An empty array counts as success, and a null
        /// strType throws before the try.
        /// </summary>
        public bool InsertKeywordsTable(string[] strKeywords, string strType, int iNum, string strLangID)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            if (strKeywords == null)
            {
                return bResult;
            }
            if (strKeywords.Length == 0)
            { return true; }
            if (strType.Length == 0)
            { return bResult; }
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return false;
                }
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                // ID = -1 matches no row, so the Fill only gives the table the Keywords columns
                // that NewRow and the generated INSERT need.
                string strSelectQuery = "SELECT * FROM Keywords where ID = -1";
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.InsertCommand = myBuilder.GetInsertCommand();
                DataTable dtKeywords = new DataTable();
                myAdapter.Fill(dtKeywords);
                if (dtKeywords == null)
                {
                    return bResult;
                }
                foreach (string strKeyword in strKeywords)
                {
                    DataRow newKeywordRow = dtKeywords.NewRow();
                    newKeywordRow.BeginEdit();
                    newKeywordRow["Keyword"] = strKeyword;
                    newKeywordRow["Type"] = strType;
                    // Type, Num and LangID repeat on every row. Example: three keywords with Num 5
                    // give three rows that differ only in Keyword.
                    newKeywordRow["Num"] = iNum;
                    newKeywordRow["LangID"] = strLangID;
                    newKeywordRow.EndEdit();
                    dtKeywords.Rows.Add(newKeywordRow);
                }
                DataTable dtKeywordsChanges = null;
                if (dtKeywords!= null)
                {
                    dtKeywordsChanges = new DataTable();
                    dtKeywordsChanges = dtKeywords.GetChanges();
                }
                try
                {
                    if (dtKeywordsChanges != null)
                    {
                        // Rows go in as one INSERT each; if one fails, the earlier ones stay
                        // stored and the method returns false.
                        myAdapter.Update(dtKeywordsChanges);
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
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
            return bResult;
        }
        /// <summary>
        /// Inserts the cross product: every keyword paired with every domain. Example: 2 keywords
        /// and 3 domains give 6 rows. An empty array on either side counts as success without
        /// writing.
        /// </summary>
        public bool InsertDomainsTable(string[] strDomains, string[] strKeywords, int iNum, string strLangID)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            // The keyword checks run first, so an empty keyword array returns true even when
            // strDomains is null.
            if (strKeywords == null)
            {
                return bResult;
            }
            if (strKeywords.Length == 0)
            { return true; }
            if (strDomains == null)
            {
                return bResult;
            }
            if (strDomains.Length == 0)
            { return true; }
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return false;
                }
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                string strSelectQuery = "SELECT * FROM Domains where ID = -1";
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.InsertCommand = myBuilder.GetInsertCommand();
                DataTable dtDomains = new DataTable();
                myAdapter.Fill(dtDomains);
                if (dtDomains == null)
                {
                    return bResult;
                }
                // Keywords form the outer loop, so rows are added grouped by keyword: the first
                // keyword with every domain, then the second keyword with every domain.
                foreach (string strKeyword in strKeywords)
                {
                    foreach (string strDomain in strDomains)
                    {
                        DataRow newDamainsRow = dtDomains.NewRow();
                        newDamainsRow.BeginEdit();
                        newDamainsRow["DomainName"] = strDomain;
                        newDamainsRow["Keyword"] = strKeyword;
                        newDamainsRow["Num"] = iNum;
                        newDamainsRow["LangID"] = strLangID;
                        newDamainsRow.EndEdit();
                        dtDomains.Rows.Add(newDamainsRow);
                    }
                }
                DataTable dtDomainsChanges = null;
                if (dtDomains!= null)
                {
                    dtDomainsChanges = new DataTable();
                    dtDomainsChanges = dtDomains.GetChanges();
                }
                try
                {
                    if (dtDomainsChanges != null)
                    {
                        // As in InsertKeywordsTable there is no transaction: one INSERT per row,
                        // and rows sent before a failing one stay stored.
                        myAdapter.Update(dtDomainsChanges);
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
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
            return bResult;
        }
        /// <summary>
        /// 指定のテーブルとクエリからアップデートを行う
        /// </summary>
        /// <param name="dtTable"></param>
        /// <param name="strQuery"></param>
        /// <returns></returns>
        public bool InsertUpdateTable(DataTable dtTable, string strQuery)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            if (dtTable == null)
            {
                return bResult;
            }
            // An empty table returns false here, unlike the insert helpers, which treat an empty
            // input as success.
            if (dtTable.Rows.Count == 0)
            {
                return bResult;
            }
            // A null strQuery throws here, before the try, so it reaches the caller as
            // NullReferenceException without being logged.
            if (strQuery.Length == 0)
            {
                return bResult;
            }

            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return false;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // strQuery decides the table and the key the builder uses. It must select from one
                // table and include that table's key, or the Get*Command calls below throw into
                // the catch, which rethrows.
                myAdapter.SelectCommand.CommandText = strQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.InsertCommand = myBuilder.GetInsertCommand();
                myAdapter.InsertCommand.Transaction = myTransaction;
                // All three commands are generated, so added, modified and deleted rows in dtTable
                // each go out with the matching statement.
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                myAdapter.DeleteCommand = myBuilder.GetDeleteCommand();
                myAdapter.DeleteCommand.Transaction = myTransaction;
                // Fill merges the rows matched by strQuery into dtTable. Rows already in dtTable
                // with matching keys are refreshed, and their pending changes can be overwritten.
                myAdapter.Fill(dtTable);
                if (dtTable == null)
                {
                    return bResult;
                }
                DataTable dtUpdateChanges = null;
                if (dtTable != null)
                {
                    dtUpdateChanges = new DataTable();
                    dtUpdateChanges = dtTable.GetChanges();
                }

                try
                {
                    // With no pending changes nothing is written or committed, and the method
                    // returns the true it got from CheckDBOpen.
                    if (dtUpdateChanges != null)
                    {
                        // Update sends the rows in the order they sit in the changes table, not
                        // grouped by kind, so a delete and an insert of the same key run in that
                        // order.
                        myAdapter.Update(dtUpdateChanges);
                        myTransaction.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    bResult = false;
                    OutputLog.WriteLogData(ex);
                    // The rethrow from here is caught by the outer catch below, which logs the
                    // same exception again and throws it once more, so a failed Update appears
                    // twice in the log.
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }

            return bResult;
        }

        /// <summary>
        /// I-Webで調査対象を取得し、ステータスを1に変更。
        /// </summary>
        /// <returns></returns>
        public DataTable ChangeWebSearchStatus()
        {
            DataTable dtResult = null;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return dtResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return dtResult;
            }
            DbTransaction myTransaction = null;
            try
            {
                bool bResult = CheckDBOpen();
                if (!bResult)
                {
                    return dtResult;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // TOP (1) with ORDER BY ReportData_ID hands out work in insertion order.
                myAdapter.SelectCommand.CommandText = "select top (1) ReportData_ID, FileName, TextData, Status, ModifyDate from ReportData where Status = 0 AND DeleteFlag = 0 AND DataType = 1 ORDER BY ReportData_ID;";
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                // The UPDATE covers only the five selected columns, and its WHERE compares their
                // original values, so the claim fails with a concurrency error if another writer
                // changed the row after this select.
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                dtResult = new DataTable();
                myAdapter.Fill(dtResult);
                if (dtResult == null)
                {
                    return null;
                }
                // An empty table, not null, means nothing is waiting; callers can test Rows.Count
                // to tell that from a failure, which returns null.
                if (dtResult.Rows.Count == 0)
                {
                    return dtResult;
                }
                // Only this one row is claimed; other Status 0 rows wait for later calls.
                dtResult.Rows[0]["Status"] = 1;
                dtResult.Rows[0]["ModifyDate"] = DateTime.Now;
                DataTable dtUpdateChanges = null;
                if (dtResult != null)
                {
                    dtUpdateChanges = new DataTable();
                    dtUpdateChanges = dtResult.GetChanges();
                }

                try
                {
                    if (dtUpdateChanges != null)
                    {
                        myAdapter.Update(dtUpdateChanges);
                        myTransaction.Commit();
                        // After the commit the returned row is marked unchanged, so a caller that
                        // saves the table again does not repeat this UPDATE.
                        dtResult.AcceptChanges();
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
                    if (m_myConnection != null)
                    {
                        m_myConnection.Close();
                        m_myConnection = null;
                    }
                    // A failed claim returns null even though the row was read, so the caller
                    // never receives a row whose new status was not saved.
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return dtResult;
        }
        /// <summary>
        /// ユーザーＩＤからユーザー名とユーザーカナを取得
        /// </summary>
        /// <param name="strUserID"></param>
        /// <param name="strUserName"></param>
        /// <param name="strUserKana"></param>
        private void GetUserIDToUserName(string strUserID, out string strUserName, out string strUserKana)
        {
            strUserName = "";
            strUserKana = "";
            // A null ID throws here, outside the try, and reaches the caller.
            if (strUserID.Length == 0)
            {
                return;
            }
            // The user data lives in a separate file whose path comes from
            // AppEnvironment.GetCopypelnaSettingcylsFilePath, so each lookup opens a second
            // SDFAccess with a connection of its own.
            string strPath = AppEnvironment.GetCopypelnaSettingcylsFilePath();
            SDFAccess sdfAccess = null;
            try
            {
                // If this constructor throws, sdfAccess stays null, the error is only logged, and
                // both outputs stay empty.
                sdfAccess = new SDFAccess(strPath);
                // Single quotes are doubled so the ID can sit inside a SQL string literal.
                DataTable dtUserData = sdfAccess.GetTableDataTable("SELECT * FROM UserData where UserID = '" + strUserID.Replace("'", "''") + "'");
                if (dtUserData != null && dtUserData.Rows.Count > 0)
                {
                    // Only the first matching row is used; further rows with the same UserID are
                    // ignored.
                    strUserName = dtUserData.Rows[0]["UserName"].ToString();
                    strUserKana = dtUserData.Rows[0]["UserKana"].ToString();
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (sdfAccess != null)
                {
                    // Close runs Dispose, which forces a full garbage collection and waits for
                    // finalizers, so every lookup pays that cost.
                    sdfAccess.Close();
                }
            }
        }
        /// <summary>
        /// ファイル名からユーザーＩＤ抜き出し、ユーザー名とカナ取得
        /// </summary>
        /// <param name="strFileName"></param>
        /// <param name="IsFileID"></param>
        /// <param name="strFileIDText"></param>
        /// <param name="strUserID"></param>
        /// <param name="strUserName"></param>
        /// <param name="strUserKana"></param>
        private void GetFileNameToUserName(string strFileName, bool IsFileID, string strFileIDText, out string strUserID, out string strUserName, out string strUserKana)
        {
            // All three outputs are set first, so every early return leaves them empty rather than
            // unassigned.
            strUserID = "";
            strUserName = "";
            strUserKana = "";
            if (strFileName.Length == 0)
            {
                return;
            }
            if (!IsFileID)
            {
                return;
            }
            if (strFileIDText.Length == 0)
            {
                return;
            }
            //ファイル名から特徴文字もしくは特徴数字にて、UserIDを切り出して返却
            if (strFileIDText == "_" || strFileIDText == "-" || strFileIDText == " ")
            {
                // Only these three single characters count as separators. The name is split on
                // that one character and the ID is the part before its first occurrence. Example:
                // "A123_essay.docx" with "_" gives "A123".
                string[] strNames = strFileName.Split(strFileIDText.ToCharArray());
                // A name without the separator splits into one piece and yields no ID.
                if (strNames.Length > 1)
                {
                    // A name that starts with the separator gives an empty first part;
                    // GetUserIDToUserName then returns at once and the name fields stay empty.
                    strUserID = strNames[0];
                    GetUserIDToUserName(strUserID, out strUserName, out strUserKana);
                }
            }
            else
            {
                int iCopyNum = 0;
                // Any other text must parse as a whole number, the fixed length of the ID prefix;
                // text such as "ab" leaves all outputs empty.
                if (!int.TryParse(strFileIDText, out iCopyNum))
                {
                return;
                }

                // The name must be strictly longer than the count. With "5", "12345" alone yields
                // no ID.
                if (strFileName.Length > iCopyNum)
                {
                    // Example: "0042essay.txt" with "4" gives "0042". A negative count passes both
                    // tests, and Substring then throws ArgumentOutOfRangeException, which
                    // InsertReportDataTable's outer catch turns into false.
                    strUserID = strFileName.Substring(0, iCopyNum);
                    GetUserIDToUserName(strUserID, out strUserName, out strUserKana);
                }
            }
        }
        /// <summary>
        /// 調査対象のデータベースへファイルのパスを挿入する。
        /// </summary>
        /// <param name="strReportFilePaths"></param>
        /// <param name="IsFileID"></param>
        /// <param name="strFileIDText"></param>
        /// <returns></returns>
        public bool InsertReportDataTable(string[] strReportFilePaths, bool IsFileID, string strFileIDText)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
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
            
            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return false;
                }
                // Reading the existing paths and inserting the new ones share this one
                // transaction.
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // All non-deleted report paths are loaded so the duplicate check below runs in
                // memory.
                string strSelectQuery = "select ReportData_ID, FileName, FilePath, CopypeRate, DataType, Status, CreateDate, ModifyDate, UserID, UserName, UserKana from ReportData WHERE DataType = 0 AND DeleteFlag = 0";
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                // The selected column list decides which columns the generated INSERT fills;
                // TextData and Keyword are not selected, so new rows are inserted without them.
                myAdapter.InsertCommand = myBuilder.GetInsertCommand();
                myAdapter.InsertCommand.Transaction = myTransaction;
                DataTable dtReportData = new DataTable();
                myAdapter.Fill(dtReportData);
                if (dtReportData == null)
                {
                    return bResult;
                }
                foreach (string strReportFilePath in strReportFilePaths)
                {
                    // Quotes are doubled for the DataTable.Select filter literal.
                    string strEscapeFilePath = strReportFilePath.Replace("'", "''");
                    // The search also covers rows added earlier in this loop, so a path listed
                    // twice in the array is inserted once.
                    DataRow[] trReportRow = dtReportData.Select("FilePath = '" + strEscapeFilePath + "'");
                    // Select compares using the DataTable's CaseSensitive setting, false by
                    // default, so "C:\A.doc" and "c:\a.doc" count as the same path.
                    if (trReportRow.Length == 0)
                    {
                        DataRow newReportDataRow = dtReportData.NewRow();
                        newReportDataRow.BeginEdit();
                        // FileName keeps its extension; GetFileNameToUserName receives this name,
                        // not the full path.
                        string strFileName = System.IO.Path.GetFileName(strReportFilePath);
                        newReportDataRow["FileName"] = strFileName;
                        newReportDataRow["FilePath"] = strReportFilePath;
                        // -1 marks the rate as not yet computed, the same marker
                        // InsertAmbiguousData writes for reports it creates.
                        newReportDataRow["CopypeRate"] = -1;
                        newReportDataRow["DataType"] = 0;
                        newReportDataRow["Status"] = 0;
                        DateTime date = DateTime.Now;
                        newReportDataRow["CreateDate"] = date;
                        newReportDataRow["ModifyDate"] = date;
                        string strUserID = "";
                        string strUserName = "";
                        string strUserKana = "";
                        // The user lookup opens the other file while this transaction is still
                        // open, once per new path.
                        GetFileNameToUserName(strFileName, IsFileID, strFileIDText, out strUserID, out strUserName, out strUserKana);
                        newReportDataRow["UserID"] = strUserID;
                        newReportDataRow["UserName"] = strUserName;
                        newReportDataRow["UserKana"] = strUserKana;
                        newReportDataRow.EndEdit();
                        dtReportData.Rows.Add(newReportDataRow);
                    }
                }
                DataTable dtReportDataChanges = null;
                if (dtReportData != null)
                {
                    dtReportDataChanges = new DataTable();
                    dtReportDataChanges = dtReportData.GetChanges();
                }
                try
                {
                    // When every path already exists, GetChanges gives null, nothing is committed,
                    // and the method returns true from CheckDBOpen.
                    if (dtReportDataChanges != null)
                    {
                        myAdapter.Update(dtReportDataChanges);
                        myTransaction.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return bResult;
        }
        /// <summary>
        /// 調査対象のファイルを取得しステータスを1にかえる。
        /// </summary>
        /// <returns></returns>
        public DataTable ChangeAnalysieStatus()
        {
            DataTable dtResult = null;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return dtResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return dtResult;
            }
            DbTransaction myTransaction = null;
            try
            {
                bool bResult = CheckDBOpen();
                if (!bResult)
                {
                    return dtResult;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // Same claim as ChangeWebSearchStatus but for DataType 0 rows, and FilePath is
                // included so the caller can read the file.
                myAdapter.SelectCommand.CommandText = "select top (1) ReportData_ID, FileName, FilePath, TextData, Status, ModifyDate from ReportData where Status = 0 AND DeleteFlag = 0 AND DataType = 0 ORDER BY ReportData_ID;";
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                dtResult = new DataTable();
                myAdapter.Fill(dtResult);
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
                DataTable dtUpdateChanges = null;
                if (dtResult != null)
                {
                    dtUpdateChanges = new DataTable();
                    dtUpdateChanges = dtResult.GetChanges();
                }

                try
                {
                    if (dtUpdateChanges != null)
                    {
                        myAdapter.Update(dtUpdateChanges);
                        myTransaction.Commit();
                        // AcceptChanges runs only after the commit; on failure the catch returns
                        // null instead of this table.
                        dtResult.AcceptChanges();
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return dtResult;
        }

        /// <summary>
        /// 指定の調査対象のテキストを更新し、曖昧性を取り消して更新する。
        /// </summary>
        /// <param name="strReportDataID">対象レポートデータＩＤ</param>
        /// <param name="strTextData">更新対象のテキスト情報</param>
        /// <param name="dtAmbiDataTable">追加する曖昧性データ情報</param>
        /// <returns></returns>
        public bool UpdateAmbiguousData(string strReportDataID, string strTextData, DataTable dtAmbiDataTable)
        {
            bool bResult = false;
            if (!IsReportDataID(strReportDataID))
            {
                return bResult;
            }
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            if (strReportDataID.Length == 0)
            {
                return bResult;
            }
            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return bResult;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                string strSelectQuery = "SELECT * FROM ReportData where ReportData_ID = " + strReportDataID;
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                DataTable dtReportData = new DataTable();
                myAdapter.Fill(dtReportData);

                if (dtReportData == null)
                {
                    return bResult;
                }
                if (dtReportData.Rows.Count == 0)
                {
                    return bResult;
                }
                DataRow dr = dtReportData.Rows[0];
                // Keyword, PageTitle and Comment are cleared and CopypeRate reset to -1. Existing
                // AmbiguousData and CompData rows of the report are not removed here; the new
                // fragments are added beside them.
                dr["Keyword"] = "";
                dr["PageTitle"] = "";
                dr["TextData"] = strTextData;
                dr["Status"] = "2";
                dr["CopypeRate"] = "-1";
                dr["DeleteFlag"] = "0";
                dr["ModifyDate"] = DateTime.Now;
                dr["Comment"] = "";
                DataTable dtReportDataChanges = null;
                if (dtReportData != null)
                {
                    dtReportDataChanges = new DataTable();
                    dtReportDataChanges = dtReportData.GetChanges();
                }
                DataTable dtAmbiguousDataChanges = null;
                DbDataAdapter myAdapterAD = null;
                if (dtAmbiDataTable != null)
                {
                    myAdapterAD = m_myProvider.CreateDataAdapter();
                    myAdapterAD.SelectCommand = m_myProvider.CreateCommand();
                    myAdapterAD.SelectCommand.Connection = m_myConnection;
                    myAdapterAD.SelectCommand.Transaction = myTransaction;
                    string strSelectQAD = "SELECT * FROM AmbiguousData where AmbiguousData_ID = ''";
                    myAdapterAD.SelectCommand.CommandText = strSelectQAD;
                    DbCommandBuilder myBuilderAD = m_myProvider.CreateCommandBuilder();
                    myBuilderAD.DataAdapter = myAdapterAD;
                    myAdapterAD.InsertCommand = myBuilderAD.GetInsertCommand();
                    myAdapterAD.InsertCommand.Transaction = myTransaction;
                    dtAmbiguousDataChanges = new DataTable();
                    myAdapterAD.Fill(dtAmbiguousDataChanges);
                    foreach (DataRow ADrow in dtAmbiDataTable.Rows)
                    {
                        DataRow newAmbiguousDataRow = dtAmbiguousDataChanges.NewRow();
                        newAmbiguousDataRow.BeginEdit();
                        newAmbiguousDataRow["AmbiguousData_ID"] = System.Guid.NewGuid().ToString("B");
                        newAmbiguousDataRow["FromPoint"] = ADrow["FromPoint"];
                        newAmbiguousDataRow["ToPoint"] = ADrow["ToPoint"];
                        newAmbiguousDataRow["OriginalString"] = ADrow["OriginalString"];
                        newAmbiguousDataRow["AmbiguousString"] = ADrow["AmbiguousString"];
                        newAmbiguousDataRow["RefFlag"] = ADrow["RefFlag"];
                        newAmbiguousDataRow["DeleteFlag"] = "0";
                        newAmbiguousDataRow.EndEdit();
                        dtAmbiguousDataChanges.Rows.Add(newAmbiguousDataRow);
                    }
                }
                try
                {
                    if (dtReportDataChanges != null)
                    {
                        // The report update goes first; the fragment rows are written afterwards
                        // within the same transaction.
                        myAdapter.Update(dtReportDataChanges);
                        // Times only the fragment insert and commit; the measured value is not
                        // returned or logged.
                        System.Diagnostics.Stopwatch sw1 = new System.Diagnostics.Stopwatch();
                        sw1.Start();
                        if (dtAmbiguousDataChanges != null)
                        {
                            foreach (DataRow ADrow in dtAmbiguousDataChanges.Rows)
                            {
                                // The ID is set after the report update and before the fragment
                                // inserts, matching the insert order used in
                                // InsertAmbiguousData(InsertAmbiData).
                                ADrow["ReportData_ID"] = strReportDataID;
                            }
                            if (myAdapterAD != null)
                            {
                                myAdapterAD.Update(dtAmbiguousDataChanges);
                            }
                        }
                        myTransaction.Commit();
                        bResult = true;
                        sw1.Stop();
                        long time1 = sw1.ElapsedMilliseconds;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return bResult;
        }

        /// <summary>
        /// 調査対象を確認しステータスを3に変更する。
        /// </summary>
        /// <returns></returns>
        public DataTable ChangeCopypeStatus()
        {
            DataTable dtResult = null;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return dtResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return dtResult;
            }

            DbTransaction myTransaction = null;
            try
            {
                bool bResult = CheckDBOpen();
                if (!bResult)
                {
                    return dtResult;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // Picks the lowest-ID DataType 0 row in Status 2, the state set when its text was
                // stored, and moves it to 3.
                myAdapter.SelectCommand.CommandText = "select top (1) ReportData_ID, FileName, FilePath, TextData, Status, ModifyDate from ReportData where Status = 2 AND DeleteFlag = 0 AND DataType = 0 ORDER BY ReportData_ID;";
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                dtResult = new DataTable();
                myAdapter.Fill(dtResult);
                if (dtResult == null)
                {
                    return null;
                }
                if (dtResult.Rows.Count == 0)
                {
                    return dtResult;
                }
                dtResult.Rows[0]["Status"] = 3;
                dtResult.Rows[0]["ModifyDate"] = DateTime.Now;
                DataTable dtUpdateChanges = null;
                if (dtResult != null)
                {
                    dtUpdateChanges = new DataTable();
                    dtUpdateChanges = dtResult.GetChanges();
                }

                try
                {
                    if (dtUpdateChanges != null)
                    {
                        myAdapter.Update(dtUpdateChanges);
                        myTransaction.Commit();
                        dtResult.AcceptChanges();
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return dtResult;
        }
        /// <summary>
        /// 一致リストを比較用データテーブルへ登録する。
        /// </summary>
        /// <param name="dtCompData">各比較データのリスト</param>
        /// <param name="dtFullMatch">一致リスト</param>
        /// <param name="iType">比較データの種別</param>
        /// <returns></returns>
        private bool CreateCompData(ref DataTable dtCompData, DataTable dtFullMatch, int iType)
        {
            // Turns each match row into one forward link and, when the target is DataType 0, one
            // reverse link, both of type iType. A side whose RefFlag reads "1" gets no link
            // starting from it.
            bool bResult = false;
            // A null list returns false. InsertCompData does not check this result, so its save
            // then runs with whatever dtCompData already holds.
            if(dtCompData == null || dtFullMatch == null)
            {
                return bResult;
            }
            try
            {
                foreach (DataRow drWebMatch in dtFullMatch.Rows)
                {
                    // NewRow is called even when the forward link is skipped; such a row is never
                    // added, so it leaves nothing in the table.
                    DataRow newCompData = dtCompData.NewRow();
                    string strFromRef = "";
                    try
                    {
                        // A missing column or value is treated as "not flagged". Leaving the catch
                        // out would end the whole loop on the first such row.
                        strFromRef = drWebMatch["FromRefFlag"].ToString();
                    }
                    catch { }
                    // Example: FromRefFlag "1" skips A→B, but if ToRefFlag is not "1" and the
                    // target is DataType 0, the reverse B→A is still added.
                    if (strFromRef != "1")
                    {
                        newCompData["CompData_ID"] = System.Guid.NewGuid().ToString("B");
                        newCompData["FromAmbiguousData_ID"] = drWebMatch["FromAmbiguousData_ID"];
                        newCompData["ToAmbiguousData_ID"] = drWebMatch["ToAmbiguousData_ID"];
                        newCompData["Type"] = iType;
                        newCompData["FromReport_ID"] = drWebMatch["FromReport_ID"];
                        newCompData["ToReport_ID"] = drWebMatch["ToReport_ID"];
                        dtCompData.Rows.Add(newCompData);
                    }

                    // Reverse links exist only for DataType 0 targets, so web and library entries
                    // never get links that start from them.
                    if (drWebMatch["DataType"].ToString() == "0")
                    {
                        string strToRef = "";
                        try
                        {
                            // ToRefFlag is read with the same guard; a missing column or value
                            // counts as not flagged.
                            strToRef = drWebMatch["ToRefFlag"].ToString();
                        }
                        catch { }
                        if (strToRef != "1")
                        {
                            DataRow webMatchCompData = dtCompData.NewRow();
                            webMatchCompData["CompData_ID"] = System.Guid.NewGuid().ToString("B");
                            // The reverse row swaps both fragment IDs and both report IDs of the
                            // forward one.
                            webMatchCompData["FromAmbiguousData_ID"] = drWebMatch["ToAmbiguousData_ID"];
                            webMatchCompData["ToAmbiguousData_ID"] = drWebMatch["FromAmbiguousData_ID"];
                            webMatchCompData["Type"] = iType;
                            webMatchCompData["FromReport_ID"] = drWebMatch["ToReport_ID"];
                            webMatchCompData["ToReport_ID"] = drWebMatch["FromReport_ID"];
                            dtCompData.Rows.Add(webMatchCompData);
                        }
                    }
                }
                // true only when every row was handled; an error part way leaves the rows added so
                // far in dtCompData and returns false.
                bResult = true;
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            return bResult;
        }
        /// <summary>
        /// 完全一致リストと曖昧マッチングリストを比較用データテーブルへ登録する。
        /// </summary>
        /// <param name="dtCompData">各比較データのリスト</param>
        /// <param name="dtFullMatch">完全一致リスト</param>
        /// <param name="dtAmbiMatch">曖昧マッチングリスト</param>
        /// <returns></returns>
        private bool CreateCompData(ref DataTable dtCompData, DataTable dtFullMatch, DataTable dtAmbiMatch)
        {
            // Adds a forward and a reverse link for every row of both lists, type 0 for full
            // matches and type 1 for ambiguous ones, with none of the RefFlag or DataType checks
            // of the other overload. Example: 3 full and 2 ambiguous matches give 10 rows.
            bool bResult = false;
            if (dtCompData == null || dtFullMatch == null || dtAmbiMatch == null)
            {
                return bResult;
            }
            try
            {
                foreach (DataRow drFullMatch in dtFullMatch.Rows)
                {
                    DataRow fullMatchOrigin = dtCompData.NewRow();
                    fullMatchOrigin["CompData_ID"] = System.Guid.NewGuid().ToString("B");
                    fullMatchOrigin["FromAmbiguousData_ID"] = drFullMatch["FromAmbiguousData_ID"];
                    fullMatchOrigin["ToAmbiguousData_ID"] = drFullMatch["ToAmbiguousData_ID"];
                    fullMatchOrigin["Type"] = 0;
                    fullMatchOrigin["FromReport_ID"] = drFullMatch["FromReport_ID"];
                    fullMatchOrigin["ToReport_ID"] = drFullMatch["ToReport_ID"];
                    dtCompData.Rows.Add(fullMatchOrigin);

                    DataRow fullMatchOposite = dtCompData.NewRow();
                    fullMatchOposite["CompData_ID"] = System.Guid.NewGuid().ToString("B");
                    fullMatchOposite["FromAmbiguousData_ID"] = drFullMatch["ToAmbiguousData_ID"];
                    fullMatchOposite["ToAmbiguousData_ID"] = drFullMatch["FromAmbiguousData_ID"];
                    fullMatchOposite["Type"] = 0;
                    fullMatchOposite["FromReport_ID"] = drFullMatch["ToReport_ID"];
                    fullMatchOposite["ToReport_ID"] = drFullMatch["FromReport_ID"];
                    dtCompData.Rows.Add(fullMatchOposite);
                }
                foreach (DataRow drAmbiMath in dtAmbiMatch.Rows)
                {
                    DataRow ambiMatchOrigin = dtCompData.NewRow();
                    ambiMatchOrigin["CompData_ID"] = System.Guid.NewGuid().ToString("B");
                    ambiMatchOrigin["FromAmbiguousData_ID"] = drAmbiMath["FromAmbiguousData_ID"];
                    ambiMatchOrigin["ToAmbiguousData_ID"] = drAmbiMath["ToAmbiguousData_ID"];
                    ambiMatchOrigin["Type"] = 1;
                    ambiMatchOrigin["FromReport_ID"] = drAmbiMath["FromReport_ID"];
                    ambiMatchOrigin["ToReport_ID"] = drAmbiMath["ToReport_ID"];
                    dtCompData.Rows.Add(ambiMatchOrigin);

                    DataRow ambiMatchOposite = dtCompData.NewRow();
                    ambiMatchOposite["CompData_ID"] = System.Guid.NewGuid().ToString("B");
                    ambiMatchOposite["FromAmbiguousData_ID"] = drAmbiMath["ToAmbiguousData_ID"];
                    ambiMatchOposite["ToAmbiguousData_ID"] = drAmbiMath["FromAmbiguousData_ID"];
                    ambiMatchOposite["Type"] = 1;
                    ambiMatchOposite["FromReport_ID"] = drAmbiMath["ToReport_ID"];
                    ambiMatchOposite["ToReport_ID"] = drAmbiMath["FromReport_ID"];
                    dtCompData.Rows.Add(ambiMatchOposite);
                }
                bResult = true;
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            return bResult;
        }
        /// <summary>
        /// 指定の調査対象の比較データを作成し、新規保存する。
        /// </summary>
        /// <param name="strReportDataID">調査対象のファイルのレポートＩＤ</param>
        /// <param name="strStartReportID"></param>
        /// <param name="oLock">保存時のロックオブジェクト</param>
        /// <returns></returns>
        public bool InsertCompData(string strReportDataID, string strStartReportID, object oLock)
        {
            bool bResult = false;
            // The ID is spliced into the match SQL many times below, so it must parse as int
            // before any query runs.
            if (!IsReportDataID(strReportDataID))
            {
                return bResult;
            }
            // A report with no fragments skips matching. It is still marked as compared below,
            // with CopypeRate -1.
            int iAmbiguousCount = GetRecordCount("SELECT COUNT(AmbiguousData_ID) FROM AmbiguousData WHERE ReportData_ID = " + strReportDataID);
            // The empty-ID filter returns no rows, so the CompData schema is loaded without data.
            // A null result here throws on Clone.
            DataTable dtCompData = GetTableDataTable("SELECT * FROM CompData WHERE CompData_ID = ''");
            // Clone copies the CompData columns without rows, so ambiguous links are collected
            // apart from the full-match links saved first.
            DataTable dtAmbiCompData = dtCompData.Clone();
            // The rate passed to both save steps stays -1; the real rate is worked out later by
            // ReRateCheckReportData.
            float iCopypeRate = -1;
            DataTable dtFullMatchData = null;
            DataTable dtAmbiMatchData = null;
            // With no fragments both match queries are skipped, and only the final status update
            // below runs.
            if (iAmbiguousCount > 0)
            {
                StringBuilder ssFullMatch = new StringBuilder();
                ssFullMatch.Append("select FromRefFlag, ToRefFlag, FromAmbiguousData_ID, ToAmbiguousData_ID, FromReport_ID, ToReport_ID, DataType from (");
                ssFullMatch.Append("select * from (");
                ssFullMatch.Append("select FromAmbiData.RefFlag AS FromRefFlag,ToAmbiData.RefFlag AS ToRefFlag, FromAmbiData.AmbiguousData_ID AS FromAmbiguousData_ID, ToAmbiData.AmbiguousData_ID AS ToAmbiguousData_ID, FromAmbiData.ReportData_ID AS FromReport_ID, ToAmbiData.ReportData_ID AS ToReport_ID from ");
                // The RefFlag of this report's fragments is carried as FromRefFlag so
                // CreateCompData can skip forward links for flagged fragments.
                ssFullMatch.Append("(select AmbiguousData_ID, ReportData_ID, OriginalString, RefFlag from ");
                ssFullMatch.Append("AmbiguousData");
                ssFullMatch.Append(" where ReportData_ID = ");
                ssFullMatch.Append(strReportDataID);
                ssFullMatch.Append(") As FromAmbiData INNER JOIN ");
                // The other side joins ReportData to reach DataType, which both the ID filter and
                // the outer result need.
                ssFullMatch.Append("(select AmbiguousData_ID, ");
                ssFullMatch.Append("AmbiguousData");
                ssFullMatch.Append(".ReportData_ID, OriginalString, DataType, RefFlag from ");
                ssFullMatch.Append("AmbiguousData");
                ssFullMatch.Append(" INNER JOIN ");
                ssFullMatch.Append("ReportData");
                ssFullMatch.Append(" ON ");
                ssFullMatch.Append("AmbiguousData");
                ssFullMatch.Append(".ReportData_ID = ");
                ssFullMatch.Append("ReportData");
                ssFullMatch.Append(".ReportData_ID where (");
                ssFullMatch.Append("AmbiguousData");
                ssFullMatch.Append(".ReportData_ID < ");
                ssFullMatch.Append(strReportDataID);
                // Only reports with a lower ID are compared. Each pair of reports is therefore
                // examined once, when the later one is processed, and the reverse rows from
                // CreateCompData cover the other direction.
                ssFullMatch.Append(" OR DataType <> 0) AND ");
                ssFullMatch.Append("AmbiguousData");
                ssFullMatch.Append(".DeleteFlag = 0) As ToAmbiData ");
                // Equality on the whole OriginalString: a fragment matches only identical text,
                // and one fragment can match many targets, giving one result row per pair.
                ssFullMatch.Append("ON FromAmbiData.OriginalString = ToAmbiData.OriginalString");
                // Pairs already in CompData for this report are left out, so running the method
                // again adds only new links.
                ssFullMatch.Append(") AS DoneCheck WHERE NOT EXISTS (select FromAmbiguousData_ID, ToAmbiguousData_ID, FromReport_ID from CompData WHERE CompData.FromReport_ID = ");
                ssFullMatch.Append(strReportDataID);
                ssFullMatch.Append(" AND DoneCheck.FromAmbiguousData_ID = CompData.FromAmbiguousData_ID AND DoneCheck.ToAmbiguousData_ID = CompData.ToAmbiguousData_ID)");
                // The join brings in the target's DataType, which CreateCompData uses to decide on
                // reverse rows.
                ssFullMatch.Append(") AS AddCompData INNER JOIN ReportData ON AddCompData.ToReport_ID = ReportData.ReportData_ID");
                // A failed query gives null; CreateCompData then adds nothing, and the first save
                // runs with an empty table.
                dtFullMatchData = GetTableDataTable(ssFullMatch.ToString());
                CreateCompData(ref dtCompData, dtFullMatchData, 0);
                // oLock serializes the saves among callers that share it; the match queries above
                // run outside the lock.
                lock (oLock)
                {
                    // The private InsertCompData closes the connection when done, so the next
                    // query reopens it through CheckDBOpen.
                    bResult = InsertCompData(strReportDataID, iCopypeRate, dtCompData);
                }
                // A failed first save returns here, before the ambiguous links are looked for and
                // before the report's Status changes.
                if (!bResult)
                {
                    return bResult;
                }

                //既存のデータを抽出して比較対象とする
                StringBuilder ssAmbiMatch = new StringBuilder();
                ssAmbiMatch.Append("select FromRefFlag, ToRefFlag, FromAmbiguousData_ID, ToAmbiguousData_ID, FromReport_ID, ToReport_ID, DataType from (");
                ssAmbiMatch.Append("select * from (");
                ssAmbiMatch.Append("select * from");
                ssAmbiMatch.Append("(select FromAmbiData.RefFlag AS FromRefFlag, ToAmbiData.RefFlag AS ToRefFlag, FromAmbiData.AmbiguousData_ID AS FromAmbiguousData_ID, ToAmbiData.AmbiguousData_ID AS ToAmbiguousData_ID, FromAmbiData.ReportData_ID AS FromReport_ID, ToAmbiData.ReportData_ID AS ToReport_ID ");
                ssAmbiMatch.Append("from ");
                ssAmbiMatch.Append("(select AmbiguousData_ID, ReportData_ID, AmbiguousString, RefFlag from ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(" where ReportData_ID = ");
                ssAmbiMatch.Append(strReportDataID);
                // Empty ambiguous strings are excluded; otherwise every fragment without one would
                // match every other such fragment.
                ssAmbiMatch.Append(" AND AmbiguousString <> '') As FromAmbiData ");
                ssAmbiMatch.Append("INNER JOIN ");
                ssAmbiMatch.Append("(select AmbiguousData_ID, ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(".ReportData_ID, AmbiguousString, DataType, RefFlag from ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(" INNER JOIN ");
                ssAmbiMatch.Append("ReportData");
                ssAmbiMatch.Append(" ON ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(".ReportData_ID = ");
                ssAmbiMatch.Append("ReportData");
                ssAmbiMatch.Append(".ReportData_ID where (");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(".ReportData_ID < ");
                ssAmbiMatch.Append(strReportDataID);
                ssAmbiMatch.Append(" OR DataType <> 0) AND ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(".DeleteFlag = 0) As ToAmbiData ");
                // Example: two fragments with equal AmbiguousString but different OriginalString
                // give one type 1 link; if their OriginalString were also equal, the pair is
                // already a type 0 link and is skipped.
                ssAmbiMatch.Append("ON FromAmbiData.AmbiguousString = ToAmbiData.AmbiguousString) ");
                ssAmbiMatch.Append("AS AmbiCheck ");
                // Pairs whose OriginalString also matches are excluded here, since they were
                // stored above as full matches and would otherwise be stored again as type 1.
                ssAmbiMatch.Append("WHERE NOT EXISTS (SELECT 0 FROM ");
                ssAmbiMatch.Append("(select FromAmbiData.AmbiguousData_ID AS FromAmbiguousData_ID, ToAmbiData.AmbiguousData_ID AS ToAmbiguousData_ID, FromAmbiData.ReportData_ID AS FromReport_ID, ToAmbiData.ReportData_ID AS ToReport_ID ");
                ssAmbiMatch.Append("from ");
                ssAmbiMatch.Append("(select AmbiguousData_ID, ReportData_ID, OriginalString from ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(" where ReportData_ID = ");
                ssAmbiMatch.Append(strReportDataID);
                ssAmbiMatch.Append(") As FromAmbiData ");
                ssAmbiMatch.Append("INNER JOIN ");
                ssAmbiMatch.Append("(select AmbiguousData_ID, ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(".ReportData_ID, OriginalString, DataType from ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(" INNER JOIN ");
                ssAmbiMatch.Append("ReportData");
                ssAmbiMatch.Append(" ON ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(".ReportData_ID = ");
                ssAmbiMatch.Append("ReportData");
                ssAmbiMatch.Append(".ReportData_ID where (");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(".ReportData_ID < ");
                ssAmbiMatch.Append(strReportDataID);
                ssAmbiMatch.Append(" OR DataType <> 0) AND ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(".DeleteFlag = 0) As ToAmbiData ");
                ssAmbiMatch.Append("ON FromAmbiData.OriginalString = ToAmbiData.OriginalString) ");
                ssAmbiMatch.Append("AS OrgCheck ");
                ssAmbiMatch.Append("WHERE OrgCheck.FromAmbiguousData_ID = AmbiCheck.FromAmbiguousData_ID ");
                ssAmbiMatch.Append("AND OrgCheck.ToAmbiguousData_ID = AmbiCheck.ToAmbiguousData_ID)");
                ssAmbiMatch.Append(") AS DoneCheck WHERE NOT EXISTS (select FromAmbiguousData_ID, ToAmbiguousData_ID, FromReport_ID from CompData WHERE CompData.FromReport_ID = ");
                ssAmbiMatch.Append(strReportDataID);
                ssAmbiMatch.Append(" AND DoneCheck.FromAmbiguousData_ID = CompData.FromAmbiguousData_ID AND DoneCheck.ToAmbiguousData_ID = CompData.ToAmbiguousData_ID)");
                ssAmbiMatch.Append(") AS AddCompData INNER JOIN ReportData ON AddCompData.ToReport_ID = ReportData.ReportData_ID");
                // The first save ran before this query, so the CompData filter also excludes the
                // full-match pairs stored a moment ago.
                dtAmbiMatchData = GetTableDataTable(ssAmbiMatch.ToString());
                CreateCompData(ref dtAmbiCompData, dtAmbiMatchData, 1);
            }
            // InsertCompData2 updates the report row even when dtAmbiCompData is empty, so this
            // second step runs whenever the first save succeeded or was skipped.
            lock (oLock)
            {
                // The ambiguous links are saved together with the status change to 4, in one
                // transaction.
                bResult = InsertCompData2(strReportDataID, iCopypeRate, dtAmbiCompData);
            }
            return bResult;
        }
        /// <summary>
        /// Same as InsertCompData, but the targets are web and library entries only (DataType not
        /// 0), with no report-to-report comparison.
        /// </summary>
        public bool InsertCompDataSiteOnly(string strReportDataID, string strStartReportID, object oLock)
        {
            bool bResult = false;
            if (!IsReportDataID(strReportDataID))
            {
                return bResult;
            }
            int iAmbiguousCount = GetRecordCount("SELECT COUNT(AmbiguousData_ID) FROM AmbiguousData WHERE ReportData_ID = " + strReportDataID);
            DataTable dtCompData = GetTableDataTable("SELECT * FROM CompData WHERE CompData_ID = ''");
            DataTable dtAmbiCompData = dtCompData.Clone();
            float iCopypeRate = -1;
            DataTable dtFullMatchData = null;
            DataTable dtAmbiMatchData = null;
            if (iAmbiguousCount > 0)
            {
                StringBuilder ssFullMatch = new StringBuilder();
                ssFullMatch.Append("select FromRefFlag, ToRefFlag, FromAmbiguousData_ID, ToAmbiguousData_ID, FromReport_ID, ToReport_ID, DataType from (");
                ssFullMatch.Append("select * from (");
                ssFullMatch.Append("select FromAmbiData.RefFlag AS FromRefFlag, ToAmbiData.RefFlag AS ToRefFlag, FromAmbiData.AmbiguousData_ID AS FromAmbiguousData_ID, ToAmbiData.AmbiguousData_ID AS ToAmbiguousData_ID, FromAmbiData.ReportData_ID AS FromReport_ID, ToAmbiData.ReportData_ID AS ToReport_ID from ");
                ssFullMatch.Append("(select AmbiguousData_ID, ReportData_ID, OriginalString, RefFlag from ");
                ssFullMatch.Append("AmbiguousData");
                ssFullMatch.Append(" where ReportData_ID = ");
                ssFullMatch.Append(strReportDataID);
                ssFullMatch.Append(") As FromAmbiData INNER JOIN ");
                ssFullMatch.Append("(select AmbiguousData_ID, ");
                ssFullMatch.Append("AmbiguousData");
                ssFullMatch.Append(".ReportData_ID, OriginalString, DataType, RefFlag from ");
                ssFullMatch.Append("AmbiguousData");
                ssFullMatch.Append(" INNER JOIN ");
                ssFullMatch.Append("ReportData");
                ssFullMatch.Append(" ON ");
                ssFullMatch.Append("AmbiguousData");
                ssFullMatch.Append(".ReportData_ID = ");
                ssFullMatch.Append("ReportData");
                // Without the lower-ID test, only DataType filters the targets, so every web and
                // library fragment is a candidate whatever its report ID.
                ssFullMatch.Append(".ReportData_ID where DataType <> 0 AND ");
                ssFullMatch.Append("AmbiguousData");
                ssFullMatch.Append(".DeleteFlag = 0) As ToAmbiData ");
                ssFullMatch.Append("ON FromAmbiData.OriginalString = ToAmbiData.OriginalString");
                ssFullMatch.Append(") AS DoneCheck WHERE NOT EXISTS (select FromAmbiguousData_ID, ToAmbiguousData_ID, FromReport_ID from CompData WHERE CompData.FromReport_ID = ");
                ssFullMatch.Append(strReportDataID);
                ssFullMatch.Append(" AND DoneCheck.FromAmbiguousData_ID = CompData.FromAmbiguousData_ID AND DoneCheck.ToAmbiguousData_ID = CompData.ToAmbiguousData_ID)");
                ssFullMatch.Append(") AS AddCompData INNER JOIN ReportData ON AddCompData.ToReport_ID = ReportData.ReportData_ID");
                dtFullMatchData = GetTableDataTable(ssFullMatch.ToString());
                CreateCompData(ref dtCompData, dtFullMatchData, 0);
                // The same lock object guards both saves as in InsertCompData, so this method and
                // InsertCompData exclude each other only when callers pass them the same object.
                lock (oLock)
                {
                    bResult = InsertCompData(strReportDataID, iCopypeRate, dtCompData);
                }
                if (!bResult)
                {
                    return bResult;
                }

                //既存のデータを抽出して比較対象とする
                StringBuilder ssAmbiMatch = new StringBuilder();
                ssAmbiMatch.Append("select FromRefFlag, ToRefFlag, FromAmbiguousData_ID, ToAmbiguousData_ID, FromReport_ID, ToReport_ID, DataType from (");
                ssAmbiMatch.Append("select * from (");
                ssAmbiMatch.Append("select * from");
                ssAmbiMatch.Append("(select FromAmbiData.RefFlag AS FromRefFlag, ToAmbiData.RefFlag AS ToRefFlag, FromAmbiData.AmbiguousData_ID AS FromAmbiguousData_ID, ToAmbiData.AmbiguousData_ID AS ToAmbiguousData_ID, FromAmbiData.ReportData_ID AS FromReport_ID, ToAmbiData.ReportData_ID AS ToReport_ID ");
                ssAmbiMatch.Append("from ");
                ssAmbiMatch.Append("(select AmbiguousData_ID, ReportData_ID, AmbiguousString, RefFlag from ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(" where ReportData_ID = ");
                ssAmbiMatch.Append(strReportDataID);
                ssAmbiMatch.Append(" AND AmbiguousString <> '') As FromAmbiData ");
                ssAmbiMatch.Append("INNER JOIN ");
                ssAmbiMatch.Append("(select AmbiguousData_ID, ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(".ReportData_ID, AmbiguousString, DataType, RefFlag from ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(" INNER JOIN ");
                ssAmbiMatch.Append("ReportData");
                ssAmbiMatch.Append(" ON ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(".ReportData_ID = ");
                ssAmbiMatch.Append("ReportData");
                ssAmbiMatch.Append(".ReportData_ID where DataType <> 0 AND ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(".DeleteFlag = 0) As ToAmbiData ");
                ssAmbiMatch.Append("ON FromAmbiData.AmbiguousString = ToAmbiData.AmbiguousString) ");
                ssAmbiMatch.Append("AS AmbiCheck ");
                ssAmbiMatch.Append("WHERE NOT EXISTS (SELECT 0 FROM ");
                ssAmbiMatch.Append("(select FromAmbiData.AmbiguousData_ID AS FromAmbiguousData_ID, ToAmbiData.AmbiguousData_ID AS ToAmbiguousData_ID, FromAmbiData.ReportData_ID AS FromReport_ID, ToAmbiData.ReportData_ID AS ToReport_ID ");
                ssAmbiMatch.Append("from ");
                ssAmbiMatch.Append("(select AmbiguousData_ID, ReportData_ID, OriginalString from ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(" where ReportData_ID = ");
                ssAmbiMatch.Append(strReportDataID);
                ssAmbiMatch.Append(") As FromAmbiData ");
                ssAmbiMatch.Append("INNER JOIN ");
                ssAmbiMatch.Append("(select AmbiguousData_ID, ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(".ReportData_ID, OriginalString, DataType from ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(" INNER JOIN ");
                ssAmbiMatch.Append("ReportData");
                ssAmbiMatch.Append(" ON ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(".ReportData_ID = ");
                ssAmbiMatch.Append("ReportData");
                ssAmbiMatch.Append(".ReportData_ID where DataType <> 0 AND ");
                ssAmbiMatch.Append("AmbiguousData");
                ssAmbiMatch.Append(".DeleteFlag = 0) As ToAmbiData ");
                ssAmbiMatch.Append("ON FromAmbiData.OriginalString = ToAmbiData.OriginalString) ");
                ssAmbiMatch.Append("AS OrgCheck ");
                ssAmbiMatch.Append("WHERE OrgCheck.FromAmbiguousData_ID = AmbiCheck.FromAmbiguousData_ID ");
                ssAmbiMatch.Append("AND OrgCheck.ToAmbiguousData_ID = AmbiCheck.ToAmbiguousData_ID)");
                ssAmbiMatch.Append(") AS DoneCheck WHERE NOT EXISTS (select FromAmbiguousData_ID, ToAmbiguousData_ID, FromReport_ID from CompData WHERE CompData.FromReport_ID = ");
                ssAmbiMatch.Append(strReportDataID);
                ssAmbiMatch.Append(" AND DoneCheck.FromAmbiguousData_ID = CompData.FromAmbiguousData_ID AND DoneCheck.ToAmbiguousData_ID = CompData.ToAmbiguousData_ID)");
                ssAmbiMatch.Append(") AS AddCompData INNER JOIN ReportData ON AddCompData.ToReport_ID = ReportData.ReportData_ID");
                dtAmbiMatchData = GetTableDataTable(ssAmbiMatch.ToString());
                CreateCompData(ref dtAmbiCompData, dtAmbiMatchData, 1);
            }
            lock (oLock)
            {
                bResult = InsertCompData2(strReportDataID, iCopypeRate, dtAmbiCompData);
            }
            return bResult;
        }
        /// <summary>
        /// Inserts prepared CompData rows with no transaction, then always closes the connection in
        /// the finally block. An empty or null table counts as success.
        /// </summary>
        private bool InsertCompData(string strReportDataID, float iCopypeRate, DataTable dtCompData)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            // A null ID throws here, before the try; an empty one returns false.
            if (strReportDataID.Length == 0)
            {
                return bResult;
            }
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return false;
                }
                DataTable dtInsertCompData = null;
                DbDataAdapter myAdapter = null;
                if(dtCompData != null && dtCompData.Rows.Count > 0)
                {
                    myAdapter = m_myProvider.CreateDataAdapter();
                    myAdapter.SelectCommand = m_myProvider.CreateCommand();
                    myAdapter.SelectCommand.Connection = m_myConnection;
                    string strSelectQuery = "SELECT * FROM CompData where CompData_ID = ''";
                    myAdapter.SelectCommand.CommandText = strSelectQuery;
                    DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                    myBuilder.DataAdapter = myAdapter;
                    myAdapter.InsertCommand = myBuilder.GetInsertCommand();
                    // The query matches no rows, so this Fill keeps the caller's added rows and
                    // gives the builder its schema.
                    myAdapter.Fill(dtCompData);
                    if (dtCompData != null)
                    {
                        dtInsertCompData = new DataTable();
                        // Only rows in the Added state pass, which is every row CreateCompData put
                        // in.
                        dtInsertCompData = dtCompData.GetChanges();
                    }
                }

                try
                {
                    if (dtInsertCompData != null && myAdapter != null)
                    {
                        // One INSERT per link, outside any transaction. If a row fails, the
                        // earlier links stay, and a later run's NOT EXISTS filter skips them
                        // instead of storing them twice.
                        myAdapter.Update(dtInsertCompData);
                    }
                    bResult = true;
                }
                catch (Exception ex)
                {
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
                if (m_myConnection != null)
                {
                    m_myConnection.Close();
                    m_myConnection = null;
                }
            }
            return bResult;
        }
        /// <summary>
        /// Marks the report as compared (Status 4, CopypeRate as given) and inserts the CompData
        /// rows in one transaction.
        /// </summary>
        private bool InsertCompData2(string strReportDataID, float iCopypeRate, DataTable dtCompData)
        {
            bool bResult = false;
            if (!IsReportDataID(strReportDataID))
            {
                return bResult;
            }
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            if (strReportDataID.Length == 0)
            {
                return bResult;
            }
            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return false;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // The report row is read inside the transaction, so its update and the link
                // inserts commit together.
                string strSelectQuery = "SELECT * FROM ReportData where ReportData_ID = " + strReportDataID;
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                DataTable dtReportData = new DataTable();
                myAdapter.Fill(dtReportData);
                
                if (dtReportData == null)
                {
                    return bResult;
                }
                // A missing report returns false and writes no links, even when dtCompData has
                // rows.
                if (dtReportData.Rows.Count == 0)
                {
                    return bResult;
                }
                // The float is stored as text; -1 from the callers becomes "-1".
                dtReportData.Rows[0]["CopypeRate"] = iCopypeRate.ToString();
                dtReportData.Rows[0]["Status"] = 4;
                dtReportData.Rows[0]["ModifyDate"] = DateTime.Now;
                DataTable dtReportDataChanges = null;
                if (dtReportData != null)
                {
                    dtReportDataChanges = new DataTable();
                    dtReportDataChanges = dtReportData.GetChanges();
                }
                DataTable dtInsertCompData = null;
                DbDataAdapter myAdapterCD = null;
                // Links are prepared only when there are rows; with none, only the report's status
                // and rate change.
                if (dtCompData != null && dtCompData.Rows.Count > 0)
                {
                    myAdapterCD = m_myProvider.CreateDataAdapter();
                    myAdapterCD.SelectCommand = m_myProvider.CreateCommand();
                    myAdapterCD.SelectCommand.Connection = m_myConnection;
                    myAdapterCD.SelectCommand.Transaction = myTransaction;
                    string strSelectQAD = "SELECT * FROM CompData where CompData_ID = ''";
                    myAdapterCD.SelectCommand.CommandText = strSelectQAD;
                    DbCommandBuilder myBuilderAD = m_myProvider.CreateCommandBuilder();
                    myBuilderAD.DataAdapter = myAdapterCD;
                    myAdapterCD.InsertCommand = myBuilderAD.GetInsertCommand();
                    myAdapterCD.InsertCommand.Transaction = myTransaction;
                    // Fill matches no CompData row, so the prepared links stay the table's only
                    // rows, still in the Added state.
                    myAdapterCD.Fill(dtCompData);
                    if (dtCompData != null)
                    {
                        dtInsertCompData = new DataTable();
                        dtInsertCompData = dtCompData.GetChanges();
                    }
                }

                try
                {
                    // The report row always has edits here, so the link insert runs whenever the
                    // report exists.
                    if (dtReportDataChanges != null)
                    {
                        myAdapter.Update(dtReportDataChanges);
                        if (dtInsertCompData != null && myAdapterCD != null)
                        {
                            myAdapterCD.Update(dtInsertCompData);
                        }
                        myTransaction.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return bResult;
        }
        /// <summary>
        /// Adds full-match (type 0) links for one fragment against the rows of dtFullMatch,
        /// skipping links already in dtCompData. dtFullMatch is expected to be ordered by
        /// ReportData_ID. Only the first row of each target report may add the forward link; later
        /// rows for the same report add only reverse links. Returns 1 when a forward link was
        /// added.
        /// </summary>
        private int AddFullMathCompData(string strReportDataID, string strFromRefFlag, string strAmbiguousData_ID, ref DataTable dtCompData, DataTable dtFullMatch)
        {
            int iResult = 0;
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
            int iFullMatchCount = dtFullMatch.Rows.Count;
            if (iFullMatchCount == 0)
            {
                return iResult;
            }
            int iReportDataID = 0;
            if (!int.TryParse(strReportDataID, out iReportDataID))
            {
                return iResult;
            }
            try
            {
                // Starts at 0, so the first row counts as a new target unless its ReportData_ID is
                // 0 or does not parse.
                int iBreturnReportID = 0;
                for (int i = 0; i < iFullMatchCount; i++)
                {
                    string strRefFlag = dtFullMatch.Rows[i]["RefFlag"].ToString();
                    string strDateType = dtFullMatch.Rows[i]["DataType"].ToString();
                    string strReportID = dtFullMatch.Rows[i]["ReportData_ID"].ToString();
                    int iBreturnID = 0;
                    if (!int.TryParse(strReportID, out iBreturnID))
                    { iBreturnID = 0; }
                    // A row whose report differs from the previous row's starts a new target and
                    // may add the forward link.
                    if (iBreturnReportID != iBreturnID)
                    {
                        string strToAmbi = dtFullMatch.Rows[i]["AmbiguousData_ID"].ToString();
                        // Field<int> on ToReport_ID requires that column to be int in dtCompData.
                        // Rows added below store it as a string, which Field<int> rejects with an
                        // exception.
                        Func<DataRow, bool> where = row => row.Field<string>("FromAmbiguousData_ID") == strAmbiguousData_ID && row.Field<int>("ToReport_ID") == iBreturnID;
                        var findQuery =
                           from row in dtCompData.AsEnumerable()
                               .Where(@where)
                               .Take(1)
                           select row;
                        // Both links for a row are added only inside the catch, so when this
                        // fragment already links to the target, the reverse link is neither
                        // checked nor added.
                        try
                        {
                            // As elsewhere, an empty result makes CopyToDataTable throw, and the
                            // catch is the "not yet linked" path.
                            findQuery.CopyToDataTable();
                        }
                        catch
                        {
                            // A flagged source fragment adds no forward link, but the reverse link
                            // below can still be added.
                            if(strFromRefFlag != "1")
                            {
                                DataRow newCompData = dtCompData.NewRow();
                                newCompData.BeginEdit();
                                newCompData["CompData_ID"] = System.Guid.NewGuid().ToString("B");
                                newCompData["FromAmbiguousData_ID"] = strAmbiguousData_ID;
                                newCompData["ToAmbiguousData_ID"] = strToAmbi;
                                newCompData["Type"] = "0";
                                newCompData["FromReport_ID"] = strReportDataID;
                                newCompData["ToReport_ID"] = strReportID;
                                newCompData.EndEdit();
                                dtCompData.Rows.Add(newCompData);
                                iResult = 1;
                            }

                            // Reverse links only for DataType 0 targets whose own RefFlag is not
                            // "1"; each is checked against dtCompData first so it is added once.
                            if (strDateType == "0" && strRefFlag != "1")
                            {
                                Func<DataRow, bool> whereB = row => row.Field<string>("FromAmbiguousData_ID") == strToAmbi && row.Field<int>("ToReport_ID") == iReportDataID;
                                var findQueryB =
                                   from row in dtCompData.AsEnumerable()
                                       .Where(whereB)
                                       .Take(1)
                                   select row;
                                try
                                {
                                    findQueryB.CopyToDataTable();
                                }
                                catch
                                {
                                    DataRow newCompDataB = dtCompData.NewRow();
                                    newCompDataB.BeginEdit();
                                    newCompDataB["CompData_ID"] = System.Guid.NewGuid().ToString("B");
                                    newCompDataB["FromAmbiguousData_ID"] = strToAmbi;
                                    newCompDataB["ToAmbiguousData_ID"] = strAmbiguousData_ID;
                                    newCompDataB["Type"] = "0";
                                    newCompDataB["FromReport_ID"] = strReportID;
                                    newCompDataB["ToReport_ID"] = strReportDataID;
                                    newCompDataB.EndEdit();
                                    dtCompData.Rows.Add(newCompDataB);
                                }
                            }
                        }
                    }
                    else if (strDateType == "0" && strRefFlag != "1")
                    {
                        // A later row for a target already seen adds only the reverse link from
                        // that row's fragment.
                        string strToAmbi = dtFullMatch.Rows[i]["AmbiguousData_ID"].ToString();
                        Func<DataRow, bool> where = row => row.Field<string>("FromAmbiguousData_ID") == strToAmbi && row.Field<int>("ToReport_ID") == iReportDataID;
                        var findQuery =
                           from row in dtCompData.AsEnumerable()
                               .Where(@where)
                               .Take(1)
                           select row;
                        try
                        {
                            findQuery.CopyToDataTable();
                        }
                        catch
                        {
                            DataRow newCompDataB = dtCompData.NewRow();
                            newCompDataB.BeginEdit();
                            newCompDataB["CompData_ID"] = System.Guid.NewGuid().ToString("B");
                            newCompDataB["FromAmbiguousData_ID"] = strToAmbi;
                            newCompDataB["ToAmbiguousData_ID"] = strAmbiguousData_ID;
                            newCompDataB["Type"] = "0";
                            newCompDataB["FromReport_ID"] = strReportID;
                            newCompDataB["ToReport_ID"] = strReportDataID;
                            newCompDataB.EndEdit();
                            dtCompData.Rows.Add(newCompDataB);
                        }
                    }
                    // Remembers the report of this row so the next row can tell whether it is
                    // still the same target.
                    iBreturnReportID = iBreturnID;
                }
            }
            catch (Exception ex)
            {
                iResult = 0;
                OutputLog.WriteLogData(ex);
            }
            // 1 if any forward link was added during the loop, 0 otherwise or on error; the value
            // is not a row count.
            return iResult;
        }
        /// <summary>
        /// Same as AddFullMathCompData for ambiguous matches, with links stored as type 1.
        /// </summary>
        private int AddAmbiMathCompData(string strReportDataID, string strFromRefFlag, string strAmbiguousData_ID, ref DataTable dtCompData, DataTable dtAmbiMatch)
        {
            int iResult = 0;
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
            int iAmbiMatchCount = dtAmbiMatch.Rows.Count;
            if (iAmbiMatchCount == 0)
            {
                return iResult;
            }
            int iReportDataID = 0;
            if (!int.TryParse(strReportDataID, out iReportDataID))
            {
                return iResult;
            }
            try
            {
                int iBreturnReportID = 0;
                for (int i = 0; i < iAmbiMatchCount; i++)
                {
                    string strRefFlag = dtAmbiMatch.Rows[i]["RefFlag"].ToString();
                    string strDateType = dtAmbiMatch.Rows[i]["DataType"].ToString();
                    string strReportID = dtAmbiMatch.Rows[i]["ReportData_ID"].ToString();
                    int iBreturnID = 0;
                    if (!int.TryParse(strReportID, out iBreturnID))
                    { iBreturnID = 0; }
                    if (iBreturnReportID != iBreturnID)
                    {
                        string strToAmbi = dtAmbiMatch.Rows[i]["AmbiguousData_ID"].ToString();
                        Func<DataRow, bool> where = row => row.Field<string>("FromAmbiguousData_ID") == strAmbiguousData_ID && row.Field<int>("ToReport_ID") == iBreturnID;
                        var findQuery =
                           from row in dtCompData.AsEnumerable()
                               .Where(@where)
                               .Take(1)
                           select row;
                        try
                        {
                            findQuery.CopyToDataTable();
                        }
                        catch
                        {
                            if(strFromRefFlag != "1")
                            {
                                DataRow newCompData = dtCompData.NewRow();
                                newCompData.BeginEdit();
                                newCompData["CompData_ID"] = System.Guid.NewGuid().ToString("B");
                                newCompData["FromAmbiguousData_ID"] = strAmbiguousData_ID;
                                newCompData["ToAmbiguousData_ID"] = strToAmbi;
                                newCompData["Type"] = "1";
                                newCompData["FromReport_ID"] = strReportDataID;
                                newCompData["ToReport_ID"] = strReportID;
                                newCompData.EndEdit();
                                dtCompData.Rows.Add(newCompData);
                                // Type is the text "1" here and is converted by the DataRow,
                                // matching the int 1 that CreateCompData writes for ambiguous
                                // links.
                                iResult = 1;
                            }
                            if(strDateType == "0" && strRefFlag != "1")
                            {
                                Func<DataRow, bool> whereB = row => row.Field<string>("FromAmbiguousData_ID") == strToAmbi && row.Field<int>("ToReport_ID") == iReportDataID;
                                var findQueryB =
                                   from row in dtCompData.AsEnumerable()
                                       .Where(whereB)
                                       .Take(1)
                                   select row;
                                try
                                {
                                    findQueryB.CopyToDataTable();
                                }
                                catch
                                {
                                    DataRow newCompDataB = dtCompData.NewRow();
                                    newCompDataB.BeginEdit();
                                    newCompDataB["CompData_ID"] = System.Guid.NewGuid().ToString("B");
                                    newCompDataB["FromAmbiguousData_ID"] = strToAmbi;
                                    newCompDataB["ToAmbiguousData_ID"] = strAmbiguousData_ID;
                                    newCompDataB["Type"] = "1";
                                    newCompDataB["FromReport_ID"] = strReportID;
                                    newCompDataB["ToReport_ID"] = strReportDataID;
                                    newCompDataB.EndEdit();
                                    dtCompData.Rows.Add(newCompDataB);
                                }
                            }
                        }
                    }
                    else if (strDateType == "0" && strRefFlag != "1")
                    {
                        string strToAmbi = dtAmbiMatch.Rows[i]["AmbiguousData_ID"].ToString();
                        Func<DataRow, bool> where = row => row.Field<string>("FromAmbiguousData_ID") == strToAmbi && row.Field<int>("ToReport_ID") == iReportDataID;
                        var findQuery =
                           from row in dtCompData.AsEnumerable()
                               .Where(@where)
                               .Take(1)
                           select row;
                        try
                        {
                            findQuery.CopyToDataTable();
                        }
                        catch
                        {
                            DataRow newCompDataB = dtCompData.NewRow();
                            newCompDataB.BeginEdit();
                            newCompDataB["CompData_ID"] = System.Guid.NewGuid().ToString("B");
                            // The From ID is read from the row again rather than taken from
                            // strToAmbi; both hold the same value.
                            newCompDataB["FromAmbiguousData_ID"] = dtAmbiMatch.Rows[i]["AmbiguousData_ID"].ToString();
                            newCompDataB["ToAmbiguousData_ID"] = strAmbiguousData_ID;
                            newCompDataB["Type"] = "1";
                            newCompDataB["FromReport_ID"] = strReportID;
                            newCompDataB["ToReport_ID"] = strReportDataID;
                            newCompDataB.EndEdit();
                            dtCompData.Rows.Add(newCompDataB);
                        }
                    }
                    iBreturnReportID = iBreturnID;
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                iResult = 0;
            }
            return iResult;
        }
        /// <summary>
        /// 調査対象のコピペ率、スパイダーチャートのデータを更新する。
        /// </summary>
        /// <param name="strReportDataID">作成済み調査対象ＩＤ</param>
        /// <returns></returns>
        public bool ReRateCheckReportData(string strReportDataID)
        {
            bool bResult = false;
            if (!IsReportDataID(strReportDataID))
            {
                return bResult;
            }
            float iCopypeRate = 0;
            // The count has no DeleteFlag condition, so every stored fragment of the report is in
            // the denominator.
            int iAmbiguousCount = GetRecordCount("SELECT COUNT(AmbiguousData_ID) FROM AmbiguousData WHERE ReportData_ID = " + strReportDataID);
            // Counts distinct source fragments with at least one link of any type. Example:
            // fragments A, B, C with links A→9, A→12 and C→9 count 2.
            int iFullMatchOrign = GetRecordCount("SELECT COUNT(FromAmbiguousData_ID) FROM (SELECT FromAmbiguousData_ID FROM CompData WHERE FromReport_ID = " + strReportDataID + " GROUP BY FromAmbiguousData_ID) AS RateCheck");
            // With no fragments or no links the rate stays 0, not -1.
            if (iFullMatchOrign > 0 && iAmbiguousCount > 0)
            {
                // Example: 2 linked of 3 fragments gives 66.666..., times 10 is 666.66, floored to
                // 666 and divided back to 66.6.
                float iCopypeRing = (((float)iFullMatchOrign / (float)iAmbiguousCount) * 100);
                iCopypeRate = (float)Math.Floor(iCopypeRing * 10) / 10;
            }
            bResult = InsertRateReportData(strReportDataID, iCopypeRate);
            // Spider rows are rebuilt only when the rate was stored successfully.
            if (bResult)
            {
                // The same fragment count is passed on, so each spider rate is the share of this
                // report's fragments linked to one particular target.
                bResult = InsertSpiderChartData(strReportDataID, iAmbiguousCount);
            }
            return bResult;
        }
        /// <summary>
        /// スパイダーチャートのグループＩＤをリセットする
        /// </summary>
        /// <returns></returns>
        public bool ClearSpiderChartGrpupID()
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return false;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // Only the key and Group_ID are loaded, so the generated UPDATE writes Group_ID
                // alone.
                string strSelectQuery = "SELECT SpiderChartData_ID, Group_ID FROM SpiderChartData";
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                DataTable dtSpiderChartData = new DataTable();
                myAdapter.Fill(dtSpiderChartData);
                if (dtSpiderChartData == null)
                {
                    return bResult;
                }
                // An empty table returns false, not true, even though there is nothing to clear.
                if (dtSpiderChartData.Rows.Count == 0)
                {
                    return bResult;
                }
                foreach (DataRow dtRow in dtSpiderChartData.Rows)
                {
                    dtRow["Group_ID"] = "";
                }
                DataTable dtUpdateChanges = null;
                if (dtSpiderChartData != null)
                {
                    dtUpdateChanges = new DataTable();
                    dtUpdateChanges = dtSpiderChartData.GetChanges();
                }

                try
                {
                    if (dtUpdateChanges != null)
                    {
                        // One UPDATE per changed row, all inside one transaction.
                        myAdapter.Update(dtUpdateChanges);
                        myTransaction.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return bResult;
        }
        /// <summary>
        /// スパイダーチャートテーブルからグループＩＤを更新する。
        /// </summary>
        public bool UpdateSpiderChartGrpupID()
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return false;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // Every spider row is loaded with its two report IDs; grouping happens in memory
                // and is written back in one transaction.
                string strSelectQuery = "SELECT SpiderChartData_ID, Group_ID, FromReportData_ID, ToReportData_ID FROM SpiderChartData";
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                DataTable dtSpiderChartData = new DataTable();
                myAdapter.Fill(dtSpiderChartData);
                if (dtSpiderChartData == null)
                {
                    return bResult;
                }
                if (dtSpiderChartData.Rows.Count == 0)
                {
                    return bResult;
                }
                // The loop ends because the picked row always matches its own filter and so gets a
                // non-empty group on every pass.
                while (true)
                {
                    // Each pass takes the first row with no group. Example: rows 1→2 and 2→3 both
                    // empty; the first pass picks 1→2, the filter covers IDs 1 and 2 and so also
                    // catches 2→3, both get one new GUID, and the next pass finds no empty row.
                    DataRow[] dtDrGroupIDZero = dtSpiderChartData.Select("Group_ID = ''");
                    if (dtDrGroupIDZero.Length == 0)
                    { break; }
                    string strReportDataIDMain = dtDrGroupIDZero[0]["FromReportData_ID"].ToString();
                    string strReportDataIDTo = dtDrGroupIDZero[0]["ToReportData_ID"].ToString();
                    // The filter holds bare numbers, so report IDs in this table must be numeric.
                    string strFilterMain = "FromReportData_ID = " + strReportDataIDMain + " OR FromReportData_ID = " + strReportDataIDTo + " OR ToReportData_ID = " + strReportDataIDMain + " OR ToReportData_ID = " + strReportDataIDTo;
                    // Rows are gathered only one step from the picked pair. In a chain 1→2, 2→3,
                    // 3→4 the row 3→4 is left for a later pass, where it finds 2→3 already grouped
                    // and takes the same ID.
                    DataRow[] dtDrGroupIDNow = dtSpiderChartData.Select(strFilterMain);
                    string strMainFilter = "(FromReportData_ID = " + strReportDataIDMain + " OR FromReportData_ID = " + strReportDataIDTo + " OR ToReportData_ID = " + strReportDataIDMain + " OR ToReportData_ID = " + strReportDataIDTo + ") AND Group_ID <> ''";
                    // If the neighbors already belong to different groups, the first one found
                    // wins and the rows collected in this pass join it.
                    DataRow[] dtDrGroupIDPrev = dtSpiderChartData.Select(strMainFilter);
                    string strGroupID = "";
                    if (dtDrGroupIDPrev.Length == 0)
                    {
                        // No neighbor has a group yet, so a new braced GUID starts one.
                        strGroupID = System.Guid.NewGuid().ToString("B");
                    }
                    else
                    {
                        strGroupID = dtDrGroupIDPrev[0]["Group_ID"].ToString();
                    }
                    // Every row found gets the chosen ID, including rows that already had a
                    // different group, so groups touching this pair are merged into one.
                    foreach (DataRow drNowRow in dtDrGroupIDNow)
                    {
                        drNowRow["Group_ID"] = strGroupID;
                    }
                }
                DataTable dtUpdateChanges = null;
                if (dtSpiderChartData != null)
                {
                    dtUpdateChanges = new DataTable();
                    dtUpdateChanges = dtSpiderChartData.GetChanges();
                }

                try
                {
                    if (dtUpdateChanges != null)
                    {
                        myAdapter.Update(dtUpdateChanges);
                        myTransaction.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return bResult;
        }
        /// <summary>
        /// Stores a new copy rate. If the stored value already equals it, the method returns true
        /// without writing. A stored value that does not parse is treated as 0.
        /// </summary>
        private bool InsertRateReportData(string strReportDataID, float iCopypeRate)
        {
            bool bResult = false;
            if (!IsReportDataID(strReportDataID))
            {
                return bResult;
            }
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            if (strReportDataID.Length == 0)
            {
                return bResult;
            }
            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return false;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                string strSelectQuery = "SELECT * FROM ReportData where ReportData_ID = " + strReportDataID;
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                DataTable dtReportData = new DataTable();
                myAdapter.Fill(dtReportData);
                
                if (dtReportData == null)
                {
                    return bResult;
                }
                if (dtReportData.Rows.Count == 0)
                {
                    return bResult;
                }
                float iCopypeRateNow = 0;
                // The stored text is parsed with the current culture, the same one float.ToString
                // used when it was written.
                if (!float.TryParse(dtReportData.Rows[0]["CopypeRate"].ToString(), out iCopypeRateNow))
                {
                    iCopypeRateNow = 0;
                }
                // Exact float comparison. Example: stored "37.5" and a new 37.5 return true with
                // nothing written.
                if (iCopypeRateNow == iCopypeRate)
                {
                    // Returning inside the try still runs the finally block, which disposes the
                    // transaction without using it.
                    return true;
                }
                // ModifyDate moves only when the rate actually changes, since the equal case
                // returned above.
                dtReportData.Rows[0]["CopypeRate"] = iCopypeRate.ToString();
                dtReportData.Rows[0]["ModifyDate"] = DateTime.Now;
                DataTable dtReportDataChanges = null;
                if (dtReportData != null)
                {
                    dtReportDataChanges = new DataTable();
                    dtReportDataChanges = dtReportData.GetChanges();
                }

                try
                {
                    if (dtReportDataChanges != null)
                    {
                        myAdapter.Update(dtReportDataChanges);
                        myTransaction.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return bResult;
        }
        /// <summary>
        /// スパイダーチャートのデータを全削除
        /// </summary>
        /// <returns></returns>
        public bool DeleteAllSpiderData()
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return bResult;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // Only the key is loaded, which is all the builder needs to generate a DELETE by
                // key.
                myAdapter.SelectCommand.CommandText = "select SpiderChartData_ID from SpiderChartData";
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.DeleteCommand = myBuilder.GetDeleteCommand();
                myAdapter.DeleteCommand.Transaction = myTransaction;
                DataTable dtRStatus = new DataTable();
                myAdapter.Fill(dtRStatus);
                if (dtRStatus == null)
                {
                    return bResult;
                }
                // An empty table returns false, so a caller cannot tell "already empty" from a
                // failure.
                if (dtRStatus.Rows.Count == 0)
                {
                    return bResult;
                }
                int iRowCount = dtRStatus.Rows.Count - 1;
                // Rows are deleted from the end backwards.
                for (int i = iRowCount; i >= 0; i--)
                {
                    dtRStatus.Rows[i].Delete();
                }
                try
                {
                    if (dtRStatus != null && myAdapter != null)
                    {
                        // One DELETE per row inside the transaction; a large table means as many
                        // statements as rows.
                        myAdapter.Update(dtRStatus);
                    }
                    myTransaction.Commit();
                    bResult = true;
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
                // The connection is closed on every exit, success included, so the next call
                // reopens it.
                if (m_myConnection != null)
                {
                    m_myConnection.Close();
                    m_myConnection = null;
                }
            }
            return bResult;
        }
        /// <summary>
        /// 全調査対象　各比較調査対象データの削除
        /// </summary>
        /// <returns></returns>
        public bool DeleteAllCompData()
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return bResult;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // Same steps as DeleteAllSpiderData, applied to every CompData row; ReportData and
                // AmbiguousData stay as they are.
                myAdapter.SelectCommand.CommandText = "select CompData_ID from CompData";
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.DeleteCommand = myBuilder.GetDeleteCommand();
                myAdapter.DeleteCommand.Transaction = myTransaction;
                DataTable dtRStatus = new DataTable();
                myAdapter.Fill(dtRStatus);
                if (dtRStatus == null)
                {
                    return bResult;
                }
                if (dtRStatus.Rows.Count == 0)
                {
                    return bResult;
                }
                int iRowCount = dtRStatus.Rows.Count - 1;
                for (int i = iRowCount; i >= 0; i--)
                {
                    dtRStatus.Rows[i].Delete();
                }
                try
                {
                    if (dtRStatus != null && myAdapter != null)
                    {
                        myAdapter.Update(dtRStatus);
                    }
                    myTransaction.Commit();
                    bResult = true;
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
                if (m_myConnection != null)
                {
                    m_myConnection.Close();
                    m_myConnection = null;
                }
            }
            return bResult;
        }
        /// <summary>
        /// 指定ステータスの調査対象を任意のステータスに変更する。
        /// </summary>
        /// <param name="iNowStatus">変更前調査対象ステータス</param>
        /// <param name="iChangeStatus">変更後調査対象ステータス</param>
        /// <returns></returns>
        public bool ChangeWebRecovery(int iNowStatus, int iChangeStatus)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }

            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return false;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // The int is formatted into the SQL text; only DataType 1 rows not marked deleted
                // are selected.
                string strSelectQuery = "SELECT ReportData_ID, Status, ModifyDate FROM ReportData where Status = " + iNowStatus.ToString() + " AND DataType = 1 AND DeleteFlag = 0";
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                DataTable dtReportData = new DataTable();
                myAdapter.Fill(dtReportData);
                if (dtReportData == null)
                {
                    return bResult;
                }
                if (dtReportData.Rows.Count == 0)
                {
                    // No matching row counts as success here, unlike the delete-all methods.
                    return true;
                }
                foreach (DataRow dtRow in dtReportData.Rows)
                {
                    // iChangeStatus is not range-checked; any int is stored. Example:
                    // ChangeWebRecovery(1, 0) puts rows left at 1 back into the state
                    // ChangeWebSearchStatus picks from.
                    dtRow["Status"] = iChangeStatus.ToString();
                    // DateTime.Now is read per row, so ModifyDate can differ slightly between rows
                    // of one call.
                    dtRow["ModifyDate"] = DateTime.Now;
                }
                DataTable dtReportDataChanges = null;
                if (dtReportData != null)
                {
                    dtReportDataChanges = new DataTable();
                    dtReportDataChanges = dtReportData.GetChanges();
                }
                try
                {
                    if (dtReportDataChanges != null)
                    {
                        myAdapter.Update(dtReportDataChanges);
                        myTransaction.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return bResult;
        }
        /// <summary>
        /// 指定ステータスの調査文献を任意のステータスに変更する。
        /// </summary>
        /// <param name="iNowStatus">変更前調査対象ステータス</param>
        /// <param name="iChangeStatus">変更後調査対象ステータス</param>
        /// <returns></returns>
        public bool ChangeLibraryRecovery(int iNowStatus, int iChangeStatus)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }

            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return false;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // Same as ChangeWebRecovery, for DataType 2 rows; ChangeLibraryRecovery(1, 0)
                // makes them visible again to ChangeAnalysieLibraryStatus.
                string strSelectQuery = "SELECT ReportData_ID, Status, ModifyDate FROM ReportData where Status = " + iNowStatus.ToString() + " AND DataType = 2 AND DeleteFlag = 0";
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                DataTable dtReportData = new DataTable();
                myAdapter.Fill(dtReportData);
                if (dtReportData == null)
                {
                    return bResult;
                }
                if (dtReportData.Rows.Count == 0)
                {
                    return true;
                }
                foreach (DataRow dtRow in dtReportData.Rows)
                {
                    dtRow["Status"] = iChangeStatus.ToString();
                    dtRow["ModifyDate"] = DateTime.Now;
                }
                DataTable dtReportDataChanges = null;
                if (dtReportData != null)
                {
                    dtReportDataChanges = new DataTable();
                    dtReportDataChanges = dtReportData.GetChanges();
                }
                try
                {
                    if (dtReportDataChanges != null)
                    {
                        myAdapter.Update(dtReportDataChanges);
                        myTransaction.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return bResult;
        }
        /// <summary>
        /// 指定ステータスの調査対象を任意のステータスに変更する。
        /// </summary>
        /// <param name="iNowStatus">変更前調査対象ステータス</param>
        /// <param name="iChangeStatus">変更後調査対象ステータス</param>
        /// <returns></returns>
        public bool ChangeReportDataRecovery(int iNowStatus, int iChangeStatus)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }

            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return false;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // Same as the other recovery methods, for DataType 0 rows, the ones
                // ChangeAnalysieStatus and ChangeCopypeStatus pick from.
                string strSelectQuery = "SELECT ReportData_ID, Status, ModifyDate FROM ReportData where Status = " + iNowStatus.ToString() + " AND DataType = 0 AND DeleteFlag = 0";
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                DataTable dtReportData = new DataTable();
                myAdapter.Fill(dtReportData);
                if (dtReportData == null)
                {
                    return bResult;
                }
                if (dtReportData.Rows.Count == 0)
                {
                    return true;
                }
                foreach (DataRow dtRow in dtReportData.Rows)
                {
                    dtRow["Status"] = iChangeStatus.ToString();
                    dtRow["ModifyDate"] = DateTime.Now;
                }
                DataTable dtReportDataChanges = null;
                if (dtReportData != null)
                {
                    dtReportDataChanges = new DataTable();
                    dtReportDataChanges = dtReportData.GetChanges();
                }
                try
                {
                    if (dtReportDataChanges != null)
                    {
                        myAdapter.Update(dtReportDataChanges);
                        myTransaction.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return bResult;
        }

        /// <summary>
        /// ステータス3以上の調査対象をステータス2に戻す。
        /// </summary>
        /// <returns></returns>
        public bool ChangeReportDataReCheckStatus()
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }

            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return false;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // Status >= 3 covers rows claimed by ChangeCopypeStatus (3) and rows finished by
                // InsertCompData2 (4); back at 2, ChangeCopypeStatus will pick them again.
                string strSelectQuery = "SELECT ReportData_ID, Status, ModifyDate FROM ReportData where Status >= 3 AND DataType = 0 AND DeleteFlag = 0";
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                DataTable dtReportData = new DataTable();
                myAdapter.Fill(dtReportData);
                if (dtReportData == null)
                {
                    return bResult;
                }
                if (dtReportData.Rows.Count == 0)
                {
                    return true;
                }
                foreach (DataRow dtRow in dtReportData.Rows)
                {
                    dtRow["Status"] = 2;
                    dtRow["ModifyDate"] = DateTime.Now;
                }
                DataTable dtReportDataChanges = null;
                if (dtReportData != null)
                {
                    dtReportDataChanges = new DataTable();
                    dtReportDataChanges = dtReportData.GetChanges();
                }
                try
                {
                    if (dtReportDataChanges != null)
                    {
                        myAdapter.Update(dtReportDataChanges);
                        myTransaction.Commit();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return bResult;
        }
        /// <summary>
        /// 調査文献情報をデータベースへ挿入する。
        /// </summary>
        /// <param name="strLibraryFilePaths"></param>
        /// <returns></returns>
        public bool InsertLibraryDataTable(string[] strLibraryFilePaths)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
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
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return false;
                }
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                // Only DataType 2 paths are loaded, so the same file can exist once as a report
                // and once as a library entry.
                string strSelectQuery = "select ReportData_ID, FileName, FilePath, CopypeRate, DataType, Status, CreateDate, ModifyDate from ReportData WHERE DataType = 2 AND DeleteFlag = 0";
                myAdapter.SelectCommand.CommandText = strSelectQuery;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.InsertCommand = myBuilder.GetInsertCommand();
                DataTable dtReportData = new DataTable();
                myAdapter.Fill(dtReportData);
                if (dtReportData == null)
                {
                    return bResult;
                }
                foreach (string strLibraryFilePath in strLibraryFilePaths)
                {
                    string strEscapeFilePath = strLibraryFilePath.Replace("'", "''");
                    DataRow[] trLibraryRow = dtReportData.Select("FilePath = '" + strEscapeFilePath + "'");
                    if (trLibraryRow.Length == 0)
                    {
                        DataRow newLibraryDataRow = dtReportData.NewRow();
                        newLibraryDataRow.BeginEdit();
                        newLibraryDataRow["FileName"] = System.IO.Path.GetFileName(strLibraryFilePath);
                        newLibraryDataRow["FilePath"] = strLibraryFilePath;
                        newLibraryDataRow["CopypeRate"] = -1;
                        // DataType 2 and Status 0 queue the file for ChangeAnalysieLibraryStatus;
                        // unlike InsertReportDataTable, no user fields are filled.
                        newLibraryDataRow["DataType"] = 2;
                        newLibraryDataRow["Status"] = 0;
                        DateTime date = DateTime.Now;
                        newLibraryDataRow["CreateDate"] = date;
                        newLibraryDataRow["ModifyDate"] = date;
                        newLibraryDataRow.EndEdit();
                        dtReportData.Rows.Add(newLibraryDataRow);
                    }
                }
                DataTable dtLibraryDataChanges = null;
                if (dtReportData != null)
                {
                    dtLibraryDataChanges = new DataTable();
                    dtLibraryDataChanges = dtReportData.GetChanges();
                }
                try
                {
                    if (dtLibraryDataChanges != null)
                    {
                        // No transaction: each INSERT stands alone, so a failure keeps the rows
                        // sent before it.
                        myAdapter.Update(dtLibraryDataChanges);
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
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
            return bResult;
        }
        /// <summary>
        /// 調査文献のデータを更新しステータスを1にかえる。
        /// </summary>
        /// <returns></returns>
        public DataTable ChangeAnalysieLibraryStatus()
        {
            DataTable dtResult = null;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return dtResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return dtResult;
            }
            DbTransaction myTransaction = null;
            try
            {
                bool bResult = CheckDBOpen();
                if (!bResult)
                {
                    return dtResult;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // Same claim pattern as ChangeAnalysieStatus, for DataType 2 rows.
                myAdapter.SelectCommand.CommandText = "select top (1) ReportData_ID, FileName, FilePath, TextData, Status, ModifyDate from ReportData where Status = 0 AND DeleteFlag = 0 AND DataType = 2 ORDER BY ReportData_ID;";
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.UpdateCommand = myBuilder.GetUpdateCommand();
                myAdapter.UpdateCommand.Transaction = myTransaction;
                dtResult = new DataTable();
                myAdapter.Fill(dtResult);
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
                DataTable dtUpdateChanges = null;
                if (dtResult != null)
                {
                    dtUpdateChanges = new DataTable();
                    dtUpdateChanges = dtResult.GetChanges();
                }

                try
                {
                    if (dtUpdateChanges != null)
                    {
                        myAdapter.Update(dtUpdateChanges);
                        myTransaction.Commit();
                        dtResult.AcceptChanges();
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }
            return dtResult;
        }
        /// <summary>
        /// 文献情報を比較対象テーブルへ挿入する。
        /// </summary>
        /// <param name="strLibraryFilePath"></param>
        /// <param name="dtLibraryData"></param>
        /// <param name="dtLAmbiData"></param>
        /// <returns></returns>
        public bool ImportLibraryData(string strLibraryFilePath, DataTable dtLibraryData, DataTable dtLAmbiData)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }

            if (dtLibraryData == null)
            {
                return bResult;
            }
            if (dtLibraryData.Rows.Count == 0)
            {
                return bResult;
            }
            // A fragment table is required but may be empty; with no rows only the report row is
            // inserted.
            if (dtLAmbiData == null)
            {
                return bResult;
            }
            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return bResult;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                myAdapter.SelectCommand.CommandText = "select * from ReportData where ReportData_ID = -1";
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.InsertCommand = myBuilder.GetInsertCommand();
                myAdapter.InsertCommand.Transaction = myTransaction;
                DataTable dtReportData = new DataTable();
                myAdapter.Fill(dtReportData);
                if (dtReportData == null)
                {
                    return bResult;
                }
                DataRow newReportData = dtReportData.NewRow();
                newReportData.BeginEdit();
                newReportData["Keyword"] = "";
                newReportData["PageTitle"] = "";
                // Only the first row of dtLibraryData is used.
                newReportData["FileName"] = dtLibraryData.Rows[0]["FileName"];
                newReportData["FilePath"] = dtLibraryData.Rows[0]["FilePath"];
                newReportData["TextData"] = dtLibraryData.Rows[0]["TextData"];
                // CopypeRate 0 and Status 2, unlike the -1 and 0 that InsertLibraryDataTable gives
                // new library files.
                newReportData["CopypeRate"] = 0;
                newReportData["DataType"] = "2";
                newReportData["Status"] = "2";
                DateTime date = DateTime.Now;
                newReportData["CreateDate"] = date;
                newReportData["ModifyDate"] = date;
                newReportData["DeleteFlag"] = "0";
                newReportData["Comment"] = "";
                newReportData["MimeType"] = "";
                // SubjectName is the file name without extension, taken from strLibraryFilePath
                // rather than from dtLibraryData.
                string strSubjectName = System.IO.Path.GetFileNameWithoutExtension(strLibraryFilePath);
                newReportData["SubjectName"] = strSubjectName;
                newReportData["LOFilePath"] = strLibraryFilePath;
                // LOFilePath and LOReportData_ID record the source file and the ID the row had in
                // the caller's data, kept beside the new ID this insert receives.
                newReportData["LOReportData_ID"] = dtLibraryData.Rows[0]["ReportData_ID"];
                newReportData.EndEdit();
                dtReportData.Rows.Add(newReportData);
                DataTable dtReportDataChanges = null;
                if (dtReportData != null)
                {
                    dtReportDataChanges = new DataTable();
                    dtReportDataChanges = dtReportData.GetChanges();
                }

                DbDataAdapter myAdapterAD = null;
                myAdapterAD = m_myProvider.CreateDataAdapter();
                myAdapterAD.SelectCommand = m_myProvider.CreateCommand();
                myAdapterAD.SelectCommand.Connection = m_myConnection;
                myAdapterAD.SelectCommand.Transaction = myTransaction;
                string strSelectQAD = "SELECT * FROM AmbiguousData where AmbiguousData_ID = ''";
                myAdapterAD.SelectCommand.CommandText = strSelectQAD;
                DbCommandBuilder myBuilderAD = m_myProvider.CreateCommandBuilder();
                myBuilderAD.DataAdapter = myAdapterAD;
                myAdapterAD.InsertCommand = myBuilderAD.GetInsertCommand();
                myAdapterAD.InsertCommand.Transaction = myTransaction;
                DataTable dtAmbiDataTable = new DataTable();
                myAdapterAD.Fill(dtAmbiDataTable);
                foreach (DataRow ADrow in dtLAmbiData.Rows)
                {
                    DataRow newAmbiguousDataRow = dtAmbiDataTable.NewRow();
                    newAmbiguousDataRow.BeginEdit();
                    // AmbiguousData_ID is copied from the source rather than generated, so
                    // importing the same fragments again reuses their IDs; if that column is the
                    // table's key, the second insert fails and the import rolls back.
                    newAmbiguousDataRow["AmbiguousData_ID"] = ADrow["AmbiguousData_ID"];
                    newAmbiguousDataRow["FromPoint"] = ADrow["FromPoint"];
                    newAmbiguousDataRow["ToPoint"] = ADrow["ToPoint"];
                    newAmbiguousDataRow["OriginalString"] = ADrow["OriginalString"];
                    newAmbiguousDataRow["AmbiguousString"] = ADrow["AmbiguousString"];
                    // RefFlag is not set on these rows, unlike the fragment copy in
                    // UpdateReportAndAmbiguousData.
                    newAmbiguousDataRow["DeleteFlag"] = "0";
                    newAmbiguousDataRow.EndEdit();
                    dtAmbiDataTable.Rows.Add(newAmbiguousDataRow);
                }
                try
                {
                    if (dtReportDataChanges != null)
                    {
                        myAdapter.Update(dtReportDataChanges);
                        // Same @@IDENTITY rule as in InsertAmbiguousData: read it right after the
                        // report insert, on the same transaction.
                        myAdapter.SelectCommand.CommandText = "SELECT @@IDENTITY";
                        int iReportID = int.Parse(myAdapter.SelectCommand.ExecuteScalar().ToString());
                        if (dtAmbiDataTable != null)
                        {
                            foreach (DataRow ADrow in dtAmbiDataTable.Rows)
                            {
                                ADrow["ReportData_ID"] = iReportID;
                            }

                            if (myAdapterAD != null)
                            {
                                myAdapterAD.Update(dtAmbiDataTable);
                            }
                        }
                        myTransaction.Commit();
                        dtReportData.AcceptChanges();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }

            return bResult;
        }
        /// <summary>
        /// 比較元調査対象情報を比較対象テーブルへ挿入する。
        /// </summary>
        /// <param name="strOldReportFilePath"></param>
        /// <param name="dtOldReportData"></param>
        /// <param name="dtOAmbiData"></param>
        /// <returns></returns>
        public bool ImportOldReportData(string strOldReportFilePath, DataTable dtOldReportData, DataTable dtOAmbiData)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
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
            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return bResult;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                myAdapter.SelectCommand.CommandText = "select * from ReportData where ReportData_ID = -1";
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.InsertCommand = myBuilder.GetInsertCommand();
                myAdapter.InsertCommand.Transaction = myTransaction;
                DataTable dtReportData = new DataTable();
                myAdapter.Fill(dtReportData);
                if (dtReportData == null)
                {
                    return bResult;
                }
                DataRow newReportData = dtReportData.NewRow();
                newReportData.BeginEdit();
                newReportData["Keyword"] = "";
                newReportData["PageTitle"] = "";
                newReportData["FileName"] = dtOldReportData.Rows[0]["FileName"];
                newReportData["FilePath"] = dtOldReportData.Rows[0]["FilePath"];
                newReportData["TextData"] = dtOldReportData.Rows[0]["TextData"];
                newReportData["CopypeRate"] = 0;
                // DataType 3 sets these rows apart from library entries (2); like them they are
                // inserted with Status 2 and CopypeRate 0.
                newReportData["DataType"] = "3";
                newReportData["Status"] = "2";
                DateTime date = DateTime.Now;
                newReportData["CreateDate"] = date;
                newReportData["ModifyDate"] = date;
                newReportData["DeleteFlag"] = "0";
                newReportData["Comment"] = "";
                newReportData["MimeType"] = "";
                string strSubjectName = System.IO.Path.GetFileNameWithoutExtension(strOldReportFilePath);
                newReportData["SubjectName"] = strSubjectName;
                newReportData["LOFilePath"] = strOldReportFilePath;
                newReportData["LOReportData_ID"] = dtOldReportData.Rows[0]["ReportData_ID"];
                newReportData.EndEdit();
                dtReportData.Rows.Add(newReportData);
                DataTable dtReportDataChanges = null;
                if (dtReportData != null)
                {
                    dtReportDataChanges = new DataTable();
                    dtReportDataChanges = dtReportData.GetChanges();
                }

                DbDataAdapter myAdapterAD = null;
                myAdapterAD = m_myProvider.CreateDataAdapter();
                myAdapterAD.SelectCommand = m_myProvider.CreateCommand();
                myAdapterAD.SelectCommand.Connection = m_myConnection;
                myAdapterAD.SelectCommand.Transaction = myTransaction;
                string strSelectQAD = "SELECT * FROM AmbiguousData where AmbiguousData_ID = ''";
                myAdapterAD.SelectCommand.CommandText = strSelectQAD;
                DbCommandBuilder myBuilderAD = m_myProvider.CreateCommandBuilder();
                myBuilderAD.DataAdapter = myAdapterAD;
                myAdapterAD.InsertCommand = myBuilderAD.GetInsertCommand();
                myAdapterAD.InsertCommand.Transaction = myTransaction;
                DataTable dtAmbiDataTable = new DataTable();
                myAdapterAD.Fill(dtAmbiDataTable);
                foreach (DataRow ADrow in dtOAmbiData.Rows)
                {
                    DataRow newAmbiguousDataRow = dtAmbiDataTable.NewRow();
                    newAmbiguousDataRow.BeginEdit();
                    newAmbiguousDataRow["AmbiguousData_ID"] = ADrow["AmbiguousData_ID"];
                    newAmbiguousDataRow["FromPoint"] = ADrow["FromPoint"];
                    newAmbiguousDataRow["ToPoint"] = ADrow["ToPoint"];
                    newAmbiguousDataRow["OriginalString"] = ADrow["OriginalString"];
                    newAmbiguousDataRow["AmbiguousString"] = ADrow["AmbiguousString"];
                    newAmbiguousDataRow["DeleteFlag"] = "0";
                    newAmbiguousDataRow.EndEdit();
                    dtAmbiDataTable.Rows.Add(newAmbiguousDataRow);
                }
                try
                {
                    if (dtReportDataChanges != null)
                    {
                        myAdapter.Update(dtReportDataChanges);
                        myAdapter.SelectCommand.CommandText = "SELECT @@IDENTITY";
                        int iReportID = int.Parse(myAdapter.SelectCommand.ExecuteScalar().ToString());
                        if (dtAmbiDataTable != null)
                        {
                            foreach (DataRow ADrow in dtAmbiDataTable.Rows)
                            {
                                ADrow["ReportData_ID"] = iReportID;
                            }

                            if (myAdapterAD != null)
                            {
                                myAdapterAD.Update(dtAmbiDataTable);
                            }
                        }
                        myTransaction.Commit();
                        dtReportData.AcceptChanges();
                        bResult = true;
                    }
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
            }

            return bResult;
        }
        /// <summary>
        /// 指定の調査対象を削除する
        /// </summary>
        /// <param name="strRerportDataID"></param>
        /// <returns></returns>
        public bool DeleteReportData(string strRerportDataID)
        {
            bool bResult = false;
            if (!IsReportDataID(strRerportDataID))
            {
                return bResult;
            }
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            if (strRerportDataID.Length == 0)
            {
                return bResult;
            }

            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return bResult;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                // TOP (1) with the key filter loads at most the one row and only its key, which is
                // enough for the builder to write a DELETE.
                myAdapter.SelectCommand.CommandText = "select TOP (1) ReportData_ID from ReportData where ReportData_ID = " + strRerportDataID;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.DeleteCommand = myBuilder.GetDeleteCommand();
                myAdapter.DeleteCommand.Transaction = myTransaction;
                DataTable dtRStatus = new DataTable();
                myAdapter.Fill(dtRStatus);
                if (dtRStatus == null)
                {
                    return bResult;
                }
                if (dtRStatus.Rows.Count == 0)
                {
                    // A missing report returns false and removes nothing.
                    return bResult;
                }
                // Marks the row for deletion; the DELETE runs in the Update calls below, so all
                // three tables are deleted inside the same transaction.
                dtRStatus.Rows[0].Delete();
                DbDataAdapter myAdapterAD = null;
                myAdapterAD = m_myProvider.CreateDataAdapter();
                myAdapterAD.SelectCommand = m_myProvider.CreateCommand();
                myAdapterAD.SelectCommand.Connection = m_myConnection;
                myAdapterAD.SelectCommand.Transaction = myTransaction;
                // Fragments are found by the report ID and removed in the same transaction.
                string strSelectQAD = "SELECT AmbiguousData_ID FROM AmbiguousData where ReportData_ID = " + strRerportDataID;
                myAdapterAD.SelectCommand.CommandText = strSelectQAD;
                DbCommandBuilder myBuilderAD = m_myProvider.CreateCommandBuilder();
                myBuilderAD.DataAdapter = myAdapterAD;
                myAdapterAD.DeleteCommand = myBuilderAD.GetDeleteCommand();
                myAdapterAD.DeleteCommand.Transaction = myTransaction;
                DataTable dtAmbiDataTable = new DataTable();
                myAdapterAD.Fill(dtAmbiDataTable);
                if (dtAmbiDataTable == null)
                {
                    return bResult;
                }
                int iAmiguousRow = dtAmbiDataTable.Rows.Count - 1;
                // Rows loaded by Fill stay in the collection after Delete, marked Deleted, until
                // Update sends the DELETE.
                if (iAmiguousRow >= 0)
                {
                    for (int i = iAmiguousRow; i >= 0; i--)
                    {
                        dtAmbiDataTable.Rows[i].Delete();
                    }
                }

                DbDataAdapter myAdapterCD = null;
                myAdapterCD = m_myProvider.CreateDataAdapter();
                myAdapterCD.SelectCommand = m_myProvider.CreateCommand();
                myAdapterCD.SelectCommand.Connection = m_myConnection;
                myAdapterCD.SelectCommand.Transaction = myTransaction;
                // Links go in both directions: those from this report and those from other reports
                // that point at it. SpiderChartData rows are left as they are.
                string strSelectQCD = "SELECT CompData_ID FROM CompData where FromReport_ID = " + strRerportDataID + " OR ToReport_ID = " + strRerportDataID;
                myAdapterCD.SelectCommand.CommandText = strSelectQCD;
                DbCommandBuilder myBuilderCD = m_myProvider.CreateCommandBuilder();
                myBuilderCD.DataAdapter = myAdapterCD;
                myAdapterCD.DeleteCommand = myBuilderCD.GetDeleteCommand();
                myAdapterCD.DeleteCommand.Transaction = myTransaction;
                DataTable dtCompData = new DataTable();
                myAdapterCD.Fill(dtCompData);
                if (dtCompData == null)
                {
                    return bResult;
                }
                int iCompData = dtCompData.Rows.Count - 1;
                if (iCompData >= 0)
                {
                    for (int i = iCompData; i >= 0; i--)
                    {
                        dtCompData.Rows[i].Delete();
                    }
                }
                try
                {
                    if (dtRStatus != null && myAdapter != null)
                    {
                        myAdapter.Update(dtRStatus);
                    }
                    if (dtAmbiDataTable != null && myAdapterAD != null)
                    {
                        myAdapterAD.Update(dtAmbiDataTable);
                    }
                    if (dtCompData != null && myAdapterCD != null)
                    {
                        myAdapterCD.Update(dtCompData);
                    }
                    // The commit follows all three Updates, so if any of them fails the catch
                    // rolls back the other two as well.
                    myTransaction.Commit();
                    dtRStatus.AcceptChanges();
                    bResult = true;
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
                if (m_myConnection != null)
                {
                    m_myConnection.Close();
                    m_myConnection = null;
                }
            }
            return bResult;
        }
        /// <summary>
        /// 指定の調査文献を削除する
        /// </summary>
        /// <param name="strRerportDataID"></param>
        /// <returns></returns>
        public bool DeleteLibraryData(string strRerportDataID)
        {
            bool bResult = false;
            if (!IsReportDataID(strRerportDataID))
            {
                return bResult;
            }
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            if (strRerportDataID.Length == 0)
            {
                return bResult;
            }
            DbTransaction myTransaction = null;
            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return bResult;
                }
                myTransaction = m_myConnection.BeginTransaction();
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                myAdapter.SelectCommand.Transaction = myTransaction;
                myAdapter.SelectCommand.CommandText = "select TOP (1) ReportData_ID from ReportData where ReportData_ID = " + strRerportDataID;
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.DeleteCommand = myBuilder.GetDeleteCommand();
                myAdapter.DeleteCommand.Transaction = myTransaction;
                DataTable dtRStatus = new DataTable();
                myAdapter.Fill(dtRStatus);
                if (dtRStatus == null)
                {
                    return bResult;
                }
                if (dtRStatus.Rows.Count == 0)
                {
                    return bResult;
                }
                // Same removal as DeleteReportData for the row and its fragments; CompData rows
                // that refer to it are not touched.
                dtRStatus.Rows[0].Delete();
                DbDataAdapter myAdapterAD = null;
                myAdapterAD = m_myProvider.CreateDataAdapter();
                myAdapterAD.SelectCommand = m_myProvider.CreateCommand();
                myAdapterAD.SelectCommand.Connection = m_myConnection;
                myAdapterAD.SelectCommand.Transaction = myTransaction;
                string strSelectQAD = "SELECT AmbiguousData_ID FROM AmbiguousData where ReportData_ID = " + strRerportDataID;
                myAdapterAD.SelectCommand.CommandText = strSelectQAD;
                DbCommandBuilder myBuilderAD = m_myProvider.CreateCommandBuilder();
                myBuilderAD.DataAdapter = myAdapterAD;
                myAdapterAD.DeleteCommand = myBuilderAD.GetDeleteCommand();
                myAdapterAD.DeleteCommand.Transaction = myTransaction;
                DataTable dtAmbiDataTable = new DataTable();
                myAdapterAD.Fill(dtAmbiDataTable);
                if (dtAmbiDataTable == null)
                {
                    return bResult;
                }
                int iAmiguousRow = dtAmbiDataTable.Rows.Count - 1;
                if (iAmiguousRow >= 0)
                {
                    for (int i = iAmiguousRow; i >= 0; i--)
                    {
                        dtAmbiDataTable.Rows[i].Delete();
                    }
                }
                try
                {
                    if (dtRStatus != null && myAdapter != null)
                    {
                        myAdapter.Update(dtRStatus);
                    }
                    if (dtAmbiDataTable != null && myAdapterAD != null)
                    {
                        myAdapterAD.Update(dtAmbiDataTable);
                    }
                    myTransaction.Commit();
                    dtRStatus.AcceptChanges();
                    bResult = true;
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
                if (m_myConnection != null)
                {
                    m_myConnection.Close();
                    // This finally also disposes the connection before clearing the field.
                    m_myConnection.Dispose();
                    m_myConnection = null;
                }
            }
            return bResult;
        }

        /// <summary>
        /// 指定テーブルのデータ全てをテーブルデータと置き換える({true:＊のように全て削除して置き換え}:{false:含不含の場合は行の先頭のみ削除して置き換え}
        /// </summary>
        /// <param name="dtOldData">置き換え元テーブルデータ</param>
        /// <param name="strTableName">その後入る、指定テーブル</param>
        /// <param name="bAutoNumberFlag">（２を入れる時は）先頭行は含めない。</param>
        /// <returns></returns>
        public bool MageDataTable(DataTable dtOldData, string strTableName, bool bAutoNumberFlag)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }
            if (dtOldData == null)
            {
                return bResult;
            }
            if (string.IsNullOrEmpty(strTableName))
            {
                return bResult;
            }
            DbTransaction myTransaction = null;

            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return bResult;
                }
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                myAdapter.SelectCommand = m_myProvider.CreateCommand();
                myAdapter.SelectCommand.Connection = m_myConnection;
                // The transaction starts after the adapter is built but before the select runs,
                // and the select is bound to it.
                myTransaction = m_myConnection.BeginTransaction();
                myAdapter.SelectCommand.Transaction = myTransaction;
                // The table name is spliced into the SQL text as given.
                myAdapter.SelectCommand.CommandText = "select * from " + strTableName + ";";
                DbCommandBuilder myBuilder = m_myProvider.CreateCommandBuilder();
                myBuilder.DataAdapter = myAdapter;
                myAdapter.DeleteCommand = myBuilder.GetDeleteCommand();
                myAdapter.DeleteCommand.Transaction = myTransaction;
                // DELETE and INSERT come from one builder, so the whole replacement is sent by a
                // single Update call.
                myAdapter.InsertCommand = myBuilder.GetInsertCommand();
                myAdapter.InsertCommand.Transaction = myTransaction;
                DataTable dtMageData = new DataTable();
                myAdapter.Fill(dtMageData);
                if (dtMageData == null)
                {
                    return bResult;
                }
                bool bReset = false;
                if (dtMageData.Rows.Count > 0)
                {
                    bReset = true;
                    // Every current row is marked deleted; a foreach over Rows works here because
                    // Delete on loaded rows only changes their state.
                    foreach(DataRow drMage in dtMageData.Rows)
                    {
                        drMage.Delete();
                    }
                }
                if (dtOldData.Rows.Count > 0)
                {
                    bReset = true;
                    foreach (DataRow drOld in dtOldData.Rows)
                    {
                        DataRow newMageRow = dtMageData.NewRow();
                        int iRownum = 0;
                        // Columns are copied by name, so dtOldData must not contain columns
                        // missing from the target table.
                        foreach (DataColumn dcMagetinfo in dtOldData.Columns)
                        {
                            // With bAutoNumberFlag the first column of dtOldData is skipped by
                            // position. Example: columns ID, Name, Num copy only Name and Num,
                            // leaving ID to the database.
                            if (bAutoNumberFlag)
                            {
                                if (iRownum > 0)
                                {
                                    newMageRow[dcMagetinfo.ColumnName] = drOld[dcMagetinfo.ColumnName];
                                }
                                iRownum++;
                            }
                            else
                            {
                                newMageRow[dcMagetinfo.ColumnName] = drOld[dcMagetinfo.ColumnName];
                            }
                        }
                        dtMageData.Rows.Add(newMageRow);
                    }
                }

                // Both tables empty: there is nothing to write.
                if (!bReset)
                { return true; }

                try
                {
                    if (dtMageData != null && myAdapter != null)
                    {
                        // Update sends deletions and inserts in row order: the old rows come first
                        // in the table, so all DELETEs run before the INSERTs.
                        myAdapter.Update(dtMageData);
                    }
                    myTransaction.Commit();

                    dtMageData.AcceptChanges();
                    bResult = true;
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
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
                if (myTransaction != null)
                { myTransaction.Dispose(); }
                if (m_myConnection != null)
                {
                    m_myConnection.Close();
                    m_myConnection.Dispose();
                    m_myConnection = null;
                }
            }
            return bResult;
        }

        /// <summary>
        /// SDFファイルへ任意のクエリを発行
        /// </summary>
        /// <param name="strQuery"></param>
        /// <returns></returns>
        public bool DBExecute(string strQuery)
        {
            bool bResult = false;
            if (this.m_strProviderName == null || this.m_strConnectionName == null)
            {
                return bResult;
            }
            if (this.m_strProviderName == "" || this.m_strConnectionName == "")
            {
                return bResult;
            }

            try
            {
                bResult = CheckDBOpen();
                if (!bResult)
                {
                    return bResult;
                }
                DbDataAdapter myAdapter = m_myProvider.CreateDataAdapter();
                DbCommand myCommand = m_myProvider.CreateCommand();
                myCommand.Connection = m_myConnection;
                // strQuery runs as given and may be any statement; the affected-row count from
                // ExecuteNonQuery is dropped.
                myCommand.CommandText = strQuery;
                myCommand.ExecuteNonQuery();
                bResult = true;
            }
            catch (Exception ex)
            {
                if (m_myConnection != null)
                {
                    m_myConnection.Close();
                    m_myConnection = null;
                }
                bResult = false;
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                // The connection is closed on success too; the next call reopens it.
                if (m_myConnection != null)
                {
                    m_myConnection.Close();
                    m_myConnection = null;
                }
            }

            return bResult;
        }

    }
}
