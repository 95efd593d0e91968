/*
 * Turns a file extension into the icon the shell shows for it. The registry under
 * HKEY_CLASSES_ROOT is walked from the extension (or, for .html and .htm, from a stored class ID)
 * to a DefaultIcon string. That string is a path with an optional comma and index, and it is split
 * and passed to ExtractIconEx. The native handle is copied into a managed Icon and then destroyed,
 * so callers hold only the returned object. When nothing can be found, GetExtractToIcon falls back
 * to the generic application icon.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using Microsoft.Win32;


namespace LorsaZo
{
    /// <summary>
    /// エクスプローラのアイコンを取得する
    /// </summary>
    public class ExtractIcon
    {
        /// <summary>
        /// Fills up to nIcons handles in each non-null array, starting at nIconIndex, and returns
        /// how many were extracted; every handle written must later be released with DestroyIcon.
        /// </summary>
        [DllImport("Shell32.dll", CharSet = CharSet.Auto)]
        static extern uint ExtractIconEx(
            string szFileName,  //EXEファイルへのパス
            int nIconIndex,     //アイコン番号
            IntPtr[] phiconLarge, //アイコンハンドルへのポインタ
            IntPtr[] phiconSmall, //アイコンハンドルへのポインタ
            uint nIcons         //取り出すアイコンの数
        );

        [DllImport("user32.dll", SetLastError = true)]
        static extern int DestroyIcon(IntPtr hIcon);


        /// <summary>拡張子から、該当するアイコンを取得する</summary>
        /// <param name="strExt">拡張子</param>
        /// <returns> アイコン </returns>
        public static System.Drawing.Icon GetExtractToIcon(string strExt)
        {
            System.Drawing.Icon rtnIcon = null;

            // strExt must not be null. An empty string or one without a dot returns null; any
            // other input yields an icon, at worst the stock application icon.
            if (strExt.Length == 0) { return rtnIcon; }
            if (strExt.IndexOf('.') == -1) { return rtnIcon; }

            // The registry string, for example C:\app\x.exe,1, is parsed by ExtractIconFromExe; an
            // empty path skips extraction and lands in the fallback below.
            string strPath = GetExtractIconPath(strExt);
            if (strPath.Length > 0)
            {
                rtnIcon = ExtractIconFromExe(strPath, true);
            }

            if (rtnIcon == null)
            {
                rtnIcon = System.Drawing.SystemIcons.Application;
            }

            return rtnIcon;
        }

        /// <summary>拡張子から、該当するアイコンのパスを取得する</summary>
        /// <param name="strExt">拡張子</param>
        /// <returns> アイコンのパス </returns>
        public static string GetExtractIconPath(string strExt)
        {
            string strRtn = "";

            if (strExt.Length == 0) { return strRtn; }

            // HTML is resolved through the CLSID stored under IE.text/html rather than through the
            // extension key; the comparison is exact and case-sensitive, so .HTML takes the
            // generic branch.
            if (strExt == ".html" || strExt == ".htm")
            {
                RegistryKey rk = Registry.ClassesRoot.OpenSubKey("IE.text/html\\CLSID");
                if (rk != null)
                {
                    string strCLSID = (string)rk.GetValue(null, "");
                    rk.Close();

                    if (strCLSID.Length > 0)
                    {
                        RegistryKey rk2 = Registry.ClassesRoot.OpenSubKey("CLSID\\" + strCLSID + "\\DefaultIcon");
                        if (rk2 != null)
                        {
                            strRtn = (string)rk2.GetValue(null, "");
                            rk2.Close();
                        }
                    }
                }
            }
            else
            {
                // Generic path: the extension key's default value names a class, and that class's
                // DefaultIcon default value is the result.
                RegistryKey rkItem = Registry.ClassesRoot.OpenSubKey(strExt);
                if (rkItem != null)
                {
                    string strExeName = (string)rkItem.GetValue(null, "");
                    rkItem.Close();
                    
                    if (strExeName.Length > 0)
                    {
                        RegistryKey rkIcon = Registry.ClassesRoot.OpenSubKey(strExeName + "\\DefaultIcon");
                        if (rkIcon != null)
                        {
                            strRtn = (string)rkIcon.GetValue(null, "");
                            rkIcon.Close();
                        }
                        else
                        {
                            // If the class has no DefaultIcon key, its CurVer default value names
                            // a versioned class whose DefaultIcon is tried once; no further CurVer
                            // hops are followed.
                            RegistryKey rkIcon1 = Registry.ClassesRoot.OpenSubKey(strExeName + "\\CurVer");
                            if (rkIcon1 != null)
                            {
                                string strExeName1 = (string)rkIcon1.GetValue(null, "");
                                rkIcon1.Close();

                                if (strExeName1.Length > 0)
                                {
                                    RegistryKey rkIcon2 = Registry.ClassesRoot.OpenSubKey(strExeName1 + "\\DefaultIcon");
                                    if (rkIcon2 != null)
                                    {
                                        strRtn = (string)rkIcon2.GetValue(null, "");
                                        rkIcon2.Close();
                                    }

                                }
                            }
                        }
                    }
                }
            }

            // Empty when any key or value along the chain is missing.
            return strRtn;
        }


        /// <summary>
        /// Returns a managed copy of one icon, large or small. It returns null on an empty
        /// argument, on a failed extraction, or after logging an exception.
        /// </summary>
        public static Icon ExtractIconFromExe(string file, bool large)
        {
            uint readIconCount;

            // ExtractIconEx fills both arrays, so the icon of the size not requested lands in
            // hDummy and is released in finally together with the kept handle.
            IntPtr[] hDummy = new IntPtr[1] { IntPtr.Zero };
            IntPtr[] hIconEx = new IntPtr[1] { IntPtr.Zero };

            try
            {
                if (file.Length == 0) { return null; }

                // ファイル名から取得するインデックス（0から開始）を抜く。
                string strPath = "";
                string strIndex = "0";
                // Only the first comma splits, and a comma at position 0 is not treated as a
                // separator. Example: "C:\a b\x.exe",2 gives the path C:\a b\x.exe once spaces and
                // quotes are trimmed, and the index 2.
                int i = file.IndexOf(",");
                if (i > 0)
                {
                    strPath = file.Substring(0, i);
                    strIndex = file.Substring(i + 1);
                }
                else
                {
                    strPath = file;
                }

                strPath = strPath.Trim().Trim('"');

                int iIndex = 0;
                // A missing or non-numeric index falls back to 0; a negative number is passed on
                // unchanged.
                if (!int.TryParse(strIndex, out iIndex))
                {
                    iIndex = 0;
                }

                if (large)
                {
                    readIconCount = ExtractIconEx(strPath, iIndex, hIconEx, hDummy, 1);
                }
                else
                {
                    readIconCount = ExtractIconEx(strPath, iIndex, hDummy, hIconEx, 1);
                }

                // Icon.FromHandle does not take ownership of the handle; the clone is made so the
                // returned icon stays usable after finally destroys the native handle.
                if (readIconCount > 0 && hIconEx[0] != System.IntPtr.Zero)
                {
                    // 「成功」ならマネージなアイコンに変換
                    Icon extractedIcon = (Icon)Icon.FromHandle(hIconEx[0]).Clone(); // Iconオブジェクト作成
                    return extractedIcon;
                }
                else    // 「失敗」ならnullを返す
                {
                    return null;
                }
            }
            catch (System.Exception ex) { OutputLog.WriteLogData(ex); }
            finally
            {
                // Runs on every path, including the returns inside try, so no extracted native
                // handle outlives the call.
                foreach (IntPtr hIcon in hIconEx)
                {
                    if (hIcon != System.IntPtr.Zero)
                    {
                        DestroyIcon(hIcon);
                    }
                }
                foreach (IntPtr hIcon in hDummy)
                {
                    if (hIcon != System.IntPtr.Zero)
                    {
                        DestroyIcon(hIcon);
                    }
                }
            }


            // Reached only after an exception was caught and logged.
            return null;
        }
    }
}
