using System;
using System.Windows.Forms;

namespace LorsaZo
{
    public class ExplorerTreeViewWnd : TreeView
    {
        public void SelectPath(string path) { throw new NotImplementedException(); }
    }

    public class ShellItem
    {
        public bool IsFolder { get { throw new NotImplementedException(); } }
        public string Path { get { throw new NotImplementedException(); } }
    }
}
