using System;
using System.Windows.Forms;

namespace LorsaZo
{
    public class SaveFileForm : Form
    {
        public enum FolderType { Subject, Library }
        public FolderType FolderMode { set { throw new NotImplementedException(); } }
        public string FileNameText { set { throw new NotImplementedException(); } }
        public string SaveFilePath { get { throw new NotImplementedException(); } }
    }
}
