using System;
using System.Windows.Forms;

namespace LorsaZo
{
    public class WebSearchCtl : UserControl
    {
        public delegate void WebSearchDoneEventHandler(object sender, EventArgs e);
        public event WebSearchDoneEventHandler WebSearchDoneEvent;

        public WebSearchCtl(string tempDbPath, SubjectSetting setting) { throw new NotImplementedException(); }
        public string[] ReportFilePaths { get; set; }
        public string TempFilePath { get { throw new NotImplementedException(); } }
        public bool IsModify { get { throw new NotImplementedException(); } }
        public void StartWebSearch() { throw new NotImplementedException(); }
        public void CloseCtl() { throw new NotImplementedException(); }
    }
}
