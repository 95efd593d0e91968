/*
 * Keeps a license record in the current user's registry: serial number, user name and trial start
 * date. Every stored value, and every value name and license subkey name, is RC4-encrypted from
 * its Shift_JIS bytes with one fixed password and written as lowercase hex text. Because that
 * encryption is deterministic, each method re-encrypts a plain name such as Number to find the
 * same entry again. GetKeyName builds the key path for a version. The writers and the
 * parameterless check use strCurrentVer, while the versioned RegistryCheck can read other
 * versions' keys.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography;


namespace LorsaZo
{
    class RegistryClass
    {
        /// <summary>
        /// Selects which version's key path the current-version methods read and write; GetKeyName
        /// holds the mapping.
        /// </summary>
        string strCurrentVer = "Ver4";

        /// <summary>
        /// 文字列を暗号化する
        /// </summary>
        /// <param name="strOrgText"></param>
        /// <param name="strPassword"></param>
        /// <param name="strResultMag"></param>
        /// <returns></returns>
        private string EncodeString(string strOrgText, string strPassword, ref string strResultMag)
        {
            // Returns the encrypted text as two lowercase hex digits per byte, or an empty string
            // for empty input or when the cipher reports failure; strResultMag receives the
            // cipher's message.
            string strRet = "";
            if (strOrgText.Length == 0)
            {
                return strRet;
            }
            string strPlainText = strOrgText;
            //文字コードを変換
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");

                
            byte[] buf = enc.GetBytes(strPlainText);

            RC4Crypt encoder = new RC4Crypt();
            bool bRet = encoder.EncodeString(true, buf, strPlainText.Length, strPassword, ref strResultMag);
            if (bRet == false)
            {
                return "";
            }
            // The hex text is built from buf after the cipher call, so the encrypted result is
            // expected to be written back into buf itself.
            for (int i = 0; i < buf.Length; i++)
            {
                // x2 pads to two digits, so byte 10 becomes 0a and a successful result is twice
                // the byte count long.
                strRet = strRet + buf[i].ToString("x2");
            }
            return strRet;
        }

        /// <summary>
        /// 暗号化文字を元の文字に戻す
        /// </summary>
        /// <param name="strEncoded"></param>
        /// <param name="strPassword"></param>
        /// <param name="strResultMag"></param>
        /// <returns></returns>
        private string DecodeString(string strEncoded, string strPassword, ref string strResultMag)
        {
            // Reverses EncodeString: hex text back to bytes, decryption with the same password,
            // then bytes to a string; empty input or cipher failure gives an empty string.
            string strRet = "";
            if (strEncoded.Length == 0)
            {
                return strRet;
            }

            //文字コードを変換
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");



            // Each hex pair yields one byte; with an odd length the trailing character is dropped,
            // e.g. 5 characters fill a 2-byte buffer from the pairs at 0 and 2. A non-hex pair
            // makes Convert.ToInt32 throw FormatException, which is not caught here.
            byte[] buf = new byte[strEncoded.Length / 2];
            int nBufCount = 0;
            for (int i = 0; i < strEncoded.Length - 1; i += 2)
            {
                string txt = strEncoded.Substring(i, 2);
                byte ch = (byte)Convert.ToInt32(txt, 16);

                buf[nBufCount++] = ch;
            }

            RC4Crypt encoder = new RC4Crypt();
            bool bRet = encoder.EncodeString(false, buf, nBufCount, strPassword, ref strResultMag);
            if (bRet == false)
            {
                return "";
            }


            // The decrypted bytes are turned back into text with the system default code page.
            strRet = System.Text.Encoding.Default.GetString(buf);
            return strRet;
        }

        /// <summary>
        /// レジストリに登録されたシリアルナンバーとユーザー名を確認する
        /// </summary>
        /// <param name="regNumber"></param>
        /// <param name="regUserName"></param>
        /// <returns></returns>
        public bool RegistryCheck(out string regNumber, out string regUserName, string strVer)
        {
            // Reads the decrypted serial number and user name under the key for strVer and returns
            // true only when both are non-empty; on false an out value may still hold whichever
            // one was found.
            bool bret = false;
            regNumber = "";
            regUserName = "";

            string strResultMag = "";
            string strNumber = EncodeString("Number", "admin", ref strResultMag);
            string strUserName = EncodeString("UserName", "admin", ref strResultMag);

            string key = GetKeyName(strVer);
            regNumber = GetRegistryValue(key, strNumber);
            regUserName = GetRegistryValue(key, strUserName);
            if (regNumber.Length > 0 && regUserName.Length > 0)
            {
                bret = true;
            }
            return bret;
        }
        /// <summary>
        /// キーネームを返す
        /// </summary>
        /// <param name="strVer"></param>
        /// <returns></returns>
        private string GetKeyName(string strVer)
        {
            // Any strVer other than Ver1 to Ver4 adds no product folder, leaving the path at the
            // common base.
            string keyName = "";
            string key = "Software\\TELTAFEN\\";
            if (strVer == "Ver1")
            {
                key += "properquote";
            }
            else if (strVer == "Ver2")
            {
                key += "LorsaZo";
            }
            else if (strVer == "Ver3")
            {
                key += "CopypelnaV3";
            }
            else if (strVer == "Ver4")
            {
                key += "CopypelnaV4";
            }

            string strResultMag = "";
            string strLicense = EncodeString("License", "admin", ref strResultMag);

            // The path takes the form base\product\encrypted License\encrypted serial name; both
            // encrypted segments are hex text, which is valid in key names.
            key = key + "\\" + strLicense;

            string strSN = "";
            // Only Ver1 keeps its data under a differently named serial subkey.
            if (strVer == "Ver1")
            {
                strSN = EncodeString("SerialNumber1", "admin", ref strResultMag);
            }
            else
            {
                strSN = EncodeString("SerialNumber", "admin", ref strResultMag);
            }
            keyName = key + "\\" + strSN;

            return keyName;
        }

        /// <summary>
        /// キーが登録済みかチェックする
        /// </summary>
        /// <returns></returns>
        public bool RegistryCheck()
        {
            // Same test as the versioned overload but against strCurrentVer, returning only the
            // flag.
            bool bret = false;
            string strResultMag = "";
            string strNumber = EncodeString("Number", "admin", ref strResultMag);
            string strUserName = EncodeString("UserName", "admin", ref strResultMag);

            string key = GetKeyName(strCurrentVer);
            string number = GetRegistryValue(key, strNumber);
            string username = GetRegistryValue(key, strUserName);
            if (number.Length > 0 && username.Length > 0)
            {
                bret = true;
            }
            return bret;
        }

        /// <summary>
        /// レジストリから値を取得する
        /// </summary>
        /// <param name="key"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private string GetRegistryValue(string key, string name)
        {
            // Returns the decrypted value, or an empty string when an argument is empty, the key
            // is missing or decryption yields nothing.
            string ret = "";
            if (key.Length == 0 || name.Length == 0)
            {
                return ret;
            }

            // Opened read-only; a missing key gives null, which leads to an empty result rather
            // than an exception.
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(key, false);
            if (registryKey != null)
            {
                // A missing value defaults to an empty string, which DecodeString turns into an
                // empty result.
                string txt = (string)registryKey.GetValue(name, "");

                string strResultMag = "";
                string txtDecoded = DecodeString(txt, "admin", ref strResultMag);
                if (txtDecoded.Length > 0)
                {
                    ret = txtDecoded;
                }
            }
            return ret;
        }

        /// <summary>
        /// レジストリに値をセットする
        /// </summary>
        /// <param name="number"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public bool SetRegistryValue(string number, string userName)
        {
            // Returns false without writing values when either argument is empty or a name fails
            // to encrypt. It also returns false when the serial without dashes is not exactly 34
            // characters, so any dash grouping of 34 characters passes.
            bool bret = false;
            if (number.Length == 0 || userName.Length == 0)
            {
                return bret;
            }

            string strResultMag = "";
            string strNumber = EncodeString("Number", "admin", ref strResultMag);
            string strUserName = EncodeString("UserName", "admin", ref strResultMag);

            if (strNumber.Length == 0 || strUserName.Length == 0)
            {
                return bret;
            }

            string key = GetKeyName(strCurrentVer);

            // CreateSubKey opens the key if it exists and otherwise creates the whole path.
            RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(key);
            if (registryKey != null)
            {
                string strNo = number.Replace("-", "");
                if (strNo.Length != 34)
                {
                    return bret;
                }
                // The serial is stored without its dashes, so GetRegSerialNumber later returns the
                // 34-character form.
                string strNumberMask = EncodeString(strNo, "admin", ref strResultMag);
                string strUserNameMask = EncodeString(userName, "admin", ref strResultMag);

                registryKey.SetValue(strNumber, strNumberMask);
                registryKey.SetValue(strUserName, strUserNameMask);

                bret = true;
            }
            registryKey.Close();

            return bret;
        }
        /// <summary>
        /// 本日をお試し使用開始日として登録する
        /// </summary>
        public void SetRegistrytFirstDay()
        {
            // Records today's date as the encrypted FirstDay value, formatted by ToShortDateString
            // in the current culture; calling it again overwrites the earlier date.
            string strResultMag = "";
            string strFirstDay = EncodeString("FirstDay", "admin", ref strResultMag);

            string key = GetKeyName(strCurrentVer);

            RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(key);
            if (registryKey != null)
            {
                string today = DateTime.Today.ToShortDateString();
                string firstDayMask = EncodeString(today, "admin", ref strResultMag);
                registryKey.SetValue(strFirstDay, firstDayMask);
            }
            registryKey.Close();
        }
        /// <summary>
        /// お試し期間用のシリアルナンバーが登録された日付を取得する
        /// </summary>
        /// <returns></returns>
        public string GetFirstDay()
        {
            // Returns the stored FirstDay text exactly as written, still in the culture's
            // short-date form, or an empty string when the key or value is absent.
            string firstDay = "";
            string strResultMag = "";
            // This path is built here rather than by GetKeyName; for Ver3 and Ver4 it matches
            // GetKeyName's result, and any other strCurrentVer falls back to the Ver2 product
            // folder.
            string key = "Software\\TELTAFEN\\LorsaZo";
            if (strCurrentVer == "Ver3")
            {
                 key = "Software\\TELTAFEN\\CopypelnaV3";
            }
            else if (strCurrentVer == "Ver4")
            {
                key = "Software\\TELTAFEN\\CopypelnaV4";
            }

            string strLicense = EncodeString("License", "admin", ref strResultMag);

            key = key + "\\" + strLicense;

            string strSN = EncodeString("SerialNumber", "admin", ref strResultMag);
            key = key + "\\" + strSN;
            // This existence check is separate from GetRegistryValue, which opens the key again by
            // its path.
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(key, false);
            if (registryKey == null)
            {
                return firstDay;
            }
            string strDay = EncodeString("FirstDay", "admin", ref strResultMag);
            string txt = GetRegistryValue(key, strDay);

            firstDay = txt;
            return firstDay;
        }
        /// <summary>
        /// 登録されているシリアルナンバーを返す
        /// </summary>
        /// <returns></returns>
        public string GetRegSerialNumber()
        {
            // Uses the same path logic as GetFirstDay and returns the decrypted Number value, the
            // dashless serial written by SetRegistryValue, or an empty string.
            string strSerialNumber = "";
            string strResultMag = "";
            string key = "Software\\TELTAFEN\\LorsaZo";
            if (strCurrentVer == "Ver3")
            {
                key = "Software\\TELTAFEN\\CopypelnaV3";
            }
            else if (strCurrentVer == "Ver4")
            {
                key = "Software\\TELTAFEN\\CopypelnaV4";
            }

            string strLicense = EncodeString("License", "admin", ref strResultMag);

            key = key + "\\" + strLicense;

            string strSN = EncodeString("SerialNumber", "admin", ref strResultMag);
            key = key + "\\" + strSN;
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(key, false);
            if (registryKey == null)
            {
                return strSerialNumber;
            }
            string strDay = EncodeString("Number", "admin", ref strResultMag);
            string txt = GetRegistryValue(key, strDay);

            strSerialNumber = txt;
            return strSerialNumber;
        }
    }
}
