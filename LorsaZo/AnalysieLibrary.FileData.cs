/*
 * Turns a file into a byte buffer for text extraction. GetFileData reads the file and, for a fixed
 * set of plain-text and source extensions, asks GetCode to guess the character encoding, decodes
 * with it and re-encodes as little-endian UTF-16 with no leading FF FE pair. GetCode tests in a
 * fixed order: first zero bytes that suggest a wide encoding, then pure 7-bit data, then escape
 * sequences. Last, it counts well-formed multibyte sequences under three schemes and picks the
 * highest. Other extensions, and text whose encoding is not found, come back as the raw file
 * bytes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// 曖昧レポートのデータベースへの一括登録処理
    /// </summary>
    public partial class AnalysieLibrary : IDisposable
    {
        // 文字コードを自動取得

        /// <summary>
        /// 文字コードを取得して、byte配列を返す
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <param name="strExt"></param>
        /// <returns></returns>
        private byte[] GetFileData(string strFilePath, out string strExt)
        {
            byte[] retvalue = null;

            // strExt is always assigned. A missing file gives an empty string, and an existing
            // file gives the lower-cased extension with its dot, so ".TXT" becomes ".txt".
            strExt = "";
            if (File.Exists(strFilePath))
            {
                retvalue = File.ReadAllBytes(strFilePath);
                strExt = Path.GetExtension(strFilePath);
                strExt = strExt.ToLower();
                // Only these extensions are re-encoded; any other existing file is returned as its
                // raw bytes.
                if (strExt == ".txt" || strExt == ".cpp" || strExt == ".c" || strExt == ".cs" || strExt == ".vb" || strExt == ".vbs" || strExt == ".js" || strExt == ".java" || strExt == ".pl" || strExt == ".php")
                {
                    if (retvalue != null && retvalue.Length > 0)
                    {
                        Encoding enc = GetCode(retvalue);
                        // A null encoding leaves the raw bytes as the result. GetCode returns null
                        // for control-byte data or for a tie between its counters.
                        if (enc != null)
                        {
                            string strtemp = enc.GetString(retvalue);
                            // Example: ASCII "AB" (41 42) decodes to "AB" and becomes 41 00 42 00.
                            byte[] bytetemp = Encoding.Unicode.GetBytes(strtemp);
                            if (bytetemp != null)
                            {
                                ArrayList arrtmp = new ArrayList();
                                arrtmp.AddRange(bytetemp);
                                // A leading U+FEFF character in the decoded text shows up here as
                                // FF FE. It is removed so the buffer starts with the text itself.
                                if (arrtmp.Count >= 2 && (byte)arrtmp[0] == 0xFF && (byte)arrtmp[1] == 0xFE)
                                {
                                    arrtmp.RemoveRange(0, 2);
                                }
                                retvalue = (byte[])arrtmp.ToArray(typeof(byte));
                            }
                        }
                    }
                }
            }
            // A missing file, an empty file or text that decodes to nothing all yield null rather
            // than an empty array, so callers need only one null test.
            if (retvalue != null && retvalue.Length == 0)
            {
                retvalue = null;
            }
            return retvalue;
        }

        /// <summary>
        /// 文字コードを取得
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private Encoding GetCode(byte[] bytes)
        {
            // Expects a non-null array; GetFileData only calls it with at least one byte.
            int intlen = bytes.Length;

            byte cd, cd1, cd2, cd3;
            {
                bool bl = false;
                for (int i = 0; i < intlen; i++)
                {
                    cd = bytes[i];
                    // Any byte up to 0x06, 0x7F or 0xFF marks the data as binary. A zero byte
                    // followed by a 7-bit byte is instead taken as UTF-16 or UTF-32, with zeros
                    // at indices 2 and 3 choosing UTF-32.
                    if (cd <= 0x06 || cd == 0x7F || cd == 0xFF)
                    {
                        bl = true;
                        // Example: in 41 00 42 00 the zero at index 1 is followed by 0x42, and
                        // bytes 2 and 3 are not both zero, so UTF-16 is returned. For 41 00 00 00
                        // 42 00 00 00, UTF-32 is returned.
                        if (cd == 0x00 && i < intlen - 1 && bytes[i + 1] <= 0x7F)
                        {
                            if (bytes.Length >= 4 && bytes[2] == 0x00 && bytes[3] == 0x00)
                            {
                                return Encoding.UTF32;
                            }
                            else
                            {
                                return Encoding.Unicode;
                            }
                        }
                    }
                }
                // Control bytes without a qualifying zero pair end detection with null.
                if (bl)
                {
                    return null;
                }
            }
            {
                bool bl = true;
                for (int i = 0; i < intlen; i++)
                {
                    cd = bytes[i];
                    // Data with no escape byte and no byte of 0x80 or above is ASCII. A single
                    // 0x1B, or any high byte, moves on to the next tests.
                    if (cd == 0x1B || 0x80 <= cd)
                    {
                        bl = false;
                        break;
                    }
                }
                if (bl)
                {
                    return Encoding.ASCII;
                }
            }
            {
                // Looks for an escape byte followed by one of the listed two- to five-byte
                // sequences; each match selects code page 50220. The loop stops two bytes early so
                // i + 2 stays in range, and the longer sequences check the remaining length again
                // before reading further.
                for (int i = 0; i < intlen - 2; i++)
                {
                    cd = bytes[i];
                    cd1 = bytes[i + 1];
                    cd2 = bytes[i + 2];
                    if (cd == 0x1B)
                    {
                        if (cd1 == 0x24 && cd2 == 0x40)
                        {
                            return Encoding.GetEncoding(50220);
                        }
                        else if (cd1 == 0x24 && cd2 == 0x42)
                        {
                            return Encoding.GetEncoding(50220);
                        }
                        else if (cd1 == 0x28)
                        {
                            if (cd2 == 0x42 || cd2 == 0x4A)
                            {
                                return Encoding.GetEncoding(50220);
                            }
                        }
                        if (cd1 == 0x28 && cd2 == 0x49)
                        {
                            return Encoding.GetEncoding(50220);
                        }
                        else if (i < intlen - 3)
                        {
                            cd3 = bytes[i + 3];
                            if (cd1 == 0x24 && cd2 == 0x28 && cd3 == 0x44)
                            {
                                return Encoding.GetEncoding(50220);
                            }
                            else if ((i < intlen - 5) && (cd1 == 0x26 && cd2 == 0x40 && cd3 == 0x1B && bytes[i + 4] == 0x24 && bytes[i + 5] == 0x42))
                            {
                                return Encoding.GetEncoding(50220);
                            }
                        }
                    }
                }
            }
            // Each counter adds the bytes covered by well-formed sequences of one scheme. The
            // trailing bytes of each match are skipped so they are not reused as lead bytes.
            int iSJisCnt = 0;
            int iEucCnt = 0;
            int iUTF8Cnt = 0;
            for (int i = 0; i < intlen - 1; i++)
            {
                cd = bytes[i];
                cd1 = bytes[i + 1];
                if ((0x81 <= cd && cd <= 0x9F) || (0xE0 <= cd && cd <= 0xFC))
                {
                    if ((0x40 <= cd1 && cd1 <= 0x7E) || (0x80 <= cd1 && cd1 <= 0xFC))
                    {
                        iSJisCnt += 2;
                        i++;
                    }
                }
            }
            for (int i = 0; i < intlen - 1; i++)
            {
                cd = bytes[i];
                cd1 = bytes[i + 1];
                // Counts two-byte pairs with both bytes in 0xA1–0xFE, 0x8E followed by 0xA1–0xDF,
                // and three-byte runs starting with 0x8F.
                if (((0xA1 <= cd && cd <= 0xFE) && (0xA1 <= cd1 && cd1 <= 0xFE))
                || (cd == 0x8E && (0xA1 <= cd1 && cd1 <= 0xDF)))
                {
                    iEucCnt += 2;
                    i++;
                }
                else if (i < intlen - 2)
                {
                    cd2 = bytes[i + 2];
                    if (cd == 0x8F && (0xA1 <= cd1 && cd1 <= 0xFE) && (0xA1 <= cd2 && cd2 <= 0xFE))
                    {
                        iEucCnt += 3;
                        i += 2;
                    }
                }
            }
            for (int i = 0; i < intlen - 1; i++)
            {
                cd = bytes[i];
                cd1 = bytes[i + 1];
                // Counts two-byte sequences (lead 0xC0–0xDF) and three-byte sequences (lead
                // 0xE0–0xEF), each followed by bytes in 0x80–0xBF.
                if ((0xC0 <= cd && cd <= 0xDF) && (0x80 <= cd1 && cd1 <= 0xBF))
                {
                    iUTF8Cnt += 2;
                    i++;
                }
                else if (i < intlen - 2)
                {
                    cd2 = bytes[i + 2];
                    if ((0xE0 <= cd && cd <= 0xEF) && (0x80 <= cd1 && cd1 <= 0xBF) && (0x80 <= cd2 && cd2 <= 0xBF))
                    {
                        iUTF8Cnt += 3;
                        i += 2;
                    }
                }
            }
            // Only a strict winner is accepted, and ties fall through to null. Example: E3 81 82
            // scores 2 for iSJisCnt (E3 81), 0 for iEucCnt and 3 for iUTF8Cnt, so UTF-8 is
            // returned.
            if (iEucCnt > iSJisCnt && iEucCnt > iUTF8Cnt)
            {
                return Encoding.GetEncoding(51932);
            }
            else if (iSJisCnt > iEucCnt && iSJisCnt > iUTF8Cnt)
            {
                return Encoding.GetEncoding(932);
            }
            else if (iUTF8Cnt > iEucCnt && iUTF8Cnt > iSJisCnt)
            {
                return Encoding.UTF8;
            }

            return null;
        }

    }
}
