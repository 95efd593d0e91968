using System;

namespace OutWebCache
{
    public class OutWebCache
    {
        public string GetHtmlText(string url, string proxyUser, string proxyPass, ref string title) { throw new NotImplementedException(); }
        public void OnQuit() { throw new NotImplementedException(); }
    }
}
