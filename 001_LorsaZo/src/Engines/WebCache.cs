using System;

namespace WebCache
{
    public class MimeTypeInfo
    {
        public string GetMimeType(string url, string proxyUser, string proxyPass) { throw new NotImplementedException(); }
    }

    public class PDFCacheClass
    {
        public string GetInternetPDFText(string url, string proxyUser, string proxyPass, object lockObj) { throw new NotImplementedException(); }
        public void Dispose() { throw new NotImplementedException(); }
    }
}
