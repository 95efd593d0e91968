/*
 * Works out which file extensions can have their text extracted. A fixed list of extensions is
 * accepted without any lookup, and the rest are checked through class registrations under
 * HKEY_LOCAL_MACHINE. IsIFilterExtension is the one test that GetEnableDisableExt, GetEnalbleExt
 * and IsPDFIFilter build on. It chains GetPersistentHandlerClassID, GetFilterClassID and
 * GetFilterDllPath, which all read default key values through GetRegLocalMachineDefaultString.
 * GetWorkaround and the static OutputError turn an extension or a numeric error code into
 * user-facing text, and OutputError also logs that text and shows it in a message box.
 */
namespace LorsaZo
{
    using System;
    using System.Collections;
    using System.Windows.Forms;

    public class CheckIFilter
    {
        /// <summary>
        /// Extensions the class reports on, in the order GetEnableDisableExt and GetEnalbleExt emit
        /// them; all are lower case to match the lower-casing done before comparisons. Every entry
        /// from .pdf onward is also in IsIFilterExtension's fixed list, so only the first nine
        /// entries depend on the registry.
        /// </summary>
        private string[] strActiveExts = new string[] { ".doc", ".docx", ".docm", ".xls", ".xlsx", ".xlsm", ".ppt", ".pptx", ".pptm", ".pdf", ".txt", ".html", ".htm", ".cpp", ".c", ".cs", ".vb", ".vbs", ".js", ".java", ".pl", ".php" };

        /// <summary>
        /// Reports a numeric error for a file: 0 produces nothing, codes 1 to 5 each pick a message
        /// prefixed with the file name, and any other code leaves the message empty, so nothing is
        /// logged or shown. The message is logged before the modal warning box appears.
        /// </summary>
        public static void OutputError(int iErr, string strFilePath)
        {
            if (iErr != 0)
            {
                string str = "";
                string fileName = System.IO.Path.GetFileName(strFilePath);
                // Lower-cased so the case 4 comparison also matches names such as REPORT.DOC.
                string strExt = System.IO.Path.GetExtension(fileName).ToLower();
                switch (iErr)
                {
                    case 1:
                        str = fileName + " : \r\nパラメータが正しくありません。";
                        break;

                    case 2:
                        str = fileName + " : \r\n指定された拡張子のIFilterがインストールされていません。\r\n対象方法については、「オプション」-「対応拡張子」タブで、\r\n「非対応拡張子の対応方法」ボタンで確認してください。";
                        break;

                    case 3:
                        str = fileName + " : \r\nIFilterのロードに失敗しました。";
                        break;

                    case 4:
                        // For these three extensions a corrupt-data error gets a longer message
                        // about a possible rich-text file; the break inside the if skips the
                        // generic message below.
                        if ((strExt == ".doc") || (strExt == ".docx") || (strExt == ".docm"))
                        {
                            str = fileName + " : \r\nこのファイルは、Word形式ではなくリッチテキスト形式(.rtf)\r\nで保存されている可能性があります。\r\nリッチテキスト形式でなかった場合には、ファイルが壊れている可能性があります。";
                            break;
                        }
                        str = fileName + " : \r\nファイルデータが壊れている可能性があります。";
                        break;

                    case 5:
                        str = fileName + " : \r\nIFilterの初期化に失敗しました。";
                        break;
                }
                if (str.Length > 0)
                {
                    OutputLog.WriteLogData(str);
                    MessageBox.Show(str, "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Splits the extension list into those IsIFilterExtension accepts and those it rejects,
        /// keeping list order. Both out arrays are always assigned, as empty arrays rather than
        /// null when a side has no members, and each call reads the registry again.
        /// </summary>
        public void GetEnableDisableExt(out string[] strEnableExts, out string[] strDisableExts)
        {
            strEnableExts = null;
            strDisableExts = null;
            ArrayList enableList = new ArrayList();
            ArrayList disableList = new ArrayList();
            if ((this.strActiveExts != null) && (this.strActiveExts.Length > 0))
            {
                foreach (string str in this.strActiveExts)
                {
                    if (this.IsIFilterExtension(str))
                    {
                        enableList.Add(str);
                    }
                    else
                    {
                        disableList.Add(str);
                    }
                }
            }
            strEnableExts = (string[])enableList.ToArray(typeof(string));
            strDisableExts = (string[])disableList.ToArray(typeof(string));
        }

        /// <summary>
        /// Joins accepted extensions with semicolons, with no separator before the first. With no
        /// filter registered for the first nine entries, the result is
        /// ".pdf;.txt;.html;.htm;.cpp;.c;.cs;.vb;.vbs;.js;.java;.pl;.php".
        /// </summary>
        public string GetEnalbleExt()
        {
            string str = "";
            if ((this.strActiveExts != null) && (this.strActiveExts.Length > 0))
            {
                foreach (string strExt in this.strActiveExts)
                {
                    if (this.IsIFilterExtension(strExt))
                    {
                        if (str.Length > 0)
                        {
                            str = str + ";";
                        }
                        str = str + strExt;
                    }
                }
            }
            return str;
        }

        private string GetFilterClassID(string strPersistentHandlerClassID)
        {
            // Looks under the persistent handler's CLSID key for the fixed add-in subkey; its
            // default value is then used as a class ID by GetFilterDllPath.
            string strSubKey = "Software\\Classes\\CLSID\\" + strPersistentHandlerClassID + "\\PersistentAddinsRegistered\\{89BCB740-6119-101A-BCB7-00DD010655AF}";
            return this.GetRegLocalMachineDefaultString(strSubKey);
        }

        private string GetFilterDllPath(string strFilterClassID)
        {
            // The default value of a class's InprocServer32 key is the path of the DLL serving it;
            // a missing key gives an empty string.
            string strSubKey = "Software\\Classes\\CLSID\\" + strFilterClassID + "\\InprocServer32";
            return this.GetRegLocalMachineDefaultString(strSubKey);
        }

        /// <summary>
        /// Returns advice text for an extension, matched case-insensitively. The argument must not
        /// be null, since its Length is read first. An empty or unlisted extension gets the generic
        /// not-supported message, and the first nine list entries get install guidance naming the
        /// OS bitness. .pdf gets guidance that differs by bitness, and the text and source
        /// extensions get an empty string because they need no filter.
        /// </summary>
        public string GetWorkaround(string strExt)
        {
            string str = "指定された拡張子は、コピペルナーV4では対応しておりません。";
            if (strExt.Length == 0)
            {
                return str;
            }
            strExt = strExt.ToLower();
            switch (strExt)
            {
                case ".doc":
                case ".docx":
                case ".docm":
                case ".xls":
                case ".xlsx":
                case ".xlsm":
                case ".ppt":
                case ".pptx":
                case ".pptm":
                    str = "最新のMicrosoft Office フィルタ パックをインストールしてください。\r\n ";
                    if (!Environment.Is64BitOperatingSystem)
                    {
                        str = str + "下記サイトから32bit版をダウンロードしてインストールすることが出来ます。\r\n";
                    }
                    else
                    {
                        str = str + "下記サイトから64bit版をダウンロードしてインストールすることが出来ます。\r\n";
                    }
                    str = str + "もし下記サイトが存在していなかった際には、「Office IFilter ダウンロード」\r\nで検索するとダウンロード先を見つけることが出来ます。\r\n";
                    str = str + "http://www.microsoft.com/downloads/details.aspx?familyid=5CD4DCD7-D3E6-4970-875E-ABA93459FBEE&displaylang=ja";
                    break;

                case ".pdf":
                    if (Environment.Is64BitOperatingSystem)
                    {
                        str = "最新のAdobe PDF iFilter 64bit版をインストールしてください。\r\n ";
                    }
                    else
                    {
                        str = "最新のAdobe Readerをインストールしてください。\r\n ";
                    }
                    str = str + "下記サイトからダウンロードしてインストールすることが出来ます。\r\n";
                    str = str + "もし下記サイトが存在していなかった際には、「adobe reader ダウンロード」\r\nで検索するとダウンロード先を見つけることが出来ます。\r\n";
                    if (Environment.Is64BitOperatingSystem)
                    {
                        str = str + "http://www.adobe.com/support/downloads/detail.jsp?ftpID=4025";
                    }
                    else
                    {
                        str = str + "http://www.adobe.com/jp/products/reader.html";
                    }
                    break;

                case ".txt":
                case ".html":
                case ".htm":
                case ".cpp":
                case ".c":
                case ".cs":
                case ".vb":
                case ".vbs":
                case ".js":
                case ".java":
                case ".pl":
                case ".php":
                    str = "";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Returns an empty string unless IsIFilterExtension rejects .pdf and the OS is 32-bit, in
        /// which case it returns install guidance.
        /// </summary>
        public string IsPDFIFilter()
        {
            string str = "";
            if (!this.IsIFilterExtension(".pdf") && !Environment.Is64BitOperatingSystem)
            {
                str = "Adobe Reader を下記サイトからインストールしてください。\r\n\r\nhttp://www.adobe.com/jp/products/reader.html";
            }
            return str;
        }

        /// <summary>
        /// Decides, case-insensitively, whether text can be taken from this extension; empty gives
        /// false and null throws on Length. The fixed text, source and .pdf extensions return true
        /// at once. Any other needs three registry steps, persistent handler, then filter class ID,
        /// then DLL path, and passes only if each yields a value and the DLL file exists. A
        /// registration whose DLL was deleted therefore counts as missing.
        /// </summary>
        public bool IsIFilterExtension(string strFileExt)
        {
            bool flag = false;
            if (strFileExt.Length != 0)
            {
                string strExt = strFileExt.ToLower();
                if ((strExt == ".txt") || (strExt == ".htm") || (strExt == ".html") || (strExt == ".pdf") || (strExt == ".cpp") || (strExt == ".c") || (strExt == ".cs") || (strExt == ".vb") || (strExt == ".vbs") || (strExt == ".js") || (strExt == ".java") || (strExt == ".pl") || (strExt == ".php"))
                {
                    return true;
                }
                string persistentHandlerClassID = this.GetPersistentHandlerClassID(strExt);
                if (!(persistentHandlerClassID == ""))
                {
                    string filterClassID = this.GetFilterClassID(persistentHandlerClassID);
                    if (!(filterClassID == ""))
                    {
                        string filterDllPath = this.GetFilterDllPath(filterClassID);
                        if ((filterDllPath != "") && System.IO.File.Exists(filterDllPath))
                        {
                            flag = true;
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Tries the direct key Software\Classes\&lt;ext&gt;\PersistentHandler first. Only when
        /// that is empty does it take the indirect route: the extension key's default value names a
        /// ProgID, that ProgID's CLSID subkey gives a class ID, and that class's PersistentHandler
        /// key gives the result. Any empty link ends the walk with an empty string.
        /// </summary>
        private string GetPersistentHandlerClassID(string strFileExt)
        {
            string regLocalMachineDefaultString = "";
            string strSubKey = "Software\\Classes\\" + strFileExt + "\\PersistentHandler";
            regLocalMachineDefaultString = this.GetRegLocalMachineDefaultString(strSubKey);
            if (regLocalMachineDefaultString.Length == 0)
            {
                strSubKey = "Software\\Classes\\" + strFileExt;
                string strProgID = this.GetRegLocalMachineDefaultString(strSubKey);
                if (strProgID.Length > 0)
                {
                    strSubKey = "Software\\Classes\\" + strProgID + "\\CLSID";
                    string strClassID = this.GetRegLocalMachineDefaultString(strSubKey);
                    if (strClassID.Length > 0)
                    {
                        strSubKey = "Software\\Classes\\CLSID\\" + strClassID + "\\PersistentHandler";
                        regLocalMachineDefaultString = this.GetRegLocalMachineDefaultString(strSubKey);
                    }
                }
            }
            return regLocalMachineDefaultString;
        }

        private string GetRegLocalMachineDefaultString(string strSubKey)
        {
            string str = "";
            // Opens the key read-only and returns its unnamed default value, or an empty string
            // when the key or that value is missing; a non-string default value makes the cast
            // throw.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strSubKey, false);
            if (key != null)
            {
                str = (string)key.GetValue(null, "");
                key.Close();
            }
            return str;
        }
    }
}
