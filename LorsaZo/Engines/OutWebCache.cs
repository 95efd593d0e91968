/*
 * Downloads a web page through WebCache.MimeTypeInfo and extracts its visible text and title with
 * HtmlText. Failures are reported as a COMException with HRESULT E_FAIL instead of other exception
 * types.
 */
using System;
using System.Runtime.InteropServices;

namespace OutWebCache
{
    /// <summary>
    /// Webページを取得して、表示される文字列とタイトルを返す。
    /// 失敗は COMException で通知する（E_FAIL = タイムアウトまたは解析失敗）。
    /// </summary>
    public class OutWebCache
    {
        /// <summary>
        /// unchecked is needed because 0x80004005 exceeds int's range as a literal; the cast keeps
        /// the bit pattern.
        /// </summary>
        private const int E_FAIL = unchecked((int)0x80004005);

        public string GetHtmlText(string url, string proxyUser, string proxyPass, ref string title)
        {
            if (url == "about:blank")
            {
                // about:blank returns empty text without any request and leaves title unchanged.
                return "";
            }
            byte[] data;
            try
            {
                data = WebCache.MimeTypeInfo.Download(url, proxyUser, proxyPass);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.Message, E_FAIL);
            }
            string strTitle;
            string strText = FilterEngLib.HtmlText.GetText(data, out strTitle);
            if (strText == null)
            {
                throw new COMException("HTML解析失敗: " + url, E_FAIL);
            }
            title = strTitle ?? "";
            return strText;
        }

        /// <summary>
        /// 別プロセスを使わないので、終了する処理はない。
        /// </summary>
        public void OnQuit()
        {
        }
    }
}
