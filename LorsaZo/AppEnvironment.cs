/*
 * Static helpers that find the application's folders and helper executables, convert a PDF to
 * text, and probe the registry. Each path is built from the startup folder, the local application
 * data folder or the Documents folder, passed through PathEndAddSeparator, and then has a fixed
 * subpath appended. Some getters return "" when the target is missing, others create the folder,
 * and one only composes a path. PdftoText finds its tool through GetPdfToTextPath and returns a
 * temp text file that the caller must read and delete. The two registry checks swallow every error
 * and report false.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net.Cache;
using Microsoft.Win32;

namespace LorsaZo
{
    //アプリケーション環境
    public class AppEnvironment
    {
        public static int SerialFreeDay = 20;
        //PDFをテキストファイルに変換
        public static string PdftoText(string strPDFFilePath)
        {
            //変換したファイル名(仮設)
            string tempGetFilePath = "";

            // A missing source file gives "" without starting any process, the same result as a
            // failed conversion.
            if (!File.Exists(strPDFFilePath))
            {
                return tempGetFilePath;
            }
            try
            {

                string pdftotextFolder = GetPdfToTextPath();

                //コマンドパス
                string exeFile = pdftotextFolder + "pdftotext.exe";

                //出力ファイル
                string tmpFile = System.IO.Path.GetTempFileName();
                // GetTempFileName creates an empty .tmp file, so renaming it to .txt in the temp
                // folder reserves a unique output name for pdftotext to overwrite.
                string tmpFileBase = tmpFile;
                tmpFile = System.IO.Path.GetTempPath() + System.IO.Path.GetFileNameWithoutExtension(tmpFile) + ".txt";
                System.IO.File.Move(tmpFileBase, tmpFile);


                //パラメータ
                string param = "-nopgbrk -enc EUC-JP \"" + strPDFFilePath + "\" \"" + tmpFile + "\"";

                ProcessStartInfo processInfo = new System.Diagnostics.ProcessStartInfo(exeFile, param);
                processInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

                //起動
                Process process = System.Diagnostics.Process.Start(processInfo);

                //待ち
                process.WaitForExit();
                // ExitCode is read before Close, because the process object can no longer report
                // it after it is closed.
                int exitCode = process.ExitCode;

                process.Close();
                process.Dispose();

                //仮ファイル名を取得
                if (exitCode == 0)
                {
                    // On success the caller takes ownership of the temp file; nothing here deletes
                    // it later.
                    tempGetFilePath = tmpFile;
                }
                else
                {
                    System.IO.File.Delete(tmpFile);
                }

            }
            catch
            {
            }

            // Any exception, such as a missing executable, is swallowed, so "" is the only failure
            // signal.
            return tempGetFilePath;
        }
        #region Get
        //PdfToTextのパスを取得
        public static string GetPdfToTextPath()
        {
            // Returns the pdftotext folder with a trailing separator, or "" when the folder is
            // absent.
            string PdfToTextPath = "";

            string mecabDataPath = System.Windows.Forms.Application.StartupPath;

            // The separator is only added to an existing directory, so the appended subfolder name
            // relies on StartupPath existing.
            mecabDataPath = PathEndAddSeparator(mecabDataPath);
            mecabDataPath += "pdftotext\\";
            if (Directory.Exists(mecabDataPath))
            {
                PdfToTextPath = mecabDataPath;
            }
            else
            {
                PdfToTextPath = "";
            }

            return PdfToTextPath;

        }

        //CP32DB.exeのパスを取得
        public static string GetCP32DBExeFilePath()
        {
            // Returns the full path of CP32DB.exe in the startup folder, or "" when the file is
            // not there.
            string cp32DBexepath = "";

            string cp32dbpath = System.Windows.Forms.Application.StartupPath;

            cp32dbpath = PathEndAddSeparator(cp32dbpath);
            cp32dbpath += "CP32DB.exe";

            if (File.Exists(cp32dbpath))
            {
                cp32DBexepath = cp32dbpath;
            }
            else
            {
                cp32DBexepath = "";
            }


            return cp32DBexepath;

        }

        //Mecabデータフォルダのパスを取得
        public static string GetMecabDataPath()
        {
            // Unlike the install-folder variant, this neither checks nor creates the folder; it
            // only composes the per-user path.
            string mecabDataPath = "";

            //マシン/ユーザーで必要
            mecabDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);//「C:\Users\ユーザ名\AppData\Local」フォルダを取得
            mecabDataPath = PathEndAddSeparator(mecabDataPath);
            mecabDataPath += "TELTAFEN\\Copypelna\\Mecab\\";
            mecabDataPath = mecabDataPath;

            return mecabDataPath;
        }

        //Mecabデータフォルダのパスをインストール先から取得
        public static string GetMecabInstallDataPath()
        {
            // Returns the Mecab folder under the startup folder with a trailing separator, or ""
            // when it does not exist.
            string MecabInstallDataPath = "";
            MecabInstallDataPath = System.Windows.Forms.Application.StartupPath;//「(インストールフォルダ)」フォルダを取得
            MecabInstallDataPath = PathEndAddSeparator(MecabInstallDataPath);
            MecabInstallDataPath += "Mecab\\";

            if (Directory.Exists(MecabInstallDataPath))
            {
                MecabInstallDataPath = MecabInstallDataPath;
            }
            else
            {
                MecabInstallDataPath = "";
            }

            return MecabInstallDataPath;
        }
        //コピペの一時フォル′を取得
        public static string GetCopypelnaTempPath()
        {
            // Creates the per-user temp folder if needed, so the returned path always ends in a
            // separator and exists unless creation throws.
            string copypelnaTempPath = "";
            //一時フォルダ
            copypelnaTempPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);//「C:\Users\ユーザ名\AppData\Local」フォルダを取得
            copypelnaTempPath = PathEndAddSeparator(copypelnaTempPath);
            copypelnaTempPath += "TELTAFEN\\Copypelna\\Temp\\";

            if (!Directory.Exists(copypelnaTempPath))
            {
                Directory.CreateDirectory(copypelnaTempPath);
            }
            copypelnaTempPath = copypelnaTempPath;


            return copypelnaTempPath;
        }

        //コピペの設定フォルダを取得
        public static string GetCopypelnaSettingPath()
        {
            // The returned folder has no trailing separator, which is why callers such as
            // GetCopypelnaSettingcylsFilePath prepend "\\" to file names.
            string copypelnaSettingPath = "";
            copypelnaSettingPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);//「C:\Users\ユーザ名\AppData\Local」フォルダを取得
            copypelnaSettingPath = PathEndAddSeparator(copypelnaSettingPath);
            copypelnaSettingPath += "TELTAFEN\\Copypelna";

            if (!Directory.Exists(copypelnaSettingPath))
            {
                Directory.CreateDirectory(copypelnaSettingPath);
            }
            copypelnaSettingPath = copypelnaSettingPath;

            return copypelnaSettingPath;
        }

        /// <summary>
        /// Returns the per-user settings database path, seeding it on first use, or "" after
        /// logging any failure.
        /// </summary>
        public static string GetCopypelnaSettingcylsFilePath()
        {
            string cylsFilePath = "";
            try
            {
                cylsFilePath = GetCopypelnaSettingPath() + "\\CopypelnaSetting.cyls.sdf";

                if (File.Exists(cylsFilePath) == false)
                {
                    //初回は起動フォルダにあるファイルを利用する
                    string backFileName = Application.StartupPath + "\\" + "CopypelnaSetting.cyls.sdf";
                    // If the template is missing from the startup folder, Copy throws and the
                    // method logs the error and returns "".
                    File.Copy(backFileName, cylsFilePath);
                    FileAttributes attributes = File.GetAttributes(cylsFilePath);
                    // A copied file keeps its source attributes, so read-only is cleared to let
                    // the settings database be written.
                    attributes &= ~FileAttributes.ReadOnly; // 読み取り専用を解除
                    File.SetAttributes(cylsFilePath, attributes);
                }
            }
            catch(Exception ex)
            {
                OutputLog.WriteLogData(ex);
                cylsFilePath = "";
            }
            return cylsFilePath;
        }
        /// <summary>
        /// Only composes the path of the older .cyls settings file; whether it exists is left to
        /// the caller.
        /// </summary>
        public static string GetOldCopypelnaSettingcylsFilePath()
        {
            string cylsFilePath = "";
            try
            {
                cylsFilePath = GetCopypelnaSettingPath() + "\\CopypelnaSetting.cyls";
            }
            catch(Exception ex)
            {
                OutputLog.WriteLogData(ex);
                cylsFilePath = "";
            }
            return cylsFilePath;
        }


        public static string GetCopypelnaDefPath()
        {
            string copypelnaDefPath = "";
            // Creates Documents\Copypelna if needed and returns it without a trailing separator.
            copypelnaDefPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);        //「C:\Users\ユーザ名\Documents」フォルダを取得
            copypelnaDefPath = PathEndAddSeparator(copypelnaDefPath);
            copypelnaDefPath += "Copypelna";

            if (!Directory.Exists(copypelnaDefPath))
            {
                Directory.CreateDirectory(copypelnaDefPath);
            }
            copypelnaDefPath = copypelnaDefPath; ;

            return copypelnaDefPath;
        }

        /// <summary>
        /// Subjects and Libraries below follow the same create-if-missing pattern under the
        /// Documents Copypelna folder.
        /// </summary>
        public static string GetSubjectFolderPath()
        {
            string folderPath = "";
            folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);     //「C:\Users\ユーザ名\Documents」フォルダを取得
            folderPath = PathEndAddSeparator(folderPath);
            folderPath += "Copypelna\\Subjects";

            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            folderPath = folderPath; ;

            return folderPath;
        }

        public static string GetLibraryFolderPath()
        {
            string folderPath = "";
            folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);        //「C:\Users\ユーザ名\Documents」フォルダを取得
            folderPath = PathEndAddSeparator(folderPath);
            folderPath += "Copypelna\\Libraries";

            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            folderPath = folderPath; ;

            return folderPath;
        }
        #endregion



        //フォルダパスの末尾にフォルダセパレータがなければ付加する
        public static string PathEndAddSeparator(string strPath)
        {
            string strTmp = strPath;
            // Directory.Exists is evaluated first, so an empty or nonexistent path is returned
            // unchanged and never indexed; "C:\Data" becomes "C:\Data\" only if that folder
            // exists.
            if (Directory.Exists(strPath) == true && strPath[strPath.Length - 1] != Path.DirectorySeparatorChar)
            {
                strTmp = strPath + Path.DirectorySeparatorChar;
            }
            return strTmp;
        }



        //Ace32bitチェック
        public static bool Is32bitACE()
        {
            bool bRet = false;

            // Reads the default value, named by the empty string, of a CLSID InprocServer32 key in
            // the 32-bit registry view under HKEY_CLASSES_ROOT.
            string regKey = "Wow6432Node\\CLSID\\{3BE786A0-0366-4F5C-9434-25CF162E475E}\\InprocServer32";
            string valName = "";                    //データの値名

            RegistryKey regKeyGetter = null;

            try
            {
                // レジストリ取得
                regKeyGetter = Registry.ClassesRoot.OpenSubKey(regKey);

                // 取得結果
                string getStr = (string)regKeyGetter.GetValue(valName);

                // True needs both a non-empty registered server path and an existing file at that
                // path.
                if (getStr != "")
                {
                    if (File.Exists(getStr))
                    {
                        bRet = true;
                    }
                }

                // Setting the reference to null after Close keeps the finally block from closing
                // the key a second time.
                regKeyGetter.Close();
                regKeyGetter = null;
            }
            catch
            {
                bRet = false;

            }
            finally
            {
                if (!(regKeyGetter == null))
                {
                    regKeyGetter.Close();
                }
            }

            return bRet;
        }

        //Office2010 32bitチェック
        public static bool Is32bitOffice2010()
        {
            bool bRet = false;

            // Office 2010 keeps its install bitness as a string value under the Outlook key.
            string regKey = "SOFTWARE\\Microsoft\\Office\\14.0\\Outlook";
            string valName = "Bitness";                    //データの値名

            RegistryKey regKeyGetter = null;

            try
            {
                // レジストリ取得
                regKeyGetter = Registry.LocalMachine.OpenSubKey(regKey);

                // 取得結果
                string getStr = (string)regKeyGetter.GetValue(valName);

                // Only an exact "x86" counts; "x64", a missing value or a missing key all yield
                // false.
                if (getStr == "x86")
                {
                    bRet = true;
                }
                regKeyGetter.Close();
                regKeyGetter = null;
            }
            catch
            {
                bRet = false;

            }
            finally
            {
                if (!(regKeyGetter == null))
                {
                    regKeyGetter.Close();
                }
            }

            return bRet;
        }
    }
}
