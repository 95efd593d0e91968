/*
 * Appends timestamped entries to text log files in a fixed folder under the user's local
 * application data, creating the folder when needed. Exceptions and free messages go to a
 * per-month file, and trace messages go to one file that a caller can reset. Every writer takes
 * the same named system mutex before touching the folder, so processes that open that name write
 * one at a time. Any failure while writing is dropped, so logging never throws to the caller.
 */
using System;
using System.IO;
using System.Threading;

namespace LorsaZo
{
    /// <summary>
    /// All members are static and keep no fields; the only state shared between calls is the named
    /// mutex and the files on disk.
    /// </summary>
    public class OutputLog
    {
        // 例外解析
        public static void WriteLogData(Exception e)
        {
            // A null exception writes nothing and returns before taking the mutex, so there is
            // nothing to release.
            if (e == null)
            {
                return;
            }

            // The mutex is named, so it is shared across processes on the machine, not just across
            // threads; false means it is not owned on creation.
            Mutex mutex = new Mutex(false, "Copypev2_9678578");
            // This waits with no timeout, so a process that holds the mutex and never releases it
            // blocks every logger here.
            mutex.WaitOne();

            StreamWriter sw = null;
            try
            {
                //フォルダ名を指定する
                string folderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // The separator is added before the subfolder is appended; without it, the two
                // parts would run together into one wrong folder name.
                folderPath = PathEndAddSeparator(folderPath);
                folderPath += @"Fabrikam\Copypelna\Log\";
                // ディレクトリ生成
                if (Directory.Exists(folderPath) == false)
                {
                    Directory.CreateDirectory(folderPath);
                }

                //ファイルを追加モードで開く
                string LogfilePath = folderPath + "Exception_" + DateTime.Today.ToString("yyyyMM") + ".log";
                // The yyyyMM stamp gives one file per calendar month. Passing true appends to an
                // existing file of that month instead of overwriting it.
                sw = new System.IO.StreamWriter(LogfilePath, true, System.Text.Encoding.GetEncoding("shift-jis"));

                //ログにデータを書き込む
                string strMsg = DateTime.Now.ToString("yyyy/MM/dd HH:mm:dd:ss") + "\t" + e.ToString() + "\r\n";

                sw.WriteLine(strMsg);

            }
            catch
            {
            }
            finally
            {
                //ファイルを閉じる
                if (sw != null)
                {
                    sw.Close();
                }
                // The release sits in finally, so the mutex is freed even when any step in the try
                // fails; otherwise other writers would wait on it.
                mutex.ReleaseMutex();
            }
        }


        // 例外+文字列出力
        public static void WriteLogData(Exception e, string strMessage)
        {
            if (e == null)
            {
                return;
            }

            Mutex mutex = new Mutex(false, "Copypev2_9678578");
            mutex.WaitOne();

            StreamWriter sw = null;
            try
            {
                //フォルダ名を指定する
                string folderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                folderPath = PathEndAddSeparator(folderPath);
                folderPath += @"Fabrikam\Copypelna\Log\";
                // ディレクトリ生成
                if (Directory.Exists(folderPath) == false)
                {
                    Directory.CreateDirectory(folderPath);
                }

                //ファイルを追加モードで開く
                string LogfilePath = folderPath + "Exception_" + DateTime.Today.ToString("yyyyMM") + ".log";
                sw = new System.IO.StreamWriter(LogfilePath, true, System.Text.Encoding.GetEncoding("shift-jis"));

                //ログにデータを書き込む
                string strMsg = DateTime.Now.ToString("yyyy/MM/dd HH:mm:dd:ss") + "\t" + e.ToString() + "\t" + strMessage + "\r\n";

                // This entry is the same as the single-argument overload with the caller's text
                // added as a third tab-separated field.
                sw.WriteLine(strMsg);

            }
            catch
            {
            }
            finally
            {
                //ファイルを閉じる
                if (sw != null)
                {
                    sw.Close();
                }
                mutex.ReleaseMutex();

            }
        }


        // 文字列出力
        public static void WriteLogData(string strMessage)
        {
            // An empty message is skipped without taking the mutex.
            if (strMessage.Length == 0)
            {
                return;
            }

            Mutex mutex = new Mutex(false, "Copypev2_9678578");
            mutex.WaitOne();

            StreamWriter sw = null;
            try
            {
                //フォルダ名を指定する
                string folderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                folderPath = PathEndAddSeparator(folderPath);
                folderPath += @"Fabrikam\Copypelna\Log\";
                // ディレクトリ生成
                if (Directory.Exists(folderPath) == false)
                {
                    Directory.CreateDirectory(folderPath);
                }

                //ファイルを追加モードで開く
                string LogfilePath = folderPath + "Exception_" + DateTime.Today.ToString("yyyyMM") + ".log";
                sw = new System.IO.StreamWriter(LogfilePath, true, System.Text.Encoding.GetEncoding("shift-jis"));

                //ログにデータを書き込む
                string strMsg = DateTime.Now.ToString("yyyy/MM/dd HH:mm:dd:ss") + "\t" + strMessage + "\r\n";

                sw.WriteLine(strMsg);

            }
            catch
            {
            }
            finally
            {
                //ファイルを閉じる
                if (sw != null)
                {
                    sw.Close();
                }
                mutex.ReleaseMutex();
            }
        }

        // トレース出力
        public static void WriteTraceLog(string strMessage, bool bResetFile = false)
        {
            if (strMessage.Length == 0)
            {
                return;
            }

            Mutex mutex = new Mutex(false, "Copypev2_9678578");
            mutex.WaitOne();

            StreamWriter sw = null;
            try
            {
                //フォルダ名を指定する
                String folderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                folderPath = PathEndAddSeparator(folderPath);
                folderPath += @"Fabrikam\Copypelna\Log\";
                // ディレクトリ生成
                if (Directory.Exists(folderPath) == false)
                {
                    Directory.CreateDirectory(folderPath);
                }

                //ファイルを追加モードで開く
                string LogfilePath = folderPath + "LatestTrace.log";
                // The delete runs while the mutex is held, so no other writer can append between
                // the delete and the reopen; append mode then creates a fresh file.
                if (bResetFile)
                {
                    File.Delete(LogfilePath);
                }
                sw = new System.IO.StreamWriter(LogfilePath, true, System.Text.Encoding.GetEncoding("shift-jis"));

                //ログにデータを書き込む
                string strMsg = DateTime.Now.ToString("yyyy/MM/dd HH:mm:dd:ss") + "\t" + strMessage + "\r\n";

                // The entry already ends with \r\n, so Write is used here and no further line
                // break is added.
                sw.Write(strMsg);

            }
            catch
            {
            }
            finally
            {
                //ファイルを閉じる
                if (sw != null)
                {
                    sw.Close();
                }
                mutex.ReleaseMutex();
            }
        }


        // 末尾に\を確保する
        public static String PathEndAddSeparator(string strPath)
        {
            String strCorrectPath = strPath;
            // Only an existing directory gets a separator. A missing path, or an empty string,
            // comes back unchanged, which also keeps the index on the next line from running on an
            // empty string.
            if (Directory.Exists(strPath))
            {
                // For example, a folder path without a trailing separator gains one, while a path
                // that already ends in it is returned as is.
                if (strPath[strPath.Length - 1] != Path.DirectorySeparatorChar)
                {
                    strCorrectPath = strPath + Path.DirectorySeparatorChar;
                }
            }
            return strCorrectPath;
        }

    }
}
