using System;

namespace LorsaZo
{
    public class CopypeAnalysie
    {
        public CopypeAnalysie(string dbPath) { throw new NotImplementedException(); }
        public string GetFromCopypeDataHTML(string reportId) { throw new NotImplementedException(); }
        public string GetFromCopypeDataHTML(string fromId, string toId) { throw new NotImplementedException(); }
        public string GetToCopypeDataHTML(string fromId, string toId) { throw new NotImplementedException(); }
    }
}
