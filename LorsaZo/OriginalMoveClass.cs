/*
 * Moves the .sdf files under the Subjects and Libraries folders of one directory to the same
 * relative places under another directory, on a BackgroundWorker thread. StartOrgMoveFile starts
 * the worker. Its DoWork creates an OriginalMoveFlies helper, which first recreates the folder
 * trees, then copies the files, and deletes the source files and empties the source folders only
 * if every copy succeeded. The helper keeps its file list in a field, so the copy and delete
 * passes of one run walk the same list. Worker progress and completion are raised again as this
 * class's own events, and MoveFileCount rescans the source to count the files a run lists.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;

namespace LorsaZo
{
    class OriginalMoveClass
    {
        /// <summary>
        /// m_strPath1 is the folder files are moved from and m_strPath2 the folder they are moved
        /// to; both are fixed at construction and read by the property and the worker.
        /// </summary>
        private string m_strPath1 = "";
        private string m_strPath2 = "";

        /// <summary>
        /// Replaced by a new BackgroundWorker on every StartOrgMoveFile call, so separate calls
        /// never share a worker.
        /// </summary>
        private BackgroundWorker m_bkWorker;

        public OriginalMoveClass(string strPath1, string strPath2)
        {
            m_strPath1 = strPath1;
            m_strPath2 = strPath2;
        }

        /// <summary>
        /// Only suppresses finalization; no worker or other resource is released here.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        #region プロパティ定義
        private int iCount;
        /// <summary>
        /// Each read creates a fresh helper and rescans m_strPath1, so the value tracks the disk at
        /// the moment of reading; an empty or missing path gives 0.
        /// </summary>
        public int MoveFileCount
        {
            get
            {
                OriginalMoveFlies OrgMove = new OriginalMoveFlies();
                iCount = OrgMove.FileCount(m_strPath1);
                return iCount;
            }
            set
            {
                iCount = value;
            }
        }

        #endregion

        #region イベント定義
        /// <summary>
        /// These events pass the worker's arguments through unchanged, with this object as sender.
        /// When StartOrgMoveFile is called on a Windows Forms UI thread, BackgroundWorker raises
        /// them on that thread.
        /// </summary>
        public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);
        public event ProgressChangedEventHandler ProgressChangedEvent;

        protected virtual void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (ProgressChangedEvent != null)
            {
                ProgressChangedEvent(this, e);
            }
        }

        public delegate void RunWorkerCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);
        public event RunWorkerCompletedEventHandler RunWorkerCompletedEvent;

        protected virtual void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            if (RunWorkerCompletedEvent != null)
            {
                RunWorkerCompletedEvent(this, e);
            }
        }
        #endregion
        #region　非同期処理
        /// <summary>
        /// Returns immediately; the move runs in m_bkWorker_DoWork on a thread-pool thread, and the
        /// caller learns the outcome from RunWorkerCompletedEvent.
        /// </summary>
        public void StartOrgMoveFile()
        {
            m_bkWorker = new BackgroundWorker();
            m_bkWorker.WorkerReportsProgress = true;
            m_bkWorker.WorkerSupportsCancellation = true;
            m_bkWorker.DoWork += new DoWorkEventHandler(m_bkWorker_DoWork);
            m_bkWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(m_bkWorker_ProgressChanged);
            m_bkWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(m_bkWorker_RunWorkerCompleted);
            m_bkWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Sums the length of every file under dirInfo, whatever its extension, by recursing into
        /// each subdirectory. Example: two files of 10 and 20 bytes plus a subfolder holding one
        /// 5-byte file give 35.
        /// </summary>
        public long GetTotalFileSize(DirectoryInfo dirInfo)
        {
            long totalSize = 0;
            
            FileInfo[] fileInfos = dirInfo.GetFiles();
            DirectoryInfo[] dirInfos = dirInfo.GetDirectories();
            foreach (FileInfo fi in fileInfos)
            {
                totalSize += fi.Length;
            }
            foreach (DirectoryInfo dr in dirInfos)
            {
                totalSize = totalSize + GetTotalFileSize(dr);
            }
            return totalSize;
        }

        
        /// <summary>
        /// Runs on the worker thread. The string placed in e.Result reaches
        /// RunWorkerCompletedEventArgs.Result: one text when OrgMoveFiles returns true, another
        /// when it returns false. An exception thrown by the move ends up in
        /// RunWorkerCompletedEventArgs.Error instead.
        /// </summary>
        private void m_bkWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            OriginalMoveFlies OrgMove = new OriginalMoveFlies();
            bool bMove = OrgMove.OrgMoveFiles(m_strPath1, m_strPath2, worker);

            if (bMove == true)
            {
                e.Result = "完了";
            }
            else
            {
                e.Result = "エラー";
            }
        }

        private void m_bkWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnProgressChanged(e);
        }

        private void m_bkWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnRunWorkerCompleted(e);
        }
        #endregion
        /// <summary>
        /// Does the actual disk work for one run. Create one instance per run, because sourceFiles
        /// is filled on first use and then reused by the copy pass and the delete pass.
        /// </summary>
        internal class OriginalMoveFlies
        {
            /// <summary>
            /// Full paths of the .sdf files to move, with Subjects entries first and Libraries
            /// entries after; null until GetSourceFiles runs.
            /// </summary>
            private string[] sourceFiles;


            /// <summary>
            /// Returns 0 for an empty or missing path without scanning. Otherwise it counts the
            /// same list a move would use, and as a side effect stores that list in sourceFiles.
            /// </summary>
            internal int FileCount(string strPath)
            {
                if (strPath.Length == 0)
                {
                    return 0;
                }
                if (!Directory.Exists(strPath))
                {
                    return 0;
                }

                //指定フォルダ内のファイルを取得する
                string[] files = GetSourceFiles(strPath);

                return files.Length;
            }
            /// <summary>
            /// Builds the list from two fixed subfolders of strPath, adding a trailing backslash
            /// first if needed. A missing subfolder adds nothing instead of throwing, so a source
            /// with neither folder gives an empty array.
            /// </summary>
            private string[] GetSourceFiles(string strPath)
            {
                ArrayList alFileName = new ArrayList();

                //Subjects関係
                
                string strFolder = strPath;
                if (!strFolder.EndsWith(@"\"))
                {
                    strFolder = strFolder + @"\";
                }
                strFolder = strFolder + "Subjects";
                
                // SearchOption.AllDirectories includes .sdf files at any depth, e.g.
                // Subjects\a\b\x.sdf as well as Subjects\y.sdf.
                string[] Files = Directory.Exists(strFolder) ? Directory.GetFiles(strFolder, "*.sdf", SearchOption.AllDirectories) : new string[0];

                int i = 0;
                for (i = 0; i < Files.Length; i++ )
                {
                    alFileName.Add(Files[i].ToString());
                }
                

                //Libreries関係
                string strFolder1 = strPath;
                if (!strFolder1.EndsWith(@"\"))
                {
                    strFolder1 = strFolder1 + @"\";
                }
                strFolder1 = strFolder1 + "Libraries";

                string[] Files1 = Directory.Exists(strFolder1) ? Directory.GetFiles(strFolder1, "*.sdf", SearchOption.AllDirectories) : new string[0];

                for (i = 0; i < Files1.Length; i++)
                {
                    alFileName.Add(Files1[i].ToString());
                }
                sourceFiles = (string[])alFileName.ToArray(typeof(string));
                return sourceFiles;
            }

            #region ファイル移動メソッド
            /// <summary>
            /// Returns false for empty paths or a missing source directory. The return value
            /// reflects the copy step only; SourceDelete's result is not used.
            /// </summary>
            internal bool OrgMoveFiles(string sourceDir, string destDir, BackgroundWorker worker)
            {
                bool bResult = false;
                if (sourceDir.Length == 0 || destDir.Length == 0)
                {
                    return bResult;
                }

                if (!Directory.Exists(sourceDir) || !Directory.Exists(sourceDir))
                {
                    return bResult;
                }

                bResult = CopypelnaFileCopy(sourceDir, destDir, worker);

                // Deletion runs only after every file copied without error, so a failed copy
                // leaves every source file in place.
                if (bResult == true)
                {
                    SourceDelete(sourceDir, worker);
                }

                return bResult;
            }

            /// <summary>
            /// Steps run in a fixed order: the Subjects tree, then the Libraries tree, then the
            /// files, so each target folder exists before a file is copied into it. If the Subjects
            /// step returns false, the Libraries and file steps are skipped.
            /// </summary>
            private bool CopypelnaFileCopy(string sourceDir, string destDir, BackgroundWorker worker)
            {
                bool bResult = false;
                if (sourceDir.Length == 0 || destDir.Length == 0)
                {
                    return bResult;
                }

                if (!Directory.Exists(sourceDir) || !Directory.Exists(sourceDir))
                {
                    return bResult;
                }

                string strType = "Subjects";
                bool bSubjectsCopy = DirectoryCopy(sourceDir, destDir, strType);
                if (bSubjectsCopy == false)
                {
                    return bResult;
                }

                strType = "Libraries";
                bool bLibrariesCopy = DirectoryCopy(sourceDir, destDir, strType);
                if (bLibrariesCopy == true)
                {
                    bResult = FileCopy(sourceDir, destDir, worker);
                }

                return bResult;
            }


            //Subject、Libraryのディレクトリをコピー
            private bool DirectoryCopy(string sourceDir, string destDir, string strType)
            {
                // Recreates sourceDir\strType and every folder below it under destDir, copying
                // each source folder's attributes. Files are not touched here, and creation or
                // attribute errors are ignored. Directory.GetDirectories throws if the source type
                // folder is missing, and that exception is not caught in this method.
                bool bResult = false;
                if (sourceDir.Length == 0 || destDir.Length == 0)
                {
                    return bResult;
                }

                //コピー先のディレクトリがなければ作成する
                string strSource = sourceDir;
                if (!strSource.EndsWith(@"\"))
                {
                    strSource = strSource + @"\";
                }
                strSource = strSource + strType;
                
                string strDest = destDir;
                if (!strDest.EndsWith(@"\"))
                {
                    strDest = strDest + @"\";
                }
                strDest = strDest + strType;
                if (Directory.Exists(strDest) == false)
                {
                    try
                    {
                        //ディレクトリを作成
                        Directory.CreateDirectory(strDest);
                        //コピー元の属性をコピー
                        File.SetAttributes(strDest, File.GetAttributes(strSource));
                    }
                    catch
                    {
                    }
                }


                //コピー元のディレクトリのリストを取得
                string[] tmpDirList = Directory.GetDirectories(strSource, "*", SearchOption.AllDirectories);

                // Each target path is destDir plus the source folder path with sourceDir removed.
                // Example: sourceDir C:\A, folder C:\A\Subjects\s1 and destDir D:\B give
                // \Subjects\s1, which already starts with a backslash, so the result is
                // D:\B\Subjects\s1.
                for (int i = 0; i < tmpDirList.Length ; i++)
                {
                    string newDir = destDir;
                    string relativePath = tmpDirList[i].Replace(sourceDir, "");
                    if (! (newDir.EndsWith(@"\") || relativePath.StartsWith(@"\") ) )
                    {
                        newDir = newDir + @"\";
                    }
                    newDir = newDir + relativePath;
                    if (Directory.Exists(newDir) == false)
                    {
                        try
                        {
                            //ディレクトリを作成
                            Directory.CreateDirectory(newDir);
                            File.SetAttributes(newDir, File.GetAttributes(tmpDirList[i]));
                        }
                        catch
                        {
                        }
                    }

                }
                bResult = true;
                return bResult;
            }

            /// <summary>
            /// Copies each listed file to the matching path under destDir and reports one progress
            /// step per file. It returns true only when no copy threw, and false if listing or path
            /// handling throws.
            /// </summary>
            private bool FileCopy(string sourceDir, string destDir, BackgroundWorker worker)
            {
                bool bResult = false;
                if (sourceDir.Length == 0 || destDir.Length == 0)
                {
                    return bResult;
                }

                bool bCopyError = false;
                try
                {
                    // The list may already be filled by an earlier call on this instance. A null
                    // or empty list is rebuilt from sourceDir, so a source that gained files since
                    // then is rescanned.
                    if (sourceFiles == null)
                    {
                        sourceFiles = GetSourceFiles(sourceDir);
                    }
                    if (sourceFiles.Length == 0)
                    {
                        sourceFiles = GetSourceFiles(sourceDir);
                    }
                    for (int i = 0; i < sourceFiles.Length; i++)
                    {
                        string newFile = destDir;
                        // Same mapping as the folder pass. Example: sourceDir C:\A\ and file
                        // C:\A\Libraries\x.sdf give Libraries\x.sdf; destDir D:\B lacks a trailing
                        // backslash, so one is added, giving D:\B\Libraries\x.sdf.
                        string relativePath = sourceFiles[i].Replace(sourceDir, "");
                        if (! (newFile.EndsWith(@"\") || relativePath.StartsWith(@"\") ) )
                        {
                            newFile = newFile + @"\";
                        }
                        newFile = newFile + relativePath;
                        // Existing target files are not overwritten. A copy that fails is
                        // recorded, and both cases still report progress.
                        if (File.Exists(newFile) == false)
                        {
                            try
                            {
                                //ファイルをコピー
                                File.Copy(sourceFiles[i], newFile, true);

                                //属性の変更ができていないかもしれないので、読み取り専用属性を外しておく。
                                FileAttributes fa = File.GetAttributes(newFile);
                                // Only the ReadOnly bit is cleared; any other attributes the copy
                                // carried over are kept.
                                fa &= ~FileAttributes.ReadOnly;
                                File.SetAttributes(newFile, fa);
                            }
                            catch
                            {
                                bCopyError = true;
                            }
                        }
                        // Reports 1 through N over the copy pass, where N is the list length; the
                        // delete pass continues from N+1, so a full run reports 1 through 2N.
                        worker.ReportProgress(i + 1);
                    }
                    // A failure on one file does not stop the loop, so the remaining files are
                    // still copied before false is returned.
                    bResult = !bCopyError;
                }
                catch
                {
                    bResult = false;
                }

                return bResult;
            }
            #endregion

            #region ファイル削除メソッド
            /// <summary>
            /// Removes files before folders, because Directory.Delete without the recursive flag
            /// only removes empty folders. It returns true for any non-empty path, whatever the
            /// file and folder deletions did.
            /// </summary>
            private bool SourceDelete(string strPath, BackgroundWorker worker)
            {
                string strError = "";
                if (strPath.Length == 0)
                {
                    return false;
                }

                // Walks the same sourceFiles list the copy used. A file whose target already
                // existed was counted as copied, so it is deleted from the source as well.
                bool bDelete = SourceFileDelete(strPath, worker, ref strError);
                SourceDirectoryDelete(strPath, "Subjects");
                SourceDirectoryDelete(strPath, "Libraries");

                return true;
            }

            private bool SourceFileDelete(string strPath, BackgroundWorker worker, ref string strError)
            {
                bool bResult = false;
                if (strPath.Length == 0)
                {
                    return false;
                }

                if (sourceFiles == null)
                {
                    sourceFiles = GetSourceFiles(strPath);
                }
                if (sourceFiles.Length == 0)
                {
                    sourceFiles = GetSourceFiles(strPath);
                }
                
                for (int i = 0; i < sourceFiles.Length; i++)
                {
                    //ここで進捗管理
                    if (File.Exists(sourceFiles[i]))
                    {
                        try
                        {
                            // Clearing the read-only flag first is needed because File.Delete
                            // refuses to remove a read-only file.
                            System.IO.FileInfo fi = new System.IO.FileInfo(sourceFiles[i]);
                            if (fi.IsReadOnly)
                            {
                                fi.IsReadOnly = false;
                            }
                            File.Delete(sourceFiles[i]);
                        }
                        catch
                        {
                            // Collects the names of files that could not be deleted,
                            // comma-separated, e.g. a.sdf,b.sdf. Only whether the text is empty
                            // decides the result.
                            string strFilename = Path.GetFileName(sourceFiles[i]);
                            if (strError.Length > 0)
                            {
                                strError = strError + ",";
                            }
                            strError = strError + strFilename;
                        }
                    }
                    // With N files, file i reports N+i+1, so three files give 4, 5 and 6 after the
                    // copy pass's 1, 2 and 3. A file already gone still advances progress.
                    worker.ReportProgress(sourceFiles.Length + i + 1);
                }

                if (strError.Length == 0)
                {
                    bResult = true;
                }
                return bResult;
            }

            //ディレクトリごと削除
            //SubjectsとLibrariesの配下を削除
            private bool SourceDirectoryDelete(string strPath, string strType)
            {
                // Removes the folders under strPath\strType and then that folder itself. It
                // returns false for an empty or missing strPath, or when an exception escapes the
                // inner deletions.
                bool bResult = true;
                if (strPath.Length == 0)
                {
                    return false;
                }

                if(!Directory.Exists(strPath))
                {
                    return false;
                }

                string strFolder = strPath;
                if (!strFolder.EndsWith(@"\"))
                {
                    strFolder = strFolder + @"\";
                }
                strFolder = strFolder + strType;

                try
                {
                    string[] dirList1 = Directory.GetDirectories(strFolder);
                    if (dirList1 != null)
                    {
                        for (int i = 0; i < dirList1.Length; i++)
                        {
                            if (Directory.Exists(dirList1[i]))
                            {
                                string[] dirList2 = Directory.GetDirectories(dirList1[i]);
                                if (dirList2.Length > 0)
                                {
                                    // Calls itself with the child folder and the same type before
                                    // trying to delete the child.
                                    SourceDirectoryDelete(dirList1[i], strType);
                                }
                                try
                                {
                                    // Non-recursive delete; a folder that still holds anything is
                                    // left in place and the error is ignored.
                                    Directory.Delete(dirList1[i]);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    if (Directory.Exists(strFolder))
                    {
                        try
                        {
                            // Succeeds only if every child was removed and no files remain;
                            // otherwise the folder stays and the error is ignored.
                            Directory.Delete(strFolder);
                        }
                        catch
                        {
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // The exception is passed to OutputLog.WriteLogData, and the method then
                    // returns false rather than rethrowing.
                    OutputLog.WriteLogData(e);
                    bResult = false;
                }

                return bResult;
            }

            //ディレクトリごと削除
            private bool DirectoryDelete(string strPath)
            {
                // Removes strPath\Subjects and then strPath\Libraries, whether they are empty or
                // not. Any exception returns false at once, so a failure on Subjects leaves
                // Libraries untouched.
                if (strPath.Length == 0)
                {
                    return false;
                }
                //Directory.Delete()にtrueを指定すると、空でなくても削除される。
                try
                {
                    string strFolder = strPath;
                    if (!strFolder.EndsWith(@"\"))
                    {
                        strFolder = strFolder + @"\";
                    }
                    strFolder = strFolder + "Subjects";
                    //strPathの中にあるフォルダを指定して削除
                    if (Directory.Exists(strFolder))
                    {
                        // A recursive delete also fails on a read-only file inside the tree, which
                        // lands in the catch below.
                        Directory.Delete(strFolder, true);
                    }
                    string strFolder1 = strPath;
                    if (!strFolder1.EndsWith(@"\"))
                    {
                        strFolder1 = strFolder1 + @"\";
                    }
                    strFolder1 = strFolder1 + "Libraries";
                    //strPathの中にあるフォルダを指定して削除
                    if (Directory.Exists(strFolder1))
                    {
                        Directory.Delete(strFolder1, true);
                    }

                }
                catch
                {
                    return false;
                }
                return true;
            }
            #endregion
        }
    }

}
