/*
 * Provides HTTP access for the web features. MimeTypeInfo issues HEAD or GET requests built by
 * CreateRequest. PDFCacheClass downloads a PDF to a temp file, converts it with
 * AppEnvironment.PdftoText and reads the result, recording every temp file it creates so that
 * Dispose can delete them.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;

namespace WebCache
{
    /// <summary>
    /// Web上のファイルの MIME タイプを調べる。
    /// </summary>
    public class MimeTypeInfo
    {
        /// <summary>
        /// Content-Type を返す。失敗したときは ""。
        /// </summary>
        public string GetMimeType(string url, string proxyUser, string proxyPass)
        {
            try
            {
                using (WebResponse res = CreateRequest(url, "HEAD", proxyUser, proxyPass).GetResponse())
                {
                    return res.ContentType ?? "";
                }
            }
            catch (Exception ex)
            {
                LorsaZo.OutputLog.WriteLogData(ex);
                return "";
            }
        }

        /// <summary>
        /// 要求を作る。プロキシーはシステムの既定のものを使い、ユーザーとパスワードがあれば認証に使う。
        /// </summary>
        internal static WebRequest CreateRequest(string url, string method, string proxyUser, string proxyPass)
        {
            WebRequest req = WebRequest.Create(url);
            req.Method = method;
            // Timeout is in milliseconds, so 30000 is 30 seconds.
            req.Timeout = 30000;
            // Credentials are set only when a user name is given and a proxy exists; otherwise the
            // default proxy is used as it is.
            if (!string.IsNullOrEmpty(proxyUser) && req.Proxy != null)
            {
                req.Proxy.Credentials = new NetworkCredential(proxyUser, proxyPass);
            }
            return req;
        }

        internal static byte[] Download(string url, string proxyUser, string proxyPass)
        {
            using (WebResponse res = CreateRequest(url, "GET", proxyUser, proxyPass).GetResponse())
            using (Stream stream = res.GetResponseStream())
            using (MemoryStream ms = new MemoryStream())
            {
                // The whole body is buffered in memory before returning.
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }

    /// <summary>
    /// Web上のPDFのテキストを取得する（ローカルのPDFと同じく pdftotext で変換）。
    /// </summary>
    public class PDFCacheClass
    {
        private ArrayList m_TempFiles = new ArrayList();

        /// <summary>
        /// PDFをダウンロードしてテキスト（改行は "\n"）を返す。失敗したときは ""。
        /// </summary>
        public string GetInternetPDFText(string url, string proxyUser, string proxyPass, object lockObj)
        {
            try
            {
                // Format "N" gives 32 hex digits without hyphens, so each call gets its own file
                // name.
                string strPdfPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
                // The path is recorded before writing so that Dispose removes the file even if the
                // download or the write fails.
                m_TempFiles.Add(strPdfPath);
                File.WriteAllBytes(strPdfPath, MimeTypeInfo.Download(url, proxyUser, proxyPass));

                string strTextPath;
                // Conversion is serialized on the caller's lock object, or on this instance's file
                // list when none is given, which serializes only calls on the same instance.
                lock (lockObj ?? m_TempFiles)
                {
                    strTextPath = LorsaZo.AppEnvironment.PdftoText(strPdfPath);
                }
                if (strTextPath.Length == 0 || !File.Exists(strTextPath))
                {
                    return "";
                }
                m_TempFiles.Add(strTextPath);
                // The converted text is decoded as EUC-JP, and CR LF becomes LF.
                return File.ReadAllText(strTextPath, Encoding.GetEncoding("EUC-JP")).Replace("\r\n", "\n");
            }
            catch (Exception ex)
            {
                LorsaZo.OutputLog.WriteLogData(ex);
                return "";
            }
        }

        /// <summary>
        /// 一時ファイルを削除する。
        /// </summary>
        public void Dispose()
        {
            foreach (string strPath in m_TempFiles)
            {
                try { File.Delete(strPath); } catch { }
            }
            m_TempFiles.Clear();
        }
    }
}
