/*
 * Moves settings from an old database file, located through AppEnvironment, into the file at the
 * same path plus ".sdf", then renames the old file to ".bak". The old data is read into a DataSet
 * either directly through MDBAccess or, when a 64-bit process finds AppEnvironment.Is32bitACE()
 * true, through an external helper program that writes XML. Five named tables are then merged one
 * by one into the target through SDFAccess. GoTransDataSetting drives the whole run and reports
 * success by whether the old file is gone.
 */
using System;
using System.Data;
using SearchEngine;

namespace LorsaZo
{
    public class TransDataSetting
    {
        public TransDataSetting()
        {
        }

        /// <summary>
        /// Returns true when no old file is configured, since there is nothing to move. Otherwise
        /// it returns true only when the old file no longer exists after the merge, which means it
        /// was renamed to ".bak".
        /// </summary>
        public bool GoTransDataSetting()
        {
            bool result = false;
            var strOldFileName = AppEnvironment.GetOldCopypelnaSettingcylsFilePath();
            if (string.IsNullOrEmpty(strOldFileName)) {
                return true;
            }
            var strNewFileName = AppEnvironment.GetCopypelnaSettingcylsFilePath();
            // Errors inside the merge are logged there rather than thrown, so the result is read
            // from the file system.
            MargSettingFile(strOldFileName);
            result = !System.IO.File.Exists(strOldFileName);
            return result;
        }

        private void MargSettingFile(string strFilePath) {
            if (string.IsNullOrEmpty(strFilePath)) {
                return;
            }
            if (!System.IO.File.Exists(strFilePath)) {
                return;
            }
            try {
                // The target is the old path with ".sdf" appended. MargSettingData skips the merge
                // when that file does not already exist.
                var strPathNew = strFilePath + ".sdf";
                DataSet dsSetting = null;
                // A 64-bit process with AppEnvironment.Is32bitACE() true reads the file through
                // the external helper. Every other case opens the file in process.
                if (System.Environment.Is64BitProcess) {
                    if (AppEnvironment.Is32bitACE()) {
                        dsSetting = GetSettingDataSetOS64Office32(strFilePath);
                    } else {
                        dsSetting = GetSettingDataSet(strFilePath);
                    }
                } else {
                    dsSetting = GetSettingDataSet(strFilePath);
                }
                MargSettingData(dsSetting, strPathNew);
                // The rename runs once reading has succeeded, even when MargSettingData returned
                // early or logged a failure. If reading throws, the old file stays in place and
                // GoTransDataSetting returns false.
                System.IO.File.Move(strFilePath, strFilePath + ".bak");
            } catch (Exception ex) {
                OutputLog.WriteLogData(ex);
            }
        }

        private DataSet GetSettingDataSetOS64Office32(string strFilePath) {
            DataSet dsResult = new DataSet();
            try {
                // The helper's output is read from the source path plus ".xml". Any existing copy
                // is removed first so it cannot be read as new output.
                var outFilePath = strFilePath + ".xml";
                if (System.IO.File.Exists(outFilePath)) {
                    System.IO.File.Delete(outFilePath);
                }
                var exePath = AppEnvironment.GetCP32DBExeFilePath();
                // The path is wrapped in quotes so that spaces in it stay within a single argument
                // after /s.
                var param = "/s \"" + strFilePath + "\"";
                System.Diagnostics.Process proce = new System.Diagnostics.Process();
                proce.StartInfo.FileName = exePath;
                proce.StartInfo.Arguments = param;
                proce.Start();
                // Blocks until the helper exits. If no XML was written, the DataSet comes back
                // empty and each later table lookup finds nothing.
                proce.WaitForExit();
                if (System.IO.File.Exists(outFilePath)) {
                    dsResult.ReadXml(outFilePath);
                    System.IO.File.Delete(outFilePath);
                }
            } catch (Exception ex) {
                OutputLog.WriteLogData(ex);
                // Rethrown so that MargSettingFile logs it and skips the rename.
                throw;
            }
            return dsResult;
        }

        private DataSet GetSettingDataSet(string strFilePath) {
            DataSet dsResult = new DataSet();
            MDBAccess MdbFile = null;
            try {
                try {
                    MdbFile = new MDBAccess(strFilePath);
                    var dtSetting = MdbFile.GetTableDataTable("select * from CPSetting;");
                    // Tables are named so that MageDataTable can find them by name. A failed query
                    // is logged and passed on to the caller, so the old file is kept.
                    dtSetting.TableName = "CPSetting";
                    dsResult.Tables.Add(dtSetting);
                    var dtDomains = MdbFile.GetTableDataTable("select * from Domains;");
                    dtDomains.TableName = "Domains";
                    dsResult.Tables.Add(dtDomains);
                    var dtLanguageData = MdbFile.GetTableDataTable("select * from LanguageData;");
                    dtLanguageData.TableName = "LanguageData";
                    dsResult.Tables.Add(dtLanguageData);
                    var dtReferenceText = MdbFile.GetTableDataTable("select * from ReferenceText;");
                    dtReferenceText.TableName = "ReferenceText";
                    dsResult.Tables.Add(dtReferenceText);
                    var dtUserData = MdbFile.GetTableDataTable("select * from UserData;");
                    dtUserData.TableName = "UserData";
                    dsResult.Tables.Add(dtUserData);
                } catch (Exception ex) {
                    OutputLog.WriteLogData(ex);
                    throw;
                }
            } finally {
                // The connection is closed whether or not a query failed.
                if (MdbFile != null) {
                    MdbFile.Close();
                }
            }
            return dsResult;
        }

        /// <summary>
        /// Merges the five tables in a fixed order, each through its own SDFAccess connection. A
        /// table missing from the DataSet is skipped.
        /// </summary>
        private void MargSettingData(DataSet dsSetting, string strNewFilePath) {
            if (dsSetting == null) {
                return;
            }
            if (dsSetting.Tables == null) {
                return;
            }
            if (string.IsNullOrEmpty(strNewFilePath)) {
                return;
            }
            if (!System.IO.File.Exists(strNewFilePath)) {
                return;
            }
            try {
                MageDataTable(dsSetting, strNewFilePath, "CPSetting" ,true);
                MageDataTable(dsSetting, strNewFilePath, "Domains" ,true);
                MageDataTable(dsSetting, strNewFilePath, "LanguageData" ,true);
                MageDataTable(dsSetting, strNewFilePath, "ReferenceText" ,true);
                MageDataTable(dsSetting, strNewFilePath, "UserData" ,true);
            } catch (Exception ex) {
                OutputLog.WriteLogData(ex);
            }
        }

        /// <summary>
        /// Opens the target, looks up the table by name and passes it to SDFAccess.MageDataTable
        /// with the auto-number flag. It returns false for missing input, a missing table or a
        /// logged error, and closes the target in every case.
        /// </summary>
        private bool MageDataTable(DataSet dsSetting, string strNewFilePath , string strTableName , bool bAutoNumberFlag) {
            bool result = false;
            if (dsSetting == null) {
                return result;
            }
            if (dsSetting.Tables == null) {
                return result;
            }
            if (string.IsNullOrEmpty(strNewFilePath)) {
                return result;
            }
            if (string.IsNullOrEmpty(strTableName)) {
                return result;
            }
            SDFAccess NewFile = null;
            try {
                try {
                    NewFile = new SDFAccess(strNewFilePath);
                    DataTable dtTable = null;
                    try {
                        // An unknown name yields null here, so that table is skipped.
                        dtTable = dsSetting.Tables[strTableName];
                    } catch {
                        dtTable = null;
                    }
                    if (dtTable != null) {
                        result = NewFile.MageDataTable(dtTable ,strTableName , bAutoNumberFlag);
                    }
                } catch (Exception ex) {
                    OutputLog.WriteLogData(ex);
                    result = false;
                }
            } finally {
                if (NewFile != null) {
                    NewFile.Close();
                }
            }
            return result;
        }
    }
}
