using System.Text;

namespace LorsaZo
{
    /// <summary>
    /// RC4 暗号（バッファをその場で変換する。暗号化と復号は同じ処理）
    /// </summary>
    public class RC4Crypt
    {
        /// <summary>
        /// buffer の先頭 length バイトをパスワードで変換する
        /// </summary>
        public bool EncodeString(bool encode, byte[] buffer, int length, string password, ref string message)
        {
            if (buffer == null || length < 0 || length > buffer.Length || string.IsNullOrEmpty(password))
            {
                message = "パラメータが不正です。";
                return false;
            }
            byte[] key = Encoding.GetEncoding("Shift_JIS").GetBytes(password);
            byte[] s = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                s[i] = (byte)i;
            }
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + s[i] + key[i % key.Length]) & 0xff;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
            }
            for (int n = 0, i = 0, j = 0; n < length; n++)
            {
                i = (i + 1) & 0xff;
                j = (j + s[i]) & 0xff;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
                buffer[n] ^= s[(s[i] + s[j]) & 0xff];
            }
            message = "";
            return true;
        }
    }
}
