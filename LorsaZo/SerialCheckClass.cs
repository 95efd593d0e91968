/*
 * Checks a serial number against a user name, using rules chosen by the version string given to
 * the constructor. For Ver1 and Ver2, a 32-character serial yields a product type from the digit
 * sum of its second segment and a license type from the first and third segments. It also requires
 * a hex-encoded sample of the user name in the fourth segment and a weighted sum divisible by 13.
 * For Ver3 and Ver4, a 34-character serial is checked in sequence for version, product type,
 * user-name encoding and an identifier, stopping at the first failure. All arithmetic runs on the
 * characters' UTF-16 code values or digit values, and any version string other than Ver1 to Ver4
 * makes every check fail.
 */
using System;
using System.Text;

namespace LorsaZo
{
    class SerialCheckClass
    {
        /// <summary>
        /// Only the constructor sets this field. It selects which branch CheckSerialNumber takes.
        /// </summary>
        private string m_strVer = "Ver1";
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="strVer"></param>
        public SerialCheckClass(string strVer)
        {
            m_strVer = strVer;
        }

        /// <summary>
        /// シリアルナンバーとユーザー名を判定する
        /// </summary>
        /// <param name="strSerial"></param>
        /// <param name="strUserName"></param>
        /// <param name="strSNType"></param>
        /// <param name="strRType"></param>
        /// <returns></returns>
        public bool CheckSerialNumber(string strSerial, string strUserName, out string strSNType, out string strRType)
        {
            bool ret = false;
            strSNType = "";
            strRType = "";

            // Empty input returns false with both outputs left empty. A null argument would throw
            // on Length.
            if (strSerial.Length == 0 || strUserName.Length == 0)
            {
                return ret;
            }

            if (m_strVer == "Ver1" || m_strVer == "Ver2")
            {
                //------------------------------
                // 1.0、2.0バージョンの判定
                //------------------------------

                // [-]を除去
                string strOgeText = strSerial.Replace("-", "");

                // 桁数が32桁で無ければエラー
                if (strOgeText.Length != 32)
                {
                    // Hyphens are stripped wherever they appear, so only the count of the
                    // remaining characters matters. Exactly 32 characters split into four
                    // 8-character segments.
                    return ret;
                }

                // 1個目
                string str1 = strOgeText.Substring(0, 8);
                // 2個目
                string str2 = strOgeText.Substring(8, 8);
                // 3個目
                string str3 = strOgeText.Substring(16, 8);
                // 4個目
                string str4 = strOgeText.Substring(24);

                // 2個目で何のシリアルかを判定
                bool bSNType_Ver1 = false;
                if (m_strVer == "Ver1")
                {
                    // Only one of the two version calls runs, and that call alone sets strSNType.
                    bSNType_Ver1 = GetSerialNumberTypeVer1(str2, out strSNType);
                }
                if (m_strVer == "Ver2")
                {
                    bSNType_Ver1 = GetSerialNumberTypeVer2(str2, out strSNType);
                }

                // 1、3個目をつなげて、ライセンス区分を取得する
                bool bSNType_Ver2 = GetLicenseType(str1, str3, out strRType);

                // ユーザー名と4個目が一致するか確認する
                string strUserNameText = "";
                // The user name is sampled at indexes 0, 2, 5 and 8, with a space filling any
                // missing position, so the sample is always 4 characters. For example, "Taro"
                // gives "T", "r", " ", " ", which is "Tr  ".
                if (strUserName.Length > 0)
                {
                    strUserNameText += strUserName.Substring(0, 1);
                }
                if (strUserName.Length >= 3)
                {
                    strUserNameText += strUserName.Substring(2, 1);
                }
                else
                {
                    strUserNameText += " ";
                }
                if (strUserName.Length >= 6)
                {
                    strUserNameText += strUserName.Substring(5, 1);
                }
                else
                {
                    strUserNameText += " ";
                }
                if (strUserName.Length >= 9)
                {
                    strUserNameText += strUserName.Substring(8, 1);
                }
                else
                {
                    strUserNameText += " ";
                }
                // The fourth segment must equal the 8 hex digits built from the 4-character
                // sample.
                bool bEncodeCheck = EncodeCheck(str4, strUserNameText);

                // 1から3個目が判定条件と一致するかを確認する
                int iSNo_135 = GetAsciiCodeTotal(str1.Substring(0, 1) + str1.Substring(2, 1) + str1.Substring(6, 1));
                // This adds the digit values at positions 0, 2 and 6 of the second segment. A
                // non-digit among them makes this part 0. The first and third segments contribute
                // character code values at the same positions.
                int iSNo_357 = GetNumberTotal(str2.Substring(0, 1) + str2.Substring(2, 1) + str2.Substring(6, 1));
                int iSNo_79 = GetAsciiCodeTotal(str3.Substring(0, 1) + str3.Substring(2, 1) + str3.Substring(6, 1));
                int iTotal = iSNo_135 + iSNo_357 + iSNo_79;

                // All four results are computed before they are combined, so strSNType and
                // strRType may hold labels even when the result is false. For example, a total of
                // 26 passes and 27 fails.
                if (bSNType_Ver1 && bSNType_Ver2 && bEncodeCheck && iTotal % 13 == 0)
                {
                    ret = true;
                }
            }
            else if (m_strVer == "Ver3" || m_strVer == "Ver4")
            {
                //------------------------------
                // 3.0、4.0バージョンの判定
                //------------------------------

                // [-]を除去
                string strOgeText = strSerial.Replace("-", "");

                // 桁数が34桁で無ければエラー
                if (strOgeText.Length != 34)
                {
                    // Exactly 34 characters split into three 8-character segments followed by a
                    // 10-character fourth segment.
                    return ret;
                }

                // 1個目
                string str1 = strOgeText.Substring(0, 8);
                // 2個目
                string str2 = strOgeText.Substring(8, 8);
                // 3個目
                string str3 = strOgeText.Substring(16, 8);
                // 4個目
                string str4 = strOgeText.Substring(24);

                // Set before any check runs, so callers see this value even when validation fails.
                strRType = "有効期限なし";

                // バージョン判定
                bool bVersion = false;
                if (m_strVer == "Ver3")
                {
                    // The first segment's character code sum modulo 29 must equal the version
                    // number, 3 or 4.
                    bVersion = GetSerialNumberVersion(str1, 3);
                }
                else if (m_strVer == "Ver4")
                {
                    bVersion = GetSerialNumberVersion(str1, 4);
                }

                if (!bVersion)
                {
                    return ret;
                }

                // ライセンス区分判定
                bool bLType = GetSerialNumberTypeVer3(str2, out strSNType);

                // シリアルのタイプがなければエラー
                if (!bLType)
                {
                    return ret;
                }

                // ユーザー名と3個目が一致するか確認する
                string strUserNameText = "";
                if (strUserName.Length > 0)
                {
                    strUserNameText += strUserName.Substring(0, 1);
                }
                if (strUserName.Length >= 3)
                {
                    strUserNameText += strUserName.Substring(2, 1);
                }
                else
                {
                    strUserNameText += " ";
                }
                if (strUserName.Length >= 6)
                {
                    strUserNameText += strUserName.Substring(5, 1);
                }
                else
                {
                    strUserNameText += " ";
                }
                if (strUserName.Length >= 9)
                {
                    strUserNameText += strUserName.Substring(8, 1);
                }
                else
                {
                    strUserNameText += " ";
                }

                // The third segment must match the uppercase form of the hex encoding of the
                // sample.
                bool bUserName = EncodeCheckV3(str3, strUserNameText);

                if (!bUserName)
                {
                    return ret;
                }

                // シリアルの識別子確認
                bool bIdentifier = CheckSerialNumberIdentifier(str4);

                // Only the fourth segment, all 10 characters, takes part in the identifier check.
                if (!bIdentifier)
                {
                    return ret;
                }

                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// シリアルナンバーからタイプを取得する
        /// </summary>
        /// <param name="strOgeText"></param>
        /// <param name="strType"></param>
        /// <returns></returns>
        private bool GetSerialNumberTypeVer1(string strOgeText, out string strType)
        {
            bool bRet = false;
            strType = "";

            if (strOgeText.Length == 0)
            {
                return bRet;
            }

            //------------------------------
            // タイプ判定
            //------------------------------
            int iTotal = 0;
            for (int i = 0; i < strOgeText.Length; i++)
            {
                int iRet = 0;
                if (int.TryParse(strOgeText.Substring(i, 1), out iRet))
                {
                    iTotal += iRet;
                }
                else
                {
                    iTotal = -1;
                    break;
                }
            }
            // Any non-digit sets the total to -1 and all zeros give 0, so both are rejected. For
            // example, "12345678" sums to 36, and 36 % 7 is 1, which matches none of the types in
            // this version, so the result is false.
            if (iTotal > 0)
            {
                if (iTotal % 7 == 0)
                {
                    strType = "シングルチェッカー";
                }
                else if (iTotal % 7 == 3)
                {
                    strType = "フルセット";
                }
                else if (iTotal % 7 == 4)
                {
                    strType = "フルセット（販促用）";
                }

                if (strType.Length > 0)
                {
                    bRet = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// シリアルナンバーからタイプを取得する
        /// </summary>
        /// <param name="strOgeText"></param>
        /// <param name="strType"></param>
        /// <returns></returns>
        private bool GetSerialNumberTypeVer2(string strOgeText, out string strType)
        {
            bool bRet = false;
            strType = "";

            if (strOgeText.Length == 0)
            {
                return bRet;
            }

            //------------------------------
            // タイプ判定
            //------------------------------
            int iTotal = 0;
            for (int i = 0; i < strOgeText.Length; i++)
            {
                int iRet = 0;
                if (int.TryParse(strOgeText.Substring(i, 1), out iRet))
                {
                    iTotal += iRet;
                }
                else
                {
                    iTotal = -1;
                    break;
                }
            }
            if (iTotal > 0)
            {
                // Same digit sum as the Ver1 check, but the remainders mapped to a type are 1, 2
                // and 5. For example, the sum 36 gives remainder 1, which is accepted here.
                if (iTotal % 7 == 1)
                {
                    strType = "フルセット";
                }
                else if (iTotal % 7 == 2)
                {
                    strType = "販促用";
                }
                else if (iTotal % 7 == 5)
                {
                    strType = "バージョンアップ";
                }

                if (strType.Length > 0)
                {
                    bRet = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// シリアルナンバーからタイプを取得する
        /// </summary>
        /// <param name="strOgeText"></param>
        /// <param name="strType"></param>
        /// <returns></returns>
        private bool GetSerialNumberTypeVer3(string strOgeText, out string strType)
        {
            bool bRet = false;
            strType = "";

            if (strOgeText.Length == 0)
            {
                return bRet;
            }

            //------------------------------
            // タイプ判定
            //------------------------------
            int iTotal = GetAsciiCodeTotal(strOgeText);

            if (iTotal > 0)
            {
                // Unlike the older versions, this sums character code values, so letters are
                // allowed, and only remainders 0, 1 and 2 produce a type.
                int iMod = iTotal % 19;

                if (iMod == 0)
                {
                    strType = "フルセット";
                }
                else if (iMod == 1)
                {
                    strType = "バージョンアップ";
                }
                else if (iMod == 2)
                {
                    strType = "販促用";
                }

                if (strType.Length > 0)
                {
                    bRet = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// シリアルナンバーからバージョンを取得する
        /// </summary>
        /// <param name="strOgeText"></param>
        /// <param name="iVer"></param>
        /// <returns></returns>
        private bool GetSerialNumberVersion(string strOgeText, int iVer)
        {
            bool bRet = false;

            if (strOgeText.Length == 0)
            {
                return bRet;
            }

            //------------------------------
            // バージョン判定
            //------------------------------
            int iTotal = GetAsciiCodeTotal(strOgeText);

            if (iTotal > 0)
            {
                // Remainders range from 0 to 28. The check succeeds only when the remainder equals
                // the requested version number.
                int iMod = iTotal % 29;

                if (iMod == iVer)
                {
                    bRet = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// シリアルの識別子確認処理
        /// </summary>
        /// <param name="strOgeText"></param>
        /// <returns></returns>
        private bool CheckSerialNumberIdentifier(string strOgeText)
        {
            bool bRet = false;

            if (strOgeText.Length == 0)
            {
                return bRet;
            }

            //------------------------------
            // 識別子判定
            //------------------------------
            int iTotal = GetAsciiCodeTotal(strOgeText);

            if (iTotal > 0)
            {
                // Only a remainder of 4 is accepted.
                int iMod = iTotal % 7;

                if (iMod == 4)
                {
                    bRet = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// 年次更新ありOGEをつなげて、ライセンス区分を取得する
        /// </summary>
        /// <param name="strOgeText1"></param>
        /// <param name="strOgeText2"></param>
        /// <param name="strType"></param>
        /// <returns></returns>
        private bool GetLicenseType(string strOgeText1, string strOgeText2, out string strType)
        {
            bool bRet = false;
            strType = "";

            if (strOgeText1.Length == 0 || strOgeText2.Length == 0)
            {
                return bRet;
            }

            //------------------------------
            // ライセンス区分判定
            //------------------------------
            int iTotal1 = GetAsciiCodeTotal(strOgeText1);
            int iTotal2 = GetAsciiCodeTotal(strOgeText2);

            if (iTotal1 > 0 && iTotal2 > 0)
            {
                // Both segments must share a remainder of 0 or 3. Mixed remainders, such as 0 with
                // 3, leave strType empty and return false.
                if (iTotal1 % 7 == 0 && iTotal2 % 7 == 0)
                {
                    strType = "年次更新あり";
                }
                if (iTotal1 % 7 == 3 && iTotal2 % 7 == 3)
                {
                    strType = "有効期限なし";
                }

                if (strType.Length > 0)
                {
                    bRet = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// 文字列のAscii対応表の数字を足していく
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        private int GetAsciiCodeTotal(string strText)
        {
            int iTotal = 0;
            if (strText.Length == 0)
            {
                return iTotal;
            }

            foreach (char chr in strText)
            {
                // The sum grows with each character's code value, so long text could in principle
                // overflow int. The segments here are at most 10 characters.
                iTotal += GetAsciiCode(chr);
            }

            return iTotal;
        }

        /// <summary>
        /// 文字をAscii対応表の数字に変換する
        /// </summary>
        /// <param name="chr"></param>
        /// <returns></returns>
        private int GetAsciiCode(char chr)
        {
            int iRet = 0;
            if (chr.ToString().Length == 0)
            {
                return iRet;
            }

            // The implicit conversion gives the UTF-16 code unit. For example, 'A' becomes 65 and
            // '0' becomes 48.
            iRet = chr;

            return iRet;
        }

        /// <summary>
        /// 数字の文字列の数値を足していく
        /// </summary>
        /// <param name="strNumber"></param>
        /// <returns></returns>
        private int GetNumberTotal(string strNumber)
        {
            int iTotal = 0;
            if (strNumber.Length == 0)
            {
                return iTotal;
            }

            for (int i = 0; i < strNumber.Length; i++)
            {
                int iRet = 0;
                if (int.TryParse(strNumber.Substring(i, 1), out iRet))
                {
                    iTotal += iRet;
                }
                else
                {
                    // One non-digit zeroes the whole total, not just that character. For example,
                    // "1a3" returns 0.
                    iTotal = 0;
                    break;
                }
            }

            return iTotal;
        }

        /// <summary>
        /// 暗号化文字列判定
        /// </summary>
        /// <param name="strNumber"></param>
        /// <param name="strOrgText"></param>
        /// <returns></returns>
        private bool EncodeCheck(string strNumber, string strOrgText)
        {
            bool ret = false;
            if (strNumber.Length == 0 || strOrgText.Length == 0)
            {
                return ret;
            }

            string strPwd = "admin";
            string strMgs = "";
            string strResult = GetEncodeString(strOrgText, strPwd, ref strMgs);

            // The comparison is case-sensitive, and GetEncodeString produces lowercase hex, so the
            // serial segment must use lowercase letters for this check.
            if (strResult == strNumber)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 暗号化文字列判定(Ver3用)
        /// </summary>
        /// <param name="strNumber"></param>
        /// <param name="strOrgText"></param>
        /// <returns></returns>
        private bool EncodeCheckV3(string strNumber, string strOrgText)
        {
            bool ret = false;
            if (strNumber.Length == 0 || strOrgText.Length == 0)
            {
                return ret;
            }

            string strPwd = "admin";
            string strMgs = "";
            string strResult = GetEncodeString(strOrgText, strPwd, ref strMgs);

            // Uppercasing the result means the Ver3 and Ver4 segment must use uppercase hex
            // letters.
            if (strResult.ToUpper() == strNumber)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 暗号文字列を取得して、16進数文字列に変換する
        /// </summary>
        /// <param name="strOrgText"></param>
        /// <param name="strPassword"></param>
        /// <returns></returns>
        private string GetEncodeString(string strOrgText, string strPassword, ref string strResultMag)
        {
            string strFullText = "";

            if (strOrgText.Length == 0)
            {
                return strFullText;
            }

            // 16進数に変換をしていく
            for (int i = 0; i < strOrgText.Length; i++)
            {
                // Each character is encoded separately, and a fresh encoder and RC4Crypt are
                // created each time, so no state carries over between characters.
                string strOneText = strOrgText.Substring(i, 1);

                System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");
                byte[] bytes = sjisEnc.GetBytes(strOneText);

                //暗号化
                RC4Crypt RC4 = new RC4Crypt();
                // The length passed is the character count, which is 1, even when the Shift_JIS
                // form takes two bytes. Only bytes[0] is read afterwards.
                bool bRet = RC4.EncodeString(true, bytes, strOneText.Length, strPassword, ref strResultMag);

                //暗号化に失敗したら終了
                if (!bRet)
                {
                    // A failure on any character returns an empty string, which can never equal a
                    // non-empty segment.
                    return "";
                }

                // 16進数に変換して保存する
                strFullText += bytes[0].ToString("x2");
            }

            // Each character adds two hex digits, so a 4-character sample yields 8, matching one
            // serial segment.
            return strFullText;
        }
    }
}
