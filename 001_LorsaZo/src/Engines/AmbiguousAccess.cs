using System;

namespace AmbiguousEngLib
{
    public class AmbiguousAccess
    {
        public void GetAmbiguousDataEx(string text, string startRef, string endRef, string startNum, string endNum, string startTitle, string endTitle, int n, out string xml) { throw new NotImplementedException(); }
        public void GetKeywordData(string text, out string keywords) { throw new NotImplementedException(); }
    }
}
